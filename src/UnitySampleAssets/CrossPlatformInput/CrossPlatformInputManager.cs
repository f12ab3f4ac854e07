using UnityEngine;

namespace UnitySampleAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        // Axes and buttons come from Unity's own input, so keys, pads and touch all reach the caller.
        public static float GetAxis(string name)
        {
            return Input.GetAxis(name);
        }

        public static bool GetButton(string name)
        {
            return Input.GetButton(name);
        }
    }
}
