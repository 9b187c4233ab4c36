/*
 * Meeting states, from Scheduled through Running and Paused to Ended.
 */
namespace CoCon.Meeting.Models
{
    public enum MeetingState
    {
        Scheduled,
        Prepared,
        Running,
        Paused,
        Ended
    }
}
