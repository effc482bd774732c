/*
 * An analytics event with a type, a name and named values. The constructor names the event after
 * its type and never leaves data null; the builder overwrites the name.
 */
namespace GameEventSystem
{
    using System.Collections.Generic;

    public class OnAnalyticsEvent
    {
        public AnalyticsEventType type;
        public string typeString;
        public Dictionary<string, object> data;

        public OnAnalyticsEvent(AnalyticsEventType type, Dictionary<string, object> data)
        {
            this.type = type;
            typeString = type.ToString();
            this.data = data ?? new Dictionary<string, object>();
        }
    }
}
