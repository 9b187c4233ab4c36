/*
 * Summary of a meeting: id, title, schedule, state, delegate count and nameplate flag, without the
 * detail lists.
 */
namespace CoCon.Meeting.Models
{
    public class MeetingInfo
    {
        public string Id { get; set; }

        public string Title { get; set; }

        public MeetingSchedule Schedule { get; set; }

        public MeetingStateInfo State { get; set; }

        public int NumberOfDelegates { get; set; }

        public bool NameplateEnabled { get; set; }
    }
}
