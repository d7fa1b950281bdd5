/*
 * Editor tool that passes each slot the touch moves over to the pencil's SetupWithTileSlot,
 * through the editor board controller singleton. It reports that it does not update slots, and it
 * ignores touch-up.
 */
using UnityEngine;
using Belsavel.Game;
using Belsavel.Puzzle;

namespace Belsavel.GameEditor
{
    public class ToolPicker : ITool {

        public ToolPicker()
        {
           
        }
        
        public void TouchMovedOnSlot(EditorTileSlot slot) 
        {
            Singleton<EditorBoardController>.Instance.pencil.SetupWithTileSlot(slot);
        }
        
        public void TouchUpOnSlot(EditorTileSlot slot)
        {
        }
        
        public bool UpdatesSlot()
        {
            return false;
        }
        
        public bool UpdatesOnTouchUp()
        {
            return false;
        }
    }
}
