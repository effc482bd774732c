/*
 * Event data that tells which interstitial step happened: opened or closed.
 */
namespace GameEventSystem
{
    public class OnIronSrcEvent
    {
        public IronSrcEventType type;

        public OnIronSrcEvent(IronSrcEventType type)
        {
            this.type = type;
        }
    }
}
