// Stand-in for the Standard Assets' cross-platform input (UnityStandardAssets.CrossPlatformInput), not the library
// itself: virtual axes and buttons that the mobile buttons and the start program set. A button is down, or up, only
// in the frame in which it was pressed, or released.
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly Dictionary<string, int> downs = new Dictionary<string, int>();
        static readonly Dictionary<string, int> ups = new Dictionary<string, int>();

        public static float GetAxis(string name) => axes.GetValueOrDefault(name);
        public static void SetAxis(string name, float value) => axes[name] = value;
        public static void SetAxisZero(string name) => axes[name] = 0;

        public static bool GetButtonDown(string name) => downs.GetValueOrDefault(name, -1) == Time.frameCount;
        public static bool GetButtonUp(string name) => ups.GetValueOrDefault(name, -1) == Time.frameCount;
        public static void SetButtonDown(string name) => downs[name] = Time.frameCount;
        public static void SetButtonUp(string name) => ups[name] = Time.frameCount;
    }
}
