/*
 * Protobuf response that returns a single event id as field 1.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.LimitedTimeEvents
{
    [ProtoContract]
    public class CollectEventCompletedRewardsResponseMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public int eventId;
    }
}
