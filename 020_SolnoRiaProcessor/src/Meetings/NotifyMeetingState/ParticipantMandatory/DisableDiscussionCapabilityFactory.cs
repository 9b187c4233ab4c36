/*
 * Picks which seats lose discussion capability for a meeting. It returns a do-nothing handler when
 * participation is not mandatory or when the authentication modes match no handled case.
 */
using SolnoRia.DataAccess;

namespace SolnoRia.Processor.Meetings.NotifyMeetingState.ParticipantMandatory
{
    public class DisableDiscussionOfOtherMeeting : IDisableDiscussionCapability
    {
        public void Send()
        {
            return;
        }
    }

    public class DisableDiscussionCapabilityFactory
    {
        public static IDisableDiscussionCapability Create(DataDealer dealer, Meeting meeting)
        {
            if (!meeting.IsParticipantMandatory)
            {
                return new DisableDiscussionOfOtherMeeting();
            }

            // When CoconAuthenticationMode is FreeSeat, MeetingAuthenticationMod decides: FreeSeat
            // disables seats without a present delegate, FixedSeatNoAuthentication disables seats
            // with no user, and any other value does nothing. Every other CoconAuthenticationMode
            // falls through to the fixed-seating handler.
            if (meeting.CoconAuthenticationMode == (int) MeetingAuthenticationMode.FreeSeat)
            {
                switch ((MeetingAuthenticationMode) (meeting.MeetingAuthenticationMod ?? default(int)))
                {
                    case MeetingAuthenticationMode.FreeSeat:
                        return new DisableDiscussionCapabilityOfFreeSeatingMeeting(dealer);
                    case MeetingAuthenticationMode.FixedSeatNoAuthentication:
                        return new DisableDiscussionCapabilityOfFixedSeatingMeeting(dealer);
                    default:
                        return new DisableDiscussionOfOtherMeeting();
                }
            }
            
            return new DisableDiscussionCapabilityOfFixedSeatingMeeting(dealer);
        }
    }
}
