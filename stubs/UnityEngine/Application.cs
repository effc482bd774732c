// Stand-in for the Unity engine: UnityEngine.Application.
namespace UnityEngine
{
    public static class Application
    {
        public static int targetFrameRate = -1;
    }
}
