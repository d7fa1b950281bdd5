/*
 * Board tool that adds a trapped property with count 1 to a touched slot that has none. On each
 * later touch of a trapped slot, it calls IncrementCount on the existing property instead of
 * adding another one.
 */
using UnityEngine;
using Belsavel.Game;
using Belsavel.Puzzle;

namespace Belsavel.GameEditor
{
    public class BoardToolTileSlotPropertyTrapped : IBoardTool {

        public BoardToolTileSlotPropertyTrapped()
        {
            
        }
        
        public void TouchMovedOnSlot(EditorTileSlot slot, IPuzzleBoard board) 
        {
            TileSlotPropertyTrapped prop = null;

            TileSlotPropertyType type = TileSlotPropertyType.Trapped;
            prop = slot.Property<TileSlotPropertyTrapped>(type);
            
            if (prop == null) 
            {
                TileSlotPropertyTrappedMessage message = new TileSlotPropertyTrappedMessage();
                // New trapped properties start at one. After that, counts change only through
                // IncrementCount, not by rebuilding the message.
                message.count = 1;
                TileSlotProperty sprop = TileSlotPropertyFactory.TileSlotPropertyForProtobufMessage(TileSlotPropertyType.Trapped, message);
                slot.AddProperty(TileSlotPropertyType.Trapped, sprop);
            } 
            else 
            {
                prop.IncrementCount();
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
