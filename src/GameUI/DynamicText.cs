/*
 * Swaps a Text's content once. On the first occurrence of the configured event, the text becomes
 * textAfterEvent and the handler disconnects, so later occurrences leave it unchanged.
 */
#region usings

using System;
using GameEventSystem;
using GameLogic;
using UnityEngine;
using UnityEngine.UI;

#endregion

namespace GameUI
{
    public class DynamicText : MonoBehaviour
    {
        #region structs

        [Serializable]
        public struct References
        {
            public Text text;
        }

        #endregion

        public References refs;
        public string textAfterEvent;
        public SimpleEvent eventToListen;

        private void Start()
        {
            // eventToListen is read only here, so changing it after Start has no effect.
            EventManager.Connect(eventToListen, onEvent);
        }

        private void onEvent()
        {
            refs.text.text = textAfterEvent;
            EventManager.Disconnect(eventToListen, onEvent);
        }
    }
}
