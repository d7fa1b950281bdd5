/*
 * Lets a cell ask its board about fitting inside the model, valid placement, its neighbours, and
 * the positions that it or the free space around it takes.
 */
using UnityEngine;

namespace Belsavel.CellBoard
{
	/// <summary>
	/// What a cell asks of its board about placement and neighbours.
	/// </summary>
	public interface ICellDataSource
	{
		bool ShouldCellsClampOnModel { get; }
		bool IsCellInsideModelBoundaries(Cell cell);
		bool IsCellPlacementValid(Cell cell);
		bool IsAlreadyPurchasedCell(Cell cell);
		Vector3 GetCellPositionInModelSpace(Cell cell);
		float GetCellDistanceToCenter(Cell cell);
		Cell[] GetCellsAdjacentToCell(Cell cell);
		Vector3[] GetFreePositionsAdjacentToCell(Cell cell, int layer = 0);
		Vector3[] GetPositionsOccupiedByCell(Cell cell);
		Vector3[] GetPositionsOccupiedByCellModel(Cell cell);
		/// <summary>
		/// Null when no free position is found.
		/// </summary>
		Vector3? GetNearestFreePositionFromCell(Cell cell);
	}
}
