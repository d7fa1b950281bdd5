/*
 * Protobuf app-request limits made of three plain integers: a maximum count, a cooldown and a time
 * frame.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Social
{
    [ProtoContract]
    public class AppRequestLimitMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public int maxLimit;

        [ProtoMember(2)]
        public int cooldown;

        [ProtoMember(3)]
        public int timeFrame;
    }
}
