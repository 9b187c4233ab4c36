/*
 * A single-method contract that takes a NotifyMeetingStatusChangedToUniCos message holding a
 * meeting id and a status.
 */
using SolnoRia.Processor.InternalEventShared.MeetingEvents;

namespace SolnoRia.Processor.Meetings.NotifyMeetingState
{
    public interface INotifyMeetingInfo
    {
        void Send(NotifyMeetingStatusChangedToUniCos message);
    }
}
