/*
 * Tells an OnIronSrcEvent whether an interstitial opened or closed.
 */
namespace GameEventSystem
{
    public enum IronSrcEventType
    {
        InterstitialOpened,
        InterstitialClosed
    }
}
