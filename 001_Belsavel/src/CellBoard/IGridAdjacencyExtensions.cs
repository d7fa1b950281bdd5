using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.CellBoard {
    public static class IGridAdjacencyExtensions
    {
        /// <summary>
        /// Gets the adjacent slots to a given game object
        /// </summary>
        /// <returns>Adjacent slots.</returns>
        public static List<IGridSlot> GetSlotsAdjacentToObject(this IGrid grid, IGridObject gridObject)
        {
            return grid.GetSlotsAdjacentToObject(gridObject, 0);
        }

        /// <summary>
        /// Gets the slots adjacent to a given game object with a layer offset
        /// </summary>
        /// <returns>Adjacent slots.</returns>
        /// <param name="gridObject">Grid object.</param>
        /// <param name="layerOffset">Layer offset.</param>
        public static List<IGridSlot> GetSlotsAdjacentToObject(this IGrid grid, IGridObject gridObject, int layerOffset)
        {
            return grid.GetSlotsAdjacentToObject(gridObject, layerOffset, false);
        }


        /// <summary>
        /// Gets the slots adjacent to a given game object with a layer offset and with the ability to include diagonals
        /// </summary>
        /// <returns>Adjacent slots.</returns>
        /// <param name="gridObject">Grid object.</param>
        /// <param name="layerOffset">Layer offset.</param>
        /// <param name="includeCorners">If <c>true</c> include corners.</param>
        public static List<IGridSlot> GetSlotsAdjacentToObject(this IGrid grid, IGridObject gridObject, int layerOffset, bool includeCorners)
        {
            List<IGridSlot> slotList = new List<IGridSlot>();

            int spanX = gridObject.Size.y + 2 * (layerOffset + 1);
            int spanY = gridObject.Size.x + 2 * (layerOffset + 1);

            int startOffset = includeCorners ? 0 : 1;
            int endY = includeCorners ? spanY - 1 : spanY - 2;
            int endX = includeCorners ? spanX - 1 : spanX - 2;

            // top
            int x = startOffset;
            int y = 0;
            for (; x <= endY; ++x)
            {
                grid.AddSlotRelativeToObject(gridObject, x, y, layerOffset, slotList);
            }
            // right
            x = spanY - 1;
            y = 1;
            for (; y <= endX; ++y)
            {
                grid.AddSlotRelativeToObject(gridObject, x, y, layerOffset, slotList);
            }
            // bottom
            x = spanY - 2;
            y = spanX - 1;
            for (; x >= startOffset; --x)
            {
                grid.AddSlotRelativeToObject(gridObject, x, y, layerOffset, slotList);
            }
            // left
            x = 0;
            y = spanX - 2;
            for (; y >= 1; --y)
            {
                grid.AddSlotRelativeToObject(gridObject, x, y, layerOffset, slotList);
            }

            return slotList;
        }

        private static void AddSlotRelativeToObject(this IGrid grid, IGridObject gridObject, int x, int y, int layerOffset, List<IGridSlot> slotList)
        {
            IntVector2 origSlot = gridObject.GridPosition + (IntVector2.One * -1 * (layerOffset + 1));
            IntVector2 adjacentPosition = origSlot + x * IntVector2.Right + y * IntVector2.Up;
            IGridSlot slot = grid.GetSlotAtPosition(adjacentPosition);
            slotList.AddIfNotNull(slot);
        }
    }
}
