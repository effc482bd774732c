// Stand-in for the Unity engine: UnityEngine.UI.Button; the host invokes a click through onClick.
namespace UnityEngine.UI
{
    using System;

    public class Button : Behaviour
    {
        public class ButtonClickedEvent
        {
            private Action mListeners;

            public void AddListener(Action call)
            {
                mListeners += call;
            }

            public void Invoke()
            {
                mListeners?.Invoke();
            }
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
}
