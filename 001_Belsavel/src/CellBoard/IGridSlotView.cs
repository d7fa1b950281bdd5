/*
 * Works on a two-dimensional block of slots addressed by x and y: sizing, per-slot validity,
 * highlighting, world positions, and clearing.
 */
using UnityEngine;

namespace Belsavel.CellBoard {
	public interface IGridSlotView {
		
		bool IsEmpty();
		void SetValid(bool valid, int x, int y);
		void HighlightSlot(Color color, int x, int y);
		void UnhighlightSlot(int x, int y);
		Vector3 SlotTransformPosition(int x, int y);
		void SetDimension(int dimX, int dimY);
		void ClearSlots();
	}
} // end namespace Belsavel.CellBoard
