// Stand-in for the maker's framework (AIS): input and screen helpers over the engine's.
using UnityEngine;

namespace AIS
{
    public static class InputX
    {
        /// <summary>While false, keys read as not pressed.</summary>
        public static bool enabled = true;
        public static Vector3 mousePosition => Input.mousePosition;
        public static bool GetKeyUp(KeyCode key) => enabled && Input.GetKeyUp(key);
    }

    public static class ScreenX
    {
        public static float aspectRatio => (float)Screen.width / Screen.height;
    }
}
