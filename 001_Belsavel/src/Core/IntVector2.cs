/*
 * Int x/y pair with shared constants, a factory and addition and scaling operators, used for grid
 * positions and sizes.
 */
namespace Belsavel.Core
{
    /// <summary>
    /// A 2D vector of ints (grid positions and sizes).
    /// </summary>
    public struct IntVector2
    {
        public int x;
        public int y;

        public static readonly IntVector2 Zero = new IntVector2(0, 0);
        public static readonly IntVector2 One = new IntVector2(1, 1);
        public static readonly IntVector2 Up = new IntVector2(0, 1);
        public static readonly IntVector2 Right = new IntVector2(1, 0);

        public IntVector2(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// Same as the constructor; allows a short call form.
        /// </summary>
        public static IntVector2 Of(int x, int y)
        {
            return new IntVector2(x, y);
        }

        public static IntVector2 operator +(IntVector2 a, IntVector2 b)
        {
            return new IntVector2(a.x + b.x, a.y + b.y);
        }

        /// <summary>
        /// Scales each component, so 3 * (1, 2) gives (3, 6).
        /// </summary>
        public static IntVector2 operator *(int scale, IntVector2 v)
        {
            return new IntVector2(scale * v.x, scale * v.y);
        }

        /// <summary>
        /// Defers to the scale-first operator so both orders give the same result.
        /// </summary>
        public static IntVector2 operator *(IntVector2 v, int scale)
        {
            return scale * v;
        }
    }
}
