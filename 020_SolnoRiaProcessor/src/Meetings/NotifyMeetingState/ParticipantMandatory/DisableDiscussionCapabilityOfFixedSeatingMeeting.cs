/*
 * Turns discussion capability off for every active-meeting seat with no meeting user on it, using
 * one room-configuration service for the whole loop. Occupied seats keep their setting.
 */
using System.Linq;
using SolnoRia.Processor.Extensions;
using SolnoRia.Processor.Services.RoomConfiguration;

namespace SolnoRia.Processor.Meetings.NotifyMeetingState.ParticipantMandatory
{
    public class DisableDiscussionCapabilityOfFixedSeatingMeeting : BaseDisableDiscussionCapability, IDisableDiscussionCapability
    {
        public DisableDiscussionCapabilityOfFixedSeatingMeeting(DataDealer dealer) : base(dealer)
        {
        }

        public void Send()
        {
            Service<IRoomConfigurationService>.Use(service =>
            {
                // A seat counts as empty when OnSeatMeetingUser is null, whether or not anyone is
                // present.
                foreach (var seat in _dealer.LoginData.SeatsInActiveMeeting.Where(x=>x.OnSeatMeetingUser == null))
                {
                    seat.SetDiscussionCapability(service, false);
                }
            });
        }
    }
}
