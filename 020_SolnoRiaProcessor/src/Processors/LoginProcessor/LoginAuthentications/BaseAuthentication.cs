/*
 * Shared base for the meeting authentication strategies: each public login and logout overload
 * writes a trace line, and subclasses override the virtual ones, calling the base first, to add
 * their own handling. System login and system logout are not virtual, so every strategy handles
 * them the same way. System logout runs the real seat logout on a background task through the
 * dealer's LoginManagement, then calls NotifyDelegateNumberWithVotingRight.
 */
using NLog;
using System.Threading.Tasks;
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;
using SolnoRia.DataAccess.Repository.PreMeetings;
using SolnoRia.Processor.Meetings.Domain;
using SolnoRia.Processor.PreMeetings.Delegates.Specifications;
using SolnoRia.Processor.Processors.LoginProcessor.LoginAuthentications.Model;
using SolnoRia.Processor.Processors.LoginProcessor.LoginAuthentications.Internal.Authentication;

namespace SolnoRia.Processor.Processors.LoginProcessor.LoginAuthentications
{
    public abstract class BaseAuthentication : IMeetingAuthentication
    {
        protected readonly DataDealer Dealer;
        protected readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public BaseAuthentication(DataDealer dealer)
        {
            Dealer = dealer;
        }

        /// <summary>
        /// Only logs; overrides call this first so the trace line is kept, then add their own
        /// handling.
        /// </summary>
        public virtual void Login(BadgeAuthenticationRequest request)
        {
            Logger.Trace($"badge login request: seat number = {request.SeatNumber} & badge = {request.BadgeNumber}");
        }

        public virtual void Login(KeypadAuthenticationRequest request)
        {
            Logger.Trace($"keypad login request: seat number = {request.SeatNumber}");
        }

        public virtual void Login(FingerprintAuthenticationRequest request)
        {
            Logger.Trace($"fingerprint login request: seat number = {request.SeatNumber} & meeting delegateId = {request.MeetingDelegateId}");
        }

        public void Login(SystemAuthenticationRequest request)
        {
            Logger.Trace($"system login request: seat number = {request.SeatNumber} & delegateId = {request.DelegateId}");

            new SystemAuthentication(request, Dealer).RequestLogin();
        }

        /// <summary>
        /// Returns an already completed task. Overloads are chosen by static type, so a
        /// BadgeLogoutRequest held as a LogoutRequest reaches this overload, not the badge one.
        /// </summary>
        public virtual Task Logout(LogoutRequest request)
        {
            Logger.Trace($"unit logout request: seat number = {request.SeatNumber}");
            return Task.FromResult(0);
        }

        public virtual Task Logout(BadgeLogoutRequest request)
        {
            Logger.Trace($"badge logout request: seat number = {request.SeatNumber}");
            return Task.FromResult(0);
        }

        public Task Logout(SystemLogoutRequest request)
        {
            Logger.Trace($"system logout request: seat number = {request.SeatNumber}");
            return Logout(request.SeatNumber);
        }

        /// <summary>
        /// Used by system logout. Does nothing when the meeting is idle or the seat number is
        /// unknown; otherwise the seat is logged out before the voting-right notification, so that
        /// call sees the changed seat state.
        /// </summary>
        protected Task Logout(int seatNumber)
        {
            return Task.Run(() =>
            {
                if (Dealer.Data.IsMeetingIdle)
                    return;
                var seat = Dealer.LoginData.FetchSeat(seatNumber);
                if (seat == null)
                    return;

                Dealer.LoginManagement.LogOut(seat);
                Dealer.Data.Meetings.NotifyDelegateNumberWithVotingRight();
            });
        }
    }
}
