/*
 * Change event describing one craft placed in a global craft queue slot: queue id, craft id,
 * product item and quantity, and slot index. It is sent with a ChangeEventMessage header as
 * required tag 1.
 */
using Belsavel.Core.Protobuf;
using ProtoBuf;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;

namespace Belsavel.GlobalCraftQueue
{
	/// <summary>
	/// Store in server the new global craft-IAP change 
	/// </summary>
	[ProtoContract]
	public class StoreGlobalCraftChangeEventMessage : ProtobufMessage, IChangeEvent, ISerializableByteArray
	{

		#region ProtoBuf Variables
		[ProtoMember(1, Name = "changeEventMessage", IsRequired = true)]
		public ChangeEventMessage ChangeEventMessage { get; set; }
    	
    	[ProtoMember(2)]
    	public int craftQueueId;
    	
    	[ProtoMember(3)]
    	public int craftId;
    	
    	[ProtoMember(4)]
    	public int productItemId;
    		
    	[ProtoMember(5)]
    	public int productItemQuantity;
    	
    	[ProtoMember(6)]
    	public int slotIndex;
		#endregion
		
		/// <summary>
		/// Leaves the header null; only the five-argument constructor creates it.
		/// </summary>
		public StoreGlobalCraftChangeEventMessage(){}
        /// <summary>
        /// Chains to the empty constructor, creates the header, then copies each argument
        /// unchanged. Quantity and slot index are not range-checked, so a zero or negative value is
        /// stored as given.
        /// </summary>
        public StoreGlobalCraftChangeEventMessage(int craftQueueId, int craftId, int productItemId, int productItemQuantity, int slotIndex) : this()
        {
            ChangeEventMessage = new ChangeEventMessage();
            this.craftQueueId = craftQueueId;
            this.craftId = craftId;
            this.productItemId = productItemId;
            this.productItemQuantity = productItemQuantity;
            this.slotIndex = slotIndex;
        }
	}
}
