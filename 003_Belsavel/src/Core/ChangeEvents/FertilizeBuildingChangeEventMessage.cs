/*
 * Cell-level fertilize event that nests a CellChangeEventMessage keyed by cell id, plus a prorated
 * cost. It has no envelope of its own; both change-event interfaces reach the nested message's
 * envelope instead.
 */
namespace Belsavel.Core.ChangeEvents
{
    [ProtoBuf.ProtoContract]
    public class FertilizeBuildingChangeEventMessage : Belsavel.Core.Protobuf.ProtobufMessage, IChangeEvent, Belsavel.CellBoard.ICellChangeEvent, ISerializableByteArray
    {
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public CellChangeEventMessage cellChangeEventMessage;
        
        [ProtoBuf.ProtoMember(2)]
        public int proratedFertilizedCost;

        public FertilizeBuildingChangeEventMessage()
        {
        }

        public FertilizeBuildingChangeEventMessage(ulong cellId, int proratedFertilizedCost) : this()
        {
            this.cellChangeEventMessage = new CellChangeEventMessage(cellId);
            this.proratedFertilizedCost = proratedFertilizedCost;
        }

        public CellChangeEventMessage CellChangeEventMessage
        {
            get { return this.cellChangeEventMessage; }
        }

        /// <summary>
        /// Reaches through the nested cell message, so cellChangeEventMessage must be set first,
        /// either by the cellId constructor or by deserialization.
        /// </summary>
        public Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
        {
            get { return this.cellChangeEventMessage.ChangeEventMessage; }
        }
    }
}
