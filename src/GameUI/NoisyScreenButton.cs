/*
 * Shows a button, its label and its root object when listenToEvent fires. A click hides them again
 * and sends sendEvent. Both events are set in the Inspector.
 */
namespace GameUI
{
    using GameEventSystem;
    using UnityEngine;
    using UnityEngine.UI;

    public class NoisyScreenButton : MonoBehaviour
    {
        [System.Serializable]
        public struct References
        {
            public GameObject root;
            public Button uiButton;
            public Text uiText;
        }
        public References refs;
        public bool initialState = false;
        public SimpleEvent listenToEvent;
        public SimpleEvent sendEvent;

        private bool textEnabled
        {
            set
            {
                refs.uiText.enabled = value;
            }
        }
        private bool buttonEnabled
        {
            set
            {
                refs.uiButton.enabled = value;
            }
        }

        /// <summary>
        /// Switches the Text and Button components and also activates or deactivates the root, so
        /// all three follow one value.
        /// </summary>
        private bool isEnabled
        {
            set
            {
                textEnabled = value;
                buttonEnabled = value;
                refs.root.SetActive(value);
            }
        }

        void Awake()
        {
            // The initial state is applied in Awake, before the listeners are added.
            isEnabled = initialState;
            refs.uiButton.onClick.AddListener(onButtonClick);
            EventManager.Connect(listenToEvent, onEvent);
        }

        private void onEvent()
        {
            isEnabled = true;
        }

        private void onButtonClick()
        {
            // The button is hidden before sendEvent goes out, so it cannot be clicked again until
            // listenToEvent shows it.
            isEnabled = false;
            EventManager.Send(sendEvent);
        }
    }
}
