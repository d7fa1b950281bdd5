using UnityEngine;

namespace Belsavel.Core
{
    public static class RectTransformExtensions
    {
        public static RectTransform FirstChild(this RectTransform parent)
        {
            return parent.childCount > 0 ? parent.GetChild(0) as RectTransform : null;
        }

        /// <summary>
        /// True when the child's rectangle, placed in the parent's space, overlaps the parent's.
        /// </summary>
        public static bool IsChildOverlapping(this RectTransform parent, RectTransform child)
        {
            Rect childRect = child.rect;
            childRect.position += (Vector2)child.localPosition;
            return parent.rect.Overlaps(childRect);
        }
    }
}
