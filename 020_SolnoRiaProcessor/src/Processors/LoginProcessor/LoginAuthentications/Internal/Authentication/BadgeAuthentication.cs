/*
 * Handles one badge swipe at a seat. It reports the swipe to clients, then, if badge login is
 * allowed, authenticates the badge according to the active meeting's mode and updates seat
 * presence, meeting membership, nameplates and voting participation. In fixed-seat
 * self-authentication the badge must match the user already allocated to the seat. In free-seat
 * mode a scheduled match falls back to that same check; otherwise the badge's delegate is read
 * from the database and moved onto the seat, and during a vote proxy authorities are tried first.
 * _isAttemptByAuthorityBadge is set by each validation path and read later by DelegatePresent and
 * the voting calls.
 */
using System.Linq;
using System.Threading.Tasks;
using NLog;
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;
using SolnoRia.DataAccess.Repository.PreMeetings;
using SolnoRia.Processor.Mapping;
using SolnoRia.Processor.Meetings.Domain;
using SolnoRia.Processor.PreMeetings.Delegates.Specifications;
using SolnoRia.Processor.Processors.LoginProcessor.LoginAuthentications.Model;
using ServerShared;

namespace SolnoRia.Processor.Processors.LoginProcessor.LoginAuthentications.Internal.Authentication
{
    public class BadgeAuthentication : BaseAuthentication, IAuthentication
    {
        private readonly BadgeAuthenticationRequest _request;
        /// <summary>
        /// Set during validation to whether the badge is the user's authority badge. It is read
        /// afterwards by DelegatePresent and the vote-entry branches, and it keeps its last value
        /// between calls on the same instance.
        /// </summary>
        private bool _isAttemptByAuthorityBadge;
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        public BadgeAuthentication(BadgeAuthenticationRequest request, DataDealer dealer)
            : base(dealer, LoginAuthenticationType.Badge)
        {
            _request = request;
        }

        /// <summary>
        /// Entry point for one swipe. It returns early, without authenticating, when the meeting is
        /// idle (the badge event is still sent, with no user) or when the seat number is unknown.
        /// </summary>
        public void RequestLogin()
        {
            if (Dealer.Data.IsMeetingIdle)
            {
                Dealer.NotifyToClients.BadgeEventForCoConAPI(_request.SeatNumber, null, true, _request.BadgeNumber);
                return;
            }

            var seat = Dealer.LoginData.FetchSeat(_request.SeatNumber);
            if (seat == null) return;

            User delegateByBadgeNumber = null;

            using (var unitOfWork = new EfUnitOfWork())
            {
                // The delegate is looked up here only to attach it to the badge event and to
                // record the badge-in below; the free-seat path repeats its own lookup.
                delegateByBadgeNumber = new DelegateRepository(unitOfWork).Query(new DelegateByBadgeNumberIncludeGroupSpec(_request.BadgeNumber));
            }

            // Sent before the allowance check, so clients see every swipe on a known seat even
            // when badge login is refused. The user is null when no delegate has this badge.
            Dealer.NotifyToClients.BadgeEventForCoConAPI(seat.Number, delegateByBadgeNumber, true, _request.BadgeNumber);

            if (Dealer.Data.CanBadgeLoginAuthenticationAllowed)
            {
                // In fixed-seat mode the voting-right count is re-sent after every swipe, but in
                // free-seat mode only when ValidBadgeInFreeSeatMod returns true. Other modes do no
                // seat authentication but still record the badge-in.
                if (Dealer.Data.ActiveMeetingIdentifyOption == MeetingAuthenticationMode.FixedSeatAuthenticateSelf)
                {
                    ValidBadgeInFixSeatAuthenticationSelfMod(seat, _request.BadgeNumber);

                    Dealer.Data.Meetings.NotifyDelegateNumberWithVotingRight();
                }
                else if (Dealer.Data.ActiveMeetingIdentifyOption == MeetingAuthenticationMode.FreeSeat)
                if (ValidBadgeInFreeSeatMod(seat, _request.BadgeNumber)) //authenticate within any vacant seat
                    Dealer.Data.Meetings.NotifyDelegateNumberWithVotingRight();

                // The badge-in is saved on a background task for any delegate found, whatever the
                // outcome of the seat validation above.
                if (delegateByBadgeNumber != null)
                {
                    Task.Run(() => Dealer.BadgeManager.SaveUserBadgeBehavior(BadgeAction.BadgeIn, delegateByBadgeNumber.Id));
                }
            }
            else
            {
                _logger.Warn("badge log in is not allowed");
            }
        }

        /// <summary>
        /// While a vote has started, a seat with no allocated user is left untouched. A matching
        /// badge marks presence and, if the seat is not yet authorized and the user may join the
        /// vote, enters the user into the vote; a non-matching badge may still be a proxy
        /// authority. Outside a vote, a match marks presence or only re-announces it, and a
        /// mismatch logs the seat out and flags a wrong credential.
        /// </summary>
        private void ValidBadgeInFixSeatAuthenticationSelfMod(MeetingSeat seat, string badgeNumber)
        {
            if (Dealer.VotingManager.VotingStatus == VotingStatus.VotingStarted)
            {
                if (seat.OnSeatMeetingUser?.User != null)
                {
                    if (seat.OnSeatMeetingUser.User.ValidateBadge(badgeNumber))
                    {
                        // Must be set before DelegatePresent, so that the seat records presence
                        // via the authority badge rather than the personal one.
                        _isAttemptByAuthorityBadge = seat.OnSeatMeetingUser.User.ValidateAuthorityBadge(badgeNumber);
                        DelegatePresent(seat);
                        NotifyMeetingDelegateStatusChanged(seat.OnSeatMeetingUser, seat);
                        
                        // How the user enters the vote depends on the badge kind: an authority
                        // badge applies the proxy into the voting, and a personal badge adds the
                        // seat's user as a voter.
                        if (!seat.IsAuthorized && CanDelegateParticipateInVoteSession(seat.OnSeatMeetingUser.Id))
                        {
                            if (_isAttemptByAuthorityBadge) //is authority attempt to log in
                                Dealer.VotingManager.ApplyAuthorityBadgeIntoVoting(seat.OnSeatMeetingUser, seat.MulticosUnitId);
                            else
                                Dealer.VotingManager.AddDelegateToVoting(seat.MulticosUnitId, seat.OnSeatMeetingUser);
                        }
                    }
                    else //wrong credential
                    {
                        // A badge that fails the user's own check is accepted only if it carries a
                        // valid authority whose source delegate is the user allocated to this
                        // seat.
                        var matchAuthority = Dealer.AuthorityManager.GetValidAuthority(Dealer.AuthorityManager.GetAuthoriesByBadge(badgeNumber));
                        //check if a valid authority badge is shown, this means the proxy holder enters the access code/receipt instead
                        if (matchAuthority != null && matchAuthority.FromDelegateId == seat.OnSeatMeetingUser.UserId) //the valid proxy is sitting on this seat
                        {
                            var authorityDelegate = Dealer.LoginData.GetMeetingUserByDelegateId(matchAuthority.FromDelegateId);
                            // If no meeting user matches the source delegate id, the seat is still
                            // marked and the voting call receives null.
                            authorityDelegate?.SetAuthority(matchAuthority);
                            seat.AuthorityDelegatePresentDuringVote();   
                            NotifyMeetingDelegateStatusChanged(seat.OnSeatMeetingUser, seat);

                            Dealer.VotingManager.ApplyAuthorityBadgeInIntoVoting(authorityDelegate, seat.MulticosUnitId); //is authority attempt to log in
                        }
                        else
                        {
                            // The wrong-credential handling receives a callback that tells clients
                            // the seat number, the login type and the badge number.
                            seat.WrongCredentialDuringVote(AuthenticationType, Dealer.NotifyToSystem, () => PublishWrongCredentialToClient(seat.Number, AuthenticationType, badgeNumber));
                            
                            NotifyMeetingDelegateStatusChanged(seat.OnSeatMeetingUser, seat);
                        }
                    }
                }
            }
            else
            {
                if (seat.OnSeatMeetingUser?.User != null && seat.OnSeatMeetingUser.User.ValidateBadge(badgeNumber))
                {
                    _isAttemptByAuthorityBadge = seat.OnSeatMeetingUser.User.ValidateAuthorityBadge(badgeNumber);

                    // For a user who is already present, presence is re-recorded and the seat
                    // status sent only when the seat was last authenticated by a type other than
                    // Badge. Otherwise clients are simply told again that the user is seated.
                    // Either way the method stops here.
                    if (seat.IsDelegatePresent)
                    {
                        if (seat.AuthenticationType != AuthenticationType)
                        {
                            DelegatePresent(seat);
                            Dealer.NotifyToClients.MeetingDelegateSeated(Dealer.Data.ActiveMeetingId, seat.Number, AuthenticationType, seat.OnSeatMeetingUser, "");
                            Dealer.NotifyToSystem.NotifyDelegateOnSeatStatusToCd(seat.MulticosUnitId, seat.OnSeatStatus.Translate<SeatStatus>(), seat.AuthenticationType);
                        }
                        else
                        {
                            Dealer.NotifyToClients.MeetingDelegateSeated(Dealer.Data.ActiveMeetingId, seat.Number, AuthenticationType, seat.OnSeatMeetingUser, "");
                        }

                        return;
                    }
                    else
                    {
                        DelegatePresent(seat);
                        NotifyMeetingDelegateStatusChanged(seat.OnSeatMeetingUser, seat);
                    }
                }
                else
                {
                    // A missing user or a non-matching badge logs the seat out first and then
                    // records the wrong credential.
                    DelegateLogOut.DelegateLoggedOutFactory.Create(true).HandleDelegateLoggedOut(seat.Number);
                    seat.WrongCredential(AuthenticationType, Dealer.NotifyToSystem, () => PublishWrongCredentialToClient(seat.Number, AuthenticationType, badgeNumber));
                    
                    NotifyMeetingDelegateStatusChanged(seat.OnSeatMeetingUser, seat);
                }
            }
        }
        
        /// <summary>
        /// Returns whether the caller should re-send the voting-right count. A badge known to a
        /// scheduled meeting user, or a seat holding a scheduled user, is handled as a fixed-seat
        /// check. Otherwise the seat is cleared unless it already holds the badge's delegate.
        /// Outside a vote that delegate is moved here, or a wrong credential is recorded; during a
        /// vote proxy authorities are tried first.
        /// </summary>
        private bool ValidBadgeInFreeSeatMod(MeetingSeat seat, string badgeNumber)
        {
            if (Dealer.LoginData.MeetingUsersScheduledInMeeting.Any(y => y.User != null && y.User.ValidateBadge(badgeNumber)) || seat.OnSeatMeetingUser?.IsScheduled == true)
            {
              ValidBadgeInFixSeatAuthenticationSelfMod(seat, badgeNumber);
              return true;
            }

            User delegateByBadge = null;

            using (var unitOfWork = new EfUnitOfWork())
            {
                delegateByBadge = new DelegateRepository(unitOfWork).Query(new DelegateByBadgeNumberIncludeGroupSpec(badgeNumber));
            }

            // Computed before any seating, so the flag is ready for DelegatePresent and
            // AssignDelegateToSeatDuringVoting. It is false when no delegate holds the badge.
            _isAttemptByAuthorityBadge = delegateByBadge != null && delegateByBadge.ValidateAuthorityBadge(badgeNumber);

            if (delegateByBadge != null)
            {
                if (seat.IsDelegatePresent && seat.OnSeatMeetingUser != null)
                {
                    // The same delegate swiping again on their own seat: presence is refreshed as
                    // in the fixed-seat case, with the badge number passed to clients, and nothing
                    // is moved.
                    if (seat.OnSeatMeetingUser.UserId == delegateByBadge.Id)
                    {
                        if (seat.AuthenticationType != AuthenticationType)
                        {
                            DelegatePresent(seat);
                            Dealer.NotifyToClients.MeetingDelegateSeated(Dealer.Data.ActiveMeetingId, seat.Number, AuthenticationType, seat.OnSeatMeetingUser, badgeNumber);
                            Dealer.NotifyToSystem.NotifyDelegateOnSeatStatusToCd(seat.MulticosUnitId, seat.OnSeatStatus.Translate<SeatStatus>(), seat.AuthenticationType);
                        }
                        else
                        {
                            Dealer.NotifyToClients.MeetingDelegateSeated(Dealer.Data.ActiveMeetingId, seat.Number, AuthenticationType, seat.OnSeatMeetingUser, badgeNumber);
                        }
                        
                        return true;
                    }
                    // A different delegate occupies the seat, so that delegate is unseated and the
                    // seat is marked temporarily empty before the new one is placed.
                    UnseatMeetingDelegate(seat);
                    seat.NoDelegatePresentTemporary();
                }
            }

            // This also clears an occupied seat when the badge matches no delegate, so an unknown
            // badge removes the seat's current occupant.
            if (seat.IsDelegatePresent && seat.OnSeatMeetingUser != null)
            {
                UnseatMeetingDelegate(seat);
                seat.NoDelegatePresentTemporary();
            }

            if (Dealer.VotingManager.VotingStatus != VotingStatus.VotingStarted) //none voting sessions
            {
                if (delegateByBadge == null)
                {
                    // Outside a vote an unknown badge only records a wrong credential; true is
                    // still returned, so the voting-right count is re-sent.
                    seat.WrongCredential(AuthenticationType, Dealer.NotifyToSystem, () => PublishWrongCredentialToClient(seat.Number, AuthenticationType, badgeNumber));
                    return true;
                }
                
                // Any other seat already holding this delegate is emptied first, so the delegate
                // ends up on one seat. SingleOrDefault throws InvalidOperationException if more
                // than one seat holds the same user.
                var sameUserSeat = Dealer.LoginData.SeatsWithMeetingUserNotNull.SingleOrDefault(y=>y.OnSeatMeetingUser.UserId == delegateByBadge.Id);
                if (sameUserSeat != null)
                {
                    UnseatMeetingDelegate(sameUserSeat); //remove original delegate
                    sameUserSeat.NoDelegatePresent();
                    
                }
                return AssignDelegateToSeat(delegateByBadge, seat);
            }

            //voting sessions ongoing

            var authority = Dealer.AuthorityManager.GetValidAuthority(Dealer.AuthorityManager.GetAuthoriesByBadge(badgeNumber));
            // This branch runs before the personal-badge path, so a badge that carries a valid
            // authority is always treated as a proxy for the authority's source delegate.
            if (authority != null) //check if a valid authority badge is shown, this means the proxy holder enters the access code/receipt instead
            {
                var authorityDelegate = Dealer.LoginData.GetMeetingUserByDelegateId(authority.FromDelegateId);

                // A valid authority whose source delegate is not a meeting user is handled as a
                // wrong credential, like a refused allocation.
                if (authorityDelegate != null && Dealer.LoginManagement.AllocateMeetingUserOnSeat(authorityDelegate.Id, seat.Id)) //add proxy-delegate if delegate is registered in meeting
                {
                    authorityDelegate?.SetAuthority(authority);
                    InviteAuthorityDelegateToSeat(authorityDelegate, seat);
                    Dealer.VotingManager.ApplyAuthorityBadgeInIntoVoting(authorityDelegate, seat.MulticosUnitId);
                }
                else
                {
                    seat.WrongCredentialDuringVote(AuthenticationType, Dealer.NotifyToSystem, () => PublishWrongCredentialToClient(seat.Number, AuthenticationType, badgeNumber));
                }
            }
            else //scan regular user
            {
                if (delegateByBadge == null)
                {
                    seat.WrongCredentialDuringVote(AuthenticationType, Dealer.NotifyToSystem, () => PublishWrongCredentialToClient(seat.Number, AuthenticationType, badgeNumber));

                    return true;
                }

                // A user already authorized in this vote goes through the ordinary seating, which
                // does not enter them into the voting again. Other users go through the
                // voting-aware seating after their old seat is emptied.
                var authorizedUser = Dealer.LoginData.AuthorizedMeetingUsersInMeeting.Any(y => y.User != null && y.User.ValidateBadge(badgeNumber));
                if (authorizedUser)
                {
                    return AssignDelegateToSeat(delegateByBadge, seat);
                }

                var sameUserSeat = Dealer.LoginData.SeatsWithMeetingUserNotNull.SingleOrDefault(y => y.OnSeatMeetingUser.UserId == delegateByBadge.Id);
                if (sameUserSeat != null)
                {
                    UnseatMeetingDelegate(sameUserSeat); //remove original user
                    sameUserSeat.NoDelegatePresent();
                }

                AssignDelegateToSeatDuringVoting(delegateByBadge, seat);
            }

            return true;
        }

        /// <summary>
        /// Seats a delegate during a vote and, when CanDelegateParticipateInVoteSession allows,
        /// enters them into the voting using the flag set earlier. An existing meeting user is
        /// seated only if allocation succeeds. A delegate not yet in the meeting is added only
        /// while the meeting is running or prepared; otherwise nothing happens.
        /// </summary>
        private void AssignDelegateToSeatDuringVoting(User user, MeetingSeat seat)
        {
            var meetingUser = Dealer.LoginData.GetMeetingUserByDelegateId(user.Id);
            if (meetingUser != null) //the same user already belongs to this conference
            {
                if (Dealer.LoginManagement.AllocateMeetingUserOnSeat(meetingUser.Id, seat.Id))
                {
                    InviteMeetingDelegateToSeat(meetingUser, seat);
                    // The check uses the seat's user that was just set by the invite.
                    if (CanDelegateParticipateInVoteSession(seat.OnSeatMeetingUser.Id))
                    {
                        if (_isAttemptByAuthorityBadge) //is an authority attempt to log in
                            Dealer.VotingManager.ApplyAuthorityBadgeIntoVoting(meetingUser, seat.MulticosUnitId);
                        else
                            Dealer.VotingManager.AddDelegateToVoting(seat.MulticosUnitId, seat.OnSeatMeetingUser);
                    }
                    Dealer.NameplateManager.PublishUserNameplateImage(meetingUser.MeetingId, user.Id);

                }
            }
            else //add new user to conference
            {
                if (Dealer.Data.IsMeetingRunning || Dealer.Data.IsMeetingPrepared)
                {
                    var newDelegate = AddDelegateToMeeting(user, seat);
                    if (newDelegate != null)
                    {
                        InviteMeetingDelegateToSeat(newDelegate, seat);
                        if (CanDelegateParticipateInVoteSession(seat.OnSeatMeetingUser.Id))
                        {
                            if (_isAttemptByAuthorityBadge) //is an authority attempt to log in
                                Dealer.VotingManager.ApplyAuthorityBadgeIntoVoting(newDelegate, seat.MulticosUnitId);
                            else
                                Dealer.VotingManager.AddDelegateToVoting(seat.MulticosUnitId, seat.OnSeatMeetingUser);
                        }

                        Dealer.NameplateManager.PublishUserNameplateImage(newDelegate.MeetingId, newDelegate.UserId);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when the delegate was not already a meeting user, which includes the
        /// cases where the meeting is neither running nor prepared or adding fails. For an existing
        /// meeting user, allocation, invite and nameplate update run on a background task that
        /// re-sends the voting-right count itself. In that case false is returned and the free-seat
        /// caller skips the count.
        /// </summary>
        private bool AssignDelegateToSeat(User user, MeetingSeat seat)
        {
            var meetingUser = Dealer.LoginData.GetMeetingUserByDelegateId(user.Id);
            if (meetingUser != null) //the same user already belongs to this conference
            {
                // The method returns before this task finishes, so the seat may not yet show the
                // delegate when the caller continues.
                Task.Run(() =>
                {
                    if (Dealer.LoginManagement.AllocateMeetingUserOnSeat(meetingUser.Id, seat.Id))
                    {
                        InviteMeetingDelegateToSeat(meetingUser, seat);
                        Dealer.NameplateManager.UpdateNameplateOfSeat(seat, user.Id);
                    }

                    Dealer.Data.Meetings.NotifyDelegateNumberWithVotingRight();
                });
            }
            else //add new user to conference
            {
                if (Dealer.Data.IsMeetingRunning || Dealer.Data.IsMeetingPrepared)
                {
                    var newUser = AddDelegateToMeeting(user, seat);
                    if (newUser != null)
                    {
                        InviteMeetingDelegateToSeat(newUser, seat);

                        Dealer.NameplateManager.PublishUserNameplateImage(Dealer.Data.ActiveMeetingId, newUser.UserId);
                    }
                }
            }

            return meetingUser == null;
        }

        /// <summary>
        /// On success, the new user is passed to timer management, the seat's previous occupant is
        /// cleared from both the login data and the seat, and the meeting user is registered in the
        /// current meeting. It returns null when adding fails, and the callers then skip seating.
        /// </summary>
        private MeetingUser AddDelegateToMeeting(User user, MeetingSeat seat)
        {
            var newMeetingDelegate = Dealer.LoginManagement.AddUserIntoMeeting(Dealer.Data.ActiveMeetingId, user.Id, seat.Id);
            if (newMeetingDelegate != null)
            {
                Dealer.AdvancedTimerManagement.HandleMeetingUserJoinedMeeting(newMeetingDelegate);
                Dealer.LoginData.UnseatMeetingDelegate(seat);
                seat.UnseatMeetingDelegate(Dealer.NotifyToSystem);
                Dealer.LoginData.AddMeetingUserToCurrentMeeting(newMeetingDelegate);
            }

            return newMeetingDelegate;
        }

        /// <summary>
        /// Differs from InviteMeetingDelegateToSeat only in the final presence state: the seat is
        /// marked as held by an authority during a vote instead of normal presence.
        /// </summary>
        private void InviteAuthorityDelegateToSeat(MeetingUser meetingDelegate, MeetingSeat seat)
        {
            Dealer.LoginData.UnseatMeetingDelegate(seat);
            seat.UnseatMeetingDelegate(Dealer.NotifyToSystem);

            seat.InviteMeetingUser(meetingDelegate, Dealer.NotifyToSystem);

            seat.AuthorityDelegatePresentDuringVote();

            NotifyMeetingDelegateStatusChanged(meetingDelegate, seat);
        }

        /// <summary>
        /// Clears any previous occupant from both the login data and the seat before inviting, then
        /// records presence with the badge kind taken from the flag.
        /// </summary>
        private void InviteMeetingDelegateToSeat(MeetingUser meetingDelegate, MeetingSeat seat)
        {
            Dealer.LoginData.UnseatMeetingDelegate(seat);
            seat.UnseatMeetingDelegate(Dealer.NotifyToSystem);

            seat.InviteMeetingUser(meetingDelegate, Dealer.NotifyToSystem);

            DelegatePresent(seat);

            NotifyMeetingDelegateStatusChanged(meetingDelegate, seat);
        }

        /// <summary>
        /// The logout handler always runs first; the remaining steps happen only if LoginManagement
        /// agrees to unseat. seat.OnSeatMeetingUser must be non-null, so callers either check it or
        /// take the seat from SeatsWithMeetingUserNotNull. The status notification reads the seat's
        /// user before the seat's own unseat call, and the user is removed from the voting only
        /// while a vote is ongoing.
        /// </summary>
        private void UnseatMeetingDelegate(MeetingSeat seat)
        {
            DelegateLogOut.DelegateLoggedOutFactory.Create(true).HandleDelegateLoggedOut(seat.Number);

            if (Dealer.LoginManagement.UnseatMeetingDelegate(seat.OnSeatMeetingUser.Id))
            {
                Dealer.LoginData.UnseatMeetingDelegate(seat);
                NotifyMeetingDelegateStatusChanged(seat.OnSeatMeetingUser, null);

                seat.UnseatMeetingDelegate(Dealer.NotifyToSystem);

                Dealer.NameplateManager.ClearNameplateOfSeat(seat);

                if (Dealer.VotingManager.IsVotingOngoing)
                {
                    Dealer.VotingManager.RemoveVoteUserFromVoting(seat.MulticosUnitId, seat.Id);
                }
            }
        }

        /// <summary>
        /// Picks the kind of presence from _isAttemptByAuthorityBadge, so the current validation
        /// must set the flag before this is called.
        /// </summary>
        private void DelegatePresent(MeetingSeat seat)
        {
            if (_isAttemptByAuthorityBadge)
                seat.DelegatePresentViaAuthorityBadge(AuthenticationType);
            else
                seat.DelegatePresent(AuthenticationType);
        }
    }
}
