/*
 * Attribute holding extension names for an inspector drawer; the constructor swaps a null argument
 * for an empty array, so Extensions starts non-null.
 */
using UnityEngine;

namespace Belsavel.Core
{
    public class MultiplePropertyDrawerAttribute : PropertyAttribute
    {
        public MultiplePropertyDrawerAttribute(params string[] inspectorExtensions)
        {
            if (inspectorExtensions == null)
                inspectorExtensions = new string[0];
            Extensions = inspectorExtensions;
        }

        public string[] Extensions { get; set; }
    }
}
