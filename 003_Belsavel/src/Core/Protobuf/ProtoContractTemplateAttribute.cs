using System;

namespace Belsavel.Core.Protobuf
{
    /// <summary>
    /// Marks a ProtobufDictionary or ProtobufList subclass as a message of the precompiled model
    /// (its keys/values arrays are the wire fields). useMsilGeneratedCode is set on the templates
    /// whose values are plain objects.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ProtoContractTemplateAttribute : Attribute
    {
        public bool useMsilGeneratedCode;

        public ProtoContractTemplateAttribute()
        {
        }

        public ProtoContractTemplateAttribute(bool useMsilGeneratedCode)
        {
            this.useMsilGeneratedCode = useMsilGeneratedCode;
        }
    }
}
