/*
 * Change event that places a craft in a slot of a global craft queue, identified by queue id,
 * craft id and slot index at tags 2 to 4. The three-argument constructor creates a fresh envelope
 * for sending. The empty one leaves the envelope null for deserialization.
 */
namespace Belsavel.GlobalCraftQueue
{
    [ProtoBuf.ProtoContract]
    public class EnqueueGlobalCraftChangeEventMessage : Belsavel.Core.Protobuf.ProtobufMessage, Belsavel.Core.ChangeEvents.IChangeEvent, Belsavel.Core.ISerializableByteArray
    {
        [ProtoBuf.ProtoMember(2)]
        public int craftQueueId;
        
        [ProtoBuf.ProtoMember(3)]
        public int craftId;
        
        [ProtoBuf.ProtoMember(4)]
        public int slotIndex;

        public EnqueueGlobalCraftChangeEventMessage()
            : base()
        {
        }
        
        public EnqueueGlobalCraftChangeEventMessage(int craftQueueId, int craftId, int slotIndex)
            : this()
        {
            this.ChangeEventMessage = new Belsavel.Core.ChangeEvents.ChangeEventMessage();
                
            this.craftQueueId = craftQueueId;
            this.craftId = craftId;
            this.slotIndex = slotIndex;
        }
        
        /// <summary>
        /// Tag 1 must stay the envelope, with the payload numbered from 2 around it.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = "changeEventMessage")]
        public Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage { get; set; }
    }
}
