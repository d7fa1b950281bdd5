/*
 * Generic board tool that adds a slot property to each touched slot after forcing the slot type to
 * normal. The property's type and protobuf message are both set by the caller.
 */
using UnityEngine;
using Belsavel.Game;
using Belsavel.Puzzle;
using Belsavel.Core.Protobuf; 

namespace Belsavel.GameEditor
{
    public class BoardToolTileSlotProperty : IBoardTool {

        public TileSlotPropertyType type;

        /// <summary>
        /// Both public fields are read on every touch to build a new property object, so they need
        /// to be set before the tool is used.
        /// </summary>
        public ProtobufMessage message;
        public BoardToolTileSlotProperty()
        {
            
        }
        
        public void TouchMovedOnSlot(EditorTileSlot slot, IPuzzleBoard board) 
        {
            slot.SlotType = TileSlot.Type.Normal;

            TileSlotProperty prop = EditorTileSlotPropertyFactory.TileSlotPropertyForProtobufMessage(type, message);
            slot.AddProperty(type, prop);
        }
        
        public void TouchUpOnSlot(EditorTileSlot slot, IPuzzleBoard board)
        {
        }
        
        public bool UpdatesOnTouchUp()
        {
            return false;
        }
    }
}
