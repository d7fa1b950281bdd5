/*
 * Board tool that adds a honey property with count 1 to each touched slot that has none. Slots
 * that already have honey are left as they are, so this tool never raises the count.
 */
using UnityEngine;
using Belsavel.Game;
using Belsavel.Puzzle;

namespace Belsavel.GameEditor
{
    public class BoardToolTileSlotPropertyHoney : IBoardTool {

        public BoardToolTileSlotPropertyHoney()
        {
            
        }
        
        public void TouchMovedOnSlot(EditorTileSlot slot, IPuzzleBoard board) 
        {
            TileSlotPropertyHoney prop = null;

            TileSlotPropertyType type = TileSlotPropertyType.Honey;
            prop = slot.Property<TileSlotPropertyHoney>(type);
            
            if (prop == null) 
            {
                TileSlotPropertyHoneyMessage message = new TileSlotPropertyHoneyMessage();
                message.count = 1;
                // Unlike the butterfly and chain tools, this tool builds the property with
                // TileSlotPropertyFactory instead of EditorTileSlotPropertyFactory.
                TileSlotProperty sprop = TileSlotPropertyFactory.TileSlotPropertyForProtobufMessage(TileSlotPropertyType.Honey, message);
                slot.AddProperty(TileSlotPropertyType.Honey, sprop);
            } 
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
