namespace GameEventSystem
{
    /// <summary>
    /// Custom is the type of events built by Analytics.AnalyticsEventBuilder, named by their type string.
    /// </summary>
    public enum AnalyticsEventType
    {
        MatchStart,
        MatchEnd,
        Custom
    }
}
