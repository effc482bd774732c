#region usings

using System.Collections;
using UnityEngine;
using UnityEngine.UI;

#endregion

namespace Tutorial
{
    /// <summary>
    ///     Tutorial hand, actually displaying a hand the tells you to touch the
    ///     screen
    /// </summary>
    public class TutorialHand : MonoBehaviour
    {
        #region structs

        [System.Serializable]
        public struct References
        {
            public SpriteRenderer hand;
            public Text uiText;
            public PointerHandler pointerHandler;
        }

        #endregion

        public References refs;
        public float fadeTime = 1.0f;
        public string tutorialPersistencyKey = "tutorialPlay";
        private bool wasEnabled;

        /// <summary>
        ///     used to show/hide the tutorial
        /// </summary>
        public bool isVisible
        {
            set
            {
                fadeValue = value ? 1f : 0.0f;
            }
        }

        /// <summary>
        ///     used to show/hide with alpha fading
        /// </summary>
        public float fadeValue
        {
            // Alpha 0 also disables the hand and deactivates the text, so a fully faded tutorial
            // costs nothing to draw.
            set
            {
                Color c = refs.hand.color;
                Color uiC = refs.uiText.color;
                c.a = uiC.a = value;
                refs.hand.color = c;
                refs.uiText.color = uiC;
                refs.hand.enabled =
                    value != 0.0f;
                refs.uiText.gameObject.SetActive(
                    value != 0.0f);
            }
        }

        /// <summary>
        ///     fades from one alpha to another
        /// </summary>
        /// <param name="startValue"> starting alpha </param>
        /// <param name="endValue"> end alpha </param>
        private IEnumerator fade(float startValue, float endValue)
        {
            float startTime = Time.realtimeSinceStartup;
            while (startTime + fadeTime > Time.realtimeSinceStartup)
            {
                fadeValue = startValue + (endValue - startValue) *
                     ((Time.realtimeSinceStartup - startTime) / fadeTime);
                yield return null;
            }

            // Sets the exact end value, since the loop stops before reaching it.
            fadeValue = endValue;
        }

        #region Unity messages

        //Unity message
        private void Start()
        {
            wasEnabled = false;
            isVisible = false;
            GameEventSystem.EventManager.Connect(
                SimpleEvent.ON_GAME_START, onGameStart);
            refs.pointerHandler.OnPointerDownEvent += OnPointerDown;
        }

        #endregion

        //General events

        /// <summary>
        ///     When the game starts only diplay the tutorial hand for the first
        ///     time
        /// </summary>
        private void onGameStart()
        {
            if (PlayerPrefs.HasKey(tutorialPersistencyKey))
            {
                refs.pointerHandler.OnPointerDownEvent -= OnPointerDown;
                return;
            }

            // Freezes the game until the first tap and stores the key at once, so the hand shows
            // only on the very first game.
            wasEnabled = true;
            Time.timeScale = 0.0f;
            PlayerPrefs.SetInt(tutorialPersistencyKey, 1);
            StartCoroutine(fade(0.0f, 1.0f));
        }

        //UI Event
        private void OnPointerDown(Vector3 position)
        {
            // wasEnabled makes only the first tap after showing count; it fades the hand out and
            // resumes time.
            if (wasEnabled)
            {
                wasEnabled = false;
                refs.pointerHandler.OnPointerDownEvent -= OnPointerDown;
                StartCoroutine(fade(1.0f, 0.0f));
                Time.timeScale = 1;
            }
        }
    }
}
