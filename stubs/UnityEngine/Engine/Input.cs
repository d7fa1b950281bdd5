// Stand-in for the Unity engine: Input, fed by the start program or tests (touches, mouse, keys), read one frame at a time.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { None = 0, Escape = 27 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static Touch[] touchList = new Touch[0];
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> nextPressed = new HashSet<KeyCode>(), nextReleased = new HashSet<KeyCode>();
        static readonly bool[] mouseHeld = new bool[3], mouseDown = new bool[3], mouseUp = new bool[3], nextDown = new bool[3], nextUp = new bool[3];

        /// <summary>
        /// This value is only stored: touches and touchCount report every touch that was set
        /// whatever it holds, where Unity reports at most one touch while it is false.
        /// </summary>
        public static bool multiTouchEnabled { get; set; } = true;
        public static Vector3 mousePosition { get; set; }
        public static Vector3 acceleration { get; set; }

        public static Touch[] touches { get { return (Touch[])touchList.Clone(); } }
        public static int touchCount { get { return touchList.Length; } }
        public static Touch GetTouch(int index) { return touchList[index]; }

        // The touches of the coming frames (as the device reports them), until set again.
        public static void SetTouches(params Touch[] current) { touchList = current ?? new Touch[0]; }

        // A key or mouse button pressed or released: GetKeyDown / GetMouseButtonDown hold during the next frame.
        public static void PressKey(KeyCode key) { nextPressed.Add(key); }
        public static void ReleaseKey(KeyCode key) { nextReleased.Add(key); }
        public static void SetMouseButton(int button, bool down)
        {
            if (down)
                nextDown[button] = true;
            else
                nextUp[button] = true;
        }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
        public static bool GetMouseButton(int button) { return mouseHeld[button]; }
        public static bool GetMouseButtonDown(int button) { return mouseDown[button]; }
        public static bool GetMouseButtonUp(int button) { return mouseUp[button]; }

        internal static void NextFrame()
        {
            pressed.Clear();
            pressed.UnionWith(nextPressed);
            held.UnionWith(nextPressed);
            held.ExceptWith(nextReleased);
            nextPressed.Clear();
            nextReleased.Clear();
            for (int i = 0; i < 3; i++)
            {
                mouseDown[i] = nextDown[i];
                mouseUp[i] = nextUp[i];
                mouseHeld[i] = (mouseHeld[i] || nextDown[i]) && !nextUp[i];
                nextDown[i] = nextUp[i] = false;
            }
        }

        internal static void ResetInput()
        {
            touchList = new Touch[0];
            held.Clear();
            nextPressed.Clear();
            nextReleased.Clear();
            for (int i = 0; i < 3; i++)
                mouseHeld[i] = nextDown[i] = nextUp[i] = false;
            NextFrame();
        }
    }
}
