/*
 * Reflection shortcuts: an interface check based on assignability, and a fetch of the first custom
 * attribute of type T, inherited ones included, or default when there is none.
 */
using System;
using System.Reflection;

namespace Belsavel.Core
{
    public static class TypeExtensions
    {
        public static bool ImplementsInterface(this Type myType, Type interfaceType)
        {
            return interfaceType.IsAssignableFrom(myType);
        }

        public static T GetAttribute<T>(this Type myType)
        {
            MemberInfo info = myType;
            object[] attributes = info.GetCustomAttributes(typeof(T), true);
            if (attributes.IsEmpty())
            {
                return default(T);
            }
            return (T) attributes.GetFirst();
        }
    }
}
