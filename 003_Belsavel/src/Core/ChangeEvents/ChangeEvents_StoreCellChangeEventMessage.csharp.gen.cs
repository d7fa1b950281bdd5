/*
 * Change event for storing one board cell, identified only by the cell id held in a nested
 * CellChangeEventMessage.
 */
using ProtoBuf;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;
using Belsavel.CellBoard;

namespace Belsavel.Core.ChangeEvents
{

	[ProtoContract]
	public class StoreCellChangeEventMessage : ProtobufMessage, IChangeEvent, ICellChangeEvent, ISerializableByteArray
	{
		#region ProtoBuf Variables
		[ProtoMember(1, IsRequired = true)]
		public CellChangeEventMessage cellChangeEventMessage;

		#endregion
        public StoreCellChangeEventMessage(){}
        /// <summary>
        /// Builds the nested message from cellId; the parameterless constructor leaves it null.
        /// </summary>
        public StoreCellChangeEventMessage(ulong cellId) : this()
        {
            cellChangeEventMessage = new CellChangeEventMessage(cellId);
		}

        public CellChangeEventMessage CellChangeEventMessage
        {
            get { return cellChangeEventMessage; }
        }

        /// <summary>
        /// Forwards to the nested message's header, so it throws a NullReferenceException if
        /// cellChangeEventMessage was never set.
        /// </summary>
        public ChangeEventMessage ChangeEventMessage
        {
            get { return cellChangeEventMessage.ChangeEventMessage; }
        }

	}
}
