using System.Collections.Generic;

namespace Belsavel.CellBoard
{
	/// <summary>
	/// Item counts keyed by item id, on the board, in storage, or both together.
	/// </summary>
	public interface ICellBoardUtils
	{
		Dictionary<int, int> GetOnAndOffBoardItemCounts();
		Dictionary<int, int> GetOnBoardItemCounts();
		Dictionary<int, int> GetOffBoardItemCounts();
	}
}
