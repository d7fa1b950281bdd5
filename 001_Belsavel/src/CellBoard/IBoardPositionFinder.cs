using Belsavel.Core;

namespace Belsavel.CellBoard
{
	/// <summary>
	/// Picks where a newly created cell should appear on the board; null when there is no spot.
	/// </summary>
	public interface IBoardPositionFinder
	{
		TransformData? GetRecommendedPointForNewItem(Cell cell, BoardManager boardManager);
	}
}
