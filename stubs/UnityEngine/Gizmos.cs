// Stand-in for the Unity engine: UnityEngine.Gizmos; the editor's scene view is a line of output.
namespace UnityEngine
{
    public static class Gizmos
    {
        public static void DrawLine(Vector3 from, Vector3 to)
        {
            System.Console.WriteLine("[scene view] line " + from + " to " + to);
        }
    }
}
