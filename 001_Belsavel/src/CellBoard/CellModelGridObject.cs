/*
 * Exposes a cell to the grid as a whole-number position, size and rotation.
 */
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.CellBoard
{
	public class CellModelGridObject : IGridObject
	{
		private Cell _cell;


		public CellModelGridObject( Cell cell )
		{
			_cell = cell;
		}

		public IntVector2 GridPosition
		{
			get
			{
				var x = Mathf.RoundToInt( _cell.Position.x );
				var z = Mathf.RoundToInt( _cell.Position.z );
				// The X and Z world coordinates are each rounded to the nearest integer; for
				// example, (2.6, 0, -1.4) becomes (3, -1).
				return IntVector2.Of( x, z );
			}
		}

		public IntVector2 Size
		{
			get { return _cell.Size; }
		}

		public int GridRotation
		{
			get { return _cell.GridRotation; }
		}
	}
}
