/*
 * Board tool that gives each touched slot a plate property with a fixed count. A slot that already
 * holds a plate with that count is skipped. A plate with any other count is removed and replaced;
 * for example, a plate of 2 becomes 3 under a tool built with 3.
 */
using UnityEngine;
using Belsavel.Game;
using Belsavel.Puzzle;

namespace Belsavel.GameEditor
{
    public class BoardToolTileSlotPropertyPlate : IBoardTool {

        private int _count;
        
        public BoardToolTileSlotPropertyPlate(int count)
        {
            _count = count;
        }

        public void TouchMovedOnSlot(EditorTileSlot slot, IPuzzleBoard board) 
        {
            TileSlotPropertyPlate prop = null;

            TileSlotPropertyType type = TileSlotPropertyType.Plate;
            prop = slot.Property<TileSlotPropertyPlate>(type);
            
            if (prop != null) 
            {
                // Comparing the counts keeps repeated touches from removing and re-adding an
                // identical plate.
                if (prop.message.count == _count)
                {
                    return;
                }
                else
                {
                    // The old plate is removed first, so the new plate built below is added after
                    // it is gone.
                    slot.RemoveProperty(type, null);
                }
            }

            TileSlotPropertyPlateMessage message = new TileSlotPropertyPlateMessage();
            message.count = _count;
            TileSlotProperty sprop = TileSlotPropertyFactory.TileSlotPropertyForProtobufMessage(TileSlotPropertyType.Plate, message);
            slot.AddProperty(TileSlotPropertyType.Plate, sprop);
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
