// Stand-in for the Unity engine: UnityEngine.Input, set by the host for one frame through RunFrame.
namespace UnityEngine
{
    public static class Input
    {
        private static bool sButtonDown = false;

        public static Vector3 mousePosition { get; private set; } = Vector3.zero;

        public static bool GetMouseButtonDown(int button)
        {
            return sButtonDown && button == 0;
        }

        internal static void press(Vector3? position)
        {
            sButtonDown = position.HasValue;
            mousePosition = position ?? mousePosition;
        }
    }
}
