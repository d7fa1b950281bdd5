/*
 * Change event whose only content is the ChangeEventMessage header at field 1, which the
 * constructor allocates so a new instance is never without it.
 */
using ProtoBuf;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;

namespace Belsavel.OrderBoard.ChangeEvents
{
    [ProtoContract]
    public class OrderBoardAddSlotChangeEventMessage : ProtobufMessage, IChangeEvent, ISerializableByteArray
    {
        [ProtoMember(1, IsRequired = true, Name = "changeEventMessage")]
        public ChangeEventMessage ChangeEventMessage { get; set; }

        public OrderBoardAddSlotChangeEventMessage()
        {
            this.ChangeEventMessage = new ChangeEventMessage();
        }
    }
}
