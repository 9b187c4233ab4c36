/*
 * Prepares and starts a vote on the current voting agenda item, and clears the per-vote state it
 * fills. StartVotingChecking deletes a stored result if the item had ended, can log out present
 * seats, and records the participant list. It then either starts voting at once or first runs a
 * presence (quorum) check. StopPresenceDetection ends that check, saves the quorum result, and
 * then either starts voting or resets to idle. Votes go into VoteChoiceDic and VotingDetails,
 * matched by unit in JoinOption.All mode and by user otherwise. ClearVotingResult and
 * ClearVotingData empty this shared state for the next vote.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using SolnoRia;
using System.Timers;
using System.Collections.Concurrent;

using SolnoRia.DataAccess;
using NLog;
using CodeProject.Data.Entity;
using SolnoRia.DataAccess.Infrastructure;
using SolnoRia.Processor.VotingProcessor.VotingQuorum;
using QuorumResult = SolnoRia.Processor.VotingProcessor.VotingQuorum.QuorumResult;
using Caliburn.Micro;
using SolnoRia.Processor;
using SolnoRia.Processor.InternalEventShared.MeetingEvents;
using SolnoRia.Processor.Meetings.Domain;
using SolnoRia.Processor.VotingProcessor;
using SolnoRia.Processor.Caliburn.Micro;
using SolnoRia.Processor.InternalEventShared.VotingEvents;
using SolnoRia.Processor.VotingProcessor.Model;
using SolnoRia.Processor.VotingProcessor.VotePanelManagementNs;

namespace SolnoRia.Processor
{
    public partial class VotingManagement :
        IHandle<MeetingUserLogIn>,
        IHandle<MeetingUserLogOut>,
        IHandle<MeetingUserUnjoined>,
        IHandle<MeetingUserJoined>
    {
        /// <summary>
        /// Lists each voter and includes authorised proxies. Seats left during the vote, that have no
        /// unit able to vote, or whose IsAuthorized flag is set are left out. Missing voting rights
        /// count as no right and a missing weight counts as 1.
        /// </summary>
        private List<UserInfo> GetAllocateOrPresentAllJoinVotingUserInfo(bool onlyChairman)
        {
            // The three filters apply together, so a seat must pass all of them. For example, a
            // chairman seat that left during the vote is dropped even when onlyChairman is true.
            var seats = Dealer.LoginData.SeatsWithMeetingUserAllocateOrPresent
                .Where(seat => seat.Units.Any(unit => unit.CanVoteCapability) && seat.OnSeatStatus != DelegateOnSeatStatus.VotingStartedNoBadge && !seat.IsAuthorized);

            if (onlyChairman)
            {
                seats = seats.Where(x => x.IsChairman);
            }

            var result = seats.Select(s => new UserInfo()
            {
                ID = s.OnSeatMeetingUser.UserId,
                MeetingDelegateId = s.OnSeatMeetingUser.Id,
                IsAuthorityVote = false,
                Type = ServerShared.AuthorityRegistrationType.None,
                Name = s.OnSeatMeetingUser.User.FullName,
                SystemUnitId = s.MulticosUnitId,
                SeatId = s.Id,
                VotingRight = s.OnSeatMeetingUser.User.HaveVotingRight ?? false,
                Weight = s.OnSeatMeetingUser.User.VotingWeight ?? 1,
            }).ToList();

            // Authority entries are merged by user ID. A matching voter keeps its
            // MeetingDelegateId and SeatId but takes all other listed fields from the authority
            // entry. An authority entry with no match is appended as a new voter.
            foreach (var authorityMeetingDelegate in GetAuthorityBadgeAuthorityMeetingDelegates())
            {
                // SingleOrDefault throws if two entries in the list share the same ID, so IDs must
                // be unique at this point.
                var user = result.SingleOrDefault(x => x.ID == authorityMeetingDelegate.ID);
                if (user != null)
                {
                    user.IsAuthorityVote = authorityMeetingDelegate.IsAuthorityVote;
                    user.Type = authorityMeetingDelegate.Type;
                    user.Name = authorityMeetingDelegate.Name;
                    user.SystemUnitId = authorityMeetingDelegate.SystemUnitId;
                    user.VotingRight = authorityMeetingDelegate.VotingRight;
                    user.Weight = authorityMeetingDelegate.Weight;
                    user.AuthorizedUserId = authorityMeetingDelegate.AuthorizedUserId;
                    user.AuthorizedMeetingDelegateId = authorityMeetingDelegate.AuthorizedMeetingDelegateId;
                }
                else
                {
                    result.Add(authorityMeetingDelegate);
                }
            }

            // This second source receives the merged list, so it can see every voter already
            // collected before its entries are appended.
            foreach (var authorityMeetingDelegate in GetAuthorityMeetingDelegates(result))
            {
                result.Add(authorityMeetingDelegate);
            }

            return result;
        }

        /// <summary>
        /// Returns one unit per seat: the first unit on that seat that can vote. Authorized seats
        /// and seats without such a unit are skipped, and so are non-chairman seats when
        /// onlyChairman is set.
        /// </summary>
        private List<Unit> GetAllUnitsAllJoinVotingUnits(bool onlyChairman=false)
        {
            var seats = Dealer.LoginData.SeatsInActiveMeeting.Where(seat => !seat.IsAuthorized && seat.Units.Any(u => u.CanVoteCapability));
            if (onlyChairman)
            {
                seats = seats.Where(x => x.IsChairman);
            }

            // FirstOrDefault cannot yield null here, because the Where above already requires at
            // least one voting-capable unit.
            return seats.Select(s => s.Units.FirstOrDefault(y => y.CanVoteCapability)).ToList();
        }

        /// <summary>
        /// Builds one entry for every seat that has a voting-capable unit, whether or not anyone
        /// sits there. Every entry gets VotingRight true and Weight 1, whatever the user record
        /// says.
        /// </summary>
        private List<UserInfo> GetAllUnitsAllJoinVotingUserInfo(bool onlyChairman)
        {
            var result = new List<UserInfo>();

            var ls = Dealer.LoginData.SeatsInActiveMeeting.ToList();
            if (onlyChairman)
            {
                ls = ls.Where(x => x.IsChairman).ToList();
            }

            foreach (var s in ls)
            {
                if (s.Units.FirstOrDefault(y => y.CanVoteCapability) != null)
                {
                    // A seat counts as occupied when it has a meeting user and either the delegate
                    // is present or seating is fixed. Authorized seats fall through to the
                    // anonymous branch and are still listed.
                    if (s.OnSeatMeetingUser != null && (s.IsDelegatePresent || Dealer.Data.IsFixedSeating)
                       && !s.IsAuthorized)
                    {
                        result.Add(new UserInfo()
                        {
                            ID = s.OnSeatMeetingUser.UserId,
                            MeetingDelegateId = s.OnSeatMeetingUser.Id,
                            SystemUnitId = s.MulticosUnitId,
                            Name = s.OnSeatMeetingUser.User.FullName,
                            VotingRight = true,
                            Weight = 1
                        });
                    }
                    else
                    {
                        // Empty and authorized seats become anonymous entries with ID 0 and the
                        // seat's name. For example, three seats (one occupied, one empty, one
                        // authorized) give three entries, two of them with ID 0. Only SystemUnitId
                        // tells those two apart, and the All-mode lookups below match on it.
                        result.Add(new UserInfo()
                        {
                            ID = 0,
                            MeetingDelegateId = 0,
                            Name = s.Name,
                            SystemUnitId = s.MulticosUnitId,
                            VotingRight = true,
                            Weight = 1
                        });
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Resets every per-vote cache, flag and message to its empty state and drops the current
        /// agenda item. This is called after a vote is cleared and after a failed quorum.
        /// </summary>
        private void ClearVotingData()
        {
            CurrentVotingAgendaItem = null;

            // Both choice stores are emptied inside VotingChoiceDicLock, so they are cleared
            // together under that lock.
            lock (VotingChoiceDicLock)
            {
                VoteChoiceDic.Clear();
                votingChoicesToClients.Clear();
            }

            VotingDetails.Clear();
            AllJoinVotingUnits.Clear();
            AllJoinVotingUserInfo.Clear();
            // A new empty result object replaces the cache. After a clear, GetAmountOfVotes
            // returns this empty object.
            VotingResultSummaryCache = new VotingAgendaItemResult();
            _registeredAuthorityDelegates.Clear();
            // A fresh queue replaces the old one, so any votes still waiting in the old queue are
            // dropped.
            _voteQueue = new ConcurrentQueue<Vote>();
            passMsg = null;
            _hungMsg = null;
            _isKeepOn = false;
            _isRestart = false;
            _isRestartForChairmen = false;
            StopHungVotingByOperator = false;

            affirmativeMsg = "";
            negativeMsg = "";
            hungMsg = "";
        }

        public void ClearVotingResult()
        {
            try
            {
                // A vote that is only initialized has its status reset alone. Its cached choices
                // are kept, and ClearVotingData is not called.
                if (VotingStatus == VotingStatus.VotingInitialized)
                {
                    VotingStatusChanged(VotingStatus.VotingIdle);
                    return;
                }

                // The order matters: the timer is told the vote was cleared before the status goes
                // to idle, and only then does the timer return to idle.
                SetVotingTimerStatus(SetVotingStatus.votingCleared);
                VotingStatusChanged(VotingStatus.VotingIdle);
                SetVotingTimerStatus(SetVotingStatus.VotingIdle);
                // Vote buttons are re-enabled, and clients and subscribers are told the vote
                // ended, before the caches are wiped.
                Dealer.ButtonLedManager.TryToEnableVoteButtons();
                Dealer.NotifyToClients.FinishHungVotingEvent();
                EventAggregatorUtility.GetInstance().Publish(new VotingCleared());

                // Cached data is cleared last, after every notification has gone out.
                ClearVotingData();
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed. A failure part way leaves the later steps
                // undone, for example the caches keep their data.
                logger.Error(ex, "");
            }
        }

        /// <summary>
        /// Sends the stored result message and the matching option of an agenda to clients; it
        /// returns nothing. If no result is stored, or no option matches the result's choice,
        /// nothing is sent.
        /// </summary>
        public void GetVotingResultSummary(int agendaId)
        {
            using (var db = new CoCoSEntities())
            {
                db.ContextOptions.LazyLoadingEnabled = false;

                // AsEnumerable makes FirstOrDefault run in memory over the query results. If
                // several results exist, the first one returned is used.
                var result =
                    db.VotingAgendaItemResultSet.Include("VotingAgendaItem").Include("VotingOption")
                    .Where(x => x.VotingAgendaItem.AgendaId == agendaId)
                    .AsEnumerable()
                    .FirstOrDefault();

                if (result == null)
                    return;

                // The option is found by comparing OptionChoice values, not by entity identity.
                var votingOption = result.VotingAgendaItem.VotingOptions.FirstOrDefault(x => x.OptionChoice == result.VotingResultOption.OptionChoice);

                if (votingOption == null)
                    return;

                Dealer.NotifyToClients.VotingResultChanged(result.Message, votingOption);
            }
        }

        /// <summary>
        /// Returns the shared cached object itself, not a copy. It is reset to an empty result by
        /// ClearVotingData.
        /// </summary>
        public VotingAgendaItemResult GetAmountOfVotes()
        {
            return VotingResultSummaryCache;
        }

        /// <summary>
        /// Entry point for starting a vote. It runs deletion of the old result, optional re-login,
        /// quorum setup and participant saving in that order, then either begins the presence check
        /// or starts voting. Exceptions are logged and swallowed, so a failure leaves the vote part
        /// way set up.
        /// </summary>
        public void StartVotingChecking()
        {
            try
            {
                logger.Trace("StartVotingChecking...");
                // Initialization runs only from idle. A call in any other status reuses the
                // current agenda item.
                if (VotingStatus == VotingStatus.VotingIdle)
                {
                    InitForVoting();
                }

                // If there is still no agenda item after initialization, nothing else runs and the
                // status stays as it was.
                if (CurrentVotingAgendaItem == null)
                {
                    logger.Warn("no active voting agenda item");
                    return;
                }

                // The previous result is deleted before participants are saved, so clients see the
                // old result removed before the new vote begins.
                DeleteVotingResult(CurrentVotingAgendaItem.Id);
                if (VotingStatus == VotingStatus.VotingInitialized)
                {
                    // The status-response timer starts only when the vote is in the initialized
                    // state.
                    ReponseVotingStautsTimer.Start();
                }

                if (CurrentVotingAgendaItem.IsReLoginBeforeVote)
                {
                    // Every present seat is logged out in parallel before the participant list is
                    // saved. Delegates must log in again, and the count of delegates with voting
                    // rights is then pushed out.
                    Parallel.ForEach(Dealer.LoginData.SeatsWithMeetingUserPresent,
                        seat => Dealer.LoginManagement.LogOut(seat));
                    Dealer.Data.Meetings.NotifyDelegateNumberWithVotingRight();
                }

                // A null IsQuorumEnable is treated like false, and no quorum context is set up.
                if (CurrentVotingAgendaItem.IsQuorumEnable.HasValue)
                {
                    if (CurrentVotingAgendaItem.IsQuorumEnable.Value)
                    {
                        InitQuorumContext();
                    }
                }

                // Participants are recorded after any re-login logout, so IsPresent reflects who
                // is still seated at this point.
                SaveVoteParticipants();

                // When the quorum check runs before voting, voting does not start here. It starts
                // later, when StopPresenceDetection finds the quorum reached.
                if (quorumCtx.HasQuorumSession && quorumCtx.ExecuteBeforVoting)
                {
                    Dealer.NotifyToClients.QuorumVotingOccured();
                    quorumCtx.StartQuorum();

                    // When QuorumDeterminedBy is 1 and the quorum is already passed at start,
                    // presence detection ends at once, which starts voting. QuorumDeterminedBy is
                    // read with .Value, so it must be set on this path.
                    if (CurrentVotingAgendaItem.QuorumDeterminedBy.Value == 1 && quorumCtx.GetQuorumResult().IsPassed)
                    {
                        StopPresenceDetection();
                    }
                }
                else
                {
                    StartVoting();
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Deletes the stored result, its per-option vote details and the per-voter details, but
        /// only when the item's VoteState is Ended. Clients are told the result was deleted
        /// whenever the item exists, even if nothing was removed.
        /// </summary>
        private void DeleteVotingResult(int votingAgendaId)
        {
            try
            {
                using (var db = new CoCoSEntities())
                {
                    db.ContextOptions.LazyLoadingEnabled = false;
                    db.ContextOptions.ProxyCreationEnabled = false;

                    VotingAgendaItem votingAgendaItem = db.AgendaItemSet.OfType<VotingAgendaItem>().FirstOrDefault(x => x.Id == votingAgendaId);

                    if (votingAgendaItem == null)
                        return;

                    // Lazy loading is off, so the result reference and details must be loaded
                    // explicitly before they can be read.
                    votingAgendaItem.VotingAgendaItemResultReference.Load();
                    votingAgendaItem.VotingDetails.Load();

                    if (votingAgendaItem.VoteState == VoteState.Ended.ToString())
                    {
                        if (votingAgendaItem.VotingAgendaItemResult != null)
                        {
                            votingAgendaItem.VotingAgendaItemResult.VotingOptionVoteDetails.Load();

                            // ToList copies each collection before deleting from it, because
                            // DeleteObject changes the collection being enumerated.
                            foreach (var vote in votingAgendaItem.VotingAgendaItemResult.VotingOptionVoteDetails.ToList())
                            {
                                db.VotingOptionVoteDetailSet.DeleteObject(vote);
                            }

                            db.VotingAgendaItemResultSet.DeleteObject(votingAgendaItem.VotingAgendaItemResult);
                        }

                        if(votingAgendaItem.VotingDetails != null)
                        {
                            foreach (var v in votingAgendaItem.VotingDetails.ToList())
                            {
                                db.VotingDetailSet.DeleteObject(v);
                            }
                        }

                        // All deletions are committed in one SaveChanges.
                        db.SaveChanges();
                    }
                    Dealer.NotifyToClients.VotingResultDeleted(votingAgendaItem.Id);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Rebuilds the participant rows of the current agenda item: it deletes the existing rows,
        /// then adds one row for each meeting user in the active meeting. It requires
        /// CurrentVotingAgendaItem to be set, and does nothing if the item is not in the database.
        /// </summary>
        private void SaveVoteParticipants()
        {
            using (var mdb = new EfUnitOfWork())
            {
                var agendaItem =
                    mdb.Context.AgendaItemSet.OfType<VotingAgendaItem>()
                        .Include(x => x.VoteParticipants)
                        .SingleOrDefault(x => x.Id == CurrentVotingAgendaItem.Id);

                if (agendaItem != null)
                {
                    //remove it first
                    foreach (var voteParticipantItem in agendaItem.VoteParticipants.ToList())
                    {
                        // Each old participant is removed from the navigation collection and also
                        // deleted as an entity, so it is removed rather than only detached.
                        agendaItem.VoteParticipants.Remove(voteParticipantItem);
                        mdb.Context.VoteParticipantSet.DeleteObject(voteParticipantItem);
                    }

                    var seatsWithMeetingUsers = Dealer.LoginData.MeetingUsersInActiveMeeting.Values.ToList();
                    var meetingParticipants = Dealer.LoginData.GetMeetingParticipants().ToList();

                    foreach (var meetingDelegate in seatsWithMeetingUsers)
                    {
                        // Each meeting user is matched to a seat by meeting user ID.
                        // SingleOrDefault throws if one user is found on two seats.
                        var seat =
                            meetingParticipants.SingleOrDefault(
                                x => x.OnSeatMeetingUser.Id == meetingDelegate.Id
                                );

                        // A user with no seat gets a null SeatNumber and IsPresent false. Every
                        // row starts with IsQuorumPresent false.
                        agendaItem.VoteParticipants.Add(
                            new VoteParticipant
                            {
                                VotingAgendaItemId = CurrentVotingAgendaItem.Id,
                                MeetingUserId = meetingDelegate.Id,
                                SeatNumber = seat?.Number,
                                IsPresent = seat != null,
                                IsQuorumPresent = false
                            });
                    }

                    mdb.Commit();
                }
            }
        }

        #region Voting

        /// <summary>
        /// Builds the voter list, sets rights and seat indications, moves the timer and status to
        /// started, starts both vote adapters, and creates the choice cache. Client event handling
        /// and the result throttle start only for non-unanimous votes.
        /// </summary>
        private void StartVoting()
        {
            // Effective authorities are determined before the voter list is built.
            Dealer.AuthorityManager.FindEffectiveAuthorities(Dealer.Data.ActiveMeetingId);
            InitAllJoinVotingUserInfo(false);
            // Seat and delegate indications are cleared before rights and new indications are set,
            // so no indications from the previous vote remain.
            Dealer.NotifyToSystem.ClearVotingIndicationsForAllSeatsAndDelegates();
            SetVotingRights();
            SetVotingIndications(true);

            if (!IsUnanimousVoting)
            {
                // Panel control and the voting screen run on a background task. StartVoting does
                // not wait for them, and their errors are only logged there.
                Task.Run(() =>
                {
                    try
                    {
                        _votePanelManagement.ControlUnit(SetVotingStatus.VotingStart);
                        Dealer.ScreenManagement.SetScreen(false, true, true, CoConScreen.Voting, new VotingControl());
                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex);
                    }
                });
            }

            // The timer is switched to started before the status changes to VotingStarted.
            SetVotingTimerStatus(SetVotingStatus.VotingStart);
            VotingStatusChanged(VotingStatus.VotingStarted);

            VoteButtonControlAdapter.Start(CurrentVotingAgendaItem, AllJoinVotingUserInfo);
            DelegateVoteControlAdapter.Start(CurrentVotingAgendaItem, AllJoinVotingUserInfo);

            // The choice adapter receives MultipleSelectionNumber when multiple selection is
            // enabled, and 1 otherwise.
            if (CurrentVotingAgendaItem.IsMultipleSelectionEnabled)
            {
                VoteChoiceDic = new VotingProcessor.Cache.VoteChoicesAdapter(CurrentVotingAgendaItem.MultipleSelectionNumber);
            }
            else
            {
                VoteChoiceDic = new VotingProcessor.Cache.VoteChoicesAdapter(1);
            }

            logger.Info("Start voting......");

            if (!IsUnanimousVoting)
            {
                HandleVoteEventToClient();
                StartVotingResultUpdateThrottle();
            }
        }

        /// <summary>
        /// Ends the presence check. Returns true when a quorum session exists and false otherwise.
        /// With a before-voting session, the quorum result is saved, then either the vote starts or
        /// the status returns to idle with all per-vote data cleared.
        /// </summary>
        public bool StopPresenceDetection()
        {
            if (quorumCtx.HasQuorumSession)
            {
                if (quorumCtx.ExecuteBeforVoting)
                {
                    quorumCtx.StopQuorum();

                    var result = quorumCtx.GetQuorumResult();

                    // The quorum result is stored whether it passed or failed.
                    SaveQuorumResult(result);
                    // A failed quorum resets the status to idle and clears all per-vote data, so
                    // the vote never starts and a later StartVotingChecking begins from a clean
                    // state.
                    if (!result.IsPassed)
                    {
                        // The status goes to idle before the control units are told the quorum was
                        // not reached.
                        QuorumFailed(result);
                        Dealer.NotifyToSystem.NotifyNotificationToCd(NotificationToCuType.VotingQuorumLess, null, null, false);

                        ClearVotingData();
                    }
                    else
                    {
                        logger.Info("the voting reaches the quorum");

                        // Clients get the counts and quorum text before the message is cleared and
                        // voting starts.
                        Dealer.NotifyToClients.PresentCheckingResult(result.IsPassed, result.TotalNum, result.PresenceNum, result.QuorumStr);

                        ClearQuorumMessage();

                        StartVoting();
                    }
                }
                else
                {
                    // Without a quorum check before voting, voting is already running; the
                    // session stays open and is judged when voting stops.
                    ClearQuorumMessage();
                    return true;
                }

                // The quorum context is disposed on the other paths, including when no session exists,
                // so each vote needs a new InitQuorumContext.
                quorumCtx.Dispose();
                return true;
            }
            else
            {
                logger.Warn("there is no quorum session.");

                quorumCtx.Dispose();
                // With no session, false tells the caller no quorum was running, and the context
                // is still disposed.
                return false;
            }
        }

        /// <summary>
        /// Replaces the agenda item's stored quorum result. The old row is deleted and committed
        /// first, then the new row is added and committed in a second SaveChanges. If the second
        /// save fails, the item is left with no quorum result.
        /// </summary>
        private void SaveQuorumResult(QuorumResult result)
        {
            using (var mdb = new CoCoSEntities())
            {
                mdb.ContextOptions.LazyLoadingEnabled = false;
                var agendaItem = mdb.AgendaItemSet.OfType<VotingAgendaItem>().Include(i => i.QuorumResult).SingleOrDefault(_ => _.Id == CurrentVotingAgendaItem.Id);
                if (agendaItem != null)
                {
                    var quorumResult = agendaItem.QuorumResult;

                    if (quorumResult != null)
                    {
                        mdb.QuorumResultSet.DeleteObject(quorumResult);
                        mdb.SaveChanges();
                    }

                    var newQuorumResult = new SolnoRia.DataAccess.QuorumResult
                    {
                        IsReached = result.IsPassed,
                        Total = result.TotalNum,
                        Presence = result.PresenceNum
                    };
                    agendaItem.QuorumResult = newQuorumResult;
                    mdb.QuorumResultSet.AddObject(newQuorumResult);
                    mdb.SaveChanges();
                }
            }
        }

        public void ClearQuorumMessage()
        {
            Dealer.NotifyToClients.ClearMessageOnSignageEvent();
        }

        /// <summary>
        /// Sets the status to idle and sends the counts and quorum text to clients.
        /// </summary>
        private void QuorumFailed(QuorumResult result)
        {
            VotingStatusChanged(VotingStatus.VotingIdle);
            Dealer.NotifyToClients.PresentCheckingResult(result.IsPassed, result.TotalNum, result.PresenceNum, result.QuorumStr);

            logger.Info("the voting does not reach the quorum");
        }

        /// <summary>
        /// Runs when a new badge is introduced during the quorum check. When QuorumDeterminedBy is
        /// 1, the first badge that makes the quorum pass ends presence detection and starts voting.
        /// </summary>
        private void QuorumCtx_NewBadgeIntroducedDuringQuorumChecking()
        {
            if (CurrentVotingAgendaItem.QuorumDeterminedBy.Value == 1 && quorumCtx.GetQuorumResult().IsPassed)
            {
                StopPresenceDetection();
            }
        }

        /// <summary>
        /// HandleVoteEvents runs on a thread-pool task. This method returns immediately and does
        /// not observe that task's errors.
        /// </summary>
        public void HandleVoteEventToClient()
        {
            Task.Factory.StartNew(HandleVoteEvents);
        }

        /// <summary>
        /// The null-conditional makes start and stop do nothing when no throttle exists.
        /// </summary>
        public void StartVotingResultUpdateThrottle()
        {
            _throttle?.Start();
        }

        public void StopVotingResultUpdateThrottle()
        {
            _throttle?.Stop();
        }

        /// <summary>
        /// Matches on user ID only, even in JoinOption.All mode. Anonymous entries with ID 0 all
        /// match each other.
        /// </summary>
        private bool VoteChoiceDicContainsUser(UserInfo userInfo)
        {
            bool result = false;

            var item = VoteChoiceDic.Keys.FirstOrDefault(o => o.ID == userInfo.ID);
            if (item != null)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Returns the stored choices of the first key with the same user ID, or null if that user
        /// has no entry.
        /// </summary>
        private int[] GetVoteChoiceByUser(UserInfo userInfo)
        {
            var item = VoteChoiceDic.Keys.FirstOrDefault(o => o.ID == userInfo.ID);

            if (item != null)
            {
                return VoteChoiceDic[item];
            }

            return null;
        }

        /// <summary>
        /// Stores one choice for a voter. In JoinOption.All mode the existing entry is found by
        /// unit, otherwise by user ID. Example: in All mode, unit 12 first has an anonymous key
        /// with ID 0; after its delegate votes, that key is rewritten with the delegate's ID and
        /// name.
        /// </summary>
        private void UpdateVoteChoiceDic(UserInfo userInfo, int votingChoice)
        {
            UserInfo item = null;

            if (this.JoinOption == VoteJoinOption.All)
            {
                item = VoteChoiceDic.Keys.FirstOrDefault(o => o.SystemUnitId == userInfo.SystemUnitId);
            }
            else
            {
                item = VoteChoiceDic.Keys.FirstOrDefault(o => o.ID == userInfo.ID);
            }

            // An existing key is updated in place with the new identity fields, except
            // VotingRight, which keeps its earlier value.
            if (item != null)
            {
                item.ID = userInfo.ID;
                item.MeetingDelegateId = userInfo.MeetingDelegateId;
                item.SystemUnitId = userInfo.SystemUnitId;
                item.IsAuthorityVote = userInfo.IsAuthorityVote;
                item.Type = userInfo.Type;
                item.AuthorizedUserId = userInfo.AuthorizedUserId;
                item.AuthorizedMeetingDelegateId = userInfo.AuthorizedMeetingDelegateId;
                item.Name = userInfo.Name;
                item.Weight = userInfo.Weight;

                // The choice is wrapped in a one-element array.
                VoteChoiceDic.Add(item, new[] { votingChoice });
            }
            else
            {
                // A new voter gets a copy of the passed UserInfo, so later changes by the caller
                // do not reach the stored key.
                UserInfo newUserInfo = new UserInfo
                {
                    Name = userInfo.Name,
                    ID = userInfo.ID,
                    MeetingDelegateId = userInfo.MeetingDelegateId,
                    VotingRight = userInfo.VotingRight,
                    Weight = userInfo.Weight,
                    SystemUnitId = userInfo.SystemUnitId,
                    IsAuthorityVote = userInfo.IsAuthorityVote,
                    Type = userInfo.Type,
                    AuthorizedUserId = userInfo.AuthorizedUserId,
                    AuthorizedMeetingDelegateId = userInfo.AuthorizedMeetingDelegateId
                };

                VoteChoiceDic.Add(newUserInfo, new[] { votingChoice });
            }
        }

        /// <summary>
        /// Records or updates the per-voter detail for a vote, using the same unit-or-user matching
        /// as UpdateVoteChoiceDic. The unit is taken from the systemUnitId argument, not from
        /// userInfo.
        /// </summary>
        private void UpdateVotingDetails(UserInfo userInfo, int systemUnitId)
        {
            // When VotingDetails is null, nothing is recorded.
            if (this.VotingDetails != null)
            {
                VotingDetailCache item = null;

                if (this.JoinOption == VoteJoinOption.All)
                {
                    item = VotingDetails.FirstOrDefault(o => o.SystemUnitID == systemUnitId);
                }
                else
                {
                    item = VotingDetails.FirstOrDefault(o => o.userId == userInfo.ID);
                }

                if (item != null)
                {
                    item.IsAuthorityVote = userInfo.IsAuthorityVote;
                    item.AuthorityByUserId = userInfo.AuthorizedUserId;
                    item.userId = userInfo.ID;
                    item.SystemUnitID = systemUnitId;
                    item.Weight = userInfo.Weight;
                }
                else
                {
                    VotingDetails.Add(new VotingDetailCache
                    {
                        userId = userInfo.ID,
                        Weight = userInfo.Weight,
                        IsAuthorityVote = userInfo.IsAuthorityVote,
                        AuthorityByUserId = userInfo.AuthorizedUserId,
                        SystemUnitID = systemUnitId
                    });
                }
            }
        }

        #endregion
    }
}
