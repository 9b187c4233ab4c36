/*
 * Base class that hands each meeting-state notifier the shared DataDealer through the protected
 * _dealer field.
 */
namespace SolnoRia.Processor.Meetings.NotifyMeetingState
{
    public class NotifyMeetingInfo
    {
        protected readonly DataDealer _dealer;

        public NotifyMeetingInfo(DataDealer dealer)
        {
            _dealer = dealer;
        }
    }
}
