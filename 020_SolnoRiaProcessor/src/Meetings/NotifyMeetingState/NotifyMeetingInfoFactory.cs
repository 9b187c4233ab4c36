/*
 * Maps a Multicos meeting state to the notifier for it; callers then pass the status message to
 * that notifier's Send.
 */
using SolnoRia.Processor;
using SolnoRia.Processor.Meetings.NotifyMeetingState;

namespace SolnoRia.Processor.Meetings.NotifyMeetingState
{
    public class NotifyMeetingInfoFactory
    {
        public static INotifyMeetingInfo Create(MultiCosMeetingState status, DataDealer dealer)
        {
            switch (status)
            {
                case MultiCosMeetingState.SessionOpening:
                    return new NotifyMeetingStarting(dealer);
                case MultiCosMeetingState.SessionResuming:
                    return new NotifyMeetingResuming(dealer);
                // Both states share NotifyMeetingEnd, which reports both SessionClosed and
                // SessionDeactivated itself, whichever one arrived.
                case MultiCosMeetingState.SessionDeactivated:
                case MultiCosMeetingState.SessionClosed:
                    return new NotifyMeetingEnd(dealer);
                case MultiCosMeetingState.SessionPausing:
                    return new NotifyMeetingPausing(dealer);
                case MultiCosMeetingState.SessionConfiguring:
                    return new NotifyMeetingPrepared(dealer);
                // Any other state, such as SessionOpen, gets null, which NotifyMeetingInfoCommand
                // tolerates.
                default:
                    return null;
            }
        }
    }
}
