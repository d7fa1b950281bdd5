/*
 * Pairs a position with a rotation, and builds an optional value from an optional position that is
 * null exactly when the position is missing.
 */
using UnityEngine;

namespace Belsavel.Core
{
    /// <summary>
    /// A position and a rotation.
    /// </summary>
    public struct TransformData
    {
        public Vector3 position;
        public Quaternion rotation;

        public TransformData(Vector3 position, Quaternion rotation)
        {
            this.position = position;
            this.rotation = rotation;
        }

        public static TransformData? MakeNullable(Vector3? position)
        {
            // With no rotation given, the identity rotation (no turn) is used.
            return MakeNullable(position, Quaternion.identity);
        }

        public static TransformData? MakeNullable(Vector3? position, Quaternion rotation)
        {
            if (!position.HasValue)
            {
                return null;
            }
            return new TransformData(position.Value, rotation);
        }
    }
}
