using System.Windows;

namespace SolnoRia.ClientControls.AuthorityOverview.AuthorityDuration
{
    /// <summary>An authority holds for a time period or for one meeting.</summary>
    public enum AuthorityDurationType
    {
        TimePeriod,
        Meeting
    }

    /// <summary>The duration chosen, for the Closing event of AuthorityDurationView.</summary>
    public class DurationSelectedRoutedEventArgs : RoutedEventArgs
    {
        public DurationSelectedRoutedEventArgs(RoutedEvent routedEvent, AuthorityDurationModel duration) : base(routedEvent)
        {
            Duration = duration;
        }

        public AuthorityDurationModel Duration { get; }
    }
}
