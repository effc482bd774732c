/*
 * Shows the running score and best score labels during a match. Both appear on game start, but
 * when disableBestDuringGameplay is set the best label stays hidden until game over. The game-over
 * tap hides both. Score and best-score events update the text whether or not the labels are
 * visible.
 */
namespace GameUI
{
    using GameEventSystem;
    using UnityEngine;
    using UnityEngine.UI;

    public class ScoreUI : MonoBehaviour
    {
        [System.Serializable]
        public struct References
        {
            public Text uiText;
            public Text uiBestScore;
        }

        public References refs;
        public string scoreText = "Score: ";
        public string bestText = "Best: ";
        public bool disableBestDuringGameplay = true;

        /// <summary>
        /// Setting true also enables the best label, so onGameStart has to disable it after this
        /// call, not before.
        /// </summary>
        public bool isVisible
        {
            set
            {
                refs.uiText.enabled = value;
                refs.uiBestScore.enabled = value;
            }
        }

        private void Start()
        {
            isVisible = false;
            EventManager.Connect<OnScoreChange>(onScoreChange);
            EventManager.Connect<OnBestScoreReached>(onBestScoreReached);
            EventManager.Connect(SimpleEvent.ON_GAME_START, onGameStart);
            EventManager.Connect(SimpleEvent.GAME_OVER, onGameOver);
            EventManager.Connect(SimpleEvent.ON_GAME_OVER_TAP, onGameOverTap);
        }

        private void onGameOverTap()
        {
            isVisible = false;
        }

        private void onGameOver()
        {
            // With the flag off nothing changes here, because the best label stayed on from game
            // start.
            if (disableBestDuringGameplay)
            {
                refs.uiBestScore.enabled = true;
            }
        }

        private void onGameStart()
        {
            isVisible = true;
            if (disableBestDuringGameplay)
            {
                refs.uiBestScore.enabled = false;
            }
        }

        private void onBestScoreReached(OnBestScoreReached data)
        {
            // Joins the prefix and the int, so "Best: " and 30 give "Best: 30".
            refs.uiBestScore.text = bestText + data.bestScore;
        }

        private void onScoreChange(OnScoreChange data)
        {
            refs.uiText.text = scoreText + data.currentScore;
        }
    }
}
