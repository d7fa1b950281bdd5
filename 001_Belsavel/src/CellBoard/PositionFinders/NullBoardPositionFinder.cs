/*
 * Finder that never recommends a position: it returns null, so CreateCell leaves the cell where it
 * was created, and the registry also hands it out when a finder type can't be created.
 */
using Belsavel.Core;

namespace Belsavel.CellBoard.PositionFinders
{
    public class NullBoardPositionFinder : IBoardPositionFinder
    {
        #region IBoardPositionFinder implementation

        public TransformData? GetRecommendedPointForNewItem(Cell cell, BoardManager boardManager)
        {
            return null;
        }

        #endregion
    }
}
