using System;
namespace Belsavel.Core
{
    public static class MathExtensions
    {
        /// <summary>
        /// Returns a value that is between the min and the max
        /// </summary>
        public static T Clamp<T>(this T val, T min, T max) where T : IComparable<T>
        {
            if (val.CompareTo(min) < 0) return min;
            else if (val.CompareTo(max) > 0) return max;
            else return val;
        }
    }
}
