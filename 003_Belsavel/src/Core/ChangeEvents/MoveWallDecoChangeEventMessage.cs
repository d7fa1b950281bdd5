/*
 * Change event describing a wall decoration item moved from one x, z and WallOrientation to
 * another: the old values are fields 2 to 5, the new ones fields 6 to 8.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.ChangeEvents
{
    [ProtoContract]
    public class MoveWallDecoChangeEventMessage : ProtobufMessage, IChangeEvent, ISerializableByteArray
    {
        [ProtoMember(1, IsRequired = true, Name = "changeEventMessage")]
        public ChangeEventMessage ChangeEventMessage { get; set; }

        [ProtoMember(2)]
        public int x;

        [ProtoMember(3)]
        public int z;

        [ProtoMember(4)]
        public int itemId;

        [ProtoMember(5)]
        public Belsavel.CellBoard.WallOrientation orientation;

        /// <summary>
        /// There is no argument constructor, so callers assign all seven fields after creating the
        /// message.
        /// </summary>
        [ProtoMember(6)]
        public int newX;

        [ProtoMember(7)]
        public int newZ;

        [ProtoMember(8)]
        public Belsavel.CellBoard.WallOrientation newOrientation;

        public MoveWallDecoChangeEventMessage()
        {
            this.ChangeEventMessage = new ChangeEventMessage();
        }
    }
}
