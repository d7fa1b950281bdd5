/*
 * Turns the first touch, or mouse button 0 when there is no touch, into one phase per frame,
 * updates the static position, delta and phase that others poll, and raises the matching events.
 * Whether a touch is valid is decided once when it begins and kept until it ends or is canceled,
 * so a drag that started over the UI never reaches the validated events, even after it leaves the
 * UI.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Belsavel.InputHandling
{
    /// <summary>
    /// Reads the first touch (or the mouse) each frame and tells its phases. The Unvalidated events
    /// are raised for every touch; the others only for touches that did not begin over the UI
    /// (checked when shouldRaycast is set).
    /// </summary>
    public class TouchInput : Singleton<TouchInput>
    {
        public class TouchEventData
        {
            public Vector2 TouchPosition { get; set; }
            public Vector2 LastTouchPosition { get; set; }
        }

        /// <summary>
        /// Each event starts with an empty handler, so raising it needs no null check.
        /// </summary>
        public static event Action<TouchEventData> TouchBegin = delegate {};
        public static event Action<TouchEventData> TouchMove = delegate {};
        public static event Action<TouchEventData> TouchEnd = delegate {};
        public static event Action<TouchEventData> TouchCancel = delegate {};
        public static event Action<TouchEventData> UnvalidatedTouchBegin = delegate {};
        public static event Action<TouchEventData> UnvalidatedTouchMove = delegate {};
        public static event Action<TouchEventData> UnvalidatedTouchEnd = delegate {};

        public bool shouldRaycast = true;

        public static Vector2 TouchPosition { get; private set; }
        public static Vector2 TouchDeltaPosition { get; private set; }
        public static TouchPhase Phase { get; private set; }
        public static bool IsTouching { get; private set; }
        /// <summary>
        /// IsTouching is false on the Ended or Canceled frame, so IsTouchUp is true for that frame
        /// and IsTouchDown only on the Began frame.
        /// </summary>
        public static bool IsTouchDown { get { return IsTouching && Phase == TouchPhase.Began; } }
        public static bool IsTouchUp { get { return Phase == TouchPhase.Ended || Phase == TouchPhase.Canceled; } }

        private bool _isValidTouch;

        private void Update()
        {
            bool hasTouch;
            Vector2 position;
            TouchPhase phase;
            if (Input.touchCount > 0)
            {
                Touch touch = Input.GetTouch(0);
                hasTouch = true;
                position = touch.position;
                phase = touch.phase;
            }
            else
            {
                position = Input.mousePosition;
                // The button-up frame still counts as a touch, so that an Ended phase is reported.
                hasTouch = Input.GetMouseButton(0) || Input.GetMouseButtonUp(0);
                // With a mouse, movement is found by comparing with the position stored last
                // frame; holding still gives Stationary, which raises no event.
                phase = Input.GetMouseButtonDown(0) ? TouchPhase.Began
                    : Input.GetMouseButtonUp(0) ? TouchPhase.Ended
                    : position != TouchPosition ? TouchPhase.Moved : TouchPhase.Stationary;
            }

            if (!hasTouch)
            {
                // Only the state is reset; TouchPosition keeps the last position.
                IsTouching = false;
                TouchDeltaPosition = Vector2.zero;
                Phase = TouchPhase.Stationary;
                return;
            }

            // A touch that was not going on last frame uses its own position as the last one, so
            // its first delta is zero: after a touch ends at (100, 100), a new one at (300, 50)
            // gets a delta of (0, 0), not (200, -50).
            TouchEventData data = new TouchEventData { TouchPosition = position, LastTouchPosition = IsTouching ? TouchPosition : position };
            TouchDeltaPosition = data.TouchPosition - data.LastTouchPosition;
            TouchPosition = position;
            Phase = phase;
            IsTouching = phase != TouchPhase.Ended && phase != TouchPhase.Canceled;

            switch (phase)
            {
                case TouchPhase.Began:
                    // Decided only here; a touch already going on when this component starts stays
                    // invalid until the next Began.
                    _isValidTouch = !shouldRaycast || EventSystem.current == null || !EventSystem.current.IsPointerOverGameObject();
                    UnvalidatedTouchBegin(data);
                    if (_isValidTouch)
                    {
                        TouchBegin(data);
                    }
                    break;
                case TouchPhase.Moved:
                    UnvalidatedTouchMove(data);
                    if (_isValidTouch)
                    {
                        TouchMove(data);
                    }
                    break;
                case TouchPhase.Ended:
                    UnvalidatedTouchEnd(data);
                    if (_isValidTouch)
                    {
                        TouchEnd(data);
                    }
                    _isValidTouch = false;
                    break;
                case TouchPhase.Canceled:
                    if (_isValidTouch)
                    {
                        TouchCancel(data);
                    }
                    _isValidTouch = false;
                    break;
            }
        }
    }
}
