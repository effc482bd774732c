/*
 * Holds back interstitial ads until a set number of hours have passed since the first recorded
 * launch. The decision is made once in Awake and cached; later, game-start events preload an
 * interstitial and game-over taps show it through IronSrcIntegration.
 */
using System;
using UnityEngine;

namespace PluginsIntegration
{
    public class InterstitialsControl : MonoBehaviour
    {
        public float hoursBeforeFirstInterstitial = 24;

        public const string FIRST_GAME_DATE_KEY = "firstGameDate";

        bool areInterstitialsEnabled;

        bool shouldEnableInterstitials ()
        {
            // Zero turns the delay off without reading or writing stored data.
            if (hoursBeforeFirstInterstitial == 0) return true;

            // On the first launch the current time is stored in round-trip format and ads stay off
            // for this session.
            if (!PlayerPrefs.HasKey(FIRST_GAME_DATE_KEY))
            {
                string savedDate = System.DateTime.Now.ToString("O");

                PlayerPrefs.SetString(FIRST_GAME_DATE_KEY, savedDate);
                PlayerPrefs.Save();

                return false;
            }

            DateTime firstGameDate = DateTime.ParseExact(PlayerPrefs.GetString(FIRST_GAME_DATE_KEY), "O", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.RoundtripKind);

            double timeToInterstitial = System.DateTime.Now.Subtract(firstGameDate).TotalHours;

            // For example, first played 30 hours ago with the default 24 gives true; at exactly 24
            // it stays false.
            return timeToInterstitial > hoursBeforeFirstInterstitial;
        }

        void Awake ()
        {
            areInterstitialsEnabled = shouldEnableInterstitials();
        }

        void Start()
        {
            GameEventSystem.EventManager.Connect(SimpleEvent.ON_GAME_START, onGameStart);
            GameEventSystem.EventManager.Connect(SimpleEvent.ON_GAME_OVER_TAP, onGameOverTap);
        }

        void onGameStart ()
        {
            if (areInterstitialsEnabled)
            {
                IronSrcIntegration.instance.loadInterstitial();
            }
        }

        void onGameOverTap()
        {
            if (areInterstitialsEnabled)
            {
                IronSrcIntegration.instance.showInterstitial(IronSrcIntegration.InterstitialPlacement.OnGameOver);
            }
        }
    }
}
