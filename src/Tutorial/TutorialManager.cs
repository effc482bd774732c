/*
 * Runs the in-game tutorial. Tutorial start enables the animator, rewinds the spawn index and
 * fires the trigger. Each bomb request drops a bomb through the drop manager at the next
 * configured x position. The animation-end event disables the animator and sends the tutorial-end
 * event. Editor gizmos draw the spawn height and the drop columns.
 */
namespace Tutorial
{
    using GameEventSystem;
    using GameLogic;
    using UnityEngine;

    public class TutorialManager : MonoBehaviour
    {
        [System.Serializable]
        public struct References
        {
            public DropItemManager dropManager;
            public Animator animator;
            public GameObject[] bombs;
        }

        public References refs;

        public string triggerString = "StartTutorial";

        public float[] spawnPositions;
        public float bombSpawnHeight;
        private int mCurrentBombLocationIndex;

        /// <summary>
        /// This getter has a side effect: each read advances the index before using it, so it must
        /// be read once per drop.
        /// </summary>
        private Vector3 currentBombLocation
        {
            get
            {
                ++mCurrentBombLocationIndex;
                if (mCurrentBombLocationIndex >= spawnPositions.Length)
                {
                    return Vector3.zero;
                }
                else
                {
                    // Example: spawnPositions {-2, 0, 2} with height 4. After the rewind to -1,
                    // reads give (-2,4,0), (0,4,0) and (2,4,0), then Vector3.zero for every later
                    // read.
                    return new Vector3(spawnPositions[mCurrentBombLocationIndex],
                        bombSpawnHeight, 0);
                }
            }
        }

        #region Unity messages

        private void Start()
        {
            // The animator stays off until the tutorial starts, so nothing plays before then.
            refs.animator.enabled = false;
            EventManager.Connect(SimpleEvent.ON_TUTORIAL_START, onTutorialStart);
            EventManager.Connect(SimpleEvent.DROP_BOMB_REQUEST,
                onDropBombRequested);
            EventManager.Connect(SimpleEvent.TUTORIAL_ANIMATION_END,
                onTutorialAnimationEnd);
        }

        #endregion

        //Events from animator

        private void onTutorialAnimationEnd()
        {
            refs.animator.enabled = false;
            EventManager.Send(SimpleEvent.ON_TUTORIAL_END);
        }

        //Events from external sources

        private void onDropBombRequested()
        {
            refs.dropManager.manualItemDrop(DropItemType.BOMB,
                currentBombLocation);
        }

        private void onTutorialStart()
        {
            refs.animator.enabled = true;
            // Set to -1 so the first pre-increment lands on index 0.
            mCurrentBombLocationIndex = -1;
            refs.animator.SetTrigger(triggerString);
        }

        private void OnDrawGizmosSelected()
        {
            drawDropHeightLine();
            drawVerticalDropLines();
        }

        private void drawVerticalDropLines()
        {
            // Skips drawing while the Inspector array is unset.
            if (spawnPositions == null)
            {
                return;
            }

            // Each line runs 500 units above and below y 0 at one spawn x.
            int length = 500;
            Vector3 start = new Vector3(0, length, 0);
            Vector3 end = new Vector3(0, -length, 0);

            foreach (float item in spawnPositions)
            {
                start.x = end.x = item;
                Gizmos.DrawLine(start, end);
            }
        }

        private void drawDropHeightLine()
        {
            int length = 500;
            Vector3 start = new Vector3(-length, bombSpawnHeight, 0);
            Vector3 end = new Vector3(length, bombSpawnHeight, 0);
            Gizmos.DrawLine(start, end);
        }
    }
}
