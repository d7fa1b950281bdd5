/*
 * Editor tool that reacts to touch moves and touch releases on slots of a given puzzle board, and
 * reports whether it updates on touch up.
 */
namespace Belsavel.GameEditor {
	public interface IBoardTool {

		void TouchMovedOnSlot (EditorTileSlot slot, Belsavel.Puzzle.IPuzzleBoard board);
		void TouchUpOnSlot (EditorTileSlot slot, Belsavel.Puzzle.IPuzzleBoard board);

		bool UpdatesOnTouchUp();
	}

}
