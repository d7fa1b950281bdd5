/*
 * Change event for adding a wall decoration, carrying its position, item id and wall orientation
 * after a fresh header.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.ChangeEvents
{
    [ProtoContract]
    public class AddWallDecoChangeEventMessage : ProtobufMessage, IChangeEvent, ISerializableByteArray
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

        public AddWallDecoChangeEventMessage()
        {
            this.ChangeEventMessage = new ChangeEventMessage();
        }

        /// <summary>
        /// Keeps x and z exactly as given, with no conversion, unlike
        /// PlaceWallTileChangeEventMessage, which turns a client position into server units.
        /// </summary>
        public AddWallDecoChangeEventMessage(int x, int z, int itemId, Belsavel.CellBoard.WallOrientation orientation) : this()
        {
            this.x = x;
            this.z = z;
            this.itemId = itemId;
            this.orientation = orientation;
        }
    }
}
