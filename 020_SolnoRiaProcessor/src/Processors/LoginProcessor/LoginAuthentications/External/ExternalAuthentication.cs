/*
 * Authentication strategy that decides nothing itself: each badge, keypad and fingerprint login
 * and each badge or unit logout is forwarded to clients through the dealer's NotifyToClients,
 * after the base trace line. No overload here calls LoginManagement; only the inherited system
 * logout changes seat state.
 */
using System;
using System.Threading.Tasks;
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;
using SolnoRia.DataAccess.Repository.Meetings;
using SolnoRia.DataAccess.Repository.PreMeetings;
using SolnoRia.Processor.PreMeetings.Delegates.Specifications;
using SolnoRia.Processor.Processors.LoginProcessor.LoginAuthentications.Model;

namespace SolnoRia.Processor.Processors.LoginProcessor.LoginAuthentications.External
{
    public class ExternalAuthentication : BaseAuthentication
    {
        public ExternalAuthentication(DataDealer dataDealer) : base(dataDealer)
        {

        }

        /// <summary>
        /// A missing seat throws ApplicationException before any database work. The delegate lookup
        /// by badge number runs in its own unit of work, and the login event is sent before that
        /// unit of work is disposed.
        /// </summary>
        public override void Login(BadgeAuthenticationRequest request)
        {
            base.Login(request);
            var seat = Dealer.LoginData.FetchSeat(request.SeatNumber);
            if (seat == null)
            {
                throw new ApplicationException($"seat {request.SeatNumber} not found");
            }

            using (var unitOfWork = new EfUnitOfWork())
            {
                var delegateRepository = new DelegateRepository(unitOfWork);
                var user = delegateRepository
                    .Query(new DelegateByBadgeNumberIncludeGroupSpec(request.BadgeNumber));

                Dealer.NotifyToClients.BadgeEventForCoConAPI(seat.Number, user, true, request.BadgeNumber);
            }
        }


        public override void Login(KeypadAuthenticationRequest request)
        {
            base.Login(request);
            Dealer.NotifyToClients.KeypadLogInEvent(request.SeatNumber, request.Code);
        }

        /// <summary>
        /// Forwards only when fingerprint login is allowed, otherwise just warns. When no meeting
        /// delegate matches the id, user id 0 is sent, so clients still receive the fingerprint
        /// data.
        /// </summary>
        public override void Login(FingerprintAuthenticationRequest request)
        {
            base.Login(request);
            if (Dealer.Data.CanFingerprintLoginAuthenticationAllowed)
            {
                var meetingDelegate = Dealer.LoginData.FetchMeetingDelegateById(request.MeetingDelegateId);
                if (meetingDelegate != null)
                {
                    Dealer.NotifyToClients.FingerprintEvent(request.SeatNumber, request.Data, meetingDelegate.UserId);
                }
                else
                {
                    Dealer.NotifyToClients.FingerprintEvent(request.SeatNumber, request.Data, 0);
                }
            }
            else
            {
                Logger.Warn("fingerprint log in is not allowed");
            }
        }

        /// <summary>
        /// Unlike badge login, a missing seat is ignored rather than thrown. The logout badge event
        /// carries no user and the false flag; the base task is discarded because it is already
        /// completed.
        /// </summary>
        public override Task Logout(BadgeLogoutRequest request)
        {
            base.Logout(request);
            var seat = Dealer.LoginData.FetchSeat(request.SeatNumber);
            if (seat != null)
            {
                Dealer.NotifyToClients.BadgeEventForCoConAPI(seat.Number, null, false, request.BadgeNumber);
            }

            return Task.FromResult(0);
        }

        public override Task Logout(LogoutRequest request)
        {
            base.Logout(request);
            Dealer.NotifyToClients.LogoutRequestEvent(request.SeatNumber);
            return Task.FromResult(0);
        }
    }
}
