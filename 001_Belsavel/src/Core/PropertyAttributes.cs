/*
 * Marker attributes for serialized fields with no logic of their own; only
 * InspectorCommentAttribute stores data, a comment string and an expanded flag that defaults to
 * false.
 */
using UnityEngine;

namespace Belsavel.Core
{
    /// <summary>
    /// Sets the default game object name to be this property name by attempting to find it as a child.
    /// </summary>
    public class DefaultGameObjectNameAttribute : PropertyAttribute
    {
    }

    public class DisableInspectorOnPlayAttribute : PropertyAttribute
    {
    }

    public class InspectorCommentAttribute : PropertyAttribute
    {
        public string comment;
        public bool expanded;

        public InspectorCommentAttribute(string comment, bool expanded = false)
        {
            this.comment = comment;
            this.expanded = expanded;
        }
    }

    public class ReadOnlyAttribute : PropertyAttribute
    {
    }
}
