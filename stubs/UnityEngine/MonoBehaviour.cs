// Stand-in for the Unity engine: UnityEngine.MonoBehaviour, the engine's messages and coroutines, and
// RunFrame, the host's call that runs one frame.
namespace UnityEngine
{
    using System.Collections;
    using System.Collections.Generic;

    public class MonoBehaviour : Behaviour
    {
        private static List<MonoBehaviour> sScene = new List<MonoBehaviour>();
        private bool mAwoken;
        private bool mStarted;
        private List<(IEnumerator routine, int frame, float wakeTime)> mCoroutines;

        private bool isLive
        {
            get
            {
                return !destroyed && gameObject.activeInHierarchy;
            }
        }

        /// <summary>
        /// Runs one frame of the given length: objects made active since the last frame are awoken,
        /// then started, then updated, then their coroutines go on. pointerDown, where given, is where
        /// the mouse button or touch goes down during this frame.
        /// </summary>
        public static void RunFrame(float seconds, Vector3? pointerDown = null)
        {
            Time.advance(seconds);
            Input.press(pointerDown);
            sScene.RemoveAll(behaviour => behaviour.destroyed);
            MonoBehaviour[] scene = sScene.ToArray();
            foreach (MonoBehaviour behaviour in scene)
            {
                if (!behaviour.mAwoken && behaviour.isLive)
                {
                    behaviour.awake();
                }
            }
            foreach (MonoBehaviour behaviour in scene)
            {
                if (behaviour.mAwoken && !behaviour.mStarted && behaviour.enabled && behaviour.isLive)
                {
                    behaviour.mStarted = true;
                    if (behaviour.call("Start") is IEnumerator routine)
                    {
                        behaviour.StartCoroutine(routine);
                    }
                }
            }
            foreach (MonoBehaviour behaviour in scene)
            {
                if (behaviour.mStarted && behaviour.enabled && behaviour.isLive)
                {
                    behaviour.call("Update");
                }
            }
            foreach (MonoBehaviour behaviour in scene)
            {
                if (behaviour.isLive)
                {
                    behaviour.runCoroutines();
                }
            }
            Input.press(null);
        }

        internal override void attach(GameObject owner)
        {
            base.attach(owner);
            mAwoken = mStarted = false;
            mCoroutines = new List<(IEnumerator, int, float)>();
            sScene.Add(this);
        }

        internal void awake()
        {
            mAwoken = true;
            call("Awake");
        }

        /// <summary>
        /// Runs the routine up to its first yield: null waits a frame, WaitForSeconds waits scaled time.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                mCoroutines.Add((routine, Time.frameCount, Time.time + (wait == null ? 0 : wait.seconds)));
            }
        }

        public void StopAllCoroutines()
        {
            mCoroutines.Clear();
        }

        private void runCoroutines()
        {
            foreach (var coroutine in mCoroutines.ToArray())
            {
                if (coroutine.frame < Time.frameCount && coroutine.wakeTime <= Time.time && mCoroutines.Remove(coroutine))
                {
                    StartCoroutine(coroutine.routine);
                }
            }
        }
    }
}
