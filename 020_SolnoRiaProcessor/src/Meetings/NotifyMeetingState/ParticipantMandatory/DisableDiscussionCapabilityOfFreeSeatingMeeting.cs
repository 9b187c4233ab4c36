/*
 * Turns discussion capability off for every active-meeting seat whose delegate is not present,
 * inside one room-configuration service call. Seats with a present delegate keep their setting.
 */
using System.Linq;
using SolnoRia.Processor.Extensions;
using SolnoRia.Processor.Services.RoomConfiguration;

namespace SolnoRia.Processor.Meetings.NotifyMeetingState.ParticipantMandatory
{
    public class DisableDiscussionCapabilityOfFreeSeatingMeeting : BaseDisableDiscussionCapability, IDisableDiscussionCapability
    {
        public DisableDiscussionCapabilityOfFreeSeatingMeeting(DataDealer dealer)
            : base(dealer)
        {
        }

        public void Send()
        {
            Service<IRoomConfigurationService>.Use(service =>
            {
                // Presence decides here, not seat assignment as in the fixed-seating handler.
                foreach (var seat in _dealer.LoginData.SeatsInActiveMeeting.Where(x => !x.IsDelegatePresent))
                {
                    seat.SetDiscussionCapability(service, false);
                }
            });
        }
    }
}
