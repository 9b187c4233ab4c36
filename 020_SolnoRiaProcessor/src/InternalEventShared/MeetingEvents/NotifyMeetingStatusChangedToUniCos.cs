/*
 * Carries a meeting id and a MultiCosMeetingState status.
 */
namespace SolnoRia.Processor.InternalEventShared.MeetingEvents
{
    public class NotifyMeetingStatusChangedToUniCos
    {
        public int MeetingId { get; set; }
        public MultiCosMeetingState Status { get; set; }
    }
}
