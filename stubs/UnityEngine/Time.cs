// Stand-in for the Unity engine: UnityEngine.Time, advanced by MonoBehaviour.RunFrame.
namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;

        public static float time { get; private set; } = 0;

        public static float deltaTime { get; private set; } = 0;

        public static float realtimeSinceStartup { get; private set; } = 0;

        internal static int frameCount = 0;

        internal static void advance(float seconds)
        {
            ++frameCount;
            // Advances by the frame's given seconds, not by the wall clock as Unity's does.
            realtimeSinceStartup += seconds;
            deltaTime = seconds * timeScale;
            time += deltaTime;
        }
    }
}
