namespace GameLogic
{
    using GameEventSystem;
    using UnityEngine;

    /// <summary>
    /// Keeps the round's score and the best score, which is kept across starts.
    /// </summary>
    public class ScoreManager : MonoBehaviour
    {
        public string bestScorePersistencyKey = "bestScore";

        private int mScore;
        private int mBestScore;

        #region Unity messages

        /// <summary>
        /// Sends the saved best so the menu shows it from the first frame; the UIs have connected in
        /// their own Start before this one.
        /// </summary>
        private void Start()
        {
            mBestScore = PlayerPrefs.GetInt(bestScorePersistencyKey, 0);
            EventManager.Connect(SimpleEvent.ON_GAME_START, onGameStart);
            EventManager.Connect(SimpleEvent.ITEM_DESTROYED, onItemDestroyed);
            EventManager.Send(new OnBestScoreReached(mBestScore));
        }

        #endregion

        private void onGameStart()
        {
            mScore = 0;
            EventManager.Send(new OnScoreChange(mScore));
        }

        /// <summary>
        /// OnBestScoreReached goes out after OnScoreChange: EndGameScoreUI tells a new high score by
        /// comparing the score with the best it had before.
        /// </summary>
        private void onItemDestroyed()
        {
            ++mScore;
            EventManager.Send(new OnScoreChange(mScore));
            if (mScore > mBestScore)
            {
                mBestScore = mScore;
                PlayerPrefs.SetInt(bestScorePersistencyKey, mBestScore);
                PlayerPrefs.Save();
                EventManager.Send(new OnBestScoreReached(mBestScore));
            }
        }
    }
}
