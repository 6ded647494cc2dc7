// Stand-in of the Unity engine (headless): Input, with nothing pressed unless the host or a test sets it
// through the stand-in's own setters (SetMouseButton, mousePosition, SetTouches).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        private static readonly bool[] held = new bool[3], down = new bool[3], up = new bool[3];
        private static readonly List<Touch> touches = new List<Touch>();

        public static Vector3 mousePosition { get; set; }

        public static bool GetMouseButton(int button) { return held[button]; }
        public static bool GetMouseButtonDown(int button) { return down[button]; }
        public static bool GetMouseButtonUp(int button) { return up[button]; }

        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }

        // Stand-in only: presses or releases a mouse button; Down/Up report it during the next frame.
        public static void SetMouseButton(int button, bool pressed)
        {
            if (held[button] == pressed) return;
            held[button] = pressed;
            if (pressed) down[button] = true;
            else up[button] = true;
        }

        // Stand-in only: the touches of the next frame. After each frame ended or canceled touches go
        // away and began or moved ones become stationary.
        public static void SetTouches(params Touch[] list)
        {
            touches.Clear();
            touches.AddRange(list);
        }

        internal static void EndFrame()
        {
            for (int i = 0; i < 3; i++) down[i] = up[i] = false;
            touches.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
            for (int i = 0; i < touches.Count; i++)
            {
                Touch t = touches[i];
                t.phase = TouchPhase.Stationary;
                t.deltaPosition = Vector2.zero;
                touches[i] = t;
            }
        }

        internal static void Reset()
        {
            for (int i = 0; i < 3; i++) held[i] = down[i] = up[i] = false;
            touches.Clear();
            mousePosition = Vector3.zero;
        }
    }
}
