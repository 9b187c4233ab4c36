/*
 * Handles chairman voting commands, vote button presses and seat login or logout events for a
 * meeting, and reads or writes voting agenda item results in the database. Chairman commands
 * serialize on lock_ChairmanVoting and choose an action from the current VotingStatus. Button
 * presses are filtered by VotingStatus and by the vote control adapters under _voteQueueLock, then
 * queued as Vote objects for later processing. Shared state includes VotingStatus,
 * CurrentVotingAgendaItem, AllJoinVotingUserInfo, AllJoinVotingUnits and VoteChoiceDic. Each
 * database method opens its own CoCoSEntities context and disposes it before returning.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SolnoRia.DataAccess;
using SolnoRia.Processor.VotingProcessor;
using SolnoRia.Processor.VotingProcessor.Model;
using SolnoRia.Processor.VotingProcessor.VotePanelManagementNs;
using SolnoRia.Processor.VotingProcessor.VotingQuorum;
using SolnoRia.Processor.InternalEventShared.MeetingEvents;
using Caliburn.Micro;
using CodeProject.Data.Entity;
using ServerShared;
using VotingOption = SolnoRia.DataAccess.VotingOption;
using QuorumCtx = SolnoRia.Processor.VotingProcessor.VotingQuorum.QuorumContext;
using SolnoRia.Processor.VotingProcessor.Cache;
using ServerShared.UniCosPlugin.VotingControl;

namespace SolnoRia.Processor
{
    public partial class VotingManagement :
        IHandle<MeetingUserLogIn>,
        IHandle<MeetingUserLogOut>,
        IHandle<MeetingUserUnjoined>,
        IHandle<MeetingUserJoined>
    {
        //when user leaves the meeting, this function will be called.
        public void RemoveVoteUserFromVoting(int unitId, Guid seatId)
        {
            // Every failure in this method is logged and swallowed, so steps finished before the
            // failure stay in effect.
            try
            {
                // With JoinOption All, the user's entry stays in AllJoinVotingUserInfo and is only
                // marked invalid. The vote panel is not reset and the results are not recomputed
                // on this path.
                if (JoinOption == VoteJoinOption.All)
                {
                    //We suppose that the seat id is constant
                    var user = AllJoinVotingUserInfo.FirstOrDefault(x => x.SystemUnitId == unitId && x.SeatId == seatId);

                    // When no joined user matches both the unit and the seat, nothing changes, but
                    // the method still returns here.
                    if (user != null)
                    {
                        user.ID = 0;//As long as the ID = 0, the vote is invalid.
                        // SingleOrDefault throws if two current seats share this unit id; the
                        // catch below then logs it and the user keeps ID 0 without a renamed
                        // entry.
                        var seat = Dealer.Data.Rooms.CurrentSeats.SingleOrDefault(x => x.MulticosUnitId == unitId);
                        if (seat != null)
                        {
                            // The entry takes the seat's name, or an empty name when no current
                            // seat has this unit id.
                            user.Name = seat.Name;
                        }
                        else user.Name = "";
                        // Clients are told the badge left this unit, so they can show it while
                        // voting continues.
                        Dealer.NotifyToClients.BadgeRemovedDuringVoting(unitId);
                    }
                    // Returning here keeps the JoinOption All path away from the unit removal and
                    // the result recount below.
                    return;
                }

                //Reset the Leds and buttons ( 4001-4008)                   
                _votePanelManagement.ResetUnitVotePanel(unitId, VoteButtonState.Off, LedBlink.Off, LedBlink.Off, false);

                //Remove the vote user from the joined unit list
                var joinedUnit = AllJoinVotingUnits.FirstOrDefault(x => x.SystemUnitId == unitId);
                // Only the first entry with this unit id is removed from AllJoinVotingUnits.
                if (joinedUnit != null) if (AllJoinVotingUnits.Contains(joinedUnit)) AllJoinVotingUnits.Remove(joinedUnit);

                // The matches are collected into a list first, so every user on the unit is
                // gathered before any SystemUnitId is changed.
                var joinedUsers = AllJoinVotingUserInfo.Where(x => x.SystemUnitId == unitId).ToList();
                foreach (var user in joinedUsers)
                {
                    // The user stays in AllJoinVotingUserInfo. Because SystemUnitId is now 0, a
                    // later call for the same unit no longer finds it.
                    user.SystemUnitId = 0; //The only way to mark this user invalid.

                    //Notify the user's lost 
                    Dealer.NotifyToClients.ReponseTempVoteUser(user);
                }
                //update voting result
                lock (VotingChoiceDicLock)
                {
                    // The recount and the notification run together under VotingChoiceDicLock, so
                    // other holders of that lock cannot interleave with them.
                    UpdateVotingResultSummaryCache();
                    NotifyVotingResult();
                }
            }
            catch (Exception e)
            {
                // Only the message is logged; callers get no signal that the removal failed.
                logger.Error(e, e.Message);
            }
        }

        public int GetMaxVotingButtonNumber()
        {
            // Returns the shared constant from VoteSelectorManagement, not a per-item option
            // count.
            return VoteSelectorManagement.MAXIMUM_VOTE_BTNS;
        }

        //The chairman doesn't need to wait the end of voting.
        public void RetrieveVotingResult()
        {
            // The status is set before any check, so the voting is marked retrieved even when no
            // result is pushed later.
            VotingStatus = VotingStatus.VotingRetrieved;
            string topic = "";
            // With no current agenda item, the topic stays empty and sType stays NoOne, so the
            // push below still runs.
            SeeVotingOverallResults sType = SeeVotingOverallResults.NoOne;
            if (CurrentVotingAgendaItem != null)
            {
                topic = CurrentVotingAgendaItem.VotingTemplateTitle;
                if (CurrentVotingAgendaItem.SeeOverallVoteResultOption != null)
                    sType = (SeeVotingOverallResults)CurrentVotingAgendaItem.SeeOverallVoteResultOption;
            }
            //Inform the chairman Unit
            Dealer.NotifyToClients.VotingStatusChanged(VotingStatus.VotingRetrieved, topic);
            // The result is pushed to the system only when overall results are seen by no one for
            // this item; for any other option the method returns here.
            if (sType != SeeVotingOverallResults.NoOne) return;
            // The database read and the system push run on a background task, so this method
            // returns before they finish, and their errors are logged only inside the task.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    using (var db = new CoCoSEntities())
                    {
                        // Lazy loading is off, so only the relations named in the Include calls
                        // below are filled.
                        db.ContextOptions.LazyLoadingEnabled = false; // disable lazy loading

                        // When Data.Meetings has no current agenda item, one is loaded here before
                        // the unanimous check.
                        if (Data.Meetings.CurrentAgendaItem == null)
                            Data.Meetings.CurrentAgendaItem = Data.GetCurrentVotingAgendaItem();
                        // For unanimous voting no result is pushed to the system from this method.
                        if (IsUnanimousVoting) return;
                        
                        var aid = Dealer.Data.Meetings.CurrentAgendaItem.Id;
                        // Loads the single result row of the agenda item together with its option
                        // details, their options and weights, and the NotVoted and Total weights.
                        var viar = db.VotingAgendaItemResultSet.Include("VotingOptionVoteDetails.VotingOption").Include("VotingOptionVoteDetails.VotingWeight")
                            .Include(s=>s.NotVoted).Include(s=>s.Total)
                            .FirstOrDefault(x => x.VotingAgendaItem.Id == aid );
                        
                        //if not valid record, directly return.
                        if (viar == null || !viar.VotingOptionVoteDetails.Any()) return;
                        
                        // Details with no option, no choice or no weight are skipped. The rest map
                        // option choice to weight, for example choice 1 with weight 3 and choice 2
                        // with weight 5 become {1:3, 2:5}. If Weight has a fraction, the int cast
                        // truncates it, so 2.7 becomes 2. A repeated choice makes ToDictionary
                        // throw, and the catch below logs it.
                        var dicChoices = viar.VotingOptionVoteDetails.Where(s => s.VotingOption != null && s.VotingOption.OptionChoice != null && s.VotingWeight != null).ToDictionary(s => s.VotingOption.OptionChoice ?? 0, s => (int)s.VotingWeight.Weight);
                        // NotVoted and Total are used without a null check; a missing row throws
                        // and is logged below, so nothing is sent.
                        double notVoteTotal = viar.NotVoted.Weight;
                        double total = viar.Total.Weight;
                        //STEP5: publish the result of the votingoption
                        //STEP6: Publish the result (counting status) to the CoCos server side.                       
                        NotifyVotingStatusToSystem(VotingStatusForCu.ShowingResults);
                        // The ShowingResults status goes out before the numbers, and both go to
                        // the system side, not to the clients.
                        Dealer.NotifyToSystem.NotifyVoteResultsToMulticos(dicChoices, aid, notVoteTotal, total);
                    }
                }
                catch (Exception e)
                {
                    logger.Error(e, e.Message);
                }
            });
        }

        //Before sending Close Voting, the voting result must be sent first
        public VotingAgendaItemResult GetRetrieveVotingResult()
        {
            // Any failure, including a missing current agenda item, is logged and gives null.
            try
            {
                using (var db = new CoCoSEntities())
                {
                    // Only the NotVoted, Total and Voted relations named below are loaded with the
                    // row.
                    db.ContextOptions.LazyLoadingEnabled = false;


                    // When Data.Meetings has no current agenda item, one is loaded before its Id
                    // is read.
                    if (Data.Meetings.CurrentAgendaItem == null)
                        Data.Meetings.CurrentAgendaItem = Data.GetCurrentVotingAgendaItem();

                    // The agenda item id is read before the status check, so even the cache path
                    // needs a current agenda item.
                    var aid = Dealer.Data.Meetings.CurrentAgendaItem.Id;
                    // This placeholder is replaced by the query result in both branches below.
                    var result = new VotingAgendaItemResult();

                    // While voting is in any other state, such as Started or Paused, the live
                    // VotingResultSummaryCache is returned instead of the stored row.
                    if (VotingStatus != VotingStatus.VotingStopped && VotingStatus != VotingStatus.VotingIdle &&
                        VotingStatus != VotingStatus.VotingRetrieved) return VotingResultSummaryCache;
                   

                    if (IsUnanimousVoting)
                    {
                        // The IsUnanimous filter means a row for an item not flagged unanimous
                        // gives null here.
                        result =
                            db.VotingAgendaItemResultSet.Include("NotVoted").Include("Total").Include("Voted")
                                .Where(x => x.VotingAgendaItem.IsUnanimous == true)
                                .FirstOrDefault(x => x.VotingAgendaItem.Id == aid);
                    }
                    else
                    {
                        // Without the unanimous filter, any stored result row for the item is
                        // returned.
                        result =
                            db.VotingAgendaItemResultSet.Include("NotVoted").Include("Total").Include("Voted")
                                .FirstOrDefault(x => x.VotingAgendaItem.Id == aid);

                    }
                    // Null tells the caller that no result row is stored yet for the item.
                    if (result == null) return null;

                    return result;
                }
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
                return null;
            }
        }

        public void StopVotingByChairman()
        {
            try
            {
                // This lock is shared with StartVotingByChairman, so a start and a stop from the
                // chairman never overlap.
                lock (lock_ChairmanVoting)
                {
                    // A stop request on an already stopped or retrieved voting clears the result
                    // instead, so a second stop press acts as a clear.
                    if (VotingStatus == VotingStatus.VotingStopped || VotingStatus == VotingStatus.VotingRetrieved)
                    {
                        ClearVotingByChairman();
                    }
                    else if (!StopHungVotingByOperator) //make sure this is a DB clear way
                    {
                        logger.Info("Stop voting by chairman......");
                        StopVoting(true, true);
                    }
                }
            }
            catch (Exception e)
            {
                // Failures here are logged as warnings, not errors, and are not rethrown.
                logger.Warn(e, e.Message);
            }
        }

        public void StartVotingByChairman()
        {
            try
            {
                lock (lock_ChairmanVoting)
                {
                    // With no active meeting the request is ignored before the status is read.
                    if (Data.ActiveMeetingId == 0) return; //for V2UT use case.
                    switch (VotingStatus)
                    {
                        // From Idle, the current voting agenda item is loaded again before the
                        // checks that start voting.
                        case VotingStatus.VotingIdle:
                            logger.Info("Start voting by chairman......");
                            CurrentVotingAgendaItem = Data.GetCurrentVotingAgendaItem();
                            StartVotingChecking();
                            break;
                        // A start while paused resumes the voting.
                        case VotingStatus.VotingPaused:
                            ResumeVotingByChairman();
                            break;
                        // A start after stopping restarts the voting.
                        case VotingStatus.VotingStopped:
                            RestartVotingByChairman();
                            break;
                        // From Retrieved, the old result is cleared first. CurrentVotingAgendaItem
                        // is not reloaded, so the same item is voted again.
                        case VotingStatus.VotingRetrieved:
                            ClearVotingResult();
                            StartVotingChecking();
                            break;
                        // A start while voting is already running has no effect, and neither has a
                        // start in any status not listed here.
                        case VotingStatus.VotingStarted:
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
            }
        }

        public void PauseVotingByChairman()
        {
            // Unlike start and stop, this takes no chairman lock and does not check the status
            // here.
            logger.Info("Pause voting by chairman");
            PauseVoting();
        }

        public void ResumeVotingByChairman()
        {
            // Same unlocked pattern as pause; ResumeVoting is also reached from
            // StartVotingByChairman when the status is Paused.
            logger.Info("Resume voting by Chairman");
            ResumeVoting();
        }

        public void ClearVotingByChairman()
        {
            // Also reached from StopVotingByChairman when voting is already stopped or retrieved.
            logger.Info("clear voting result by Chairman");
            ClearVotingResult();
        }

        public void RestartVotingByChairman()
        {
            // Also reached from StartVotingByChairman when voting is stopped.
            logger.Info("restart voting by Chairman");
            RestartVoting();
        }

        /// <summary>
        /// process the votes when voting button is pressed down.
        /// </summary>
        /// <param name="systemUnitId"></param>
        /// <param name="buttonNum"></param>
        /// <param name="delegateId"></param>
        /// <param name="voteForDelegateId"></param>
        public void VoteButtonPushDown(int systemUnitId, int buttonNum, int? delegateId = null, int? voteForDelegateId = null)
        {
            logger.Trace(String.Format("Vote button push down with buttonNum {0} on unit {1}", buttonNum, systemUnitId));
            // The status check, the adapter updates and the enqueue at the end all run under
            // _voteQueueLock, so presses are queued one at a time and in order.
            lock (_voteQueueLock)
            {
                switch (VotingStatus)
                {
                    // Presses in Idle, Initialized, Paused or Stopped are logged and dropped
                    // without being queued.
                    case VotingStatus.VotingIdle:
                        logger.Warn("No voting button actions allowed when voting is in Idle state");
                        return;
                    case VotingStatus.VotingInitialized:
                        logger.Warn("No voting button actions allowed when voting is in Initialized state");
                        return;
                    case VotingStatus.VotingPaused:
                        logger.Warn("No voting button actions allowed when voting is in Paused state");
                        return;
                    case VotingStatus.VotingPresentChecking:
                        // During presence checking only button 3 counts. It disables that unit's
                        // button and then the press is queued like a vote.
                        if (buttonNum == 3)
                        {
                            DisableButtonInPresenceChecking(systemUnitId);
                        }
                        else
                        {
                            return;
                        }
                        break;
                    // Statuses with no case in this switch leave it and still reach the enqueue.
                    case VotingStatus.VotingStarted: //Only this status should check if the cu can process 
                        //Check vote right
                        if (delegateId == null && voteForDelegateId == null)
                        {
                            // A unit press with no delegate ids is dropped when the unit adapter
                            // refuses it for this unit and button.
                            if (!VoteButtonControlAdapter.CanProcessEvent(systemUnitId, buttonNum)) return;
                            //reset the personal vote buttons
                            var changedButtons = VoteButtonControlAdapter.HandleButtons(systemUnitId, buttonNum, null);
                            // The buttons are updated before the LEDs, and both use only the
                            // changes the adapter returns.
                            _votePanelManagement.ControlVoteButtons(systemUnitId, changedButtons);
                            //Set the Leds
                            var changedLeds = VoteButtonControlAdapter.HandleLeds(systemUnitId, buttonNum, null);
                            _votePanelManagement.ControlVoteLeds(systemUnitId, changedLeds);
                        }
                        else
                        {
                            // When only delegateId is given, voteForDelegateId is null and
                            // GetValueOrDefault passes 0 to the delegate adapter.
                            if (!DelegateVoteControlAdapter.CanProcessEvent(voteForDelegateId.GetValueOrDefault(), buttonNum)) return;
                           
                            var changedButtons = DelegateVoteControlAdapter.HandleButtons(voteForDelegateId.GetValueOrDefault(),
                                buttonNum, null);
                         
                            // Delegate votes get no panel update. Instead the system receives the
                            // delegate id as a string, whether a correction is allowed, and the
                            // returned buttons cast to LED names.
                            Dealer.NotifyToSystem.SetVotingIndicationsForDelegate(new UnicosDelegateVotingIndications()
                                                                                      {
                                                                                          delegate_id = voteForDelegateId.ToString(),
                                                                                          can_vote = DelegateVoteControlAdapter.CanVoteCorrection,
                                                                                          highlighted_voting_buttons = changedButtons.Select(x => (UnicosVotingButtonLedName)x).ToArray(),
                                                                                      });
                        }
                        // An accepted press leaves the switch and is queued with both delegate ids
                        // as they were given.
                        break;
                    case VotingStatus.VotingStopped:
                        logger.Warn("No voting button actions allowed when voting is in Stopped state");
                        return;
                }
                //Checking sets vote validity
                _voteQueue.Enqueue(new Vote(systemUnitId, buttonNum, delegateId, voteForDelegateId));
            }
        }

        public void Handle(MeetingUserLogIn message)
        {
            // Quorum tracking is updated only while a quorum context exists.
            if (quorumCtx != null) quorumCtx.MeetingUserLoginOnSeat(message.Seat);

            //remove the badge during voting mode.
            if (CanNotifyBadgeEvent && !message.Seat.IsAuthorized)
            {
                // An unauthorized login during JoinOption All voting is reported to clients as a
                // badge insert, with the unit and the user id.
                Dealer.NotifyToClients.BadgeInsertedDuringVoting(message.Seat.MulticosUnitId, message.Seat.OnSeatMeetingUser.UserId);
            }

            //In order to keep CUs values  after a MfC restart, but only when  VS and SA are "online"
            if (CurrentVotingAgendaItem != null && VotingStatus == VotingStatus.VotingStarted)
            {
                // A user who logs in while voting has started is added as a participant of the
                // current item with the seat number.
                AddVoteParticipant(CurrentVotingAgendaItem.Id, message.Seat.OnSeatMeetingUser, message.Seat.Number);
            }
        }

        public void Handle(MeetingUserLogOut message)
        {
            // The quorum context is told about the logout before any badge handling.
            if (quorumCtx != null) quorumCtx.MeetingUserLogOutOnSeat(message.Seat);

            //remove the badge during voting mode.
            if (CanNotifyBadgeEvent && !message.Seat.IsAuthorized)
            {
                // Only the unit id is reported for the removal, because no user is tied to it
                // here.
                Dealer.NotifyToClients.BadgeRemovedDuringVoting(message.Seat.MulticosUnitId);
            }
        }

        private bool CanNotifyBadgeEvent
        {
            // Badge events are reported only for JoinOption All and only while voting is ongoing.
            get { return JoinOption == VoteJoinOption.All && IsVotingOngoing; }
        }

        public bool IsVotingIdle
        {
            // True only in VotingIdle; IsInVotingSession below is its negation.
            get { return VotingStatus == VotingStatus.VotingIdle; }
        }

        public ICollection<VotingAgendaItem> GetNonVotedVotingAgendaItems(int agendaId)
        {
            try
            {
                using (var db = new CoCoSEntities())
                {
                    // Items of the agenda whose VoteState is "new" in any letter case are
                    // returned, as a list filled before the context is disposed.
                    return
                        db.AgendaItemSet.OfType<VotingAgendaItem>().Where(
                            o => o.AgendaId == agendaId && o.VoteState.ToLower() == "new").ToList();
                }
            }
            catch (Exception e)
            {
                // Failures are logged and turn into the empty list below, the same as an agenda
                // with no such items.
                logger.Error(e, e.Message);
            }
            return new List<VotingAgendaItem>();
        }

        public ProcessorResult BundlingVotingItems(int srcVotingItemId, ICollection<int> tarVotingItemIds)
        {
            try
            {
                using (var db = new CoCoSEntities())
                {
                    // The source item is loaded with its full result graph, its per-user voting
                    // details and its outcome texts, so everything copied below is in memory.
                    var srcItem =
                        db.AgendaItemSet.OfType<VotingAgendaItem>().Include("VotingAgendaItemResult")
                            .Include("VotingAgendaItemResult.AuthorityAssigned")
                            .Include("VotingAgendaItemResult.Total")
                            .Include("VotingAgendaItemResult.Voted")
                            .Include("VotingAgendaItemResult.NotVoted")
                            .Include("VotingAgendaItemResult.VotingOptionVoteDetails")
                            .Include("VotingAgendaItemResult.VotingOptionVoteDetails.VotingWeight")
                            .Include("VotingAgendaItemResult.VotingOptionVoteDetails.VotingOption")
                            .Include("VotingAgendaItemResult.VotingResultOption")
                            .Include("VotingDetails")
                            .Include("VotingDetails.VotedOption")
                            .Include("VotingDetails.VoteUser")
                            .Include("Lang_outcomePasss")
                            .Include("Lang_outcomeHungs")
                            .Include("Lang_outcomeFails")
                            .SingleOrDefault(o => o.Id == srcVotingItemId);

                    // A missing source leaves the loop out, but SaveChanges still runs and Ok is
                    // returned.
                    if (srcItem != null)
                    {
                        // Target ids with no voting agenda item are skipped without an error.
                        foreach (var tarId in tarVotingItemIds)
                        {
                            var tarItem =
                                db.AgendaItemSet.OfType<VotingAgendaItem>().Include(o => o.VotingOptions).SingleOrDefault(
                                    o => o.Id == tarId);

                            if (tarItem != null)
                            {
                                // The target gets a new result object built from the source
                                // result.
                                tarItem.VotingAgendaItemResult = srcItem.VotingAgendaItemResult.ToNewObject();
                                // The result option is mapped to the target option with the same
                                // Index. It is null when the target has none, and SingleOrDefault
                                // throws when the target has two.
                                tarItem.VotingAgendaItemResult.VotingResultOption = tarItem.VotingOptions
                                    .SingleOrDefault(
                                        o => o.Index == srcItem.VotingAgendaItemResult.VotingResultOption.Index);

                                // Each option detail is recreated with Id 0 and its own weight
                                // copy, so new rows are added. For example, a source option with
                                // Index 2 and weight 10 gives the target's Index 2 option a detail
                                // with weight 10.
                                foreach (var srcVoVd in srcItem.VotingAgendaItemResult.VotingOptionVoteDetails)
                                {
                                    tarItem.VotingAgendaItemResult.VotingOptionVoteDetails.Add(
                                        new VotingOptionVoteDetail()
                                        {
                                            Id = 0,
                                            VotingWeight =
                                                new VotingWeight()
                                                {
                                                    Id = 0,
                                                    Count = srcVoVd.VotingWeight.Count,
                                                    Weight = srcVoVd.VotingWeight.Weight,
                                                },
                                            VotingOption = tarItem.VotingOptions.SingleOrDefault(o => o.Index == srcVoVd.VotingOption.Index),
                                        });
                                }

                                // Each per-user vote is copied onto the target with the same unit,
                                // authority data and VoteUser entity, and the voted option is
                                // mapped by Index.
                                foreach (var srcItemVotingDetail in srcItem.VotingDetails)
                                {
                                    VotingOption vo = null;
                                    // A vote with no option stays without one on the target.
                                    if (srcItemVotingDetail.VotedOption != null)
                                    {
                                        vo = tarItem.VotingOptions.SingleOrDefault(
                                            o => o.Index == srcItemVotingDetail.VotedOption.Index);
                                    }
                                    tarItem.VotingDetails.Add(new VotingDetail()
                                    {
                                        Id = 0,
                                        SystemUnitId = srcItemVotingDetail.SystemUnitId,
                                        IsAuthorityVote = srcItemVotingDetail.IsAuthorityVote,
                                        AuthorityByUserId = srcItemVotingDetail.AuthorityByUserId,
                                        VotingAgendaItem = tarItem,
                                        VotedOption = vo,
                                        VoteUser = srcItemVotingDetail.VoteUser,
                                    });
                                }

                                //VotingAgendaItem.VoteState needs to be updated for TAs states problems
                                tarItem.VoteState = "Ended";
                                // Start and end time are both set to now, because no voting ran on
                                // the target.
                                tarItem.VotingStartTime = DateTime.Now;
                                tarItem.VotingEndTime = DateTime.Now;
                            }

                        }


                    }
                    // A single SaveChanges call writes every target, so a failure writes none of
                    // them and ExecutionError is returned.
                    db.SaveChanges();
                }

                // Ok is returned even when no source or target was found.
                return new ProcessorResult
                {
                    State = ProcessorState.Ok,
                };
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);

                // Any exception, including one from SaveChanges, gives ExecutionError.
                return new ProcessorResult
                {
                    State = ProcessorState.ExecutionError,
                };
            }
        }

        public bool IsInVotingSession()
        {
            // Stopped and Retrieved still count as in session; only Idle does not.
            return (VotingStatus != VotingStatus.VotingIdle);
        }

        public bool IsVoteButtonUsed(int buttonIndex)
        {
            // True when any option of the current voting uses this button as its choice.
            return VotingOptions.Any(x => x.OptionChoice == buttonIndex);
        }

        //When doing unanimous Voting
        public ProcessorResult DoUnanimousVoting(int votingAgendaId, int votingOptionId)
        {
            try
            {
                // Every joined user is copied into VoteChoiceDic with the same chosen option, so
                // all of them vote alike.
                foreach (var userInfo in AllJoinVotingUserInfo)
                {
                    // The stored choice is votingOptionId + 1, for example option id 0 becomes
                    // choice 1. Add may throw if the user is already in VoteChoiceDic, and the
                    // whole call then returns ExecutionError.
                    VoteChoiceDic.Add(new UserInfo
                    {
                        Name = userInfo.Name,
                        ID = userInfo.ID,
                        MeetingDelegateId = userInfo.MeetingDelegateId,
                        VotingRight = userInfo.VotingRight,
                        Weight = userInfo.Weight,
                        SystemUnitId = userInfo.SystemUnitId,
                        IsAuthorityVote = userInfo.IsAuthorityVote,
                        Type = userInfo.Type,
                        AuthorizedUserId = userInfo.AuthorizedUserId
                    }, new[] { votingOptionId + 1 });
                }
                // CurrentVotingAgendaItem must be set and must have SeeIndividualVoteResultOption,
                // or the cast throws and ExecutionError is returned.
                Dealer.NotifyToClients.FeedbackMultipleVoteStates(VoteChoiceDic.ToDictionary(),
                    (SeeVotingIndividualResults)CurrentVotingAgendaItem.SeeIndividualVoteResultOption,
                    VotingOptions);
                // The summary is rebuilt from VoteChoiceDic and sent before the voting is stopped.
                UpdateVotingResultSummaryCache();
                NotifyVotingResult();
                // The stop runs last, after every vote is recorded and the result is sent.
                StopVoting(true, true);
                return new ProcessorResult(ProcessorState.Ok);
            }
            catch (Exception e)
            {
                // Any failure is logged and leads to ExecutionError below. VoteChoiceDic keeps the
                // entries added before the failure.
                logger.Error(e);
            }
            return new ProcessorResult(ProcessorState.ExecutionError);
        }

        public VotingAgendaItemResult GetVotingAgendaItemResult(int id)
        {
            // For the item being voted on now, the live result is generated instead of the stored
            // one.
            if (IsVotingOngoing && CurrentVotingAgendaItem != null && CurrentVotingAgendaItem.Id == id)
            {
                return GenerateVotingResult();
            }

            // Other items are read from the database. Missing data throws ApplicationException,
            // which this method does not catch.
            using (var db = new CoCoSEntities())
            {
                var viai = db.AgendaItemSet.OfType<VotingAgendaItem>().SingleOrDefault(o => o.Id == id);
                if (viai == null)
                {
                    throw new ApplicationException(string.Format("no voting agenda item {0} found", id));
                }
                // Each related row is loaded explicitly, so the result is complete before the
                // context is disposed.
                viai.VotingAgendaItemResultReference.Load();
                if (viai.VotingAgendaItemResult == null)
                {
                    throw new ApplicationException(string.Format("no voting result found of voting agenda item {0}", id));
                }
                viai.VotingAgendaItemResult.VotingResultOptionReference.Load();
                viai.VotingAgendaItemResult.TotalReference.Load();
                viai.VotingAgendaItemResult.NotVotedReference.Load();
                viai.VotingAgendaItemResult.VotedReference.Load();

                viai.VotingAgendaItemResult.VotingOptionVoteDetails.Load();

                viai.VotingAgendaItemResult.VotingResultOptionReference.Load();
                viai.VotingAgendaItemResult.AuthorityAssignedReference.Load();

                // For each option detail, its option and its weight are loaded so
                // GenerateVotingResult can read them.
                foreach (var votingOptionVoteDetail in viai.VotingAgendaItemResult.VotingOptionVoteDetails)
                {
                    votingOptionVoteDetail.VotingOptionReference.Load();
                    votingOptionVoteDetail.VotingWeightReference.Load();
                }

                // The generated result is built from the loaded item and its stored result, not
                // from the live voting state.
                return GenerateVotingResult(viai, viai.VotingAgendaItemResult);
            }
        }
    }
}
