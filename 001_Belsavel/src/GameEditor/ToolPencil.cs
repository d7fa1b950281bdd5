/*
 * Editor tool that forwards touch events to whichever board tool it currently holds, passing the
 * editor board controller's board. SetupWithBoardTool selects the tool and Reset clears it. With
 * no tool set, touch moves and touch-ups do nothing.
 */
using UnityEngine;
using Belsavel.Game;
using Belsavel.Puzzle;

namespace Belsavel.GameEditor
{
    [System.Serializable]
    public class ToolPencil : ITool {

        public IBoardTool boardTool;
        public LevelEditorUIController editorUIController;
        
        public ToolPencil()
        {
        }
        
        public void Reset()
        {
            boardTool = null;
        }
        
        public void TouchMovedOnSlot(EditorTileSlot slot) 
        {
            PuzzleBoard board = Singleton<EditorBoardController>.Instance.board;
            
            if (boardTool != null) 
            {
                boardTool.TouchMovedOnSlot(slot, board);
            }
        }
        
        public void TouchUpOnSlot(EditorTileSlot slot)
        {
            PuzzleBoard board = Singleton<EditorBoardController>.Instance.board;

            
            if (boardTool != null) 
            {
                boardTool.TouchUpOnSlot(slot, board);
            }
        }
        
        public bool UpdatesSlot()
        {
            return true;
        }
        
        public bool UpdatesOnTouchUp()
        {
            // This delegates to the held board tool without a null check, so a board tool needs to
            // be set before this is asked.
            return boardTool.UpdatesOnTouchUp();
        }

        public void SetupWithBoardTool(IBoardTool tool)
        {
            boardTool = tool;
        }

        /// <summary>
        /// ToolPicker calls this with each slot it touches. The body is empty, so picking a slot
        /// changes nothing on the pencil.
        /// </summary>
        public void SetupWithTileSlot(EditorTileSlot slot)
        {

        }
    }
}
