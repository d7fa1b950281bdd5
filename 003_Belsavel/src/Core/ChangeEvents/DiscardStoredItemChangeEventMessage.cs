/*
 * Change event recording that a given quantity of a stored item was discarded. The two-argument
 * constructor builds a sendable event with a new envelope. The empty one is for deserialization
 * and leaves the envelope null.
 */
namespace Belsavel.Core.ChangeEvents
{
    [ProtoBuf.ProtoContract]
    public class DiscardStoredItemChangeEventMessage : Belsavel.Core.Protobuf.ProtobufMessage, IChangeEvent, Belsavel.Core.ISerializableByteArray
    {
        [ProtoBuf.ProtoMember(2)]
        public int itemId;
        [ProtoBuf.ProtoMember(3)]
        public int quantity;

        public DiscardStoredItemChangeEventMessage()
        {
        }

        public DiscardStoredItemChangeEventMessage(int itemId, int quantity) : this()
        {
            this.ChangeEventMessage = new ChangeEventMessage();
            this.itemId = itemId;
            this.quantity = quantity;
        }

        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage { get; set; }
     }

}
