using UnityEngine;

namespace Belsavel.UI
{
	public interface ITableViewDataSource
	{
		/// <summary>
		/// The number of cells, the size of the cell at an index, and the cell itself; a data source
		/// asks the table for a reusable cell by identifier before making a new one.
		/// </summary>
		int GetNumberOfCellsForTableView(TableViewBase tableView);
		Vector2 GetSizeForCellInTableView(TableViewBase tableView, int index);
		GameObject GetCellForIndexInTableView(TableViewBase tableView, int index);
	}
}
