/*
 * Stand-in for the parts of the TypeReferences library (serializable class references picked in
 * the editor) that the game's own TypeReferences files do not hold: ClassTypeReference and the
 * ClassGrouping choices of the picker.
 */
using System;

namespace TypeReferences
{
    public enum ClassGrouping
    {
        ByNamespaceFlat
    }

    [Serializable]
    public sealed class ClassTypeReference
    {
        public Type Type { get; set; }
    }
}
