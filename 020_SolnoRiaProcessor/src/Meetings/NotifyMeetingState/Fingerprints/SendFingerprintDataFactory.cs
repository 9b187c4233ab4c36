using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;
using SolnoRia.DataAccess.Repository.Meetings;
using SolnoRia.Processor.Meetings.Specifications;
using ServerShared;

namespace SolnoRia.Processor.Meetings.NotifyMeetingState.Fingerprints
{
    /// <summary>
    /// Chooses a fingerprint sender by the two authentication modes.
    /// </summary>
    public class SendFingerprintDataFactory
    {
        public static ISendFingerprintData Create(INotifyToSystem notifyToSystem, Meeting meeting)
        {
            // MeetingAuthenticationMod must have a value when the first condition is false, since
            // .Value is read.
            if (meeting.CoconAuthenticationMode == (int) MeetingAuthenticationMode.FixedSeatNoAuthentication ||
                meeting.MeetingAuthenticationMod.Value == (int) MeetingAuthenticationMode.FreeSeat)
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
