/*
 * Tracks meeting users as they log in on, join and leave seats while a vote runs, and turns queued
 * vote-button presses into recorded choices. Seat events arriving through Caliburn.Micro handlers
 * look up the seat in Dealer.LoginData, update the quorum context, and during a started vote edit
 * the shared AllJoinVotingUserInfo list (and, per seat, AllJoinVotingUnits). HandleVoteEvents is a
 * polling loop that drains the press queue in batches under VotingChoiceDicLock. It maps each
 * press to the entries bound to that unit, writes their choices, refreshes the summary cache,
 * signals _throttle and pushes the vote states to clients. Joining also writes a VoteParticipant
 * row through a short-lived EfUnitOfWork.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Caliburn.Micro;
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;
using SolnoRia.Processor.InternalEventShared.MeetingEvents;
using SolnoRia.Processor.Meetings.Domain;
using SolnoRia.Processor.VotingProcessor;
using SolnoRia.Processor.VotingProcessor.Cache;
using SolnoRia.Processor.VotingProcessor.Model;
using SolnoRia.Processor.VotingProcessor.VotePanelManagementNs;
using SolnoRia.Processor.VotingProcessor.VotingQuorum;
using CodeProject.Data.Entity;
using NLog;
using ServerShared;

namespace SolnoRia.Processor
{
    public partial class VotingManagement :
        IHandle<MeetingUserLogIn>,
        IHandle<MeetingUserLogOut>,
        IHandle<MeetingUserUnjoined>,
        IHandle<MeetingUserJoined>
    {
        private readonly static NLog.Logger logger = LogManager.GetCurrentClassLogger();

        private static readonly ManualResetEvent SendVotesTimeOutObject = new ManualResetEvent(false);

        public enum VotingMsgType
        {
            FAILED,
            NEGATIVE_MSG,
            AFFIRMATIVE_MSG,
            HUNG_MSG
        }

        public delegate void VotingChoiceHandler(int systemUnitId);

        /// <summary>
        /// Runs when a user leaves a seat. If the seat is unknown, nothing happens. Otherwise the
        /// quorum is told of the logout first. During a started vote, All mode keeps the unit's
        /// entry but detaches it from the user, while AllocatedSeat mode switches the panel off,
        /// drops the unit and unbinds the user from it. Exceptions are only logged, so a failure
        /// partway leaves the earlier steps applied.
        /// </summary>
        public void Handle(MeetingUserUnjoined message)
        {
            try
            {
                var seat = Dealer.LoginData.FetchSeat(message.SeatId);
                if (seat == null)
                {
                    return;
                }
                quorumCtx?.MeetingUserLogOutOnSeat(seat);
                if (VotingStatus == VotingStatus.VotingStarted)
                {
                    if (JoinOption == VoteJoinOption.All)
                    {
                        // SingleOrDefault throws when two entries share this unit; that exception
                        // lands in the catch below.
                        var userInfo = AllJoinVotingUserInfo.SingleOrDefault(o => o.SystemUnitId == seat.MulticosUnitId);
                        if (userInfo != null)
                        {
                            // With ID set to 0, the vote loop's representative lookup (which
                            // requires userInfo.ID != 0) stops passing this seat's presses to
                            // VoteDuplication representatives.
                            userInfo.ID = 0;
                            userInfo.Name = seat.Name;
                        }
                    }
                    else if (JoinOption == VoteJoinOption.AllocatedSeat)
                    {
                        // Turns the button state and both LEDs off on the departing user's unit.
                        _votePanelManagement.ResetUnitVotePanel(seat.MulticosUnitId, VoteButtonState.Off, LedBlink.Off, LedBlink.Off, false);
                        var unit = AllJoinVotingUnits.SingleOrDefault(u => u.SystemUnitId == seat.MulticosUnitId);
                        if (unit != null)
                        {
                            AllJoinVotingUnits.Remove(unit);
                        }

                        // Looked up by user id rather than unit, so the user's entry is found even
                        // if it was bound elsewhere.
                        var userInfo = AllJoinVotingUserInfo.SingleOrDefault(o => o.ID == message.MeetingUser.UserId);
                        if (userInfo != null)
                        {
                            // Setting the unit to 0 stops later presses from this seat matching
                            // the entry. Choices already stored for the user are not removed here.
                            userInfo.SystemUnitId = 0;
                            Dealer.NotifyToClients.ReponseTempVoteUser(userInfo);
                        }
                    }
                }

            }
            catch (Exception e)
            {
                logger.Error(e);
            }
        }

        /// <summary>
        /// The query runs on a pool thread and filters by voting agenda item id only. ToList
        /// materialises the rows before the unit of work is disposed.
        /// </summary>
        public async Task<ICollection<VoteParticipant>> GetVoteParticipants(int meetingId, int voteAgendaItemId)
        {
            return await Task.Run(() =>
            {
                using (EfUnitOfWork uow = new EfUnitOfWork())
                {
                    return uow.Context.VoteParticipantSet
                        .Where(x => x.VotingAgendaItemId == voteAgendaItemId)
                        .ToList();
                }
            });
        }

        /// <summary>
        /// Consumer thread for _voteQueue. It returns once the status is no longer started, paused
        /// or presence checking. Presses still queued at that point stay in the queue.
        /// </summary>
        private void HandleVoteEvents()
        {
            try
            {
                logger.Trace("Handle vote event thread is started...");
                // The loop keeps running while a vote is paused or checking presence, so presses
                // made in those states are still dequeued; only in the started state do they change
                // any choices.
                while ((VotingStatus == VotingStatus.VotingStarted)
                    || (VotingStatus == VotingStatus.VotingPaused)
                    || (VotingStatus == VotingStatus.VotingPresentChecking))
                {

                    if (!_voteQueue.IsEmpty)
                    {
                        // Caps a batch at 100 presses, so the lock is released and clients get
                        // feedback regularly during a burst.
                        int counterForloop = 0;

                        lock (votingChoicesLock)
                        {
                            votingChoicesToClients.Clear();
                        }

                        lock (VotingChoiceDicLock)
                        {
                            // The empty check comes first, so the counter only grows when a vote
                            // is really taken. For example, 250 queued presses are handled in
                            // batches of 100, 100 and 50.
                            while (!_voteQueue.IsEmpty && counterForloop++ < 100)
                            {
                                Vote vote;
                                // Null entries, or a failed dequeue, are skipped without logging.
                                if (_voteQueue.TryDequeue(out vote) && vote != null)
                                {
                                    // While presence is checked, presses are only passed to
                                    // VotingChoiceEvent (the quorum's presence count) by unit id and
                                    // never touch the choice dictionary.
                                    if (VotingStatus == VotingStatus.VotingPresentChecking)
                                    {
                                        VotingChoiceEvent?.Invoke(vote.SystemUnitId);
                                    }
                                    else if (VotingStatus == VotingStatus.VotingStarted && AllJoinVotingUserInfo != null)
                                    {
                                        // A press carrying no delegate ids stands for the physical
                                        // unit. If any chairman authority entries sit on that
                                        // unit, only they receive the choice and ordinary users on
                                        // the unit are left unchanged.
                                        if (vote.MeetingDelegateId == null && vote.VoteForMeetingDelegateId == null)
                                        {
                                            var chairsInUnit = AllJoinVotingUserInfo.Where(x => x.SystemUnitId == vote.SystemUnitId && x.IsAuthorityVote && x.Type == AuthorityRegistrationType.CharimanRegistration);
                                            if (chairsInUnit.Any())
                                            {
                                                foreach (var chairMan in chairsInUnit)
                                                {
                                                    // Re-entering VotingChoiceDicLock here is allowed
                                                    // because Monitor locks are re-entrant on the same
                                                    // thread.
                                                    lock (VotingChoiceDicLock)
                                                    {
                                                        UpdateVoteChoiceDic(chairMan, vote.VoteButton);
                                                    }
                                                    UpdateVotingDetails(chairMan, vote.SystemUnitId);
                                                }
                                            }
                                            else
                                            {
                                                var usersInUnit2 = AllJoinVotingUserInfo.Where(x => x.SystemUnitId == vote.SystemUnitId && x.IsAuthorityVote == false);
                                                foreach (var userInfo in usersInUnit2)
                                                {
                                                    // This deferred query is evaluated again in each
                                                    // loop below against the list as it is then. It
                                                    // selects VoteDuplication entries with voting right
                                                    // that were authorised by this user, and they copy
                                                    // the same button.
                                                    var representatives = AllJoinVotingUserInfo.Where(x => userInfo.ID != 0 && x.VotingRight && x.IsAuthorityVote && x.Type == AuthorityRegistrationType.VoteDuplication && x.AuthorizedUserId == userInfo.ID);
                                                    lock (VotingChoiceDicLock)
                                                    {
                                                        UpdateVoteChoiceDic(userInfo, vote.VoteButton);
                                                        foreach (var representative in representatives)
                                                        {
                                                            UpdateVoteChoiceDic(representative, vote.VoteButton);
                                                        }
                                                    }
                                                    UpdateVotingDetails(userInfo, vote.SystemUnitId);
                                                    foreach (var representative in representatives)
                                                    {
                                                        UpdateVotingDetails(representative, vote.SystemUnitId);
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // A press naming delegates only reaches
                                            // MEETINGDELEGATE entries on the same unit. The
                                            // voted-for delegate must match MeetingDelegateId and
                                            // the casting delegate must match
                                            // AuthorizedMeetingDelegateId.
                                            var usersInUnit3 = AllJoinVotingUserInfo.Where(x => x.SystemUnitId == vote.SystemUnitId && x.IsAuthorityVote && x.Type == AuthorityRegistrationType.MEETINGDELEGATE && x.MeetingDelegateId == vote.VoteForMeetingDelegateId && x.AuthorizedMeetingDelegateId == vote.MeetingDelegateId);
                                            foreach (var userInfo in usersInUnit3)
                                            {
                                                lock (VotingChoiceDicLock)
                                                {
                                                    UpdateVoteChoiceDic(userInfo, vote.VoteButton);
                                                }
                                                UpdateVotingDetails(userInfo, vote.SystemUnitId);
                                            }
                                        }
                                    }
                                    logger.Debug($"Handled voting event from unit = {vote.SystemUnitId}, button number = {vote.VoteButton}");
                                }
                            }
                            // The summary is rebuilt once per batch, after every press in it,
                            // rather than per press.
                            UpdateVotingResultSummaryCache();
                            _throttle?.Set();
                        }

                        lock (votingChoicesLock)
                        {
                            // No state broadcast while presence is checked. The dictionary is
                            // copied with ToDictionary before it is sent.
                            if ((VotingStatus == VotingStatus.VotingStarted
                            || VotingStatus == VotingStatus.VotingPaused))
                            {
                                Dealer.NotifyToClients.FeedbackMultipleVoteStates(
                                    VoteChoiceDic.ToDictionary(),
                                    (SeeVotingIndividualResults)CurrentVotingAgendaItem?.SeeIndividualVoteResultOption.GetValueOrDefault(),
                                    VotingOptions);
                            }
                        }
                    }
                    // Sleeps only when nothing is queued, so a backlog is drained back to back and
                    // an idle loop polls every 100 ms.
                    if (_voteQueue.IsEmpty)
                    {
                        Thread.Sleep(100);
                    }
                }
                logger.Trace("Handle vote event thread is exited...");
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
        }

        public const decimal DEFAULTMAJORITY = 0.5m;

        /// <summary>
        /// Called when a user logs in on a seat. The quorum is updated whenever the seat exists,
        /// even if the vote has not started or the user is null. In All mode the unit's existing
        /// entry takes over the user's id and name. In AllocatedSeat mode the user gets a new entry
        /// plus any authority delegates. The summary is then rebuilt and sent.
        /// </summary>
        public void MeetingDelegateParticipateInVote(Guid seatId, MeetingUser meetingUser)
        {
            try
            {
                var seat = Dealer.LoginData.FetchSeat(seatId);
                if (seat == null)
                {
                    return;
                }
                quorumCtx?.MeetingUserLoginOnSeat(seat);
                if (VotingStatus == VotingStatus.VotingStarted)
                {
                    if (meetingUser == null || meetingUser.User == null)
                    {
                        return;
                    }
                    if (JoinOption == VoteJoinOption.All)
                    {
                        // HaveVotingRight is nullable: null is treated like false, leaving the
                        // seat entry unchanged.
                        if (meetingUser.User.HaveVotingRight == true)
                        {
                            // FirstOrDefault tolerates several entries per unit, unlike the
                            // SingleOrDefault used when the user leaves.
                            var currentUser = AllJoinVotingUserInfo.FirstOrDefault(o => o.SystemUnitId == seat.MulticosUnitId);
                            if (currentUser != null)
                            {
                                currentUser.ID = meetingUser.UserId;
                                currentUser.Name = meetingUser.User.FullName;
                            }
                        }
                    }
                    else if (JoinOption == VoteJoinOption.AllocatedSeat)
                    {
                        //Vote by seat
                        UserInfo userInfo;
                        lock (VotingChoiceDicLock)
                        {
                            userInfo = AllJoinVotingUserInfo.SingleOrDefault(o => o.ID == meetingUser.UserId);
                            // A user already in the list, for example one whose unit was reset to
                            // 0 on leaving, is reused and not added again.
                            if (userInfo == null)
                            {
                                // A missing voting right defaults to false and a missing weight to
                                // 1.
                                userInfo = new UserInfo()
                                {
                                    ID = meetingUser.UserId,
                                    MeetingDelegateId = meetingUser.Id,
                                    IsAuthorityVote = false,
                                    Type = AuthorityRegistrationType.None,
                                    Name = meetingUser.User.FullName,
                                    SystemUnitId = seat.MulticosUnitId,
                                    VotingRight = meetingUser.User.HaveVotingRight ?? false,
                                    Weight = meetingUser.User.VotingWeight ?? 1
                                };
                                AllJoinVotingUserInfo.Add(userInfo);

                                var userInfos = new List<UserInfo>();
                                userInfos.Add(userInfo);
                                foreach (var authorityMeetingDelegate in GetAuthorityMeetingDelegates(userInfos))
                                {
                                    // An authority delegate is skipped when an entry with the same
                                    // ID and AuthorizedUserId already exists, so repeated logins
                                    // do not duplicate representatives.
                                    if (!AllJoinVotingUserInfo.Any(vu => vu.AuthorizedUserId == authorityMeetingDelegate.AuthorizedUserId && vu.ID == authorityMeetingDelegate.ID))
                                    {
                                        AllJoinVotingUserInfo.Add(authorityMeetingDelegate);
                                    }
                                }
                                // Voting rights are recomputed only when new entries were added.
                                SetVotingRights();
                            }
                        }
                        // Runs outside the lock, with the entry either found or created above.
                        FindMeetingUserInVoting(meetingUser.User, userInfo, seat.MulticosUnitId);
                        lock (VotingChoiceDicLock)
                        {
                            UpdateVotingResultSummaryCache();
                            NotifyVotingResult();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
        }

        /// <summary>
        /// Persists a participant row only while a vote is started on a current item and the
        /// message carries a real seat id. Unknown seats are ignored.
        /// </summary>
        public void Handle(MeetingUserJoined message)
        {
            if (CurrentVotingAgendaItem == null
                || VotingStatus != VotingStatus.VotingStarted
                || message.SeatId == Guid.Empty)
            {
                return;
            }

            var seat = Dealer.LoginData.FetchSeat(message.SeatId);
            if (seat == null)
            {
                return;
            }
            AddVoteParticipant(CurrentVotingAgendaItem.Id, message.MeetingUser, seat.Number);
        }

        /// <summary>
        /// Loads the voting item together with its participants in one unit of work. It then either
        /// adds a participant for this meeting user or updates the existing one, and saves both
        /// cases with a single commit.
        /// </summary>
        private void AddVoteParticipant(int votingAgendaItemId, MeetingUser meetingDelegate, int seatNumber)
        {
            using (EfUnitOfWork uow = new EfUnitOfWork())
            {
                VotingAgendaItem votingItem = uow.Context.AgendaItemSet.OfType<VotingAgendaItem>()
                    .Include(x => x.VoteParticipants)
                    .SingleOrDefault(x => x.Id == votingAgendaItemId);

                //Find or create vote participant as necessary
                VoteParticipant participant = votingItem.VoteParticipants.SingleOrDefault(x => x.MeetingUserId == meetingDelegate.Id);

                // A new participant starts as present but not counted as quorum-present.
                if (participant == null)
                {
                    votingItem.VoteParticipants.Add(new VoteParticipant()
                    {
                        VotingAgendaItemId = CurrentVotingAgendaItem.Id,
                        MeetingUserId = meetingDelegate.Id,
                        SeatNumber = seatNumber,
                        IsQuorumPresent = false,
                        IsPresent = true
                    });
                }
                else
                {
                    // A returning participant is marked present again and takes the seat number it
                    // joined on now.
                    participant.IsPresent = true;
                    participant.SeatNumber = seatNumber;
                }

                uow.Commit();
            }
        }
    }
}
