// A stand-in for the Unity engine, written for this project from what src/ calls: input as the
// host sets it for a frame, the cursor, the clock and the log.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        internal const float screenWidth = 800f;
        internal const float screenHeight = 600f;

        /// <summary>
        /// Set by the host: axis values and held mouse buttons for the coming frames.
        /// </summary>
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static bool[] mouseButtons = new bool[3];
        static bool[] heldLastFrame = new bool[3];

        // The host has no pointer moves: the pointer rests at the screen's centre, where a Locked
        // cursor keeps it.
        public static Vector3 mousePosition => new Vector3(screenWidth / 2f, screenHeight / 2f, 0f);

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;

        // True only in the frame the button changed.
        public static bool GetMouseButtonDown(int button) => mouseButtons[button] && !heldLastFrame[button];
        public static bool GetMouseButtonUp(int button) => !mouseButtons[button] && heldLastFrame[button];

        internal static void EndFrame()
        {
            Array.Copy(mouseButtons, heldLastFrame, mouseButtons.Length);
        }
    }

    public enum CursorLockMode
    {
        None,
        Locked
    }

    public static class Cursor
    {
        public static bool visible = true;
        public static CursorLockMode lockState;
    }

    public static class Time
    {
        public static float deltaTime = 1f / 60f;
        internal static float time;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }
    }
}
