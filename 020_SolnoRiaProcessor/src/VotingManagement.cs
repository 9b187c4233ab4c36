/*
 * Runs the voting life cycle for the current voting agenda item: status changes, the vote
 * countdown timer, and the final result when the count alone does not decide it.
 * VotingStatusChanged is the central transition: it stores the new status, records start and end
 * times in the database, rebuilds no timer but publishes an internal event, then notifies clients
 * and the multi-unit system, and stops the vote adapters on stop. The timer methods build a
 * CoConTimer from the item's time settings; its tick handler can stop the vote when time runs out.
 * GetVotingResultFromOperator blocks until DecidedByOperator supplies a choice; the two share
 * alreadyGetVotingResult and votingResultDecidedByOperator under operatorDecisionLock.
 */
using Caliburn.Micro;
using SolnoRia.DataAccess;
using SolnoRia.Processor.Caliburn.Micro;
using SolnoRia.Processor.InternalEventShared.MeetingEvents;
using SolnoRia.Processor.InternalEventShared.VotingEvents;
using SolnoRia.Processor.VotingProcessor;
using SolnoRia.Processor.VotingProcessor.Cache;
using SolnoRia.Processor.VotingProcessor.Model;
using SolnoRia.Processor.VotingProcessor.VotePanelManagementNs;
using SolnoRia.Processor.VotingProcessor.VotePanelManagementNs.VotePanelControl;
using SolnoRia.Processor.VotingProcessor.VotePanelManagementNs.DelegateVotePanelControl;
using SolnoRia.Processor.VotingProcessor.VotingQuorum;
using NLog;
using ServerShared;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;


namespace SolnoRia.Processor
{
    public partial class VotingManagement :
        IHandle<MeetingUserLogIn>,
        IHandle<MeetingUserLogOut>,
        IHandle<MeetingUserUnjoined>,
        IHandle<MeetingUserJoined>
    {
        #region fields
        /// <summary>
        /// Interval of ReponseVotingStautsTimer in milliseconds: 3 * 1000 = 3000, so each elapse
        /// resends the current status to clients every three seconds.
        /// </summary>
        private const int REPONSETIME = 3 * 1000;//3 sec
        public const double DEFAULTWEIGHT = 1.0;
        public object objectLock = new object();
        public const double EPSILON = 0.000001;
        public DataDealer Dealer;

        public VotingStatus VotingStatus;

        /// <summary>
        /// Outcome text sent and saved when the operator picks a non-abstain option; it is replaced
        /// by the option's majority detail only when outcome and majority details are enabled.
        /// </summary>
        private string passMsg;
        /// <summary>
        /// Outcome text used for every hung result in GetVotingResultFromOperator: no operator
        /// choice, an abstain option or an unknown option id.
        /// </summary>
        private string _hungMsg;
        private bool _isKeepOn = false;

        private bool _isRestart = false;

        private bool _isRestartForChairmen = false;

        public string OutComeMsg;

        private string affirmativeMsg = "";

        private string negativeMsg = "";
        private string hungMsg = "";
        public List<VotingDetailCache> VotingDetails = new List<VotingDetailCache>();
        public List<Unit> AllJoinVotingUnits = new List<Unit>();

        public List<UserInfo> AllJoinVotingUserInfo = new List<UserInfo>();

        public VotingOption VotingOption;

        private VoteButtonLedOption targetButtonLeds;

        public event VotingChoiceHandler VotingChoiceEvent;

        /// <summary>
        /// Handshake flag between the two operator methods: GetVotingResultFromOperator clears it
        /// and polls until DecidedByOperator sets it, then clears it again once the result is
        /// saved.
        /// </summary>
        private bool alreadyGetVotingResult = false;
        private VotePanelManagement _votePanelManagement;
        private readonly object lock_ChairmanVoting = new object();
        private List<int> _registeredAuthorityDelegates;
        private readonly object operatorDecisionLock = new object();
        /// <summary>
        /// -1 means the operator chose no option. DecidedByOperator and GetVotingResultFromOperator
        /// read and write it under operatorDecisionLock.
        /// </summary>
        private int votingResultDecidedByOperator = -1;
        private readonly Dictionary<UserInfo, int> votingChoicesToClients = new Dictionary<UserInfo, int>();
        private readonly object votingChoicesLock = new object();
        public readonly object VotingChoiceDicLock = new object();


        #endregion

        #region properties
        public VoteJoinOption JoinOption { get; set; }

        public HungVotingOption HungOption { get; set; }

        /// <summary>
        /// 投票计时器
        /// </summary>
        public ServerShared.CoConTimer VotingTimer { get; set; }

        /// <summary>
        /// Each Elapsed pushes the current status and template title to clients again, and only
        /// while an agenda item is set.
        /// </summary>
        public System.Timers.Timer ReponseVotingStautsTimer { get; set; }

        /// <summary>
        /// 当前正在投票的议程，包括投票的一系列相关数据。
        /// </summary>
        public VotingAgendaItem CurrentVotingAgendaItem { get; set; }

        public bool IsVotingOngoing
        {
            get
            {
                // Only a started vote counts as ongoing; a paused, stopped or idle one does not.
                return this.VotingStatus == VotingStatus.VotingStarted;
            }
        }

        public VoteChoicesAdapter VoteChoiceDic { get; set; }

        public VotingAgendaItemResult VotingResultSummaryCache { get; set; }

        public bool StopHungVotingByOperator { get; set; }

        /// <summary>
        /// Needs CurrentVotingAgendaItem to be set; the options are copied into a new array, so
        /// changing the array leaves the item's own list unchanged.
        /// </summary>
        public VotingOption[] VotingOptions
        {
            get
            {
                return CurrentVotingAgendaItem.VotingOptions.ToArray();
            }
        }

        /// <summary>
        /// 表决器操作信息
        /// </summary>
        public VoteControlAdapter VoteButtonControlAdapter { get; private set; }
        /// <summary>
        /// Built in the constructor next to VoteButtonControlAdapter; VotingStatusChanged stops
        /// both when the vote reaches VotingStopped.
        /// </summary>
        public DelegateVoteControlAdapter DelegateVoteControlAdapter { get; private set; }

        /// <summary>
        /// The constructor subscribes to its NewBadgeIntroducedDuringQuorumChecking event.
        /// </summary>
        private QuorumContext quorumCtx;

        /// <summary>
        /// 一次性使用queue
        /// </summary>
        private ConcurrentQueue<Vote> _voteQueue = new ConcurrentQueue<Vote>(); // The 4150 voting vote queue

        private readonly object _voteQueueLock = new object();

        /// <summary>
        /// Voting result updater related
        /// </summary>
        private VotingResultUpdateThrottle _throttle;

        /// <summary>
        /// Reads the item held by the conference data, not this class's CurrentVotingAgendaItem.
        /// With no item there the vote counts as unanimous, and NotifyVotingStatusToSystem then
        /// sends nothing.
        /// </summary>
        public bool IsUnanimousVoting
        {
            get
            {
                return Data.Meetings.CurrentVotingAgendaItem == null || Data.Meetings.CurrentVotingAgendaItem.IsUnanimous;
            }
        }

        /// <summary>
        /// 是否是hung voting
        /// </summary>
        public bool IsHungVote
        {
            get
            {
                // Returns true only for an explicit true; a missing cache and an unset
                // IsHungVoting both give false.
                if (this.VotingResultSummaryCache != null)
                {
                    if (this.VotingResultSummaryCache.IsHungVoting.HasValue)
                        return this.VotingResultSummaryCache.IsHungVoting.Value;
                }
                return false;
            }
        }
        #region Quorum

        public List<UserInfo> AllJoinVotingUserInfoWithVotingRight
        {
            get
            {
                // Filtered on every read, so each call returns a new list that callers may change
                // without affecting AllJoinVotingUserInfo.
                var temp = AllJoinVotingUserInfo.Where(x => x.VotingRight == true).ToList();
                return temp;
            }
        }
        public int PresentCount;
        #endregion
        private readonly object lock_PresentCount = new object();
        /// <summary>
        /// Shortcut to the shared conference data singleton; every access goes through
        /// ConferenceData.Instance.
        /// </summary>
        private ConferenceData Data
        {
            get
            {
                return ConferenceData.Instance;
            }
        }
        #endregion

        /// <summary>
        /// Builds the panel manager, caches, status resend timer, quorum context, both vote
        /// adapters and the result throttle, in that order, then subscribes to the event
        /// aggregator. An exception at any step is logged and not rethrown, so fields after the
        /// failing step stay unset.
        /// </summary>
        public VotingManagement(DataDealer dataDealer)
        {
            try
            {
                Dealer = dataDealer;
                _votePanelManagement = new VotePanelManagement(Dealer);
                
                VoteChoiceDic = new VoteChoicesAdapter(0);
                VotingResultSummaryCache = new VotingAgendaItemResult();


                _registeredAuthorityDelegates = new List<int>();

                this.ReponseVotingStautsTimer = new System.Timers.Timer();

                this.ReponseVotingStautsTimer.Interval = REPONSETIME;

                this.ReponseVotingStautsTimer.Elapsed += ReponseVotingStautsTimer_Elapsed;



                quorumCtx = new QuorumContext();

                this.quorumCtx.NewBadgeIntroducedDuringQuorumChecking += this.QuorumCtx_NewBadgeIntroducedDuringQuorumChecking;

                VoteButtonControlAdapter = new VoteControlAdapter(Dealer);
                DelegateVoteControlAdapter = new DelegateVoteControlAdapter();

                //voting result throttle
                _throttle = new VotingResultUpdateThrottle(Dealer);

                // Subscribing comes last, so the login, logout, join and unjoin messages reach
                // this object only after its members are built.
                EventAggregatorUtility.GetInstance().Subscribe(this);
                logger.Info("Initilize Voting Management: successfully");
            }
            catch (Exception e)
            {
                logger.Error(e, "Initilize Voting Management: ");
            }
        }


        #region Methods
        #region Voting status
        /// <summary>
        /// Same-status calls return at once, so repeated requests cause no extra database writes or
        /// notifications. Otherwise the order is store the status, update the recorded times,
        /// publish the internal event, notify clients, notify the system, and finally stop the
        /// adapters on VotingStopped.
        /// </summary>
        public void VotingStatusChanged(VotingStatus votingStatus)
        {
            try
            {
                string VotingTemplateTitle = "";
                if (this.VotingStatus.Equals(votingStatus))
                {
                    return;
                }
                var previousStatus = this.VotingStatus;
                this.VotingStatus = votingStatus;
                // Recorded times are updated only when an item is set; without one, clients still
                // get the status with an empty template title.
                if (CurrentVotingAgendaItem != null)
                {
                    VotingTemplateTitle = CurrentVotingAgendaItem.VotingTemplateTitle;
                    UpdateVotingTimer(votingStatus, previousStatus);
                }
                EventAggregatorUtility.GetInstance().Publish(
                    new VotingStatusChanged
                    {
                        Data = this.CurrentVotingAgendaItem,
                        Status = votingStatus
                    });
                Dealer.NotifyToClients.VotingStatusChanged(votingStatus, VotingTemplateTitle);
                NotifyVotingStatusToSystem(votingStatus);

                // Only a stopped vote releases the vote adapters.
                if (votingStatus == VotingStatus.VotingStopped)
                {
                    //一定要这样写
                    VoteButtonControlAdapter.Stop();
                    DelegateVoteControlAdapter.Stop();
                }

            }
            catch (Exception e)
            {
                logger.Error(e, "ReponseVotingStatus error ");
            }
        }

        private void ReponseVotingStautsTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Without a current item nothing is resent, so the timer stays quiet between votes.
            if (CurrentVotingAgendaItem == null)
                return;
            string VotingTemplateTitle = CurrentVotingAgendaItem.VotingTemplateTitle;
            Dealer.NotifyToClients.VotingStatusChanged(this.VotingStatus, VotingTemplateTitle);
        }

        public VotingStatus GetVotingStatus()
        {
            return this.VotingStatus;
        }

        /// <summary>
        /// Sends the central-unit status for the current item's Id, or 0 when no item is set;
        /// failures are logged and swallowed.
        /// </summary>
        private void NotifyVotingStatusToSystem(VotingStatusForCu status)
        {
            try
            {
                Dealer.NotifyToSystem.NotifyVoteStatusToMultiCos(CurrentVotingAgendaItem != null ? CurrentVotingAgendaItem.Id : 0, status);
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
            }
        }

        /// <summary>
        /// Reloads the current item from the database by Id, since the in-memory item is not what
        /// gets saved. Rows that are missing or are not voting items are left alone.
        /// </summary>
        public void UpdateVotingTimer(VotingStatus status, VotingStatus previousStatus)
        {
            try
            {
                using (CoCoSEntities datamodel = new CoCoSEntities())
                {
                    // Requires CurrentVotingAgendaItem to be non-null; VotingStatusChanged checks
                    // this before calling.
                    AgendaItem item = datamodel.AgendaItemSet.FirstOrDefault(o => o.Id == CurrentVotingAgendaItem.Id);
                    if (item != null)
                    {
                        //更新时间
                        if (item is VotingAgendaItem)
                        {
                            VotingAgendaItem vItem = item as VotingAgendaItem;
                            DateTime dt = DateTime.Now;
                            string flag = string.Empty;
                            // A start (not a resume from a pause) records a new start time and
                            // clears the end time, so a restarted vote never keeps a stale end.
                            // Stopped sets only the end time. Any other status changes nothing but
                            // still notifies clients with an empty flag.
                            if (status == VotingStatus.VotingStarted && previousStatus != VotingStatus.VotingPaused)
                            {
                                vItem.VotingStartTime = dt;
                                vItem.VotingEndTime = null;
                                flag = "VotingStarted";
                            }
                            else if (status == VotingStatus.VotingStopped)
                            {
                                vItem.VotingEndTime = dt;
                                flag = "VotingStopped";
                            }
                            // Saved and announced on every call, so a status such as paused still
                            // sends the current time with an empty flag.
                            datamodel.SaveChanges();
                            Dealer.NotifyToClients.VotingTimeChanged(vItem.Id, dt, flag);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
            }

        }

        /// <summary>
        /// Maps the internal status onto VotingStatusForCu and forwards it through the private
        /// overload. Unanimous votes and any status not listed send nothing.
        /// </summary>
        public void NotifyVotingStatusToSystem(VotingStatus status)
        {
            try
            {
                if (IsUnanimousVoting)
                {
                    return;
                }


                switch (status)
                {
                    case VotingStatus.VotingPaused:
                        NotifyVotingStatusToSystem(VotingStatusForCu.Paused);
                        return;

                    case VotingStatus.VotingStopped:
                        NotifyVotingStatusToSystem(VotingStatusForCu.Finished);
                        return;

                    case VotingStatus.VotingIdle:
                        NotifyVotingStatusToSystem(VotingStatusForCu.NoVoting);
                        return;


                    case VotingStatus.VotingInitialized:
                        NotifyVotingStatusToSystem(VotingStatusForCu.Prepared);
                        return;


                    // A started and a resumed vote are both running for the central unit.
                    case VotingStatus.VotingStarted:
                        NotifyVotingStatusToSystem(VotingStatusForCu.Running);
                        return;

                    default:
                        return;
                }
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
            }
        }

        /// <summary>
        /// If a voting item is already current, only its result is cleared. Otherwise the first
        /// active agenda item becomes current when it is a voting item. Status is set by plain
        /// assignment, so none of the notifications, recorded times or timer work of
        /// VotingStatusChanged take place.
        /// </summary>
        public void ResetVotingStatus(Agenda agenda)
        {
            // if a voting item is already set, only clear its result
            if (Data.Dealer.VotingManager.CurrentVotingAgendaItem != null)
            {
                Data.Dealer.VotingManager.ClearVotingResult();
                return;
            }


            // Only the first active item is checked; if it is not a voting item, nothing is set
            // even when a later active item is one.
            var availableItem = agenda.AgendaItems.FirstOrDefault(o => o.State == "active");
            if (availableItem != null)
            {
                var vItem = availableItem as VotingAgendaItem;
                if (vItem != null)
                {
                    // set the current voting
                    Data.Dealer.VotingManager.CurrentVotingAgendaItem = vItem;
                    Data.Dealer.VotingManager.VotingStatus = VotingStatus.VotingStarted;
                    Data.Dealer.VotingManager.ClearVotingResult();
                }
            }
        }
        #endregion
        #region Voting Timer Management
        /// <summary>
        /// Requires CurrentVotingAgendaItem to be set. With no time setting it returns before
        /// touching VotingTimer, so any earlier timer stays in place. Otherwise the old timer is
        /// cleaned up and replaced by one whose used time is zero and whose Context is the item's
        /// Id.
        /// </summary>
        private void InitVoteTimer()
        {
            if (CurrentVotingAgendaItem.VotingAgendaTimeSetting == null)
            {
                logger.Warn("Voting timer setting is null, cannot initialize vote timer");
                return;
            }
            try
            {
                if (VotingTimer != null)
                {
                    VotingTimer.CleanUp();
                }
                VotingTimer = new ServerShared.CoConTimer
                {
                    Context = CurrentVotingAgendaItem.Id, // To mark that VotingTimer belongs to voting
                    CountDown = CurrentVotingAgendaItem.VotingAgendaTimeSetting.CountDown,
                    SpeechTime = CurrentVotingAgendaItem.VotingAgendaTimeSetting.SpeechTime,
                    SpeechTimeUsed = TimeSpan.Zero,
                    WarningTime = CurrentVotingAgendaItem.VotingAgendaTimeSetting.WarningTime,
                    IsEnable = CurrentVotingAgendaItem.VotingAgendaTimeSetting.IsEnabled,
                    IsNegative = CurrentVotingAgendaItem.VotingAgendaTimeSetting.CanGoNegative
                };
                // An enabled timer is wired to its tick and pause handlers, then started and
                // paused at once, so it is ready but not counting until a resume. A disabled timer
                // is still stored but never started or wired.
                if (CurrentVotingAgendaItem.VotingAgendaTimeSetting.IsEnabled)
                {
                    //兼容投票计时器
                    this.VotingTimer.TimespanChanged += VotingTimer_TimespanChanged;
                    VotingTimer.HasBeenPaused += VotingTimer_HasBeenPaused;
                    VotingTimer.Start();
                    VotingTimer.Pause();

                    //同步到新计时器中
                    Dealer.TimerToCdMgt.UpdateVoteTimer();
                    Dealer.TimerToCdMgt.SendTimers();
                }

            }
            catch (Exception e)
            {
                logger.Error(e, "Initilize vote timer occure error ");
            }
        }

        /// <summary>
        /// Start, keep on and restart all rebuild the timer, which zeroes the used time, and then
        /// resume it. Pause and stop only pause. Cleared rebuilds without resuming, so the new
        /// timer waits paused. Nothing happens when no item is current.
        /// </summary>
        public void SetVotingTimerStatus(SetVotingStatus votingStatus)
        {
            if (CurrentVotingAgendaItem == null)
                return;
            try
            {
                switch (votingStatus)
                {
                    case SetVotingStatus.VotingIdle:
                        VotingTimer?.CleanUp();
                        break;

                    case SetVotingStatus.VotingStart:
                        InitVoteTimer();
                        VotingTimer?.Resume();
                        break;

                    case SetVotingStatus.VotingKeepOn:
                        InitVoteTimer();
                        VotingTimer?.Resume();
                        break;

                    case SetVotingStatus.VotingRestart:
                        InitVoteTimer();
                        VotingTimer?.Resume();
                        break;

                    case SetVotingStatus.VotingPause:
                        VotingTimer?.Pause();
                        break;

                    case SetVotingStatus.VotingResume:
                        VotingTimer?.Resume();
                        break;

                    case SetVotingStatus.VotingStop:
                        VotingTimer?.Pause();
                        break;

                    case SetVotingStatus.votingCleared:
                        VotingTimer?.CleanUp();
                        InitVoteTimer();
                        break;
                }
            }
            catch (Exception e)
            {
                logger.Error(e, "set voting timer failed ");
            }
        }

        public void HoldOnVotingTimer()
        {
            try
            {
                // A null timer throws here and is only logged, so callers get no error.
                VotingTimer.Pause();
            }
            catch (Exception e)
            {
                logger.Error(e, "");
            }
        }

        public void ResumeVotingTimer()
        {
            try
            {
                VotingTimer.Resume();
            }
            catch (Exception e)
            {
                logger.Error(e, "");
            }
        }

        /// <summary>
        /// Sends clients the timer's pause state after the reset, then resets the countdown display
        /// timers.
        /// </summary>
        public void ResetVotingTimer()
        {
            if (VotingTimer == null)
            {
                return;
            }
            VotingTimer.Reset();
            Dealer.NotifyToClients.SpeechTimePauseResumed(SpeechTimeType.VotingAgendaItem, VotingTimer.Context.ToString(), VotingTimer.IsPaused, VotingTimer);
            Dealer.TimerToCdMgt.ResetTimer();
        }

        public void VotingTimer_HasBeenPaused(CoConTimer sender, bool paused)
        {
            // Events that come in after the item is cleared, or from a timer with no Context, are
            // ignored.
            if (CurrentVotingAgendaItem == null)
                return;
            if (sender == null || sender.Context == null)
                return;
            try
            {
                // Context holds the agenda item Id set in InitVoteTimer, so clients can match the
                // timer to the item.
                Dealer.NotifyToClients.SpeechTimePauseResumed(SpeechTimeType.VotingAgendaItem, sender.Context.ToString(), paused, sender);
                Dealer.TimerToCdMgt.UpdateVoteTimer();
            }
            catch (Exception e)
            {
                logger.Error(e, "");
            }
        }

        public void VotingTimer_TimespanChanged(CoConTimer sender, TimeSpan timeLeft)
        {
            // Ticks are acted on only while the vote is started. In every other status nothing is
            // broadcast and the vote is never auto-stopped.
            if (VotingStatus != VotingStatus.VotingStarted)
                return;
            if (CurrentVotingAgendaItem == null)
                return;
            if (sender == null || sender.Context == null)
                return;
            try
            {
                //处理投票时间警告逻辑
                if ((sender.SpeechTime - sender.SpeechTimeUsed).TotalSeconds <= CurrentVotingAgendaItem.VotingAgendaTimeSetting.WarningTime.TotalSeconds)
                {
                    //handle the voting time over
                    if ((sender.SpeechTime - sender.SpeechTimeUsed).TotalSeconds <= 0
                        && !CurrentVotingAgendaItem.VotingAgendaTimeSetting.CanGoNegative)
                    {
                        // Returning right after the stop means a final tick is never sent for a
                        // vote that has just ended.
                        StopVoting(true, true);
                        return;
                    }
                }
                Dealer.NotifyToClients.SpeechTimeTimeRemainingEvent(SpeechTimeType.VotingAgendaItem, sender.Context.ToString(), sender);
                Dealer.TimerToCdMgt.UpdateVoteTimer();
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
        }
        #endregion
        //主席公决后计算主席表决器优先权计算结果。
        private int CalculateByChairmenVotes(Dictionary<VotingOption, double> maxDic)
        {
            try
            {
                Dictionary<VotingOption, double> votingOptionIdValue = new Dictionary<VotingOption, double>();
                foreach (var votingOption in maxDic)
                {
                    if (votingOption.Key != null)
                    {
                        var votingOptionId = votingOption.Key.Id;
                        var chairmenWeight = VotingDetails.Where(votingDetailCach => votingDetailCach.VotingOptions.Select(o => o.VotingOption).Contains(votingOptionId))
                                 .Select(votingDetailCach => new { votingDetailCach, unit = AllJoinVotingUnits.FirstOrDefault(y => y.SystemUnitId == votingDetailCach.SystemUnitID) })
                                 .Where(a => a.unit != null)
                                 .Select(a => new { a, seat = Data.Rooms.GetSeatBySystemUnitId(a.unit.SystemUnitId) })
                                 .Where(a => a.seat != null && a.seat.SpeakPriority == (int)SeatUnitSpeakPriority.ByPass && a.seat.SeatRole == SeatRoleType.Chairman)
                                 .Sum(a => a.a.votingDetailCach.Weight);
                        votingOptionIdValue.Add(votingOption.Key, chairmenWeight);
                    }
                }
                // Zero entries means maxDic was empty or held only null keys.
                if (votingOptionIdValue.Count == 0)
                {
                    return -1;
                }
                else if (votingOptionIdValue.Count == 1)
                {
                    // A single candidate wins whatever its chairman weight, even 0.
                    return votingOptionIdValue.FirstOrDefault().Key.Id;
                }
                else
                {
                    // The added 0 keeps Max from failing on an empty sequence. If every sum were
                    // negative, the maximum would be 0, nothing would match it, and the method
                    // would return -1.
                    var maxWeight = votingOptionIdValue.Select(d => d.Value).Concat(new double[1]).Max();
                    // Exact double equality: only sums that are exactly equal count as tied.
                    var result = votingOptionIdValue.Where(y => y.Value.Equals(maxWeight));
                    var maxList = result as IList<KeyValuePair<VotingOption, double>> ?? result.ToList();
                    if (!maxList.Any())
                    {
                        return -1;
                    }
                    if (maxList.Count() == 1)
                    {
                        return maxList.FirstOrDefault().Key.Id;
                    }
                    if (maxList.Count >= 2)
                    {
                        return -1;
                    }

                    return -1;

                }
            }
            catch (Exception e)
            {
                logger.Error(e, "Calculate voting result by chairmen votes Error.");
                return -1;
            }
        }
        public void DecidedByOperator(int optionId)
        {
            // Once a result has been taken or the vote has stopped, later decisions are ignored;
            // -1 means the operator chose no option.
            lock (operatorDecisionLock)
            {
                if (this.alreadyGetVotingResult)
                {
                    return;
                }
                if (this.VotingStatus == VotingStatus.VotingStopped)
                {
                    return;
                }
                // The choice is stored before the flag is raised, all under operatorDecisionLock. When the waiting
                // loop sees the flag and takes operatorDecisionLock, the choice is already in place.
                this.votingResultDecidedByOperator = optionId;
                Thread.Sleep(200);
                this.alreadyGetVotingResult = true;
            }
        }
        /// <summary>
        /// get the voting result from operator
        /// </summary>
        private void GetVotingResultFromOperator(VotingAgendaItem stoppedAgendaItem)
        {
            try
            {
                logger.Trace("=== Method: GetVotingResultFromOperator ===");

                // Clearing the flag here means a decision made before this call no longer ends the
                // wait; only a DecidedByOperator call made after this point does.
                alreadyGetVotingResult = false;
                do
                {
                    Thread.Sleep(200);
                } while (!alreadyGetVotingResult);


                lock (operatorDecisionLock)
                {
                    if (this.votingResultDecidedByOperator == -1)
                    {
                        Dealer.NotifyToClients.VotingResultChanged(_hungMsg, null);
                        SaveVotingResult(stoppedAgendaItem, _hungMsg, null);
                        VotingStatusChanged(VotingStatus.VotingStopped);
                        Dealer.NotifyToClients.HungVotingStopped();
                    }
                    else
                    {
                        var votingOption = stoppedAgendaItem.VotingOptions.FirstOrDefault(y => y.Id == this.votingResultDecidedByOperator);
                        if (votingOption != null)
                        {
                            if (votingOption.IsAbstain == null || votingOption.IsAbstain == false)
                            {
                                if (stoppedAgendaItem.IsOutcomeEnable != null)
                                {
                                    // Both conditions are needed; otherwise passMsg keeps whatever
                                    // text it already held.
                                    if (stoppedAgendaItem.IsOutcomeEnable.Value && stoppedAgendaItem.IsMajorityAchievedDetailsEnabled)
                                    {
                                        affirmativeMsg = votingOption.MajorityAchievedDetail;
                                        passMsg = affirmativeMsg;
                                    }
                                }
                                // Only the pass branch marks the vote as not hung; the hung
                                // branches leave IsHungVoting as it was.
                                VotingResultSummaryCache.IsHungVoting = false;
                                Dealer.NotifyToClients.VotingResultChanged(passMsg, votingOption.CopyThisInstance());
                                SaveVotingResult(stoppedAgendaItem, passMsg, votingOption);
                            }
                            else
                            {
                                Dealer.NotifyToClients.VotingResultChanged(_hungMsg, null);
                                SaveVotingResult(stoppedAgendaItem, _hungMsg, null);
                            }
                        }
                        else
                        {
                            Dealer.NotifyToClients.VotingResultChanged(_hungMsg, null);
                            SaveVotingResult(stoppedAgendaItem, _hungMsg, null);
                        }
                        // Status moves to stopped while operatorDecisionLock is still held, so a
                        // DecidedByOperator call waiting on the lock then sees VotingStopped and
                        // returns.
                        VotingStatusChanged(VotingStatus.VotingStopped);
                        Dealer.NotifyToClients.HungVotingStopped();
                    }
                    // Reset under the lock, so the next hung vote starts its wait from a cleared
                    // flag.
                    alreadyGetVotingResult = false;
                }

            }
            catch (Exception e)
            {
                logger.Trace(e, "=== Method: GetVotingResultFromOperator Error ===");
            }
        }

        /// <summary>
        /// Copies each voter's current choices from VoteChoiceDic into the matching VotingDetails
        /// entry, turning them into the current item's voting options. Choices with no matching
        /// entry are skipped. Requires CurrentVotingAgendaItem to be set.
        /// </summary>
        public void GetVoteDetails()
        {
            lock (VoteChoiceDic)
            {
                foreach (var votingDetail in VoteChoiceDic.ToVoteDetails())
                {
                    var registedId = votingDetail.Key.ID;
                    var systemUnitId = votingDetail.Key.SystemUnitId;
                    // Matches on system unit id and on user id; an entry with userId 0 matches any
                    // user at that unit, and the first match found is the one updated.
                    var detailCache = VotingDetails.FirstOrDefault(o => (o.userId == registedId || o.userId == 0)
                      && o.SystemUnitID == systemUnitId);
                    if (detailCache != null)
                    {
                        detailCache.VotingOptions = votingDetail.Value.ToVotingOptions(CurrentVotingAgendaItem.VotingOptions);
                    }
                }
            }
        }


        #endregion
    }
}
