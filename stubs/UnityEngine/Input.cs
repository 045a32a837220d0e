// Stand-in for UnityEngine.Input: axes, keys, touches and acceleration fed by the host through StandIn.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public enum KeyCode
    {
        None, Backspace, Tab, Return, Escape, Space,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow, DownArrow, RightArrow, LeftArrow,
        RightShift, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
        Mouse0, Mouse1, Mouse2, JoystickButton0, JoystickButton1, JoystickButton2, JoystickButton3
    }

    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly List<Touch> touchList = new List<Touch>();

        static int resetFrame = -1;

        public static Vector3 acceleration;
        public static bool simulateMouseWithTouches = true;

        static Input()
        {
            StandIn.Resetting += () =>
            {
                axes.Clear();
                held.Clear();
                touchList.Clear();
                acceleration = Vector3.zero;
            };
        }

        /// <summary>
        /// The value comes back exactly as the host set it, and an unknown axis reads 0; Unity
        /// smooths keyboard axes and throws an ArgumentException for an axis not set up in the
        /// Input Manager.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            return resetFrame != Time.frameCount && axes.TryGetValue(axisName, out float value) ? value : 0f;
        }

        public static bool GetKey(KeyCode key)
        {
            return resetFrame != Time.frameCount && held.Contains(key);
        }

        public static int touchCount
        {
            get { return touchList.Count; }
        }

        public static Touch GetTouch(int index)
        {
            return touchList[index];
        }

        /// <summary>Every axis reads 0 and every key up for the rest of this frame.</summary>
        public static void ResetInputAxes()
        {
            resetFrame = Time.frameCount;
        }

        internal static void EndFrame()
        {
            touchList.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
            for (int i = 0; i < touchList.Count; i++)
            {
                Touch t = touchList[i];
                t.phase = TouchPhase.Stationary;
                touchList[i] = t;
            }
        }
    }
}
