/*
 * Passes the SimpleEvent given to onAnimationEvent to the EventManager unchanged.
 */
namespace Tutorial
{
    using GameEventSystem;
    using UnityEngine;

    public class TutorialAnimationEventListener : MonoBehaviour
    {
        public void onAnimationEvent(SimpleEvent eventType)
        {
            EventManager.Send(eventType);
        }
    }
}
