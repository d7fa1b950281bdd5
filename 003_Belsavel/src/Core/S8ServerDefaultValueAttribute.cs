using System;

namespace Belsavel.Core
{
    /// <summary>
    /// Marks the value the server takes for a member when the member is absent from a message.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class S8ServerDefaultValueAttribute : Attribute
    {
        public readonly object value;

        public S8ServerDefaultValueAttribute(object value)
        {
            this.value = value;
        }
    }
}
