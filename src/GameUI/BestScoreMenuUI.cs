/*
 * Shows a "Best:" label in the menu. It is visible at first and again after the game-over tap, and
 * hidden once a game starts. Best-score events rewrite it even while it is hidden.
 */
namespace GameUI
{
    using GameEventSystem;
    using UnityEngine;
    using UnityEngine.UI;

    public class BestScoreMenuUI : MonoBehaviour
    {
        [System.Serializable]
        public struct References
        {
            public Text uiBestScore;
        }
        public References refs;
        public string bestText = "Best: ";

        /// <summary>
        /// Write-only; it toggles only the Text component, not its GameObject.
        /// </summary>
        public bool isVisible 
        {
            set
            {
                refs.uiBestScore.enabled = value;
            }
        }
        public int currentBestScore 
        {
            set
            {
                // The prefix is joined to the number, so "Best: " and 42 give "Best: 42".
                refs.uiBestScore.text = bestText + value.ToString();
            }
        }

        private void Start()
        {
            isVisible = true;
            EventManager.Connect<OnBestScoreReached>(onBestScoreReached);
            EventManager.Connect(SimpleEvent.ON_GAME_START, onGameStart);
            EventManager.Connect(SimpleEvent.ON_GAME_OVER_TAP, onGameOverTap);
        }

        private void onGameOverTap()
        {
            isVisible = true;
        }

        private void onGameStart()
        {
            isVisible = false;
        }

        private void onBestScoreReached(OnBestScoreReached data)
        {
            currentBestScore = data.bestScore;
        }
    }
}
