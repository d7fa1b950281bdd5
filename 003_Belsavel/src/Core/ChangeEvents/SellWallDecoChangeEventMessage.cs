/*
 * Change event for selling a wall decoration, located by x and z coordinates and an orientation,
 * with the decoration's item id.
 */
using ProtoBuf;

using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;

using Belsavel.CellBoard;

namespace Belsavel.Core.ChangeEvents{
   /*
    * Class: SellWallDecoChangeEventMessage
    */
    [ProtoContract]
    public class SellWallDecoChangeEventMessage : ProtobufMessage, IChangeEvent, ISerializableByteArray{
        /// <summary>
        /// Unlike the sibling events, this ProtoMember sets no Name, so the member is identified
        /// only by field number 1.
        /// </summary>
        [ProtoMember(1, IsRequired=true)]public ChangeEventMessage ChangeEventMessage { get; set; }
        
        [ProtoMember(2)][S8ServerDefaultValue(0)]public int x;
        [ProtoMember(3)][S8ServerDefaultValue(0)]public int z;
        [ProtoMember(4)][S8ServerDefaultValue(0)]public int itemId;
        [ProtoMember(5)]public WallOrientation orientation;
        
        public SellWallDecoChangeEventMessage(){
            ChangeEventMessage = new ChangeEventMessage();
        }
        
        /// <summary>
        /// Chains to the parameterless constructor, so ChangeEventMessage exists before the
        /// coordinates, id and orientation are assigned.
        /// </summary>
        public SellWallDecoChangeEventMessage(int x, int z, int itemId, WallOrientation orientation) : this(){
            this.x = x;
            this.z = z;
            this.itemId = itemId;
            this.orientation = orientation;
        }
    }
}
