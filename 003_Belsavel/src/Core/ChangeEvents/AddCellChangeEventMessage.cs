/*
 * Change event for adding a cell at a target x, z and rotation, with an item id. Its change event
 * header sits inside a nested cell header at tag 1, not directly on the message as in most change
 * events.
 */
using ProtoBuf;
using Belsavel.CellBoard;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.ChangeEvents
{
    [ProtoContract]
    public class AddCellChangeEventMessage : ProtobufMessage, IChangeEvent, ICellChangeEvent, ISerializableByteArray
    {
        [ProtoMember(1, IsRequired = true)]
        public CellChangeEventMessage cellChangeEventMessage;

        [ProtoMember(2)]
        public int targetX;

        [ProtoMember(3)]
        public int targetZ;

        [ProtoMember(4)]
        public int targetRotation;

        [ProtoMember(5)]
        public int itemId;

        /// <summary>
        /// Used when decoding, which leaves the nested header to be filled from tag 1.
        /// </summary>
        public AddCellChangeEventMessage()
        {
        }

        /// <summary>
        /// CellChangeEventMessage(cellId) also creates the inner change event header, so
        /// ChangeEventMessage works on objects built by this constructor.
        /// </summary>
        public AddCellChangeEventMessage(ulong cellId, int targetX, int targetZ, int targetRotation, int itemId) : this()
        {
            this.cellChangeEventMessage = new CellChangeEventMessage(cellId);
            this.targetX = targetX;
            this.targetZ = targetZ;
            this.targetRotation = targetRotation;
            this.itemId = itemId;
        }

        public CellChangeEventMessage CellChangeEventMessage { get { return cellChangeEventMessage; } }

        /// <summary>
        /// Throws while cellChangeEventMessage is null (the parameterless constructor leaves it null).
        /// </summary>
        public ChangeEventMessage ChangeEventMessage { get { return cellChangeEventMessage.ChangeEventMessage; } }
    }
}
