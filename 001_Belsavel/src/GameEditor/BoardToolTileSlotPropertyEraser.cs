/*
 * Board tool that passes each touched slot, together with the board, to the slot's
 * DestroyProperties. Touch-up does nothing, and UpdatesOnTouchUp always returns false.
 */
using UnityEngine;
using Belsavel.Game;
using Belsavel.Puzzle;

namespace Belsavel.GameEditor
{
    public class BoardToolTileSlotPropertyEraser : IBoardTool {

        public BoardToolTileSlotPropertyEraser()
        {
            
        }
        
        public void TouchMovedOnSlot(EditorTileSlot slot, IPuzzleBoard board) 
        {
            slot.DestroyProperties(board);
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
