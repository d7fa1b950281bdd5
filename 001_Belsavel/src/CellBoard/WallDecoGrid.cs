using Belsavel.Core;
using UnityEngine;

namespace Belsavel.CellBoard
{
	/// <summary>
	/// Placement grids for wall decorations: one for the walls along the x axis (rotation 0) and
	/// one for the walls along the z axis, each over the board's rectangle, so decorations only
	/// block others on walls of the same orientation.
	/// </summary>
	public class WallDecoGrid : MonoBehaviour
	{
		private readonly BoardGrid _xGrid = new BoardGrid();
		private readonly BoardGrid _zGrid = new BoardGrid();

		public IGrid XGrid
		{
			get { return _xGrid; }
		}

		public IGrid ZGrid
		{
			get { return _zGrid; }
		}

		public static WallOrientation GetWallOrientation(IGridObject gridObject)
		{
			return gridObject.GridRotation % 180 == 0 ? WallOrientation.X : WallOrientation.Z;
		}

		public void SetupWithBoundingRect(IntRect boundingRect)
		{
			_xGrid.SetupWithBoundingRect(boundingRect);
			_zGrid.SetupWithBoundingRect(boundingRect);
		}

		public void ObjectPlacedOnGrid(IGridObject gridObject)
		{
			ObjectRemovedFromGrid(gridObject);
			GridFor(gridObject).ObjectPlacedOnGrid(gridObject);
		}

		public void ObjectRemovedFromGrid(IGridObject gridObject)
		{
			_xGrid.ObjectRemovedFromGrid(gridObject);
			_zGrid.ObjectRemovedFromGrid(gridObject);
		}

		public bool IsObjectPlacementValid(IGridObject gridObject)
		{
			return GridFor(gridObject).IsObjectPlacementValid(gridObject);
		}

		private IGrid GridFor(IGridObject gridObject)
		{
			return GetWallOrientation(gridObject) == WallOrientation.X ? XGrid : ZGrid;
		}
	}
}
