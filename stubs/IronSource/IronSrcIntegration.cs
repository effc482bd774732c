// Stand-in for the ad network's integration (an ad service, not rebuilt here): a banner or an
// interstitial is a line of output, and showing an interstitial sends its opened and closed events.
namespace PluginsIntegration
{
    using GameEventSystem;
    using UnityEngine;

    public class IronSrcIntegration
    {
        public enum InterstitialPlacement
        {
            OnGameOver
        }

        public static IronSrcIntegration instance = new IronSrcIntegration();

        private bool mInterstitialReady;

        public void showBanner()
        {
            Debug.Log("Ads: banner shown");
        }

        public void loadInterstitial()
        {
            mInterstitialReady = true;
            Debug.Log("Ads: interstitial loaded");
        }

        public void showInterstitial(InterstitialPlacement placement)
        {
            if (!mInterstitialReady)
            {
                Debug.Log("Ads: no interstitial ready for " + placement);
                return;
            }
            mInterstitialReady = false;
            Debug.Log("Ads: interstitial shown at " + placement);
            EventManager.Send(new OnIronSrcEvent(IronSrcEventType.InterstitialOpened));
            EventManager.Send(new OnIronSrcEvent(IronSrcEventType.InterstitialClosed));
        }
    }
}
