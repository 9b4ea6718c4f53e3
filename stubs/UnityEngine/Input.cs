// A plain stand-in for the Unity engine: keyboard and mouse, time, cursor and log, fed by PlayerLoop.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { W, A, S, D, Equals, Minus, Space }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), heldBefore = new HashSet<KeyCode>();
        static float mouseX, mouseY;

        public static bool GetKey(KeyCode key) => held.Contains(key);

        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !heldBefore.Contains(key);

        /// <summary>
        /// Any other axis name gives 0 here, unlike Unity, which throws for an axis it does not
        /// define.
        /// </summary>
        public static float GetAxis(string axisName) => axisName == "Mouse X" ? mouseX : axisName == "Mouse Y" ? mouseY : 0;

        internal static void NextFrame(IEnumerable<KeyCode> keys, float x, float y)
        {
            heldBefore = held;
            held = new HashSet<KeyCode>(keys);
            mouseX = x;
            mouseY = y;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}
