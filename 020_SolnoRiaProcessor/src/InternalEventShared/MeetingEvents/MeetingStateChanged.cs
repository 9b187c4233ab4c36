/*
 * Pairs a meeting id with a MeetingStatus. Both are required by the constructor and both stay
 * settable.
 */
namespace SolnoRia.Processor.InternalEventShared.MeetingEvents
{
    public class MeetingStateChanged
    {
        public int MeetingId { get; set; }
        public MeetingStatus MeetingState { get; set; }

        public MeetingStateChanged(int meetingId, MeetingStatus state)
        {
            MeetingId = meetingId;
            MeetingState = state;
        }
    }
}
