/*
 * Tests whether two grid objects share an edge. Each object is treated as the half-open box from
 * GridPosition to GridPosition plus Size, and for GridObject that Size already reflects rotation.
 */
namespace Belsavel.CellBoard
{
    public static class IGridObjectExtensions
    {
        public static bool IsAdjacentToGridObject(this IGridObject gridObject, IGridObject otherGridObject)
        {
            if (otherGridObject == null) {
                return false;
            }

            // Build an axis aligned box for each grid object
            int minXAxisGridObject = gridObject.GridPosition.x;
            int minYAxisGridObject = gridObject.GridPosition.y;
            int maxXAxisGridObject = minXAxisGridObject + gridObject.Size.x;
            int maxYAxisGridObject = minYAxisGridObject + gridObject.Size.y;

            int minXAxisOtherGridObject = otherGridObject.GridPosition.x;
            int minYAxisOtherGridObject = otherGridObject.GridPosition.y;
            int maxXAxisOtherGridObject = minXAxisOtherGridObject + otherGridObject.Size.x;
            int maxYAxisOtherGridObject = minYAxisOtherGridObject + otherGridObject.Size.y;

            // Strict comparisons require overlap of positive length; touching only at a boundary
            // does not count.
            bool isColliding_x = maxXAxisOtherGridObject > minXAxisGridObject && minXAxisOtherGridObject < maxXAxisGridObject;
            bool isColliding_y = maxYAxisOtherGridObject > minYAxisGridObject && minYAxisOtherGridObject < maxYAxisGridObject;

            // A matching edge counts only with overlap along the other axis; e.g. A at (0,0) size
            // (2,2) and B at (2,1) size (1,3) share x = 2 and overlap in y, so the result is true.
            bool areGridObjectsVerticallyAdjacent_left = minXAxisGridObject == maxXAxisOtherGridObject && isColliding_y;
            bool areGridObjectsVerticallyAdjacent_right = maxXAxisGridObject == minXAxisOtherGridObject && isColliding_y;

            bool areGridObjectsHorrizontallyAdjacent_top = minYAxisGridObject == maxYAxisOtherGridObject && isColliding_x;
            bool areGridObjectsHorrizontallyAdjacent_bottom = maxYAxisGridObject == minYAxisOtherGridObject && isColliding_x;

            // If B is instead at (2,2) size (1,1), it touches only a corner and the result is
            // false; overlapping boxes also give false, because a matching edge puts the boxes on
            // opposite sides of it.
            return areGridObjectsVerticallyAdjacent_left || areGridObjectsHorrizontallyAdjacent_top || areGridObjectsVerticallyAdjacent_right || areGridObjectsHorrizontallyAdjacent_bottom;
        }
    }
}
