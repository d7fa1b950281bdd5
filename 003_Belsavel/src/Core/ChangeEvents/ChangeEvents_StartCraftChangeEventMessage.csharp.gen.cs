/*
 * Change event that starts a craft on a board cell. The cell id goes into a nested
 * CellChangeEventMessage, which also owns the ChangeEventMessage header, and craftId travels
 * alongside it. Both properties read through that nested message instead of storing their own
 * copies.
 */
using ProtoBuf;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;
using Belsavel.CellBoard;

namespace Belsavel.Core.ChangeEvents
{

	[ProtoContract]
	public class StartCraftChangeEventMessage : ProtobufMessage, IChangeEvent, ICellChangeEvent, ISerializableByteArray
	{
		#region ProtoBuf Variables
		[ProtoMember(1, IsRequired = true)]
        public CellChangeEventMessage cellChangeEventMessage;

        [ProtoMember(2)]
        public int craftId;
		#endregion
        public StartCraftChangeEventMessage(){}
        public StartCraftChangeEventMessage(int craftId, ulong cellId) : this()
        {
            cellChangeEventMessage = new CellChangeEventMessage(cellId);
            this.craftId = craftId;
		}

       public CellChangeEventMessage CellChangeEventMessage
       {
           get { return cellChangeEventMessage; }
       }

       /// <summary>
       /// Needs cellChangeEventMessage to be set, either by the cellId constructor or by
       /// deserialization; with only the parameterless constructor, reading this throws a
       /// NullReferenceException.
       /// </summary>
       public ChangeEventMessage ChangeEventMessage
       {
           get { return cellChangeEventMessage.ChangeEventMessage; }
       }
	}
}
