namespace GameLogic
{
    using GameEventSystem;
    using UnityEngine;

    //Acutally, it just handles a few things
    public class Game : MonoBehaviour
    {
        public string tutorialPersistencyKey = "tutorialPlay";

        #region Unity messages

        /// <summary>
        /// Caps the frame rate at 60 and ends the game when either a bomb or an oil drop touches
        /// the ground.
        /// </summary>
        private void Awake()
        {
            Application.targetFrameRate = 60;
            EventManager.Connect(SimpleEvent.BOMB_TOUCHED_GROUND, onBadDropTouchesGround);
            EventManager.Connect(SimpleEvent.OIL_DROP_TOUCHED_GROUND, onBadDropTouchesGround);
            EventManager.Connect(SimpleEvent.ON_GAME_START_REQUEST, onStartPressed);
        }

        #endregion

        /// <summary>
        ///     Self explanatory, either a bomb or an evil oil dro removes your
        ///     scrap so it is an evil droped item that touched the ground
        /// </summary>
        private void onBadDropTouchesGround()
        {
            onGameOver();
        }

        /// <summary>
        ///     Described the actual game over scenario where all other objects
        ///     must stop moving the screen is frozen and events are sent to update
        ///     UIs and so forth
        /// </summary>
        private void onGameOver()
        {
            EventManager.Send(SimpleEvent.GAME_OVER);

            //analytics
            EventManager.Send(new OnAnalyticsEvent(AnalyticsEventType.MatchEnd, null));
            Time.timeScale = 0;
        }

        private void onStartPressed()
        {
            startGame();
        }

        private void startTutorial()
        {
            Time.timeScale = 1;
            EventManager.Send(SimpleEvent.ON_TUTORIAL_START);
            EventManager.Connect(SimpleEvent.ON_TUTORIAL_END, onTutorialEnd);
        }

        private void onTutorialEnd()
        {
            EventManager.Disconnect(SimpleEvent.ON_TUTORIAL_END, onTutorialEnd);

            //Play only once logic, each time we enter the tutorial, set this value to something else
            //than its default ==> never show this tutorial
            PlayerPrefs.SetInt(tutorialPersistencyKey, 1);
            PlayerPrefs.Save();
            startGame();
        }

        /// <summary>
        /// Time is restarted before ON_GAME_START so the drop loop and music begin with time
        /// running.
        /// </summary>
        private void startGame()
        {
            Time.timeScale = 1;

            EventManager.Send(SimpleEvent.ON_GAME_START);

            //analytics
            EventManager.Send(new OnAnalyticsEvent(AnalyticsEventType.MatchStart, null));
        }
    }
}
