/*
 * Dispatches each login request by its type to a matching authentication object that is built
 * fresh per request, and handles logouts. Fingerprint logins are refused with a warning unless the
 * meeting data allows them. Badge logout runs as a background task that reports the badge event to
 * clients, then logs out the seat only if badge login is allowed and the seat was logged in by
 * badge.
 */
using SolnoRia.Processor.Processors.LoginProcessor.LoginAuthentications.Internal.Authentication;
using SolnoRia.Processor.Processors.LoginProcessor.LoginAuthentications.Model;
using System.Threading.Tasks;

namespace SolnoRia.Processor.Processors.LoginProcessor.LoginAuthentications.Internal
{
    public class InternalAuthentication : BaseAuthentication
    {
        public InternalAuthentication(DataDealer dataDealer) : base(dataDealer) { }

        public override void Login(BadgeAuthenticationRequest request)
        {
            base.Login(request);
            new BadgeAuthentication(request, Dealer).RequestLogin();
        }

        public override void Login(KeypadAuthenticationRequest request)
        {
            base.Login(request);
            new KeypadAuthentication(request, Dealer).RequestLogin();
        }

        public override void Login(FingerprintAuthenticationRequest request)
        {
            base.Login(request);
            if (Dealer.Data.CanFingerprintLoginAuthenticationAllowed)
            {
                new FingerprintAuthentication(request, Dealer).RequestLogin();
            }
            else
            {
                Logger.Warn("fingerprint log in is not allowed");
            }
        }

        public override Task Logout(BadgeLogoutRequest request)
        {
            base.Logout(request);
            return Task.Run(() =>
            {
                // While the meeting is idle, the badge event is still reported with the requested
                // seat number, but no seat is looked up or logged out.
                if (Dealer.Data.IsMeetingIdle)
                {
                    Dealer.NotifyToClients.BadgeEventForCoConAPI(request.SeatNumber, null, false, request.BadgeNumber);
                    return;
                }

                var seat = Dealer.LoginData.FetchSeat(request.SeatNumber);
                if (seat == null)
                {
                    return;
                }

                Dealer.NotifyToClients.BadgeEventForCoConAPI(seat.Number, null, false, request.BadgeNumber);

                if (!Dealer.Data.CanBadgeLoginAuthenticationAllowed)
                {
                    Logger.Warn("badge log out is not allowed");
                    return;
                }

                // Removing a badge logs out only a seat that was logged in by badge.
                if (seat.AuthenticationType != LoginAuthenticationType.Badge)
                {
                    return;
                }

                if (seat.OnSeatMeetingUser != null)
                {
                    Dealer.BadgeManager.SaveUserBadgeBehavior(BadgeAction.BadgeOut, seat.OnSeatMeetingUser.UserId);
                }

                Dealer.LoginManagement.LogOut(seat);
                Dealer.Data.Meetings.NotifyDelegateNumberWithVotingRight();
            });
        }

        public override Task Logout(LogoutRequest request)
        {
            base.Logout(request);
            // A generic logout goes to the base class's logout by seat number.
            return Logout(request.SeatNumber);
        }
    }
}
