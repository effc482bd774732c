/*
 * Starts the soundtrack AudioSource when a game starts and stops it at game over. Stop resets
 * playback, so each new game plays from the beginning of the clip.
 */
namespace Sound
{
    using GameEventSystem;
    using System;
    using UnityEngine;

    //Plays our main and only sound
    public class SoundTrackManager : MonoBehaviour
    {
        [Serializable]
        public struct References
        {
            public AudioSource audioSource;
        }
        public References refs;

        private void Start()
        {
            EventManager.Connect(SimpleEvent.ON_GAME_START, onGameStart);
            EventManager.Connect(SimpleEvent.GAME_OVER, onGameEnd);
        }

        private void onGameEnd()
        {
            refs.audioSource.Stop();
        }

        private void onGameStart()
        {
            refs.audioSource.Play();
        }
    }
}
