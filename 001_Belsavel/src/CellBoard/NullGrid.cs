/*
 * IGrid that does nothing: setup and placement calls are ignored, lookups return an empty list, a
 * null slot and a zero position, and SlotSize is zero. As a result, IsObjectPlacementValid fails
 * on it for any object with a nonzero footprint, because zero slots never match the footprint
 * size.
 */
using System.Collections.Generic;
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.CellBoard
{
    public class NullGrid : IGrid
    {
        #region IGrid implementation

        public void SetParent(Transform parent)
        {
        }

        public void SetupWithBoundingRects(IntRect boundingRect, List<IntRect> validRects)
        {
        }

        public void ExpandWithBoundingRect(IntRect rect)
        {
        }

        public void ObjectPlacedOnGrid(IGridObject gridObject)
        {
        }

        public void ObjectRemovedFromGrid(IGridObject gridObject)
        {
        }

        public UnityEngine.Vector3 GetObjectPositionInGrid(IGridObject gridObject)
        {
            return default(UnityEngine.Vector3);
        }

        public List<IGridSlot> GetSlotsOccupiedByObject(IGridObject gridObject)
        {
            return new List<IGridSlot>();
        }

        public IGridSlot GetSlotAtPosition(IntVector2 position)
        {
            return null;
        }

        public float SlotSize
        {
            get { return 0.0f; }
        }


        #endregion
    }
}
