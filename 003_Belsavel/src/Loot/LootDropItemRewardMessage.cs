/*
 * Loot reward that grants a quantity of one item, identified by item id.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;


namespace Belsavel.Loot
{
    [ProtoContract()]
	[Serializable]
    public class LootDropItemRewardMessage : ProtobufMessage
    {

        [ProtoMember(1)]
        public int itemId;

        [ProtoMember(2)]
        public int itemQuantity;
    }
}
