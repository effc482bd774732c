// Stand-in for the Unity engine: UnityEngine.AudioClip; a clip is its name.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}
