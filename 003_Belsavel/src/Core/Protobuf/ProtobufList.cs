using System;
using ProtoBuf;

namespace Belsavel.Core.Protobuf
{
    /// <summary>
    /// Base of the list messages: the elements, written by the model as repeated field 1.
    /// </summary>
    [Serializable]
    public class ProtobufList<T> : ProtobufMessage
    {
        [ProtoMember(1)]
        public T[] values;
    }
}
