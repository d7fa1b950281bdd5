/*
 * Fertilize event for a craft at one cell, holding only the nested cell change message built from
 * the cell id. Unlike the building variant, it carries no cost.
 */
namespace Belsavel.Core.ChangeEvents
{
    [ProtoBuf.ProtoContract]
    public class FertilizeCraftChangeEventMessage : Belsavel.Core.Protobuf.ProtobufMessage, IChangeEvent, Belsavel.CellBoard.ICellChangeEvent, ISerializableByteArray
    {
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public CellChangeEventMessage cellChangeEventMessage;

        public FertilizeCraftChangeEventMessage()
        {
        }

        public FertilizeCraftChangeEventMessage(ulong cellId) : this()
        {
            this.cellChangeEventMessage = new CellChangeEventMessage(cellId);
        }

        public CellChangeEventMessage CellChangeEventMessage
        {
            get { return this.cellChangeEventMessage; }
        }

        /// <summary>
        /// Delegates to the nested message, so reading it requires cellChangeEventMessage to be
        /// non-null.
        /// </summary>
        public Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
        {
            get { return this.cellChangeEventMessage.ChangeEventMessage; }
        }
    }
}
