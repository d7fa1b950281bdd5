/*
 * Change event for a wall decoration identified by grid x, z, an item id and a WallOrientation.
 * The shared ChangeEventMessage header is created in the parameterless constructor.
 */
using ProtoBuf;
using Belsavel.CellBoard;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.ChangeEvents
{
    [ProtoContract]
    public class UnstoreWallDecoChangeEventMessage : ProtobufMessage, IChangeEvent
    {
        public UnstoreWallDecoChangeEventMessage() : base() { this.ChangeEventMessage = new ChangeEventMessage(); }

        /// <summary>
        /// Chains to this() first so the header exists before the payload fields are assigned; both
        /// constructors end with a non-null ChangeEventMessage.
        /// </summary>
        public UnstoreWallDecoChangeEventMessage(int x, int z, int itemId, WallOrientation orientation) : this()
        {
            this.x = x;
            this.z = z;
            this.itemId = itemId;
            this.orientation = orientation;
        }
        
        [ProtoMember(1, IsRequired = true)]
        public ChangeEventMessage ChangeEventMessage
        {
            get;
            set;
        }
        
        [ProtoMember(2)]
        [S8ServerDefaultValue(0)]
        public int x;
        
        [ProtoMember(3)]
        [S8ServerDefaultValue(0)]
        public int z;
        
        [ProtoMember(4)]
        [S8ServerDefaultValue(0)]
        public int itemId;
        
        [ProtoMember(5)]
        public WallOrientation orientation;
    }
}
