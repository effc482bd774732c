// Stand-in for the Unity engine: UnityEngine.Debug, whose log is standard output.
namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }
}
