/*
 * Re-authenticates a seated delegate after their badge number changes. The constructor captures
 * the new badge number from the meeting delegate's user. Handle finds the seat holding that
 * meeting delegate and, only if that seat was logged in by badge, logs the seat out and then logs
 * it back in with the captured number.
 */
using System.Linq;
using SolnoRia.DataAccess;
using SolnoRia.Processor.Processors.LoginProcessor.LoginAuthentications;
using SolnoRia.Processor.Processors.LoginProcessor.LoginAuthentications.Model;

namespace SolnoRia.Processor.Processors.LoginProcessor.EditDelegateImpact
{
    public class BadgeChangedHandler : DelegateIdentificationChangedHandler
    {
        private readonly string _badgeNumber;

        public BadgeChangedHandler(DataDealer dealer, MeetingUser meetingDelegate) : base(dealer, meetingDelegate.Id)
        {
            _badgeNumber = meetingDelegate.User.BadgeNumber;
        }

        public override void Handle()
        {
            var meetingSeat = Dealer.LoginData.SeatsWithMeetingUserNotNull.SingleOrDefault(s => s.OnSeatMeetingUser.Id == MeetingDelegateId);
            if (meetingSeat != null && meetingSeat.AuthenticationType == LoginAuthenticationType.Badge)
            {
                var authentication = MeetingAuthenticationFactory.CreateAuthentication(Dealer);

                // Wait blocks until the logout task finishes, so the badge login below runs only
                // after the logout is complete.
                authentication.Logout(new BadgeLogoutRequest(meetingSeat.Number, string.Empty)).Wait();

                authentication.Login(new BadgeAuthenticationRequest(meetingSeat.Number, _badgeNumber));
            }
        }
    }
}
