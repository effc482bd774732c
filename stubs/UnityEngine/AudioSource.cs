// Stand-in for the Unity engine: UnityEngine.AudioSource; the speakers are lines of output.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play()
        {
            System.Console.WriteLine("[speakers] play " + clip.name);
        }

        public void Stop()
        {
            System.Console.WriteLine("[speakers] stop " + clip.name);
        }

        public void PlayOneShot(AudioClip clip)
        {
            System.Console.WriteLine("[speakers] one shot " + clip.name);
        }
    }
}
