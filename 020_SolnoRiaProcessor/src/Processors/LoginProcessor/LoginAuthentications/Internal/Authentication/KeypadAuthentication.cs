/*
 * Handles a keypad code entered at a seat. While the meeting is idle, the code is only resolved to
 * a delegate and reported to clients. Otherwise RequestLogin resolves the code, rejects unknown
 * codes and applies the active mode. Fixed-seat self-authentication compares the code with the
 * seat's assigned delegate. Free-seat mode either defers to that check for scheduled delegates, or
 * moves the delegate onto this seat, first adding them to the meeting when they are not yet a
 * meeting user. Existing meeting users are seated on a background task, while newly added ones are
 * seated synchronously.
 */
using System.Linq;
using System.Threading.Tasks;
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;
using SolnoRia.DataAccess.Repository;
using SolnoRia.DataAccess.Repository.PreMeetings;
using SolnoRia.Processor.Meetings.Domain;
using SolnoRia.Processor.Mapping;
using SolnoRia.Processor.Meetings;
using SolnoRia.Processor.PreMeetings.Delegates.Specifications;
using SolnoRia.Processor.DelegateLogOut;
using SolnoRia.Processor.Processors.LoginProcessor.LoginAuthentications.Model;

namespace SolnoRia.Processor.Processors.LoginProcessor.LoginAuthentications.Internal.Authentication
{
    public class KeypadAuthentication : BaseAuthentication, IAuthentication
    {
        private readonly KeypadAuthenticationRequest _request;

        public KeypadAuthentication(KeypadAuthenticationRequest request, DataDealer dealer) : base(dealer, LoginAuthenticationType.Keypad)
        {
            _request = request;
        }

        public void RequestLogin()
        {

            if (Dealer.Data.IsMeetingIdle)
            {
                int keypadUserId;
                // The unit of work is disposed right after the lookup, and an unmatched code is
                // reported as user id 0.
                using (var db = new EfUnitOfWork())
                {
                    keypadUserId = new DelegateRepository(db).Query(new DelegateByKeypadIncludeGroupSpec(_request.Code))?.Id ?? 0;
                    Dealer.NotifyToClients.KeypadLogInEvent(_request.SeatNumber, _request.Code, keypadUserId);
                }
            }
            else
            {
                MeetingSeat seat = Dealer.LoginData.FetchSeat(_request.SeatNumber);
                if (seat == null)
                {
                    return;
                }

                // The delegate is looked up in the database by code rather than in the meeting's
                // login data, so a delegate outside the meeting can still be found.
                User @delegate = null;
                using (var db = new EfUnitOfWork())
                {
                    @delegate = new DelegateRepository(db).Query(new DelegateByKeypadIncludeGroupSpec(_request.Code));
                }

                // Clients are told about every code, matched or not, before any credential
                // decision is made.
                Dealer.NotifyToClients.KeypadLogInEvent(seat.Number, _request.Code, @delegate?.Id ?? 0);

                if (@delegate == null)
                {
                    seat.WrongCredential(AuthenticationType, Dealer.NotifyToSystem, () =>
                    {
                        PublishWrongCredentialToClient(seat.Number, AuthenticationType);
                    });
                    return;
                }

                if (Dealer.Data.ActiveMeetingIdentifyOption == MeetingAuthenticationMode.FixedSeatAuthenticateSelf)
                {
                    ValidKeypadInFixSeatAuthenticationSelfMod(seat, @delegate);
                    Dealer.Data.Meetings.NotifyDelegateNumberWithVotingRight();
                }
                else if (Dealer.Data.ActiveMeetingIdentifyOption == MeetingAuthenticationMode.FreeSeat)
                {
                    if (ValidKeypadInFreeSeatMod(seat, @delegate))
                    {
                        Dealer.Data.Meetings.NotifyDelegateNumberWithVotingRight();
                    }
                }
            }
        }

        /// <summary>
        /// Succeeds only if the seat has an assigned user whose keypad data matches that of the
        /// delegate found for the code. An empty seat or a mismatch is reported as a wrong
        /// credential, and unlike the fingerprint path, a present occupant is not logged out.
        /// </summary>
        private void ValidKeypadInFixSeatAuthenticationSelfMod(MeetingSeat seat, User @delegate)
        {
            if (seat.OnSeatMeetingUser?.User != null && seat.OnSeatMeetingUser.User.ValidateKeypad(@delegate.NumericKeypadData))
            {
                seat.DelegatePresent(AuthenticationType);
                NotifyMeetingDelegateStatusChanged(seat.OnSeatMeetingUser, seat);

                if (CanDelegateParticipateInVoteSession(seat.OnSeatMeetingUser.Id))
                {
                    Dealer.VotingManager.AddDelegateToVoting(seat.MulticosUnitId, seat.OnSeatMeetingUser);
                }
            }
            else
            {
                seat.WrongCredential(AuthenticationType, Dealer.NotifyToSystem, () =>
                {
                    PublishWrongCredentialToClient(seat.Number, AuthenticationType);
                });
            }
        }

        private bool ValidKeypadInFreeSeatMod(MeetingSeat seat, User @delegate)
        {
            // Scheduling is matched by keypad data rather than by id: any scheduled meeting user
            // whose keypad data validates against this delegate's makes the seat behave as fixed.
            bool isScheduledMeetingUser =
                Dealer.LoginData.MeetingUsersScheduledInMeeting.Any(y => y.User != null && y.User.ValidateKeypad(@delegate.NumericKeypadData));
            if (isScheduledMeetingUser || (seat.OnSeatMeetingUser != null && seat.OnSeatMeetingUser.IsScheduled == true))
            {
                ValidKeypadInFixSeatAuthenticationSelfMod(seat, @delegate);
                return true;
            }
            else
            {
                // A delegate holds only one seat, so any seat they already occupy is logged out
                // and unseated first. The match is on UserId because @delegate is a User, not a
                // meeting user.
                var existingSeat = Dealer.LoginData.SeatsWithMeetingUserNotNull.SingleOrDefault(y => y.OnSeatMeetingUser.UserId == @delegate.Id);
                if (existingSeat != null)
                {
                    DelegateLoggedOutFactory.Create(true).HandleDelegateLoggedOut(existingSeat.Number);
                    UnseatMeetingDelegate(existingSeat);
                }

                // Returns true when the caller must publish the voting-right count itself.
                return AssignDelegateToSeat(@delegate, seat);
            }
        }

        /// <summary>
        /// An existing meeting user is seated on a background task that publishes the count itself.
        /// Otherwise, while the meeting is running or prepared, the user is added to the meeting
        /// and seated synchronously. Returns true only when no meeting user existed, so the caller
        /// publishes the count; this also holds when the meeting was in neither state and nothing
        /// was done.
        /// </summary>
        private bool AssignDelegateToSeat(User user, MeetingSeat seat)
        {
            var meetingUser = Dealer.LoginData.GetMeetingUserByDelegateId(user.Id);
            if (meetingUser != null)
            {
                Task.Run(() =>
                {
                    if (Dealer.LoginManagement.AllocateMeetingUserOnSeat(meetingUser.Id, seat.Id))
                    {
                        InviteDelegateToSeat(meetingUser, seat);

                        if (CanDelegateParticipateInVoteSession(meetingUser.Id))
                        {
                            Dealer.VotingManager.AddDelegateToVoting(seat.MulticosUnitId, seat.OnSeatMeetingUser);
                        }

                        Dealer.NameplateManager.UpdateNameplateOfSeat(seat, user.Id);
                    }

                    Dealer.Data.Meetings.NotifyDelegateNumberWithVotingRight();
                });
            }
            else
            {
                if (Dealer.Data.IsMeetingRunning || Dealer.Data.IsMeetingPrepared)
                {
                    MeetingUser addedUser = AddDelegateToMeeting(user, seat);
                    if (addedUser != null)
                    {
                        InviteDelegateToSeat(addedUser, seat);

                        if (CanDelegateParticipateInVoteSession(addedUser.Id))
                        {
                            Dealer.VotingManager.AddDelegateToVoting(seat.MulticosUnitId, seat.OnSeatMeetingUser);
                        }

                        // A newly added meeting user has their nameplate image published, rather
                        // than the seat's nameplate being updated.
                        Dealer.NameplateManager.PublishUserNameplateImage(Dealer.Data.ActiveMeetingId, addedUser.UserId);

                    }
                }
            }

            return meetingUser == null;
        }

        /// <summary>
        /// Adds the user to the active meeting on this seat. On success, it informs the timer
        /// management, clears the seat's previous holder and registers the new meeting user in the
        /// login data. It returns null when the add fails, which makes the caller skip seating.
        /// </summary>
        private MeetingUser AddDelegateToMeeting(User user, MeetingSeat seat)
        {
            MeetingUser addedUser = Dealer.LoginManagement.AddUserIntoMeeting(Dealer.Data.ActiveMeetingId, user.Id, seat.Id);
            if (addedUser != null)
            {
                Dealer.AdvancedTimerManagement.HandleMeetingUserJoinedMeeting(addedUser);

                Dealer.LoginData.UnseatMeetingDelegate(seat);
                seat.UnseatMeetingDelegate(Dealer.NotifyToSystem);

                Dealer.LoginData.AddMeetingUserToCurrentMeeting(addedUser);
            }

            return addedUser;
        }

        private void InviteDelegateToSeat(MeetingUser meetingDelegate, MeetingSeat seat)
        {
            Dealer.LoginData.UnseatMeetingDelegate(seat);
            seat.UnseatMeetingDelegate(Dealer.NotifyToSystem);
            seat.InviteMeetingUser(meetingDelegate, Dealer.NotifyToSystem);
            seat.DelegatePresent(AuthenticationType);
            NotifyMeetingDelegateStatusChanged(meetingDelegate, seat);
        }

        /// <summary>
        /// Unlike the fingerprint version, it does not log the seat out, so callers must do that
        /// first; it also marks the seat as having no delegate present. It requires a non-null
        /// seat.OnSeatMeetingUser.
        /// </summary>
        private void UnseatMeetingDelegate(MeetingSeat seat)
        {
            if (Dealer.LoginManagement.UnseatMeetingDelegate(seat.OnSeatMeetingUser.Id))
            {
                Dealer.LoginData.UnseatMeetingDelegate(seat);
                NotifyMeetingDelegateStatusChanged(seat.OnSeatMeetingUser, null);
                seat.UnseatMeetingDelegate(Dealer.NotifyToSystem);
                seat.NoDelegatePresent();
                Dealer.NameplateManager.ClearNameplateOfSeat(seat);

                if (Dealer.VotingManager.IsVotingOngoing)
                {
                    Dealer.VotingManager.RemoveVoteUserFromVoting(seat.MulticosUnitId, seat.Id);
                }
            }
        }
    }
}
