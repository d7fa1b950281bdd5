/*
 * Change event for a tap on a board cell. Like the other cell events, it keeps its header inside a
 * nested CellChangeEventMessage built from the cell id.
 */
using ProtoBuf;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;
using Belsavel.CellBoard;

namespace Belsavel.Core.ChangeEvents
{

	[ProtoContract]
	public class TapOnCellChangeEventMessage : ProtobufMessage, IChangeEvent, ICellChangeEvent, ISerializableByteArray
	{
		#region ProtoBuf Variables
		[ProtoMember(1, IsRequired = true)]
		public CellChangeEventMessage cellChangeEventMessage;

		#endregion
        public TapOnCellChangeEventMessage(){}
        public TapOnCellChangeEventMessage(ulong cellId) : this()
        {
            cellChangeEventMessage = new CellChangeEventMessage(cellId);
		}

        public CellChangeEventMessage CellChangeEventMessage
        {
            get { return cellChangeEventMessage; }
        }

        /// <summary>
        /// Returns the header of the nested cell message; if cellChangeEventMessage is null, as
        /// after the parameterless constructor, this throws.
        /// </summary>
        public ChangeEventMessage ChangeEventMessage
        {
            get { return cellChangeEventMessage.ChangeEventMessage; }
        }
	}
}
