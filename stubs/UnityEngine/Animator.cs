// Stand-in for the Unity engine: UnityEngine.Animator; it keeps the state and trigger it was given
// and animates nothing. The host calls its animation events through GameObject.SendMessage.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public string state { get; private set; }

        public string trigger { get; private set; }

        public void Play(string stateName)
        {
            state = stateName;
        }

        public void SetTrigger(string name)
        {
            trigger = name;
        }
    }
}
