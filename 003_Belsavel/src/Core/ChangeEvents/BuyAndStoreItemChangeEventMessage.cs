/*
 * Wraps a whole buy item event at tag 1 and has no header of its own. ChangeEventMessage reads the
 * nested header, which the constructor creates with itemId and quantity left at 0.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.ChangeEvents
{
    [ProtoContract]
    public class BuyAndStoreItemChangeEventMessage : ProtobufMessage, IChangeEvent, ISerializableByteArray
    {
        [ProtoMember(1, IsRequired = true, Name = "buyItemChangeEventMessage")]
        public BuyItemChangeEventMessage BuyItemChangeEventMessage { get; set; }

        public BuyAndStoreItemChangeEventMessage()
        {
            this.BuyItemChangeEventMessage = new BuyItemChangeEventMessage();
        }

        public ChangeEventMessage ChangeEventMessage { get { return BuyItemChangeEventMessage.ChangeEventMessage; } }
    }
}
