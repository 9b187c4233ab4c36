/*
 * Base for the discussion-capability handlers. It holds the DataDealer, whose LoginData supplies
 * the active meeting's seats.
 */
namespace SolnoRia.Processor.Meetings.NotifyMeetingState.ParticipantMandatory
{
    public abstract class BaseDisableDiscussionCapability
    {
        protected readonly DataDealer _dealer;

        public BaseDisableDiscussionCapability(DataDealer dealer)
        {
            _dealer = dealer;
        }
    }
}
