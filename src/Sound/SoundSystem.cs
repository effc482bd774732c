/*
 * Turns an Inspector list of event and clip pairs into sound playback. At Awake each enabled pair
 * gets its own handler instance, which is parented under this object, given the clip and
 * subscribed to the event.
 */
namespace Sound
{
    using GameEventSystem;
    using System;
    using UnityEngine;

    public class SoundSystem : MonoBehaviour
    {
        [Serializable]
        public struct References
        {
            public SoundEventHandler soundEventHandlerPrefab;
        }

        [Serializable]
        public struct SoundConfig
        {
            public SimpleEvent simpleEvent;
            public AudioClip audioClip;
            public bool enabled;
        }

        public References refs;
        public SoundConfig[] soundConfigurations;

        //We spawn SoundEventHandler for each SoundConfiguration
        //SoundEvenHandlers and subsrcibe to the 'events' they need
        //They then distribute the appropriate sound(to be played)
        private void Awake()
        {
            foreach (SoundConfig config in soundConfigurations)
            {
                // Disabled entries create no handler and no subscription. Two entries on the same
                // event each play their own clip.
                if (config.enabled)
                {
                    SoundEventHandler handler = Instantiate(refs.soundEventHandlerPrefab);
                    // Passing true keeps the handler's world position when it is reparented.
                    handler.transform.SetParent(transform, true);
                    handler.setup(config.audioClip);
                    EventManager.Connect(config.simpleEvent, handler.onEvent);
                }
            }
        }
    }
}
