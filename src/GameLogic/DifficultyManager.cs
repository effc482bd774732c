namespace GameLogic
{
    using System;
    using GameEventSystem;
    using UnityEngine;

    /// <summary>
    /// Steps through ranges as the score passes each maxScore and broadcasts the drop interval of
    /// the new level.
    /// </summary>
    public class DifficultyManager : MonoBehaviour
    {
        [Serializable]
        public struct Range
        {
            public int maxScore;
            public float minRandomRange;
            public float maxRandomRange;
        }

        //contains the score threshhold for the new random intervals
        public Range[] ranges;

        //Current 'position' on the ranges array
        private int mCurrentLevel;

        private int currentScoreCeiling
        {
            get
            {
                return ranges[currentLevel].maxScore;
            }
        }

        //We want to sort of keep track of the level
        //so it will move forward *by itself*
        //without the need for some external determining value
        private int currentLevel
        {
            get
            {
                return mCurrentLevel;
            }
            // Indices past the end are ignored, so the last range stays in force once reached.
            set
            {
                if (value >= ranges.Length)
                {
                    return;
                }
                mCurrentLevel = value;
                EventManager.Send(new OnDifficultyChange(value, ranges[value].minRandomRange,
                    ranges[value].maxRandomRange, ranges[value].maxScore));
            }
        }

        #region Unity messages

        private void Awake()
        {
            currentLevel = 0;
            EventManager.Connect<OnScoreChange>(onScoreChange);
            EventManager.Connect(SimpleEvent.ON_GAME_START, onGameStart);
        }

        #endregion

        //General events

        private void onGameStart()
        {
            currentLevel = 0;
        }

        /// <summary>
        /// Moves up at most one level per score change, so a jump past two ceilings takes two
        /// changes.
        /// </summary>
        private void onScoreChange(OnScoreChange data)
        {
            if (data.currentScore >= currentScoreCeiling)
            {
                ++currentLevel;
            }
        }
    }
}
