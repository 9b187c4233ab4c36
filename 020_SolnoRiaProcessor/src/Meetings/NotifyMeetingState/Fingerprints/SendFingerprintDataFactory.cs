/*
 * Picks how fingerprint data is pushed to or cleared from the system for a meeting; the
 * meeting-state notifiers call Create, then Send or Clear on the result.
 */
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;
using SolnoRia.DataAccess.Repository.Meetings;
using SolnoRia.Processor.Meetings.Specifications;
using ServerShared;

namespace SolnoRia.Processor.Meetings.NotifyMeetingState.Fingerprints
{
    public class SendFingerprintDataFactory
    {
        /// <summary>
        /// Returns SendOfFixedSeatingMeeting when CoconAuthenticationMode is
        /// FixedSeatNoAuthentication or MeetingAuthenticationMod is FreeSeat. Every other
        /// combination gets SendOfOtherMeeting, whose members do nothing.
        /// </summary>
        public static ISendFingerprintData Create(INotifyToSystem notifyToSystem, Meeting meeting)
        {
            // An unset MeetingAuthenticationMod is no free seating.
            if (meeting.CoconAuthenticationMode == (int) MeetingAuthenticationMode.FixedSeatNoAuthentication ||
                meeting.MeetingAuthenticationMod == (int) MeetingAuthenticationMode.FreeSeat)
            {
                return new SendOfFixedSeatingMeeting(notifyToSystem,meeting.Id);
            }
            else
            {
                return new SendOfOtherMeeting();
            }
        }
    }
}
