/*
 * Change event recording a tile id at an x, z position, all three set together by the
 * three-argument constructor.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.ChangeEvents
{
    [ProtoContract]
    public class PlaceGroundTileChangeEventMessage : ProtobufMessage, IChangeEvent, ISerializableByteArray
    {
        [ProtoMember(1, IsRequired = true, Name = "changeEventMessage")]
        public ChangeEventMessage ChangeEventMessage { get; set; }

        [ProtoMember(2)]
        public int tileId;

        [ProtoMember(3)]
        public int x;

        [ProtoMember(4)]
        public int z;

        public PlaceGroundTileChangeEventMessage()
        {
            this.ChangeEventMessage = new ChangeEventMessage();
        }

        /// <summary>
        /// Chaining to this() first creates the required ChangeEventMessage header, so field 1 is
        /// present even when the caller sets nothing else.
        /// </summary>
        public PlaceGroundTileChangeEventMessage(int tileId, int x, int z) : this()
        {
            this.tileId = tileId;
            this.x = x;
            this.z = z;
        }
    }
}
