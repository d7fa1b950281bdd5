/*
 * Receives a callback before a cell's item upgrades and another after it upgrades.
 */
using Belsavel.CellBoard;

namespace Belsavel.Items
{
	public interface ICellBoardItemUpgradeDelegate
	{
		void CellItemWillUpgrade(Cell cell);
		void CellItemUpgraded(Cell cell);
	}
}
