/*
 * Change event for discarding the ticket in an order slot, carrying the slot id and the id of the
 * next ticket, with its header created in the constructor.
 */
using ProtoBuf;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;

namespace Belsavel.OrderBoard.ChangeEvents
{
    [ProtoContract]
    public class OrderBoardDiscardTicketChangeEventMessage : ProtobufMessage, IChangeEvent, ISerializableByteArray
    {
        [ProtoMember(1, IsRequired = true, Name = "changeEventMessage")]
        public ChangeEventMessage ChangeEventMessage { get; set; }

        [ProtoMember(2)]
        public int slotId;

        [ProtoMember(3)]
        public string nextTicketId;

        public OrderBoardDiscardTicketChangeEventMessage()
        {
            this.ChangeEventMessage = new ChangeEventMessage();
        }
    }
}
