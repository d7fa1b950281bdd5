using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.ChangeEvents
{
    /// <summary>
    /// The header every change event carries: its queue version and the time it happened.
    /// </summary>
    [ProtoContract]
    public class ChangeEventMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public uint version;

        [ProtoMember(2)]
        public long time;
    }
}
