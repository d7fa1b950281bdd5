/*
 * Editor tool like IBoardTool but without a board, plus a slot-update flag.
 */
namespace Belsavel.GameEditor {
	public interface ITool {

		void TouchMovedOnSlot (EditorTileSlot slot);
		void TouchUpOnSlot (EditorTileSlot slot);

		bool UpdatesSlot();
		bool UpdatesOnTouchUp();
	}

}
