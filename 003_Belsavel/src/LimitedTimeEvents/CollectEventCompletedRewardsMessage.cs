/*
 * Protobuf request that carries one event id; the constructor fills in the RequestMessage header
 * with the name collectEventCompletedRewards.
 */
using ProtoBuf;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.Protobuf;

namespace Belsavel.LimitedTimeEvents
{
    [ProtoContract]
    public class CollectEventCompletedRewardsMessage : ProtobufMessage, IAPIRequest, ISerializableByteArray
    {
        [ProtoMember(1, IsRequired = true, Name = "requestMessage")]
        public RequestMessage RequestMessage { get; set; }

        [ProtoMember(2)]
        public int eventId;

        public CollectEventCompletedRewardsMessage()
        {
            // The header is set here, so any newly constructed request already has field 1 in
            // place.
            this.RequestMessage = new RequestMessage("collectEventCompletedRewards");
        }
    }
}
