/*
 * Enums for what a timer measures and whether it counts up or down.
 */
namespace CoCon.Meeting.Timing
{
    public enum TimerType
    {
        Meeting, Seat, Delegate, Group, AgendaItem, VotingSession
    }

    public enum TimerMode { Up, Down }
}
