/*
 * Builds the change event for placing a wall tile. Both constructors give it a fresh header, and
 * the full one also turns a client board position into the rounded server x and z sent at tags 3
 * and 4.
 */
using ProtoBuf;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game.ChangeEvents
{
    [ProtoContract]
    public class PlaceWallTileChangeEventMessage : ProtobufMessage, IChangeEvent, ISerializableByteArray
    {
        [ProtoMember(1, IsRequired = true, Name = "changeEventMessage")]
        public ChangeEventMessage ChangeEventMessage { get; set; }

        [ProtoMember(2)]
        public int tileId;

        [ProtoMember(3)]
        public int x;

        [ProtoMember(4)]
        public int z;

        [ProtoMember(5)]
        public Belsavel.CellBoard.WallOrientation orientation;

        public PlaceWallTileChangeEventMessage()
        {
            this.ChangeEventMessage = new ChangeEventMessage();
        }

        /// <summary>
        /// position is the wall block's client position on the board, stored as server x and z.
        /// </summary>
        public PlaceWallTileChangeEventMessage(int tileId, UnityEngine.Vector3 position, Belsavel.CellBoard.WallOrientation orientation) : this()
        {
            // ClientToServerVector swaps x and z and scales by 120, so client (2, 0, 3.5) becomes
            // server (420, 0, 240), giving x = 420 and z = 240; y is dropped.
            UnityEngine.Vector3 serverPosition = position.ClientToServerVector();
            this.tileId = tileId;
            this.x = UnityEngine.Mathf.RoundToInt(serverPosition.x);
            this.z = UnityEngine.Mathf.RoundToInt(serverPosition.z);
            this.orientation = orientation;
        }
    }
}
