using UnityEngine;

namespace Belsavel.InputHandling
{
    /// <summary>
    /// Pinch gestures from two touches.
    /// </summary>
    public static class TouchUtils
    {
        /// <summary>
        /// How much closer the two touches came since the last frame, in pixels: positive while
        /// pinching in, negative while spreading out, zero without both touches.
        /// </summary>
        public static float GetPinchDistanceChange(int firstTouchIndex, int secondTouchIndex)
        {
            if (Input.touchCount <= Mathf.Max(firstTouchIndex, secondTouchIndex))
            {
                return 0f;
            }

            Touch first = Input.GetTouch(firstTouchIndex);
            Touch second = Input.GetTouch(secondTouchIndex);
            float previousDistance = ((first.position - first.deltaPosition) - (second.position - second.deltaPosition)).magnitude;
            float currentDistance = (first.position - second.position).magnitude;
            return previousDistance - currentDistance;
        }

        /// <summary>
        /// The screen point halfway between the two touches (the first touch alone when the second
        /// is missing, the pointer without touches).
        /// </summary>
        public static Vector2 GetPinchCenter(int firstTouchIndex, int secondTouchIndex)
        {
            if (Input.touchCount <= firstTouchIndex)
            {
                return Input.mousePosition;
            }
            Vector2 first = Input.GetTouch(firstTouchIndex).position;
            if (Input.touchCount <= secondTouchIndex)
            {
                return first;
            }
            return (first + Input.GetTouch(secondTouchIndex).position) * 0.5f;
        }
    }
}
