/*
 * Drives the menu's animated tutorial scene. A start request freezes the animator, explodes every
 * bomb and counts their callbacks, resetting all bombs once the last one ends. The game-over tap
 * resets the bombs and resumes the idle animation at normal time scale.
 */
namespace Tutorial
{
    using GameEventSystem;
    using System;
    using UnityEngine;

    public class AnimatedTutorial : MonoBehaviour
    {
        [System.Serializable]
        public struct References
        {
            public Animator animator;
            public AnimatedBomb[] bombs;
            public Transform stillerController;
        }

        public References refs;

        private void Start()
        {
            EventManager.Connect(SimpleEvent.ON_GAME_START_REQUEST, onStartPressed);
            EventManager.Connect(SimpleEvent.ON_GAME_OVER_TAP, onGameOverTap);
        }

        private void onGameOverTap()
        {
            foreach(AnimatedBomb b in refs.bombs)
            {
                b.reset();
            }
            refs.animator.enabled = true;
            // Game sets the time scale to 0 at game over, so it is restored here before the idle
            // state plays.
            Time.timeScale = 1;
            refs.animator.Play("Idle");
        }

        private void onStartPressed()
        {
            // Each lambda captures this counter and decrements it, and the callback that brings it
            // to zero runs fullReset. With three bombs, the third callback triggers the reset. An
            // empty array never calls fullReset.
            int explodedBombs = refs.bombs.Length;
            refs.animator.enabled = false;
            for (int b = 0;b< refs.bombs.Length; ++b)
            {
                explodeBombWithCallback(b, () =>
                {
                    --explodedBombs;
                    if (explodedBombs == 0)
                    {
                        fullReset();
                    }
                });
            }
            // Runs right after the explosions are started, without waiting for their callbacks.
            resetStiller();
        }

        public void explodeBomb(int bombIndex)
        {
            explodeBombWithCallback(bombIndex, null);
        }

        public void explodeBombWithCallback(int bombIndex, Action onExploded)
        {
            // An index past the end is ignored, and the given callback is then never called.
            if (bombIndex >= refs.bombs.Length)
            {
                return;
            }
            refs.bombs[bombIndex].explode(onExploded);
        }

        private void fullReset()
        {
            refs.animator.enabled = false;
            reset();
        }

        private void resetStiller()
        {
            Vector3 e = refs.stillerController.eulerAngles;
            e.z = 90;
            refs.stillerController.eulerAngles = e;
        }

        public void reset()
        {
            foreach (AnimatedBomb b in refs.bombs)
            {
                b.reset();
            }
        }
    }
}
