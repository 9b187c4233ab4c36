/*
 * Timer snapshot returned by MeetingTimersController: target entity id as a string, enabled and
 * running flags, and whole elapsed seconds.
 */
namespace CoCon.Meeting.Timing
{
    public class TimerState
    {
        public string EntityId { get; set; }
        public bool IsEnabled { get; set; }
        public bool IsRunning { get; set; }
        public int ElapsedTimeInSeconds { get; set; }
    }
}
