/*
 * Change-event payload pairing an expansion id with a prorated fertilize cost, wrapped around a
 * ChangeEventMessage envelope at tag 1. The two-argument constructor builds an event to send. The
 * parameterless one leaves the envelope null for protobuf-net to fill while deserializing.
 */
namespace Belsavel.CellBoard.ChangeEvents
{
    [ProtoBuf.ProtoContract]
    public class FertilizeExpansionChangeEventMessage : Belsavel.Core.Protobuf.ProtobufMessage, Belsavel.Core.ChangeEvents.IChangeEvent, Belsavel.Core.ISerializableByteArray
    {
        public FertilizeExpansionChangeEventMessage()
            : base()
        {
        }
        
        public FertilizeExpansionChangeEventMessage(int expansionId, int proratedFertilizeCost)
            : this()
        {
            // Each event gets its own envelope here; without this line ChangeEventMessage would
            // stay null for a hand-built event.
            this.ChangeEventMessage = new Belsavel.Core.ChangeEvents.ChangeEventMessage();
                
            this.expansionId = expansionId;
            this.proratedFertilizeCost = proratedFertilizeCost;
        }
        
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = "changeEventMessage")]
        public Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage { get; set; }
        
        [ProtoBuf.ProtoMember(2)]
        public int expansionId;
        
        [ProtoBuf.ProtoMember(3)]
        public int proratedFertilizeCost;
    }
}
