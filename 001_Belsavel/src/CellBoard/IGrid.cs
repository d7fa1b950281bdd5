using UnityEngine;
using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.CellBoard {

	public interface IGrid {

		float SlotSize { get; }

		void SetParent(Transform parent);
		/// <summary>
		/// boundingRect is the full extent of the grid. validRects mark the areas inside it that
		/// hold usable slots.
		/// </summary>
		void SetupWithBoundingRects(IntRect boundingRect, List<IntRect> validRects);
		/// <summary>
		/// Grows an already set-up grid by one more rect.
		/// </summary>
		void ExpandWithBoundingRect(IntRect rect);

		/// <summary>
		/// Placement and removal notices keep slot occupancy in step with the objects, so call them
		/// as a pair.
		/// </summary>
		void ObjectPlacedOnGrid(IGridObject gridObject);
		void ObjectRemovedFromGrid(IGridObject gridObject);

		// This functionality was needed for editable board so that animation can 
		// position grid object properly
		Vector3 GetObjectPositionInGrid(IGridObject gridObject);

		/// <summary>
		/// These are the slots covered by the object's position, size and rotation together.
		/// </summary>
		List<IGridSlot> GetSlotsOccupiedByObject(IGridObject gridObject);

		/// <summary>
		/// The position is in grid coordinates, not world space.
		/// </summary>
		IGridSlot GetSlotAtPosition(IntVector2 position);
	}

}
