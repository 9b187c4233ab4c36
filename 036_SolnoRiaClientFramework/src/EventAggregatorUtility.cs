namespace Caliburn.Micro
{
    /// <summary>
    /// The client's one event aggregator: the view models, the controls and the applications subscribe to it, and
    /// the push events of both event publishers are published on it.
    /// </summary>
    public static class EventAggregatorUtility
    {
        private static readonly EventAggregator Instance = new EventAggregator();

        public static EventAggregator GetInstance()
        {
            return Instance;
        }
    }
}
