/*
 * Shows the end-of-match score line. During play it records the latest score from score events and
 * compares it with the best score, which best-score events set and new records raise. Game over
 * writes the line with a prefix chosen by whether a record was set, shows it and clears the match
 * state. The game-over tap hides it again.
 */
namespace GameUI
{
    using GameEventSystem;
    using UnityEngine;
    using UnityEngine.UI;

    public class EndGameScoreUI : MonoBehaviour
    {
        [System.Serializable]
        public struct References
        {
            public Text textUI;
        }
        public References refs;
        public string bestText = "New High Score: ";
        public string scoreText = "Score: ";
        public bool initialVisibility = false;
        private bool mGotBestScore = false;
        private int mBestScore;
        private int mLastScore;

        public bool isVisible
        {
            set
            {
                refs.textUI.enabled = value;
            }
        }

        /// <summary>
        /// Picks the prefix from mGotBestScore, so it must be read before that flag is cleared.
        /// </summary>
        private string correctText
        {
            get
            {
                if (!mGotBestScore)
                {
                    return scoreText;
                }
                else
                {
                    return bestText;
                }
            }
        }

        /// <summary>
        /// Despite the name, any number written here is shown; onGameOver passes the last score.
        /// </summary>
        public int currentBestScore
        {
            set
            {
                refs.textUI.text = correctText + value.ToString();
            }
        }

        private void Start()
        {
            mGotBestScore = false;
            isVisible = initialVisibility;
            EventManager.Connect<OnBestScoreReached>(onBestScoreReached);
            EventManager.Connect<OnScoreChange>(onScoreChange);
            EventManager.Connect(SimpleEvent.GAME_OVER, onGameOver);
            EventManager.Connect(SimpleEvent.ON_GAME_START, onGameStart);
            EventManager.Connect(SimpleEvent.ON_GAME_OVER_TAP, onGameOverTap);
        }

        private void onGameStart()
        {
            mGotBestScore = false;
            mLastScore = 0;
        }

        private void onGameOverTap()
        {
            isVisible = false;
        }

        private void onGameOver()
        {
            // The text is written before the flag is reset because correctText reads
            // mGotBestScore; swapping the order would always show the plain prefix.
            currentBestScore = mLastScore;
            isVisible = true;
            mGotBestScore = false;
            mLastScore = 0;
        }

        private void onBestScoreReached(OnBestScoreReached data)
        {
            mBestScore = data.bestScore;
        }

        private void onScoreChange(OnScoreChange data)
        {
            mLastScore = data.currentScore;
            // Example: with a best of 10, score events of 5 and then 12 make the second one set
            // the flag and raise mBestScore to 12, so game over shows "New High Score: 12". A
            // final score of 8 would show "Score: 8".
            if (mLastScore > mBestScore)
            {
                mGotBestScore = true;
                mBestScore = mLastScore;
            }
        }
    }
}
