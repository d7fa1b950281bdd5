using Belsavel.Core;

namespace Belsavel.CellBoard
{
	/// <summary>
	/// Receives a cell's moves and its add, store, sell and remove requests; the bool answers tell
	/// whether the request was carried out.
	/// </summary>
	public interface ICellListener
	{
		void CellWillMoveToPosition(Cell cell, TransformData fromTransform, TransformData toTransform);
		void CellDidMoveToPosition(Cell cell, TransformData fromTransform, TransformData toTransform);
		bool AddCell(Cell cell);
		bool StoreCell(Cell cell);
		bool SellCell(Cell cell);
		bool SellCellFromStorage(Cell cell);
		void RemoveCell(Cell cell);
	}
}
