/*
 * Plays one stored clip through its AudioSource each time onEvent is called. setup must come
 * first, and PlayOneShot lets repeated calls overlap instead of cutting each other off.
 */
namespace Sound
{
    using System;
    using UnityEngine;

    public class SoundEventHandler : MonoBehaviour
    {
        [Serializable]
        public struct References
        {
            public AudioSource audioSource;
        }

        public References refs;
        private AudioClip mAudioClip;

        public void setup(AudioClip audioClip)
        {
            mAudioClip = audioClip;
        }

        public void onEvent()
        {
            refs.audioSource.PlayOneShot(mAudioClip);
        }
    }
}
