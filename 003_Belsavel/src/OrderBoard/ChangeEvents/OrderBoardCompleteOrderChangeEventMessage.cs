/*
 * Change event carrying nothing but a ChangeEventMessage header; the constructor creates that
 * header, so a new instance always has its field 1 populated.
 */
using ProtoBuf;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;

namespace Belsavel.OrderBoard.ChangeEvents
{
    [ProtoContract]
    public class OrderBoardCompleteOrderChangeEventMessage : ProtobufMessage, IChangeEvent, ISerializableByteArray
    {
        [ProtoMember(1, IsRequired = true, Name = "changeEventMessage")]
        public ChangeEventMessage ChangeEventMessage { get; set; }

        public OrderBoardCompleteOrderChangeEventMessage()
        {
            this.ChangeEventMessage = new ChangeEventMessage();
        }
    }
}
