/*
 * Do-nothing ISendFingerprintData for meetings the factory does not route to
 * SendOfFixedSeatingMeeting: both flags are false, and Send and Clear are empty.
 */
namespace SolnoRia.Processor.Meetings.NotifyMeetingState.Fingerprints
{
    public class SendOfOtherMeeting : ISendFingerprintData
    {
        public bool CanSendIfDelegateChanged
        {
            get { return false; }
        }

        public bool CanSendIfMeetingDelegateChanged
        {
            get { return false; }
        }

        public void Clear()
        {
        }

        public void Send()
        {
        }
    }
}
