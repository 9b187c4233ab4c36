/*
 * Handles a login request issued for a delegate at a numbered seat, and seats that delegate
 * according to the active meeting's authentication mode. RequestLogin is the entry point: it
 * resolves the seat, does nothing while the meeting is idle, and then runs the free-seat path, the
 * self-authenticating fixed-seat path or the unchecked fixed-seat path. The free-seat path may
 * load the delegate from the database, move them off another seat and add them to the meeting
 * before seating them. Each path pushes its results to clients, nameplates and voting through the
 * shared Dealer, and most paths end by recounting delegates with voting rights.
 */
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;
using SolnoRia.DataAccess.Repository.PreMeetings;
using SolnoRia.Processor.Caliburn.Micro;
using SolnoRia.Processor.DelegateLogOut;
using SolnoRia.Processor.InternalEventShared;
using SolnoRia.Processor.Meetings.Domain;
using SolnoRia.Processor.PreMeetings.Delegates.Specifications;
using SolnoRia.Processor.Processors.LoginProcessor.LoginAuthentications.Model;
using ServerShared.Exceptions;
using System.Linq;
using System.Threading.Tasks;

namespace SolnoRia.Processor.Processors.LoginProcessor.LoginAuthentications.Internal.Authentication
{
    /// <summary>
    /// Passes LoginAuthenticationType.None to the base class, and that is the AuthenticationType
    /// value carried by every seat update and wrong-credential message in this class.
    /// </summary>
    public class SystemAuthentication : BaseAuthentication, IAuthentication
    {
        private readonly SystemAuthenticationRequest _request;

        public SystemAuthentication(SystemAuthenticationRequest request, DataDealer dealer) : base(dealer, LoginAuthenticationType.None)
        {
            _request = request;
        }

        public void RequestLogin()
        {
            // A missing seat raises an error even while the meeting is idle, because this lookup
            // comes before the idle check.
            var seat = Dealer.LoginData.FetchSeat(_request.SeatNumber);

            if (seat == null)
            {
                throw new SeatNotFoundException();
            }

            if (Dealer.Data.IsMeetingIdle)
            {
                return;
            }

            // Free seating, fixed seats that are checked against the delegate, and any other mode
            // seats the delegate without checking.
            if (Dealer.Data.ActiveMeetingIdentifyOption == MeetingAuthenticationMode.FreeSeat)
            {
                // The voting-right count is refreshed here only on a true result; when the
                // delegate is already a meeting delegate, AssignDelegateToSeat returns false and
                // its background task refreshes the count itself.
                if (ValidInFreeSeatMod(seat, _request.DelegateId))
                {
                    Dealer.Data.Meetings.NotifyDelegateNumberWithVotingRight();
                }

            }
            else if (Dealer.Data.ActiveMeetingIdentifyOption == MeetingAuthenticationMode.FixedSeatAuthenticateSelf)
            {
                ValidInFixSeatAuthenticationSelfMod(seat, _request.DelegateId);
                Dealer.Data.Meetings.NotifyDelegateNumberWithVotingRight();
            }
            else
            {
                ValidInFixedSeatNoAuthenticationMod(seat, _request.DelegateId);
                Dealer.Data.Meetings.NotifyDelegateNumberWithVotingRight();
            }
        }

        private bool ValidInFreeSeatMod(MeetingSeat seat, int delegateId)
        {
            // A scheduled delegate, or a seat whose occupant is scheduled, is handled like a fixed
            // seat with self-authentication; only unscheduled delegates fall through to the ad-hoc
            // seating below.
            if (Dealer.LoginData.MeetingUsersScheduledInMeeting.Any(y => y.User != null && y.User.ValidateId(delegateId)) || (seat.OnSeatMeetingUser != null && seat.OnSeatMeetingUser.IsScheduled == true))
            {
                ValidInFixSeatAuthenticationSelfMod(seat, delegateId);
                return true;
            }

            // An unscheduled delegate may not displace whoever already sits on this seat.
            if (seat.OnSeatMeetingUser != null)
            {
                throw new SeatWasOccupiedException();
            }

            User user;

            // The delegate is read in its own unit of work, which is disposed before the user is
            // used.
            using (var unitOfWork = new EfUnitOfWork())
            {
                var repository = new DelegateRepository(unitOfWork);
                user = repository.Query(new DelegateByIdIncludeAllSpec(delegateId));
            }

            if (user == null)
            {
                // An unknown delegate id is reported as a wrong credential on this seat, using a
                // separate seat method while a vote is running.
                if (Dealer.VotingManager.IsVotingOngoing)
                {
                    seat.WrongCredentialDuringVote(AuthenticationType, Dealer.NotifyToSystem, () =>
                     {
                         PublishWrongCredentialToClient(seat.Number, AuthenticationType);
                     });
                }
                else
                {
                    seat.WrongCredential(AuthenticationType, Dealer.NotifyToSystem, () =>
                    {
                        PublishWrongCredentialToClient(seat.Number, AuthenticationType);
                    });
                }

                return false;
            }

            // SingleOrDefault throws if the same user sits on more than one seat. If the user is
            // found on another seat, they are logged out there and that seat is freed first, so
            // the delegate is moved rather than duplicated.
            var occupiedSeat = Dealer.LoginData.SeatsWithMeetingUserNotNull
                .SingleOrDefault(y => y.OnSeatMeetingUser.UserId == user.Id);

            if (occupiedSeat != null)
            {
                DelegateLoggedOutFactory.Create(true).HandleDelegateLoggedOut(occupiedSeat.Number);
                UnseatMeetingDelegate(occupiedSeat);
            }

            return AssignDelegateToSeat(user, seat);
        }

        private void ValidInFixSeatAuthenticationSelfMod(MeetingSeat seat, int delegateId)
        {
            // Seating uses the request fields rather than the parameters; both callers pass
            // _request.DelegateId and the seat fetched for _request.SeatNumber, so the values
            // agree.
            Dealer.Data.Meetings.SeatMeetingUser(Dealer.Data.ActiveMeetingId, _request.DelegateId, _request.SeatNumber);

            PublishMeetingUserSeated(_request.DelegateId, _request.SeatNumber);

            // The credential check runs after seating: if the seat's occupant does not match the
            // delegate id, the seat reports a wrong credential instead of marking anyone present.
            if (seat.OnSeatMeetingUser?.User != null && seat.OnSeatMeetingUser.User.ValidateId(delegateId))
            {
                seat.DelegatePresent(AuthenticationType);

                NotifyMeetingDelegateStatusChanged(seat.OnSeatMeetingUser, seat);
                NotifyMeetingDelegateSeatedToClient(seat);
                if(CanDelegateParticipateInVoteSession(seat.OnSeatMeetingUser.Id))
                    Dealer.VotingManager.MeetingDelegateParticipateInVote(seat.Id, seat.OnSeatMeetingUser);
            }
            else
            {
                seat.WrongCredential(AuthenticationType, Dealer.NotifyToSystem, () =>
                {
                    PublishWrongCredentialToClient(seat.Number, AuthenticationType);
                });

                NotifyMeetingDelegateStatusChanged(seat.OnSeatMeetingUser, seat);
            }
        }

        private void ValidInFixedSeatNoAuthenticationMod(MeetingSeat seat, int delegateId)
        {
            Dealer.Data.Meetings.SeatMeetingUser(Dealer.Data.ActiveMeetingId, _request.DelegateId, _request.SeatNumber);

            PublishMeetingUserSeated(_request.DelegateId, _request.SeatNumber);

            // This mode makes no credential check; the delegate only has to be a meeting delegate,
            // and otherwise an exception is thrown after seating was already attempted.
            var meetingUser = Dealer.LoginData.FetchMeetingDelegateByDelegateId(delegateId);

            if (meetingUser == null)
            {
                throw new MeetingDelegateNotFoundException(delegateId);
            }

            NotifyMeetingDelegateSeatedToClient(seat);
            if (CanDelegateParticipateInVoteSession(meetingUser.Id))
                Dealer.VotingManager.MeetingDelegateParticipateInVote(seat.Id, meetingUser);
        }

        private bool AssignDelegateToSeat(User user, MeetingSeat seat)
        {
            var meetingUser = Dealer.LoginData.GetMeetingUserByDelegateId(user.Id);

            // For a user who is already a meeting delegate, allocation, invitation, voting and
            // nameplate updates run on a background task, and the method returns false at once.
            if (meetingUser != null)
            {

                Task.Run(() =>
                {
                    if (Dealer.LoginManagement.AllocateMeetingUserOnSeat(meetingUser.Id, seat.Id))
                    {
                        InviteDelegateToSeat(meetingUser, seat);
                        if (CanDelegateParticipateInVoteSession(meetingUser.Id))
                            Dealer.VotingManager.AddDelegateToVoting(seat.MulticosUnitId, seat.OnSeatMeetingUser);

                        Dealer.NameplateManager.UpdateNameplateOfSeat(seat, user.Id);
                    }
                    Dealer.Data.Meetings.NotifyDelegateNumberWithVotingRight();
                });
            }
            else if (Dealer.Data.IsMeetingRunning || Dealer.Data.IsMeetingPrepared)
            {
                var addedDelegate = AddDelegateToMeeting(user, seat);

                if (addedDelegate != null)
                {
                    InviteDelegateToSeat(addedDelegate, seat);

                    Dealer.NotifyToClients.DelegateSeatingUpdated(addedDelegate.UserId, seat.Number);
                    if (CanDelegateParticipateInVoteSession(addedDelegate.Id))
                        Dealer.VotingManager.AddDelegateToVoting(seat.MulticosUnitId, seat.OnSeatMeetingUser);
                    Dealer.NameplateManager.PublishUserNameplateImage(Dealer.Data.ActiveMeetingId, addedDelegate.UserId);
                }
            }


            // True means the user was not already a meeting delegate, whether or not adding them
            // succeeded; RequestLogin then refreshes the voting-right count.
            return meetingUser == null;
        }

        private MeetingUser AddDelegateToMeeting(User user, MeetingSeat seat)
        {
            // Returns null when the user could not be added, and nothing else changes in that
            // case.
            var meetingUser = Dealer.LoginManagement.AddUserIntoMeeting(Dealer.Data.ActiveMeetingId, user.Id, seat.Id);

            if (meetingUser != null)
            {
                Dealer.AdvancedTimerManagement.HandleMeetingUserJoinedMeeting(meetingUser);

                // Whoever sat on the seat is cleared from both the login data and the seat before
                // the new meeting user is registered.
                Dealer.LoginData.UnseatMeetingDelegate(seat);
                seat.UnseatMeetingDelegate(Dealer.NotifyToSystem);
                Dealer.LoginData.AddMeetingUserToCurrentMeeting(meetingUser);
            }

            return meetingUser;
        }

        private void InviteDelegateToSeat(MeetingUser meetingDelegate, MeetingSeat seat)
        {
            // Any current occupant is cleared before the invitation, and then the invited delegate
            // is marked present with this class's authentication type.
            Dealer.LoginData.UnseatMeetingDelegate(seat);
            seat.UnseatMeetingDelegate(Dealer.NotifyToSystem);
            seat.InviteMeetingUser(meetingDelegate, Dealer.NotifyToSystem);
            seat.DelegatePresent(AuthenticationType);

            NotifyMeetingDelegateStatusChanged(meetingDelegate, seat);
            Dealer.NotifyToClients.DelegateSeatingUpdated(meetingDelegate.UserId, seat.Number);
        }

        private void UnseatMeetingDelegate(MeetingSeat seat)
        {
            // Local seat state changes only if LoginManagement reports that the unseat succeeded.
            // The status notification uses the occupant before the seat itself is unseated, and
            // the voting roster is changed only while a vote runs.
            if (Dealer.LoginManagement.UnseatMeetingDelegate(seat.OnSeatMeetingUser.Id))
            {
                Dealer.LoginData.UnseatMeetingDelegate(seat);
                NotifyMeetingDelegateStatusChanged(seat.OnSeatMeetingUser, seat);

                seat.UnseatMeetingDelegate(Dealer.NotifyToSystem);
                seat.NoDelegatePresent();

                Dealer.NameplateManager.ClearNameplateOfSeat(seat);
                if (Dealer.VotingManager.IsVotingOngoing)
                {
                    Dealer.VotingManager.RemoveVoteUserFromVoting(seat.MulticosUnitId, seat.Id);
                }
            }
        }

        private void NotifyMeetingDelegateSeatedToClient(MeetingSeat seat)
        {
            // An empty seat sends no client notification, which is the case when seating placed
            // nobody here.
            if (seat.OnSeatMeetingUser == null)
            {
                return;
            }

            Dealer.NotifyToClients.MeetingDelegateSeated(Dealer.Data.ActiveMeetingId, seat.Number,
                AuthenticationType, seat.OnSeatMeetingUser);

            Dealer.NotifyToClients.DelegateSeatingUpdated(seat.OnSeatMeetingUser.UserId, seat.Number);
            Dealer.NameplateManager.PublishUserNameplateImage(Dealer.Data.ActiveMeetingId, seat.OnSeatMeetingUser.UserId);
        }

        /// <summary>
        /// 1.Use latest Seat info.So click-card will get the right result.
        /// 2.User maybe not donot exist,so Fetch will receive null
        /// </summary>
        private void PublishMeetingUserSeated(int delegateId, int seatNumber)
        {
            // Returns silently when either the seat or the meeting user for the active meeting is
            // missing.
            var seat = Dealer.LoginData.FetchSeat(seatNumber);
            if (seat == null)
            {
                return;
            }

            using (var uow = new EfUnitOfWork())
            {
                uow.SetLazyLoadingEnabled(true);

                // Lazy loading is switched on and the related seat, units, user, fingerprints,
                // groups and speech-time settings are included, so MeetingUserJoined carries a
                // populated entity; the event is published before the unit of work is disposed.
                var meetingUser = uow.Context.MeetingUserSet
                    .Include("Seat").Include("Seat.Units").Include("User").Include("User.Fingerprints")
                    .Include("MeetingGroups")
                    .Include("MeetingGroups.Group")
                    .Include("IndividualSpeechTimeSettings")
                    .SingleOrDefault(o => o.UserId == delegateId && o.MeetingId == Dealer.Data.ActiveMeetingId);

                if (meetingUser == null)
                {
                    return;
                }

                EventAggregatorUtility.GetInstance().Publish(new InternalEventShared.MeetingEvents.MeetingUserJoined
                {
                    MeetingUser = meetingUser,
                    SeatId = seat.Id,
                });
            }
        }
    }
}
