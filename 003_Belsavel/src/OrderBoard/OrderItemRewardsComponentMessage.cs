/*
 * Protobuf component listing the item quantities given as rewards, stored at field 1.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.OrderBoard
{
    [ProtoContract]
    public class OrderItemRewardsComponentMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public Belsavel.Items.ItemQuantityMessage[] itemRewards;
    }
}
