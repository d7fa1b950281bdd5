/*
 * A value type holding a width and height. It can be built from another Size, two floats or a
 * Vector2. The == and != operators compare exact float values against another Size or against a
 * Vector2 on either side. Equals accepts only boxed Size values, so a boxed Vector2 with the same
 * numbers is unequal even though == says equal.
 */
using System;
using UnityEngine;

namespace Belsavel.UI
{
    public struct Size
    {
        private float _width;
        private float _height;

        public Size(Size source)
        {
            _width = source._width;
            _height = source._height;
        }

        public Size(float width, float height)
        {
            _width = width;
            _height = height;
        }
        
        public Size(Vector2 size)
        {
            _width = size.x;
            _height = size.y;
        }

        public float height
        {
            get { return _height; }
            set { _height = value; }
        }

        public float width
        {
            get { return _width; }
            set { _width = value; }
        }

        override public bool Equals(object other)
        {
            if (!(other is Size))
            {
                return false;
            }
            Size rhs = (Size)other;
            // float.Equals treats NaN as equal to NaN while the == operators below do not, so the
            // two can disagree for NaN sizes.
            return width.Equals(rhs.width) && height.Equals(rhs.height);
        }

        /// <summary>
        /// Only width and height are stored; left and top are accepted and have no effect.
        /// </summary>
        public void Set(float left, float top, float width, float height)
        {
            _width = width;
            _height = height;
        }

        override public int GetHashCode()
        {
            // Shifting the height hash stops swapped sizes such as 2x3 and 3x2 from always giving
            // the same hash, as a plain XOR would.
            return width.GetHashCode() ^ (height.GetHashCode() << 2);
        }

        public string ToString(string format)
        {
            // The format string is applied to each number separately, so "F1" turns 2 by 3.5 into
            // (width:2.0, height:3.5).
            return String.Format("(width:{0}, height:{1})", width.ToString(format), height.ToString(format));
        }

        override public string ToString()
        {
            return String.Format("(width:{0:F2}, height:{1:F2})", width, height);
        }

        public static bool operator ==(Size lhs, Size rhs)
        {
            return lhs.width == rhs.width && lhs.height == rhs.height;
        }

        public static bool operator !=(Size lhs, Size rhs)
        {
            return !(lhs.width == rhs.width && lhs.height == rhs.height);
        }


        public static bool operator ==(Size lhs, Vector2 rhs)
        {
            return lhs.width == rhs.x && lhs.height == rhs.y;
        }

        public static bool operator !=(Size lhs, Vector2 rhs)
        {
            return !(lhs.width == rhs.x && lhs.height == rhs.y);
        }


        public static bool operator ==(Vector2 lhs, Size rhs)
        {
            return lhs.x == rhs.width && lhs.y == rhs.height;
        }

        public static bool operator !=(Vector2 lhs, Size rhs)
        {
            return !(lhs.x == rhs.width && lhs.y == rhs.height);
        }
    }
}
