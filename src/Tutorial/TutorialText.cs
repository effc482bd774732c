/*
 * Holds a tutorial text whose alpha follows textAlpha every frame while enabled. enableText and
 * disableText switch both the Text and this component, so Update runs only while the text is
 * shown.
 */
namespace Tutorial
{
    using System;
    using UnityEngine;
    using UnityEngine.UI;

    public class TutorialText : MonoBehaviour
    {
        [Serializable]
        public struct References
        {
            public Text text;
        }

        public References refs;

        public float textAlpha;

        /// <summary>
        /// Starts hidden, with Update off until enableText is called.
        /// </summary>
        private void Awake()
        {
            refs.text.enabled = false;
            enabled = false;
        }

        public void enableText()
        {
            refs.text.enabled = true;
            enabled = true;
        }

        public void disableText()
        {
            refs.text.enabled = false;
            enabled = false;
        }

        //update is also specific for this tutorial (text flashing)
        private void Update()
        {
            Color c = refs.text.color;
            // Only alpha changes; the text keeps its RGB colour.
            c.a = textAlpha;
            refs.text.color = c;
        }
    }
}
