namespace CoConAPIPlugin.APIPluginHelper
{
    /// <summary>
    /// The event modules an API client subscribes to (the Model of /CoCon/Subscribe).
    /// </summary>
    public enum SubscribeMode
    {
        Room,
        Microphone,
        MeetingAgenda,
        Voting,
        Timer,
        Delegate,
        Logging,
        Interactive,
        External,
        OperatorCustomization,
        CoconInternal
    }
}
