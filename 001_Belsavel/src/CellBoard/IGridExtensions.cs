/*
 * Grid helpers built only on IGrid members: one sets up a grid whose whole bounding rectangle is
 * valid, and the other checks whether an object may stay where it is.
 */
using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.CellBoard
{
    public static class IGridExtensions
    {
        public static void SetupWithBoundingRect(this IGrid grid, IntRect rect)
        {
            var rects = new List<IntRect>();
            rects.AddIfNotNull(rect);
            // Passing the rectangle as both the bounds and the only valid area makes every slot
            // usable on a BoardGrid.
            grid.SetupWithBoundingRects(rect, rects);
        }

        public static bool IsObjectPlacementValid(this IGrid grid, IGridObject gridObject)
        {
            List<IGridSlot> slotsOccupiedByObject = grid.GetSlotsOccupiedByObject(gridObject);
            // For example, a 2x2 object with one column off the board yields 2 slots instead of 4
            // and fails here.
            if (slotsOccupiedByObject.Count != (gridObject.Size.x * gridObject.Size.y))
            {
                return false; // In case part of the piece is outside the bounds of the grid
            }

            foreach (IGridSlot gridslot in slotsOccupiedByObject)
            {
                if (gridslot.IsValid == false)
                {
                    return false;
                }
                // A slot that already holds this same object passes, so an object being moved is
                // not blocked by its own earlier placement.
                if (gridslot.ContainsObject && gridslot.ObjectInSlot != gridObject)
                {
                    return false;
                }
            }
            return true;
        }


    }
}
