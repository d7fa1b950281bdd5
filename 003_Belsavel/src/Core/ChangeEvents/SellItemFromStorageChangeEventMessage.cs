/*
 * Change event for selling an item out of storage, identified by item id, with a quantity.
 */
using ProtoBuf;

using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.ChangeEvents{
   /*
    * Class: SellItemFromStorageChangeEventMessage
    */
    [ProtoContract]
    public class SellItemFromStorageChangeEventMessage : ProtobufMessage, IChangeEvent, ISerializableByteArray{
        [ProtoMember(1, Name="changeEventMessage", IsRequired=true)]
        public ChangeEventMessage ChangeEventMessage { get; set; }

        [ProtoMember(2)][S8ServerDefaultValue(0)]public int itemId;
        [ProtoMember(3)]public int quantity;

        /// <summary>
        /// Every constructor path runs this one, so ChangeEventMessage is non-null after
        /// construction.
        /// </summary>
        public SellItemFromStorageChangeEventMessage(){
            ChangeEventMessage = new ChangeEventMessage();
        }

        /// <summary>
        /// Sells a single unit: new SellItemFromStorageChangeEventMessage(7) yields itemId 7 and
        /// quantity 1.
        /// </summary>
        public SellItemFromStorageChangeEventMessage(int itemId) : this(itemId, 1){
        
        }

        public SellItemFromStorageChangeEventMessage(int itemId, int quantity) : this(){
            ChangeEventMessage = new ChangeEventMessage();
            this.itemId = itemId;
            this.quantity = quantity;
        }
    }
}
