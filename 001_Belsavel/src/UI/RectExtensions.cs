/*
 * Placement helpers for UI rects: where to put a rect so it sits against another one on a given
 * side, and how far a rect sticks out of a container.
 */
using System;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.UI
{
    public static class RectExtensions
    {
        /// <summary>
        /// The sides on which a rect leaves its container.
        /// </summary>
        [Flags]
        public enum CollisionResult
        {
            None = 0,
            Left = 1,
            Right = 2,
            Top = 4,
            Bottom = 8
        }

        /// <summary>
        /// The offset from the target's pivot to this rect's pivot that puts this rect against the
        /// target's side in the given direction, in the rects' own units.
        /// </summary>
        public static Vector2 GetAdjacentPositionInDirection(this RectTransform rectTransform, RectTransform target, Direction direction)
        {
            Rect own = rectTransform.rect;
            Rect other = target.rect;
            Vector2 pivot = rectTransform.pivot;
            Vector2 targetPivot = target.pivot;

            switch (direction)
            {
                case Direction.Up:
                    return new Vector2(0f, (1f - targetPivot.y) * other.height + pivot.y * own.height);
                case Direction.Down:
                    return new Vector2(0f, -(targetPivot.y * other.height + (1f - pivot.y) * own.height));
                case Direction.Left:
                    return new Vector2(-(targetPivot.x * other.width + (1f - pivot.x) * own.width), 0f);
                default:
                    return new Vector2((1f - targetPivot.x) * other.width + pivot.x * own.width, 0f);
            }
        }

        /// <summary>
        /// Compares the world corners of this rect with the container's. Returns the sides on which
        /// it sticks out and sets adjustments to the world shift that brings it back inside.
        /// </summary>
        public static CollisionResult TestWorldCollision(this RectTransform rectTransform, RectTransform container, ref Vector2 adjustments)
        {
            var own = new Vector3[4];
            var bounds = new Vector3[4];
            rectTransform.GetWorldCorners(own);
            container.GetWorldCorners(bounds);

            CollisionResult result = CollisionResult.None;
            adjustments = Vector2.zero;

            if (own[0].x < bounds[0].x)
            {
                result |= CollisionResult.Left;
                adjustments.x = bounds[0].x - own[0].x;
            }
            else if (own[2].x > bounds[2].x)
            {
                result |= CollisionResult.Right;
                adjustments.x = bounds[2].x - own[2].x;
            }

            if (own[0].y < bounds[0].y)
            {
                result |= CollisionResult.Bottom;
                adjustments.y = bounds[0].y - own[0].y;
            }
            else if (own[2].y > bounds[2].y)
            {
                result |= CollisionResult.Top;
                adjustments.y = bounds[2].y - own[2].y;
            }

            return result;
        }
    }
}
