/*
 * Editor tool that resets each slot the touch moves over by calling EditorReset with the board
 * from the editor board controller singleton. It reports that it updates slots, and it ignores
 * touch-up.
 */
using UnityEngine;
using Belsavel.Game;
using Belsavel.Puzzle;

namespace Belsavel.GameEditor
{
    [System.Serializable]
    public class ToolEraser : ITool {

        public ToolEraser()
        {
        }
        
        public void TouchMovedOnSlot(EditorTileSlot slot) 
        {
            slot.EditorReset(Singleton<EditorBoardController>.Instance.board);
        }
        
        public void TouchUpOnSlot(EditorTileSlot slot)
        {
        }
        
        public bool UpdatesSlot()
        {
            return true;
        }
        
        public bool UpdatesOnTouchUp()
        {
            return false;
        }
    }
}
