/*
 * Compares vectors by squared distance, so the default precision treats points closer than 0.01 as
 * equal.
 */
using UnityEngine;

namespace Belsavel.Core
{
    public static class Vector3Extensions
    {
        private const float kVector3Epsilon = 0.01f;

        public static bool EqualsVector3(this Vector3 a, Vector3 b, float precision = kVector3Epsilon)
        {
            return Vector3.SqrMagnitude(a - b) < precision * precision;
        }
    }
}
