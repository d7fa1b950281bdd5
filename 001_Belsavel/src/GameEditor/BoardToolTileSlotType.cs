/*
 * Board tool that stamps the slot kind set in the constructor onto each slot touched during a
 * drag.
 */
namespace Belsavel.GameEditor {
    using System;
    using Belsavel.Game;
    using Belsavel.Puzzle;

    public class BoardToolTileSlotType : IBoardTool {
        public BoardToolTileSlotType(TileSlot.Type type_) {
            this.type = type_;
        }

        public void TouchMovedOnSlot(EditorTileSlot slot, IPuzzleBoard board) {
            if (this.type != TileSlot.Type.Normal) {
                // The reset runs before the assignment below, so the chosen kind overwrites
                // whatever kind the reset leaves.
                slot.MakeNormalSlot();
            }
            slot.SlotType = this.type;
        }

        public void TouchUpOnSlot(EditorTileSlot slot, IPuzzleBoard board) {
        }

        public bool UpdatesOnTouchUp() {
            return false;
        }

        public TileSlot.Type type;
    }
}
