// Stand-in for the Unity engine: UnityEngine.WaitForSeconds, a coroutine's wait in scaled time.
namespace UnityEngine
{
    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
