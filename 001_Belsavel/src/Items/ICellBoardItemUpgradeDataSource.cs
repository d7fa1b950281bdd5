/*
 * For a board cell, answers whether its item can upgrade and which item id it becomes.
 */
using Belsavel.CellBoard;

namespace Belsavel.Items
{
	public interface ICellBoardItemUpgradeDataSource
	{
		bool CanUpgrade(Cell cell);
		int UpgradedItemId(Cell cell);
	}
}
