/*
 * Change event for buying an item: a fresh header, an item id and a quantity.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.ChangeEvents
{
    [ProtoContract]
    public class BuyItemChangeEventMessage : ProtobufMessage, IChangeEvent, ISerializableByteArray
    {
        [ProtoMember(1, IsRequired = true, Name = "changeEventMessage")]
        public ChangeEventMessage ChangeEventMessage { get; set; }

        [ProtoMember(2)]
        public int itemId;

        [ProtoMember(3)]
        public int quantity;

        public BuyItemChangeEventMessage()
        {
            this.ChangeEventMessage = new ChangeEventMessage();
        }

        /// <summary>
        /// One unit of the item.
        /// </summary>
        public BuyItemChangeEventMessage(int itemId) : this()
        {
            this.itemId = itemId;
            // The parameterless constructor leaves quantity at 0, so only this constructor sets a
            // quantity of one unit.
            this.quantity = 1;
        }
    }
}
