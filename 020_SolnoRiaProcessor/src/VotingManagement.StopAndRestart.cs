/*
 * Controls a running vote: pausing, resuming, stopping, restarting, the two ways of rebuilding a
 * hung vote, and adding delegates, their authorities and authority-badge holders to the set of
 * joined voters. The pause, stop and restart methods first check CurrentVotingAgendaItem and
 * VotingStatus, and they return silently when the transition does not apply. Each of them catches
 * and logs its own exceptions. Joined voters, joined units, recorded choices and registered
 * authority delegates are shared state that is mostly changed under VotingChoiceDicLock, while
 * _voteQueueLock is held while _voteQueue is drained before a pause or stop takes effect. Most
 * changes to voters end by refreshing the summary cache and notifying the result, and panels and
 * clients learn of changes through _votePanelManagement and Dealer.
 */
using Caliburn.Micro;
using SolnoRia;
using SolnoRia.DataAccess;
using SolnoRia.Processor.InternalEventShared.MeetingEvents;
using SolnoRia.Processor.VotingProcessor;
using SolnoRia.Processor.VotingProcessor.Cache;
using SolnoRia.Processor.VotingProcessor.Model;
using SolnoRia.Processor.VotingProcessor.VotePanelManagementNs;
using SolnoRia.Processor.VotingProcessor.VotingQuorum;
using NLog;
using ServerShared;
using ServerShared.UniCosPlugin.VotingControl;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UserInfo = SolnoRia.UserInfo;

namespace SolnoRia.Processor
{
    public partial class VotingManagement : IHandle<MeetingUserLogIn>, IHandle<MeetingUserLogOut>,
        IHandle<MeetingUserUnjoined>, IHandle<MeetingUserJoined>
    {
        #region Voting Control

        /// <summary>
        /// Pauses a running vote. Does nothing while the operator is stopping a hung vote, when
        /// there is no agenda item, or when the vote is not in VotingStarted.
        /// </summary>
        public void PauseVoting()
        {
            // While the operator is stopping a hung vote, pause requests are ignored so they do
            // not interfere with that stop.
            if (StopHungVotingByOperator)
            {
                return;
            }

            if (CurrentVotingAgendaItem == null)
            {
                return;
            }

            if (VotingStatus != VotingStatus.VotingStarted)
            {
                return;
            }

            try
            {
                // The timer is paused before the queue lock is taken. While the queue drains, the
                // timer is already paused.
                SetVotingTimerStatus(SetVotingStatus.VotingPause);

                // The queue lock is held through both the drain and the unit and status change, so
                // the lock serialises this section with StopVoting.
                lock (_voteQueueLock)
                {
                    // The loop sleeps in 200 ms steps until _voteQueue is empty. At least one
                    // sleep always happens, even when the queue was already empty on entry.
                    do
                    {
                        Thread.Sleep(200);
                    }
                    while (!_voteQueue.IsEmpty);

                    // Only after the queue is empty are the units told to pause and the status
                    // moved to VotingPaused.
                    _votePanelManagement.ControlUnit(SetVotingStatus.VotingPause);
                    VotingStatusChanged(VotingStatus.VotingPaused);

                    logger.Info("Pause voting.......");
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Pause Voting occurs ");
            }
        }

        /// <summary>
        /// Resumes only from VotingPaused. The status is set back to VotingStarted before the timer
        /// and units resume, and the voting screen is then shown again without forcing an update.
        /// </summary>
        public void ResumeVoting()
        {

            if (CurrentVotingAgendaItem == null)
            {
                return;
            }

            if (VotingStatus != VotingStatus.VotingPaused)
            {
                return;
            }

            try
            {
                // The status goes back to VotingStarted first. Anything reacting to the status
                // change sees a running vote before the timer and units resume.
                VotingStatusChanged(VotingStatus.VotingStarted);

                SetVotingTimerStatus(SetVotingStatus.VotingResume);

                _votePanelManagement.ControlUnit(SetVotingStatus.VotingResume);

                // This is the same screen call that the restart paths use to bring the voting
                // screen back after the pause.
                Dealer.ScreenManagement.SetScreen(false, true, true,
                    CoConScreen.Voting, new VotingControl());

                logger.Info("Resume voting......");

            }
            catch (Exception ex)
            {
                logger.Error(ex, "Resume Voting occurs ");
            }
        }


        /// <summary>
        /// Ends a vote that is VotingStarted or VotingPaused. When isResultNecessary is true, it
        /// waits for queued votes to drain and computes the result, passing verifyQuorum through to
        /// GetVotingResult. When isResultNecessary is false, it only stops the units and the timer,
        /// and no result is computed. In both cases every authorized meeting user has its authority
        /// cleared afterwards.
        /// </summary>
        public void StopVoting(bool verifyQuorum, bool isResultNecessary)
        {
            logger.Info("Stop voting Start......");

            if (CurrentVotingAgendaItem == null)
            {
                return;
            }

            if (VotingStatus != VotingStatus.VotingStarted && VotingStatus != VotingStatus.VotingPaused)
            {
                return;
            }

            try
            {
                // The timeout signal is raised before the queue lock is taken, outside any lock.
                SendVotesTimeOutObject.Set();

                lock (_voteQueueLock)
                {
                    // For a unanimous vote, the units are not stopped and the indications are not
                    // cleared here. Only the timer below is stopped.
                    if(!IsUnanimousVoting)
                    {
                        _votePanelManagement.ControlUnit(SetVotingStatus.VotingStop);
                        SetVotingIndications(false);
                    }

                    SetVotingTimerStatus(SetVotingStatus.VotingStop);
                    logger.Info("SetVotingTimerStatus Voting Stop");

                    if (isResultNecessary)
                    {
                        // This is the same 200 ms drain loop as in PauseVoting. The result must
                        // not be read while votes are still waiting in _voteQueue.
                        do
                        {
                            logger.Debug("Waiting for complete to handle voting queue");
                            Thread.Sleep(200);
                        }
                        while (!_voteQueue.IsEmpty);

                        // VotingChoiceDicLock is taken inside _voteQueueLock. Other code that
                        // holds both locks keeps this order.
                        lock (VotingChoiceDicLock)
                        {
                            logger.Info("Handled all the vote queue, and get started to get voting result");
                            // The result is computed from a copy of the current agenda item, not
                            // from the live instance.
                            GetVotingResult(CurrentVotingAgendaItem.CopyThisInstance(), verifyQuorum);
                        }
                    }
                }

                // This runs outside both locks, and it runs whether or not a result was computed.
                foreach (var meetingUser in Dealer.LoginData.AuthorizedMeetingUsersInMeeting)
                    meetingUser.SetAuthority(null);

                logger.Info("Stop voting End......");
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Stop Voting occurs ");
            }
        }

        /// <summary>
        /// From VotingStarted or VotingPaused, this first moves the vote into VotingStopped
        /// and stops the units. From VotingStopped, it only clears results and restarts
        /// checking. Every status that passes the first two checks ends with a restart of the
        /// timer.
        /// </summary>
        public void RestartVoting()
        {
            if (StopHungVotingByOperator)
            {
                return;
            }

            if (CurrentVotingAgendaItem == null)
            {
                return;
            }

            try
            {
                // From a running or paused vote, the vote is stopped and its results are cleared
                // before checking starts again.
                if (VotingStatus == VotingStatus.VotingStarted || VotingStatus == VotingStatus.VotingPaused)
                {
                    SendVotesTimeOutObject.Set();

                    // The status changes to VotingStopped before the throttle stops and
                    // the units are told to stop. The 200 ms sleep lets this settle before the
                    // panels are switched off.
                    VotingStatus = VotingStatus.VotingStopped;

                    // The throttle is stopped before the 200 ms wait and before the panels are
                    // switched off.
                    StopVotingResultUpdateThrottle();

                    Thread.Sleep(200);
                    _votePanelManagement.ControlUnit(SetVotingStatus.VotingStop);
                    SetVotingIndications(false);
                    // Clients are told the vote stopped, together with the template
                    // title of the current item.
                    Dealer.NotifyToClients.VotingStatusChanged(VotingStatus.VotingStopped,
                        CurrentVotingAgendaItem.VotingTemplateTitle);

                    // Results are cleared only after clients have been told about VotingStopped.
                    ClearVotingResult();

                    // StartVotingChecking begins a fresh checking round after the old results have
                    // been cleared.
                    StartVotingChecking();
                }
                else if (VotingStatus == VotingStatus.VotingStopped)
                {
                    // A vote that is already stopped skips the unit and client notifications,
                    // because these were sent when it stopped.
                    ClearVotingResult();

                    StartVotingChecking();
                }

                // For any other status, such as VotingIdle, neither branch runs, and only this
                // timer restart and the log line happen.
                SetVotingTimerStatus(SetVotingStatus.VotingRestart);

                logger.Info("Restart Voting......");
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Restart Voting occur ");
            }
        }

        /// <summary>
        /// Passes the request straight on to the panel management, with no status or agenda checks.
        /// </summary>
        public void StopPresentChecking()
        {
            _votePanelManagement.StopPresentChecking();
        }

        /// <summary>
        /// Writes under lock_PresentCount, so readers that take the same lock see a whole value.
        /// </summary>
        public void SetPresentCount(int count)
        {
            lock(lock_PresentCount)
            {
                PresentCount = count;
            }
        }

        /// <summary>
        /// The presence-checking count comes from the quorum context, not from PresentCount.
        /// </summary>
        public int GetPresenceCheckingCount()
        {
            return quorumCtx.GetQuorumPresenceChecking();
        }

        /// <summary>
        /// Throws away every choice, joined unit and joined user, then builds the vote again from
        /// scratch. Allowed from VotingStarted, VotingPaused or VotingStopped.
        /// </summary>
        public void RestartVotingForHungVoting()
        {
            // Also callable while the operator stops a hung vote, because StopHungVotingByOperator
            // is not checked here.
            if (CurrentVotingAgendaItem == null)
            {
                return;
            }

            if (VotingStatus != VotingStatus.VotingStarted && VotingStatus != VotingStatus.VotingStopped && VotingStatus != VotingStatus.VotingPaused)
            {
                return;
            }

            try
            {
                // The status goes to VotingIdle before the collections are cleared. Only then does it
                // go through VotingPresentChecking to VotingStarted.
                VotingStatusChanged(VotingStatus.VotingIdle);
                // VoteChoiceDic, AllJoinVotingUnits and AllJoinVotingUserInfo are cleared here
                // without taking VotingChoiceDicLock.
                VoteChoiceDic.Clear();
                AllJoinVotingUnits.Clear();
                AllJoinVotingUserInfo.Clear();
                ClearVotingDetails();
                InitVotingSummaryCache();
                // Effective authorities for the active meeting are looked up before
                // InitAllJoinVotingUserInfo rebuilds the voter list.
                Dealer.AuthorityManager.FindEffectiveAuthorities(Dealer.Data.ActiveMeetingId);
                InitAllJoinVotingUserInfo();
                // All seat and delegate indications are cleared before SetVotingRights and
                // SetVotingIndications(true) set them again for the rebuilt list.
                Dealer.NotifyToSystem.ClearVotingIndicationsForAllSeatsAndDelegates();
                SetVotingRights();
                SetVotingIndications(true);
                // Clients receive only the voters that hold a voting right.
                Dealer.NotifyToClients.ReponseVoteUsers(AllJoinVotingUserInfoWithVotingRight);
                // VotingPresentChecking and then VotingStarted are sent with a short pause between them,
                // so receivers see both transitions in order.
                VotingStatusChanged(VotingStatus.VotingPresentChecking);
                Thread.Sleep(200);
                VotingStatusChanged(VotingStatus.VotingStarted);
                // The button and delegate adapters are restarted with the rebuilt user list, after
                // the status has reached VotingStarted.
                VoteButtonControlAdapter.Start(CurrentVotingAgendaItem, AllJoinVotingUserInfo);
                DelegateVoteControlAdapter.Start(CurrentVotingAgendaItem, AllJoinVotingUserInfo);
                HandleVoteEventToClient();
                // Stopping and then starting restarts the result-update throttle from a clean
                // state.
                StopVotingResultUpdateThrottle();
                StartVotingResultUpdateThrottle();
                // A 100 ms pause comes before the units are told to start.
                Thread.Sleep(100);
                _votePanelManagement.ControlUnit(SetVotingStatus.VotingStart);
                Dealer.ScreenManagement.SetScreen(false, true, true,
                    CoConScreen.Voting, new VotingControl());
                // Unlike RestartVotingForChairman, this path also restarts the timer.
                SetVotingTimerStatus(SetVotingStatus.VotingRestart);

                logger.Info("restart voting......");
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Resumes a hung vote without discarding anything. The current VotingDetails and the
        /// correction flag (false when null) go to the panel management, and then the summary cache
        /// is refreshed and the result is sent out again. It uses the same status guard as the
        /// hung-vote restart.
        /// </summary>
        internal void KeepOnVotingForHungVoting()
        {
            try
            {
                if (CurrentVotingAgendaItem == null)
                {
                    return;
                }

                if (VotingStatus != VotingStatus.VotingStarted && VotingStatus != VotingStatus.VotingStopped && VotingStatus != VotingStatus.VotingPaused)
                {
                    return;
                }

                _votePanelManagement.KeepOnVotingForHungVoting(VotingDetails, CurrentVotingAgendaItem.IsCorrection.GetValueOrDefault());
                UpdateVotingResultSummaryCache();

                NotifyVotingResult();

                logger.Info("Keep on voting......");
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds the vote in the same order as RestartVotingForHungVoting, with these
        /// differences: InitAllJoinVotingUserInfo receives true, the voter list is not sent to
        /// clients, the pause between VotingPresentChecking and VotingStarted is 100 ms, there is
        /// no pause before the units start, and the timer is not restarted.
        /// </summary>
        private void RestartVotingForChairman()
        {
            try
            {
                if (CurrentVotingAgendaItem == null)
                {
                    return;
                }

                if (VotingStatus != VotingStatus.VotingStarted && VotingStatus != VotingStatus.VotingStopped && VotingStatus != VotingStatus.VotingPaused)
                {
                    return;
                }

                VotingStatusChanged(VotingStatus.VotingIdle);
                VoteChoiceDic.Clear();
                AllJoinVotingUnits.Clear();
                AllJoinVotingUserInfo.Clear();
                ClearVotingDetails();
                InitVotingSummaryCache();
                Dealer.AuthorityManager.FindEffectiveAuthorities(Dealer.Data.ActiveMeetingId);
                InitAllJoinVotingUserInfo(true);
                Dealer.NotifyToSystem.ClearVotingIndicationsForAllSeatsAndDelegates();
                SetVotingRights();
                SetVotingIndications(true);
                VotingStatusChanged(VotingStatus.VotingPresentChecking);
                Thread.Sleep(100);
                VotingStatusChanged(VotingStatus.VotingStarted);
                VoteButtonControlAdapter.Start(CurrentVotingAgendaItem, AllJoinVotingUserInfo);
                DelegateVoteControlAdapter.Start(CurrentVotingAgendaItem, AllJoinVotingUserInfo);
                HandleVoteEventToClient();
                StopVotingResultUpdateThrottle();
                StartVotingResultUpdateThrottle();
                _votePanelManagement.ControlUnit(SetVotingStatus.VotingStart);
                Dealer.ScreenManagement.SetScreen(false, true, true,
                    CoConScreen.Voting, new VotingControl());

            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        #endregion

        #region Delegate Management

        /// <summary>
        /// Joins a delegate who logs in at unit systemUnitId, and behaves differently for each
        /// JoinOption. For All, an existing seat entry is only renamed. For AllocatedSeat, only a
        /// badge holder with a voting right who is already listed is mapped to the unit. For any
        /// other option, new entries are created for the delegate and the authorities they hold.
        /// Errors are logged and not rethrown.
        /// </summary>
        public void AddDelegateToVoting(int systemUnitId, MeetingUser meetingUser)
        {
            try
            {
                // With JoinOption All, entries are keyed by unit. The first entry on this unit
                // takes the user's id and name, and no entry is ever added here.
                if (JoinOption == VoteJoinOption.All)
                {
                    lock (VotingChoiceDicLock)
                    {
                        // In this branch meetingUser is not checked for null, so it is read only
                        // once a matching seat entry exists.
                        var existUser = AllJoinVotingUserInfo.FirstOrDefault(o => o.SystemUnitId == systemUnitId);
                        if (existUser != null)
                        {
                            existUser.ID = meetingUser.UserId;
                            existUser.Name = meetingUser.User.FullName;

                            SetVotingRights();
                        }
                    }

                    return;
                }

                if (JoinOption == VoteJoinOption.AllocatedSeat)
                {
                    // Each condition must hold: a user with a badge number, a known voting-right
                    // value, and that value true. Otherwise nothing changes.
                    if (meetingUser != null && meetingUser.User != null && meetingUser.User.BadgeNumber != null)
                    {
                        if (meetingUser.User.HaveVotingRight != null)
                        {
                            if (meetingUser.User.HaveVotingRight.Value)
                            {
                                UserInfo existUser;

                                lock (VotingChoiceDicLock)
                                {
                                    existUser = AllJoinVotingUserInfo.FirstOrDefault(y => y.ID == meetingUser.UserId);
                                }

                                // An AllocatedSeat user not already on the list is not added.
                                if (existUser != null)
                                {
                                    FindMeetingUserInVoting(meetingUser.User, existUser, systemUnitId);
                                }
                            }
                        }
                    }

                    return;
                }


                // Any other JoinOption: a null meetingUser or a null user makes this method do
                // nothing.
                if (meetingUser != null && meetingUser.User != null)
                {
                    var votingUserInfos = new List<UserInfo>();

                    UserInfo existUser;

                    lock (VotingChoiceDicLock)
                    {
                        existUser = AllJoinVotingUserInfo.FirstOrDefault(y => y.ID == meetingUser.UserId);
                    }

                    // A user already on the list gets no new entries. Only the panel handling
                    // below runs for them.
                    if (existUser == null)
                    {
                        // A missing voting right counts as false and a missing weight counts as 1.
                        // For example, a user with weight null and two valid authorities yields
                        // three entries of weight 1 each.
                        votingUserInfos.Add(new UserInfo()
                        {
                            Name = meetingUser.User.FullName,
                            ID = meetingUser.User.Id,
                            MeetingDelegateId = meetingUser.Id,
                            IsAuthorityVote = false,
                            VotingRight = meetingUser.User.HaveVotingRight ?? default,
                            Weight = meetingUser.User.VotingWeight ?? 1,
                            SystemUnitId = systemUnitId
                        });

                        // The authorities are built with the same systemUnitId, so they vote from
                        // the delegate's unit.
                        var authoritiesOfCurrentUser = FetchAuthorities(meetingUser.UserId, systemUnitId);
                        foreach (var item in authoritiesOfCurrentUser)
                            votingUserInfos.Add(item);

                        lock (VotingChoiceDicLock)
                        {
                            // A unit joins only when it is in the current unit cache and can vote.
                            // This branch does not check whether the unit is already in
                            // AllJoinVotingUnits.
                            var unit = Data.Rooms.CurrentUnitCache.FirstOrDefault(
                                y => y.SystemUnitId == systemUnitId && y.CanVoteCapability);
                            if (unit != null)
                                AllJoinVotingUnits.Add(unit);

                            AllJoinVotingUserInfo.AddRange(votingUserInfos);

                            // Entries with ID 0 get no delegate adapter registration and no
                            // delegate indications.
                            foreach (var item in votingUserInfos.Where(x => x.ID != 0))
                            {
                                DelegateVoteControlAdapter.Add(item.MeetingDelegateId);
                                Dealer.NotifyToSystem.SetVotingIndicationsForDelegate(new UnicosDelegateVotingIndications
                                {
                                    delegate_id = item.MeetingDelegateId.ToString(),
                                    can_vote = item.VotingRight,
                                    highlighted_voting_buttons = new UnicosVotingButtonLedName[]{ }
                                });
                            }

                            // Voting rights, the summary cache and the result notification are all
                            // refreshed inside the same lock as the list change.
                            SetVotingRights();

                            UpdateVotingResultSummaryCache();
                            NotifyVotingResult();
                        }

                        // Clients are told about each new entry after the lock has been released.
                        foreach (var item in votingUserInfos)
                        {
                            Dealer.NotifyToClients.ReponseTempVoteUser(item);
                            logger.Info("Add new user: " + item.Name);
                        }
                    }

                    // Users without a voting right get their buttons set to Off. A new voting
                    // user gets a fresh panel. A known voting user gets the previous choice
                    // restored on the panel.
                    if (meetingUser.User.HaveVotingRight.GetValueOrDefault())
                    {
                        if (existUser == null)
                        {
                            _votePanelManagement.ResetUnitVotePanel(systemUnitId, VoteButtonState.Off, LedBlink.Blink, LedBlink.Off, true);
                        }
                        else
                        {
                            FindMeetingUserInVoting(meetingUser.User, existUser, systemUnitId);
                        }
                    }
                    else
                    {
                        _votePanelManagement.ResetUnitVoteBtns(systemUnitId, VoteButtonState.Off);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Fetch authority meetings that delegate has log in. If the authority doesn't log in meeting,
        /// it won't be counted into voting result.
        /// </summary>
        /// <param name="delegateId"></param>
        /// <param name="systemUnitId"></param>
        /// <returns></returns>
        private List<UserInfo> FetchAuthorities(int delegateId, int systemUnitId)
        {
            var authorities = new List<UserInfo>();

            // Authorities registered by authority badge are excluded here. Those are joined
            // through ApplyAuthorityBadgeInIntoVoting instead.
            var authoritiesOfDelegates = Dealer.AuthorityManager
                .GetAuthoritiesByDelegateTo(delegateId)
                .Where(x => x.Type != AuthorityRegistrationType.PreRegistrationViaAuthorityBadge);

            foreach (var item in authoritiesOfDelegates)
            {
                // An authority is skipped only when it is effective neither by time period nor for
                // the active meeting. When either check passes, the authority is kept.
                if (!Dealer.AuthorityManager.IsTimePeriodEffective(item) && !Dealer.AuthorityManager.IsMeetingEffective(item, Data.ActiveMeetingId))
                {
                    continue;
                }

                // The delegate receiving the authority must be logged in. This lookup does not
                // depend on the loop item.
                var meetingUser = Dealer.LoginData.GetMeetingUserByDelegateId(delegateId);
                if (meetingUser == null)
                {
                    continue;
                }

                // The earner must also be logged in, or the authority is left out of the vote.
                var earner = Dealer.LoginData.GetMeetingUserByDelegateId(item.FromDelegateId);
                if (earner == null)
                {
                    continue;
                }

                authorities.Add(new UserInfo()
                {
                    Name = earner.User.AuthorityFullName,
                    ID = earner.UserId,
                    MeetingDelegateId = earner.Id,
                    IsAuthorityVote = true,
                    Type = item.Type,
                    AuthorizedUserId = delegateId,
                    AuthorizedMeetingDelegateId = meetingUser.Id,
                    VotingRight = earner.User.HaveVotingRight ?? default,
                    Weight = earner.User.VotingWeight ?? 1,
                    SystemUnitId = systemUnitId
                });
            }

            return authorities;
        }

        /// <summary>
        /// Find current meeting has the user in voting list
        /// </summary>
        /// <param name="badgeUser">user info: exist user(with badge)</param>
        /// <param name="existUser">exist user who has no badge in meeting, when badge in, userInfo is on the lsit.</param>
        /// <param name="systemUnitId">login unit id</param>
        private void FindMeetingUserInVoting(User badgeUser, UserInfo existUser, int systemUnitId)
        {
            // Authorities held by the badge user (badge-registered ones excluded) move to this
            // unit, and clients are updated for each one.
            lock (VotingChoiceDicLock)
            {
                foreach (var item in AllJoinVotingUserInfo
                    .Where(x => x.IsAuthorityVote && x.Type != AuthorityRegistrationType.PreRegistrationViaAuthorityBadge && x.AuthorizedUserId == badgeUser.Id))
                {
                    item.SystemUnitId = systemUnitId;

                    Dealer.NotifyToClients.ReponseTempVoteUser(item);
                }
            }

            // The existing entry becomes a direct vote of the badge user on this unit, and its
            // authority links are cleared.
            existUser.IsAuthorityVote = false;
            existUser.Name = badgeUser.FullName;
            existUser.AuthorizedUserId = null;
            existUser.AuthorizedMeetingDelegateId = null;
            existUser.SystemUnitId = systemUnitId;
            Dealer.NotifyToClients.ReponseTempVoteUser(existUser);

            List<UserInfo> deleteSeatUsers;

            // update cache & notify the voting result when a user is removed from voting
            lock (VotingChoiceDicLock)
            {
                // Seat placeholders with ID 0 on this unit are dropped, now that a real user
                // occupies the seat.
                deleteSeatUsers = AllJoinVotingUserInfo
                    .Where(y => y.SystemUnitId == systemUnitId && y.ID == 0)
                    .ToList();

                foreach (var item in deleteSeatUsers)
                    AllJoinVotingUserInfo.Remove(item);

                // The summary is refreshed under the same lock as the removal, so it never counts
                // the removed placeholders.
                UpdateVotingResultSummaryCache();
                NotifyVotingResult();
            }

            // notify clients when a user is removed from voting
            foreach (var item in deleteSeatUsers)
            {
                Dealer.NotifyToClients.RemoveVoteUser(item);
                logger.Info("delete seat userInfo: " + item.Name);
            }


            lock (VotingChoiceDicLock)
            {
                // The unit is added only if no joined unit already has this SystemUnitId, and only
                // when the cache has it as vote-capable.
                if (AllJoinVotingUnits.All(s => s.SystemUnitId != systemUnitId))
                {
                    var unit = Data.Rooms.CurrentUnitCache.FirstOrDefault(
                        y => y.SystemUnitId == systemUnitId && y.CanVoteCapability);
                    if (unit != null)
                        AllJoinVotingUnits.Add(unit);
                }
            }

            // When the user already voted, their stored choice is replayed onto the unit's buttons
            // and LEDs. Otherwise the panel is reset to a fresh state.
            if (VoteChoiceDicContainsUser(existUser))
            {
                _votePanelManagement.ControlVoteButtons(systemUnitId,
                    VoteButtonControlAdapter.RetrieveButtons(GetVoteChoiceByUser(existUser)));
                _votePanelManagement.ControlVoteLeds(systemUnitId,
                    VoteButtonControlAdapter.RetrieveLeds(GetVoteChoiceByUser(existUser)));
            }
            else
            {
                _votePanelManagement.ResetUnitVotePanel(systemUnitId, VoteButtonState.Off, LedBlink.Blink, LedBlink.Off, true);
            }
        }

        #endregion

        #region Delegate Authority Voting

        /// <summary>
        /// Joins a user entering with an authority badge. The entry links to
        /// VoteAuthority.AuthorityToDelegateId and, when that delegate is logged in, to their
        /// meeting delegate id, which is otherwise null.
        /// </summary>
        public void ApplyAuthorityBadgeInIntoVoting(MeetingUser meetingUser, int systemUnitId)
        {
            // This is the logged-in meeting user of the delegate the authority points to, or null
            // when that delegate is not logged in.
            var isAssigner = Dealer.LoginData.GetMeetingUserByDelegateId(meetingUser.VoteAuthority.AuthorityToDelegateId);

            ApplyAuthorityBadgeInIntoVoting(
                meetingUser.UserId, 
                systemUnitId,
                new UserInfo()
                {
                    ID = meetingUser.UserId,
                    MeetingDelegateId = meetingUser.Id,
                    AuthorizedUserId = meetingUser.VoteAuthority.AuthorityToDelegateId,
                    AuthorizedMeetingDelegateId = isAssigner?.Id,
                    IsAuthorityVote = true,
                    Type = AuthorityRegistrationType.PreRegistrationViaAuthorityBadge,
                    Name = meetingUser.User.AuthorityFullName,
                    SystemUnitId = systemUnitId,
                    VotingRight = meetingUser.User.HaveVotingRight ?? default,
                    Weight = meetingUser.User.VotingWeight ?? 1
                });
        }

        /// <summary>
        /// This is the same as the method above, but the entry carries no link to an authorized
        /// delegate.
        /// </summary>
        public void ApplyAuthorityBadgeIntoVoting(MeetingUser meetingUser, int systemUnitId)
        {
            ApplyAuthorityBadgeInIntoVoting(
                meetingUser.UserId,
                systemUnitId,
                new UserInfo()
                {
                    ID = meetingUser.UserId,
                    MeetingDelegateId = meetingUser.Id,
                    AuthorizedUserId = null,
                    AuthorizedMeetingDelegateId = null,
                    IsAuthorityVote = true,
                    Type = AuthorityRegistrationType.PreRegistrationViaAuthorityBadge,
                    Name = meetingUser.User.AuthorityFullName,
                    SystemUnitId = systemUnitId,
                    VotingRight = meetingUser.User.HaveVotingRight ?? default,
                    Weight = meetingUser.User.VotingWeight ?? 1
                });
        }

        /// <summary>
        /// Does nothing for JoinOption All. If delegateId is already listed, that entry takes over
        /// the badge entry's fields (its ID stays the same) and the panel is restored. Otherwise
        /// the badge entry and the delegate's fetched authorities are added and the panel is reset.
        /// In both cases the id is recorded in _registeredAuthorityDelegates, and errors are logged
        /// only at Trace level.
        /// </summary>
        private void ApplyAuthorityBadgeInIntoVoting(int delegateId, int systemUnitId, UserInfo voteUserInfo)
        {
            try
            {
                if (JoinOption == VoteJoinOption.All)
                {
                    return;
                }

                // This lookup reads AllJoinVotingUserInfo without taking VotingChoiceDicLock.
                var existUser = AllJoinVotingUserInfo.FirstOrDefault(y => y.ID == delegateId);
                if (existUser != null)
                {
                    existUser.MeetingDelegateId = voteUserInfo.MeetingDelegateId;
                    existUser.AuthorizedUserId = voteUserInfo.AuthorizedUserId;
                    existUser.AuthorizedMeetingDelegateId = voteUserInfo.AuthorizedMeetingDelegateId;
                    existUser.IsAuthorityVote = voteUserInfo.IsAuthorityVote;
                    existUser.Type = voteUserInfo.Type;
                    existUser.Name = voteUserInfo.Name;
                    existUser.VotingRight = voteUserInfo.VotingRight;
                    existUser.Weight = voteUserInfo.Weight;
                    existUser.SystemUnitId = systemUnitId;

                    lock (VotingChoiceDicLock)
                    {
                        // The Contains check keeps each id at most once in
                        // _registeredAuthorityDelegates.
                        if (!_registeredAuthorityDelegates.Contains(voteUserInfo.ID))
                        {
                            _registeredAuthorityDelegates.Add(voteUserInfo.ID);
                        }

                        UpdateVotingResultSummaryCache();
                        NotifyVotingResult();
                    }

                    Dealer.NotifyToClients.ReponseTempVoteUser(existUser);

                    // ToList takes a snapshot before the loop changes each authority's unit and
                    // notifies clients.
                    foreach (var item in AllJoinVotingUserInfo.Where(y => y.IsAuthorityVote
                        && y.Type != AuthorityRegistrationType.PreRegistrationViaAuthorityBadge
                        && y.AuthorizedUserId == delegateId)
                        .ToList())
                    {
                        item.SystemUnitId = systemUnitId;

                        Dealer.NotifyToClients.ReponseTempVoteUser(item);
                    }

                    // A stored choice is replayed onto the panel. In this branch the unit is added
                    // only when a choice exists, and only if no joined unit has this SystemUnitId.
                    if (VoteChoiceDicContainsUser(existUser))
                    {
                        var votePanelSetting = GetVoteChoiceByUser(existUser);
                        _votePanelManagement.ControlVoteButtons(systemUnitId,
                            VoteButtonControlAdapter.RetrieveButtons(votePanelSetting));
                        _votePanelManagement.ControlVoteLeds(systemUnitId,
                            VoteButtonControlAdapter.RetrieveLeds(votePanelSetting));

                        if (!AllJoinVotingUnits.Any(y => y.SystemUnitId == systemUnitId))
                        {
                            var unit = Data.Rooms.CurrentUnitCache.FirstOrDefault(
                            y => y.SystemUnitId == systemUnitId && y.CanVoteCapability);
                            if (unit != null)
                            {
                                lock (VotingChoiceDicLock)
                                {
                                    AllJoinVotingUnits.Add(unit);
                                }
                            }
                        }

                    }
                    else
                    {
                        // With no stored choice, the panel is reset, and the unit is not added to
                        // AllJoinVotingUnits here.
                        _votePanelManagement.ResetUnitVotePanel(systemUnitId, VoteButtonState.Off, LedBlink.Blink, LedBlink.Off, true);
                    }
                }
                else
                {
                    lock (VotingChoiceDicLock)
                    {
                        // The new badge entry is added before its authorities, and each addition
                        // takes the lock separately.
                        AllJoinVotingUserInfo.Add(voteUserInfo);
                    }

                    foreach (var item in FetchAuthorities(delegateId, systemUnitId))
                    {
                        lock (VotingChoiceDicLock)
                        {
                            AllJoinVotingUserInfo.Add(item);
                        }
                        Dealer.NotifyToClients.ReponseTempVoteUser(item);
                    }

                    // Voting rights are set through Dealer.VotingManager once the new entries are
                    // in the list.
                    Dealer.VotingManager.SetVotingRights();

                    var unit = Data.Rooms.CurrentUnitCache.FirstOrDefault(
                                y => y.SystemUnitId == systemUnitId && y.CanVoteCapability);

                    lock (VotingChoiceDicLock)
                    {
                        // This branch does not check whether the unit is already joined before
                        // adding it.
                        if (unit != null)
                            AllJoinVotingUnits.Add(unit);

                        if (!_registeredAuthorityDelegates.Contains(voteUserInfo.ID))
                        {
                            _registeredAuthorityDelegates.Add(voteUserInfo.ID);
                        }

                        UpdateVotingResultSummaryCache();
                        NotifyVotingResult();
                    }

                    // Clients hear about the badge entry only after the summary has been
                    // refreshed. Its authorities were announced earlier, one by one.
                    Dealer.NotifyToClients.ReponseTempVoteUser(voteUserInfo);

                    // A newly joined badge holder always starts with a fresh panel, because no
                    // choice can exist for them yet.
                    _votePanelManagement.ResetUnitVotePanel(systemUnitId, VoteButtonState.Off, LedBlink.Blink, LedBlink.Off, true);
                }
            }
            catch (Exception ex)
            {
                logger.Trace(ex, "=== Method: ApplyAuthorityBadgeInIntoVoting Error===");
            }
        }
        #endregion
    }
}
