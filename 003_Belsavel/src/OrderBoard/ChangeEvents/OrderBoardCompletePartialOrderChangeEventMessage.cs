/*
 * Change event for a partially completed order slot, carrying the slot id, the next ticket id, a
 * favor amount, loot drop ids as an int-to-int dictionary message, and a hash.
 */
using ProtoBuf;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;

namespace Belsavel.OrderBoard.ChangeEvents
{
    [ProtoContract]
    public class OrderBoardCompletePartialOrderChangeEventMessage : ProtobufMessage, IChangeEvent, ISerializableByteArray
    {
        [ProtoMember(1, IsRequired = true, Name = "changeEventMessage")]
        public ChangeEventMessage ChangeEventMessage { get; set; }

        [ProtoMember(2)]
        public int slotId;

        [ProtoMember(3)]
        public string nextTicketId;

        [ProtoMember(4)]
        public int favorAmount;

        [ProtoMember(5)]
        public IntToIntDictionaryMessage lootDropIds;

        [ProtoMember(6)]
        public string hash;

        public OrderBoardCompletePartialOrderChangeEventMessage()
        {
            // Only the header is set here; the payload fields keep their defaults (0 or null)
            // until the caller fills them in.
            this.ChangeEventMessage = new ChangeEventMessage();
        }
    }
}
