/*
 * Callbacks a wall decoration receives when it is attached to or detached from a wall block.
 */
namespace Belsavel.CellBoard {
    public interface IWallDecoration {

        void OnParentDecoration(WallBlock wall);
        void OnDeparentDecoration(WallBlock oldWall);
    }

} // end Belsavel.CellBoard
