/*
 * Wraps an INotifyMeetingInfo so callers can always call Send. When the inner notifier is null, as
 * NotifyMeetingInfoFactory returns for unmapped states, Send does nothing.
 */
using SolnoRia.Processor.InternalEventShared.MeetingEvents;

namespace SolnoRia.Processor.Meetings.NotifyMeetingState
{
    public class NotifyMeetingInfoCommand : INotifyMeetingInfo
    {
        private readonly INotifyMeetingInfo _notify;

        public NotifyMeetingInfoCommand(INotifyMeetingInfo notify)
        {
            _notify = notify;
        }

        public void Send(NotifyMeetingStatusChangedToUniCos message)
        {
            _notify?.Send(message);
        }
    }
}
