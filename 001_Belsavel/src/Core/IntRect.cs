using UnityEngine;

namespace Belsavel.Core
{
    /// <summary>
    /// A rectangle on the int grid: x and y are its minimum corner, xMax and yMax lie just past it.
    /// </summary>
    public struct IntRect
    {
        public int x;
        public int y;
        public int width;
        public int height;

        public IntRect(int x, int y, int width, int height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public IntRect(Rect rect) : this(Mathf.RoundToInt(rect.x), Mathf.RoundToInt(rect.y), Mathf.RoundToInt(rect.width), Mathf.RoundToInt(rect.height))
        {
        }

        public int xMin { get { return x; } }
        public int yMin { get { return y; } }
        public int xMax { get { return x + width; } }
        public int yMax { get { return y + height; } }

        public IntVector2 min { get { return new IntVector2(x, y); } }

        public Rect floatRect { get { return new Rect(x, y, width, height); } }

        /// <summary>
        /// Grows this rectangle to cover the other one too.
        /// </summary>
        public void Encapsulate(IntRect other)
        {
            int x2 = Mathf.Max(xMax, other.xMax);
            int y2 = Mathf.Max(yMax, other.yMax);
            x = Mathf.Min(x, other.x);
            y = Mathf.Min(y, other.y);
            width = x2 - x;
            height = y2 - y;
        }

        /// <summary>
        /// True when the two rectangles share a stretch of an edge without overlapping.
        /// </summary>
        public bool Adjacent(IntRect other)
        {
            bool xSpansOverlap = x < other.xMax && other.x < xMax;
            bool ySpansOverlap = y < other.yMax && other.y < yMax;
            return (ySpansOverlap && (xMax == other.x || other.xMax == x))
                || (xSpansOverlap && (yMax == other.y || other.yMax == y));
        }
    }
}
