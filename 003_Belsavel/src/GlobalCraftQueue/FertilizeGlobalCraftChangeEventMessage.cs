/*
 * Uses the same queue, craft and slot addressing as the enqueue event, plus a favorCost at tag 5.
 * The four-argument constructor builds a sendable event with a new envelope. The empty one is what
 * protobuf-net uses, and the envelope then comes from the payload.
 */
namespace Belsavel.GlobalCraftQueue
{
    [ProtoBuf.ProtoContract]
    public class FertilizeGlobalCraftChangeEventMessage : Belsavel.Core.Protobuf.ProtobufMessage, Belsavel.Core.ChangeEvents.IChangeEvent, Belsavel.Core.ISerializableByteArray
    {
        [ProtoBuf.ProtoMember(2)]
        public int craftQueueId;
        
        [ProtoBuf.ProtoMember(3)]
        public int craftId;
        
        [ProtoBuf.ProtoMember(4)]
        public int slotIndex;
        
        /// <summary>
        /// favorCost is stored as given; the class does not compute or check it.
        /// </summary>
        [ProtoBuf.ProtoMember(5)]
        public int favorCost;

        public FertilizeGlobalCraftChangeEventMessage()
            : base()
        {
        }
        
        public FertilizeGlobalCraftChangeEventMessage(int craftQueueId, int craftId, int slotIndex, int favorCost)
            : this()
        {
            this.ChangeEventMessage = new Belsavel.Core.ChangeEvents.ChangeEventMessage();
                
            this.craftQueueId = craftQueueId;
            this.craftId = craftId;
            this.slotIndex = slotIndex;
            this.favorCost = favorCost;
        }
        
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = "changeEventMessage")]
        public Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage { get; set; }
    }
}
