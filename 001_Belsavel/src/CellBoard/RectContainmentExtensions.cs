using UnityEngine;

namespace Belsavel.CellBoard
{
    /// <summary>
    /// Whether one rectangle lies wholly inside another (edges may touch).
    /// </summary>
    public static class RectContainmentExtensions
    {
        public static bool Contains(this Rect outer, Rect inner)
        {
            return inner.xMin >= outer.xMin && inner.xMax <= outer.xMax && inner.yMin >= outer.yMin && inner.yMax <= outer.yMax;
        }
    }
}
