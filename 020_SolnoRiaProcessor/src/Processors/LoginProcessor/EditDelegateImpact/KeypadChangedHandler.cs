/*
 * When a delegate's keypad data changes, Handle locates the seat currently holding that meeting
 * delegate. Only if that seat was authenticated by keypad does it log the seat out, blocking until
 * the logout completes; seats authenticated by other means are left as they are.
 */
using System.Linq;
using SolnoRia.DataAccess;
using SolnoRia.Processor.Processors.LoginProcessor.LoginAuthentications;
using SolnoRia.Processor.Processors.LoginProcessor.LoginAuthentications.Model;

namespace SolnoRia.Processor.Processors.LoginProcessor.EditDelegateImpact
{
    public class KeypadChangedHandler : DelegateIdentificationChangedHandler
    {
        public KeypadChangedHandler(DataDealer dealer, int meetingDelegateId) : base(dealer, meetingDelegateId)
        {

        }

        public override void Handle()
        {
            var meetingSeat = Dealer.LoginData.SeatsWithMeetingUserNotNull.SingleOrDefault(s => s.OnSeatMeetingUser.Id == MeetingDelegateId);
            if (meetingSeat != null && meetingSeat.AuthenticationType == LoginAuthenticationType.Keypad)
            {
                MeetingAuthenticationFactory.CreateAuthentication(Dealer).Logout(new LogoutRequest(meetingSeat.Number)).Wait();
            }
        }
    }
}
