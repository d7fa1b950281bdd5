/*
 * Item messages: ItemMessage carries a full item entry with display fields, ItemPartMessage holds
 * a part id and quantity, and ItemQuantityMessage holds only an item id and quantity.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;


namespace Belsavel.Items
{
    [ProtoContract()]
	[Serializable]
    public class ItemMessage : ProtobufMessage
    {
		public ItemMessage() {}
		
		/// <summary>
		/// Chains to the parameterless constructor, then sets only the id and quantity. Name, icon,
		/// labelReplacement and bonusAmount keep their defaults.
		/// </summary>
		public ItemMessage(int itemId, int quantity) : this()
		{
			this.itemId = itemId;
			this.quantity = quantity;
		}
		
		/// <summary>
		/// The key is the decimal text of itemId. For example, itemId 42 gives "42", so two
		/// messages for the same item share a key.
		/// </summary>
		public string ItemKey 
		{
			get
			{
				return itemId.ToString();
			}
		}
		

        [ProtoMember(1)]
        public int itemId;

        [ProtoMember(2)]
        public string name;

        [ProtoMember(3)]
        public int quantity;

        [ProtoMember(4)]
        public string icon;

        [ProtoMember(5)]
        public string labelReplacement;

        [ProtoMember(6)]
        public int bonusAmount;
    }

    [ProtoContract()]
	[Serializable]
    public class ItemPartMessage : ProtobufMessage
    {

        [ProtoMember(1)]
        public int partId;

        [ProtoMember(2)]
        public int quantity;
    }
    
    [ProtoContract()]
	[Serializable]
    public class ItemQuantityMessage : ProtobufMessage
    {
		
		public ItemQuantityMessage() { }
		public ItemQuantityMessage(int itemId, int quantity)
		{
			this.itemId = itemId;
			this.quantity = quantity;
		}

        [ProtoMember(1)]
        public int itemId;

        [ProtoMember(2)]
        public int quantity;
    }
}
