/*
 * Sets up a vote for the current voting agenda item and pushes the resulting participant and
 * voting-right data to clients and the conference system. InitForVoting reads the join and
 * hung-vote options from the agenda item, rebuilds the summary cache and moves the status to
 * initialized. InitAllJoinVotingUserInfo then picks the participants according to the join option
 * and fills the cache's counts and weights. It also creates one detail entry per participant and
 * one zero-count entry per voting option, then notifies clients. InitVotingSummaryCache must run
 * before InitAllJoinVotingUserInfo, because that method writes into the cache and appends to
 * _registeredAuthorityDelegates, which only the cache init clears.
 */
using Caliburn.Micro;
using SolnoRia;
using SolnoRia.Processor.VotingProcessor.VotingQuorum;
using SolnoRia.DataAccess;
using SolnoRia.Processor.InternalEventShared.DelegateEvents;
using SolnoRia.Processor.InternalEventShared.MeetingEvents;
using SolnoRia.Processor.InternalEventShared.VotingEvents;
using SolnoRia.Processor.Meetings.Domain;
using SolnoRia.Processor.VotingProcessor.Model;
using SolnoRia.Processor.VotingProcessor.VotePanelManagementNs;
using NLog;
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Data.Objects.DataClasses;
using System.Linq;
using ServerShared;
using ServerShared.UniCosPlugin.VotingControl;

namespace SolnoRia.Processor
{
    public partial class VotingManagement : IHandle<MeetingUserLogIn>, IHandle
        , IHandle<MeetingUserLogOut>
        , IHandle<MeetingUserUnjoined>
        , IHandle<MeetingUserJoined>
    {
        /// <summary>
        /// Wraps the vote panel manager: passes true for the given system unit so its selector is
        /// usable while presence is being checked.
        /// </summary>
        public void EnableButtonInPresenceChecking(int systemUnitId)
        {
            _votePanelManagement.EnableSelectorInPresenceChecking(systemUnitId, true);
        }
        /// <summary>
        /// Counterpart of EnableButtonInPresenceChecking, passing false for the same system unit.
        /// </summary>
        public void DisableButtonInPresenceChecking(int systemUnitId)
        {
            _votePanelManagement.EnableSelectorInPresenceChecking(systemUnitId, false);
        }

        /// <summary>
        /// Outcome messages are suppressed entirely for unanimous voting; otherwise the text goes
        /// out as a VotingOutcome notification.
        /// </summary>
        public void NotifyOutcomeMsgToMulticos(string msg)
        {
            if (IsUnanimousVoting)
            {
                return;
            }
            Dealer.NotifyToSystem.NotifyNotificationToCd(NotificationToCuType.VotingOutcome, msg, null, true);
        }

        /// <summary>
        /// Reads the server setting on every call instead of caching it. Boolean.TryParse accepts
        /// "true" or "False" in any case, so "TRUE" returns true.
        /// </summary>
        public bool ShowVotingResultIn3Column()
        {
            try
            {
                var showVotingResultIn3ColumnValue = SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER).GetSetting("ShowVotingResultIn3Column");
                bool showVotingResultIn3Column;
                if (Boolean.TryParse(showVotingResultIn3ColumnValue, out showVotingResultIn3Column))
                {
                    return showVotingResultIn3Column;
                }
                // Any value that does not parse, such as a missing entry or "yes", is overwritten
                // with "False" so later reads parse cleanly.
                SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER).ChangeSetting("ShowVotingResultIn3Column", (false).ToString());
                return false;
            }
            catch (Exception ex)
            {
                // Errors from the settings store are logged and treated as the default layout, so
                // callers never see an exception here.
                logger.Error(ex, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Only the chosen options of each participant are emptied; the detail entries, weights and
        /// unit links stay for the next round. A null VotingDetails list is a no-op.
        /// </summary>
        private void ClearVotingDetails()
        {
            if (VotingDetails != null)
            {
                foreach (var p in VotingDetails)
                {
                    p.VotingOptions.Clear();
                }
            }
        }

        public void InitForVoting()
        {
            // Init runs only from the idle state. Once voting is set up, a repeated call returns
            // without resetting the cache or flags.
            if (VotingStatus != VotingStatus.VotingIdle) return;
            if (VotingStatus == VotingStatus.VotingPresentChecking)
            {
                logger.Info("Present checking started");
                return;
            }

            try
            {
                // The keep-on and restart flags belong to the previous vote and are reset before
                // the new agenda item is read.
                _isKeepOn = false;
                _isRestart = false;
                _isRestartForChairmen = false;
                CurrentVotingAgendaItem = Data.GetCurrentVotingAgendaItem();
                // Without a current voting agenda item the status stays idle, so a later call can
                // retry.
                if (CurrentVotingAgendaItem == null)
                {
                    logger.Info("The voting settings is null,init voting will fail");
                    return;
                }

                // A missing badge option means every unit takes part; otherwise the stored number
                // is cast directly to VoteJoinOption.
                if (CurrentVotingAgendaItem.BadgeOption == null)
                {
                    JoinOption = VoteJoinOption.All;
                }
                else
                {
                    JoinOption = (VoteJoinOption)CurrentVotingAgendaItem.BadgeOption.Value;
                }

                // A missing hung-vote setting defaults to restarting the vote.
                if (CurrentVotingAgendaItem.HungVoteSetting == null)
                {
                    HungOption = HungVotingOption.Restart;
                }
                else
                {
                    HungOption = (HungVotingOption)CurrentVotingAgendaItem.HungVoteSetting.Value;
                }
                InitVotingSummaryCache();

                // The status changes only after the cache exists, so handlers reacting to the
                // initialized vote see a fresh summary.
                VotingStatusChanged(VotingStatus.VotingInitialized);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Builds a fresh result graph. The authority counters start at 0, and Total, NotVoted and
        /// Voted each point back to this result through their own back-reference property. The
        /// option detail collection starts empty.
        /// </summary>
        private void InitVotingSummaryCache()
        {
            VotingResultSummaryCache = new VotingAgendaItemResult();
            VotingResultSummaryCache.AuthorityAssigned = new AuthorityAssigned() { Present = 0, voted = 0, Register = 0 };
            VotingResultSummaryCache.Total = new VotingWeight() { VotingAgendaItemResult_Total = VotingResultSummaryCache };
            VotingResultSummaryCache.NotVoted = new VotingWeight() { VotingAgendaItemResult_NotVoted = VotingResultSummaryCache };
            VotingResultSummaryCache.Voted = new VotingWeight() { VotingAgendaItemResult_Voted = VotingResultSummaryCache };
            VotingResultSummaryCache.VotingOptionVoteDetails = new EntityCollection<VotingOptionVoteDetail>();
            // Clearing here matters because InitAllJoinVotingUserInfo appends with AddRange.
            // Without this step, a second initialization would count registered authority
            // delegates twice in AuthorityAssigned.Register.
            _registeredAuthorityDelegates.Clear();
        }
        /// <summary>
        /// Initial AllJoinVotingUnits and userWithVotingRight
        /// Initial VotingDetails
        /// </summary>
        private void InitAllJoinVotingUserInfo(bool onlyChairman = false)
        {
            // The participant list object is reused if it exists. The vote queue and detail list
            // are replaced, so votes queued in an earlier round are dropped.
            if (AllJoinVotingUserInfo == null)
            {
                AllJoinVotingUserInfo = new List<UserInfo>();
            }
            _voteQueue = new ConcurrentQueue<Vote>();
            VotingDetails = new List<VotingDetailCache>();
            // If JoinOption matches none of the cases below, the list stays empty and
            // AllJoinVotingUnits keeps whatever value it had before.
            AllJoinVotingUserInfo.Clear();

            switch (JoinOption)
            {
                // Both seat-allocation options use seats that are allocated or present. Only the
                // badge-based and seat-based options fill the authority counters; with All they
                // stay at the zero set by InitVotingSummaryCache.
                case VoteJoinOption.WithBadgeAndAllocatedSeat:  
                case VoteJoinOption.AllocatedSeat:
                    AllJoinVotingUnits = GetAllocateOrPresentAllJoinVotingUnits(onlyChairman);
                    AllJoinVotingUserInfo = GetAllocateOrPresentAllJoinVotingUserInfo(onlyChairman);
                    _registeredAuthorityDelegates.AddRange(Dealer.LoginData.GetAuthorityRegisterDelegates(onlyChairman));
                    // Register counts every authority registration returned for this scope.
                    // Present is derived only from participants that hold a voting right.
                    VotingResultSummaryCache.AuthorityAssigned.Register = _registeredAuthorityDelegates.Count;
                    VotingResultSummaryCache.AuthorityAssigned.Present = Dealer.LoginData.GetAuthorityPresent(AllJoinVotingUserInfoWithVotingRight);
                    break;

                case VoteJoinOption.WithBadge:
                    AllJoinVotingUnits = GetPresenAllJoinVotingUnits(onlyChairman);
                    AllJoinVotingUserInfo = GetPresentAllJoinVotingUserInfo(onlyChairman);
                    _registeredAuthorityDelegates.AddRange(Dealer.LoginData.GetAuthorityRegisterDelegates(onlyChairman));
                    VotingResultSummaryCache.AuthorityAssigned.Register = _registeredAuthorityDelegates.Count;
                    VotingResultSummaryCache.AuthorityAssigned.Present = Dealer.LoginData.GetAuthorityPresent(AllJoinVotingUserInfoWithVotingRight);

                    break;
                case VoteJoinOption.All:
                    AllJoinVotingUnits = GetAllUnitsAllJoinVotingUnits(onlyChairman);
                    AllJoinVotingUserInfo = GetAllUnitsAllJoinVotingUserInfo(onlyChairman);
                    break;
            }

            // Total and NotVoted start identical, because nobody has voted yet. For example, three
            // right-holders with weights 1, 1 and 2 give Count 3 and Weight 4 for both.
            // Participants without a voting right are not counted.
            VotingResultSummaryCache.NotVoted.Count = VotingResultSummaryCache.Total.Count = AllJoinVotingUserInfoWithVotingRight.Count;
            VotingResultSummaryCache.NotVoted.Weight = VotingResultSummaryCache.Total.Weight = AllJoinVotingUserInfoWithVotingRight.Sum(userInfo => userInfo.Weight);

            // One detail entry is created for every participant, including those without a voting
            // right. Each entry keeps the authorizing user so proxy votes can be traced.
            foreach (var vote in AllJoinVotingUserInfo)
            {
                VotingDetails.Add(new VotingDetailCache()
                {
                    userId = vote.ID,
                    Weight = vote.Weight,
                    IsAuthorityVote = vote.IsAuthorityVote,
                    VotingOptions = new List<VoteOption>(),
                    AuthorityByUserId = vote.AuthorizedUserId,
                    SystemUnitID = vote.SystemUnitId
                });
            }

            // Each agenda option is copied into a new VotingOption and wired both ways to a detail
            // entry whose count and weight start at 0. The detail entry is owned by the summary
            // cache.
            VotingResultSummaryCache.VotingOptionVoteDetails.Clear();
            foreach (var votingOption in CurrentVotingAgendaItem.VotingOptions)
            {
                VotingOption votingOption2 = new VotingOption()
                {
                    Description = votingOption.Description,
                    Id = votingOption.Id,
                    Index = votingOption.Index,
                    Name = votingOption.Name,
                    IsAbstain = votingOption.IsAbstain,
                    OptionChoice = votingOption.OptionChoice,
                };
                VotingOptionVoteDetail vawovd = new VotingOptionVoteDetail()
                {
                    VotingAgendaItemResult = this.VotingResultSummaryCache
                };
                vawovd.VotingOption = votingOption2;
                votingOption2.VotingOptionVoteDetail = vawovd;
                VotingWeight votingWeight = new VotingWeight()
                {
                    Count = 0,
                    Weight = 0,
                    VotingOptionVoteDetail = vawovd,
                };
                vawovd.VotingWeight = votingWeight;
                this.VotingResultSummaryCache.VotingOptionVoteDetails.Add(vawovd);
            }

            // Clients receive the right-holders first and then an initial summary, which at this
            // point shows only zero counts per option.
            Dealer.NotifyToClients.ReponseVoteUsers(AllJoinVotingUserInfoWithVotingRight);

            // The overall result is seen by no one unless the agenda item says otherwise.
            var seeVotingOverallResults = SeeVotingOverallResults.NoOne;
            // The visibility chosen on the agenda item, when present, replaces the NoOne default.
            if (CurrentVotingAgendaItem != null)
                if (CurrentVotingAgendaItem.SeeOverallVoteResultOption != null)
                    seeVotingOverallResults = (SeeVotingOverallResults)CurrentVotingAgendaItem.SeeOverallVoteResultOption.Value;

            Dealer.NotifyToClients.NotifyVotingSummaryToClient(GenerateVotingResult(), seeVotingOverallResults);
        }

        /// <summary>
        /// Entries with user ID 0 are skipped. A participant is marked able to vote only when
        /// canVote is true and they hold a voting right. No buttons are highlighted, and an empty
        /// participant list sends nothing.
        /// </summary>
        private void SetVotingIndications(bool canVote)
        {
            if (AllJoinVotingUserInfo == null)
            {
                return;
            }
            if (AllJoinVotingUserInfo.Any())
            {
                var indications = AllJoinVotingUserInfo.Where(x => x.ID != 0).Select(x => new UnicosDelegateVotingIndications
                {
                    delegate_id = x.MeetingDelegateId.ToString(),
                    can_vote = canVote && x.VotingRight,
                    highlighted_voting_buttons = new UnicosVotingButtonLedName[0]
                }).ToList();
                Dealer.NotifyToSystem.SetVotingIndications(indications);
            }
        }

        /// <summary>
        /// Sends one entry per participant with a nonzero ID, carrying their own right plus the
        /// meeting delegate IDs of vote-duplication authorities they granted. For example, user 7
        /// with two such authorities whose AuthorizedUserId is 7 gets both IDs in
        /// authority_voting_rights. Unlike the indications, the list is sent even when it is empty.
        /// </summary>
        private void SetVotingRights()
        {
            if (AllJoinVotingUserInfo == null)
            {
                return;
            }
            var votingRights = new List<UnicosDelegateVotingRight>();
            foreach (var userInfo in AllJoinVotingUserInfo.Where(x => x.ID != 0).ToList())
            {
                votingRights.Add(new UnicosDelegateVotingRight
                {
                    delegate_id = userInfo.MeetingDelegateId.ToString(),
                    self_voting_right = userInfo.VotingRight,
                    authority_voting_rights = AllJoinVotingUserInfo.Where(
                        x => x.IsAuthorityVote
                             && x.Type == AuthorityRegistrationType.VoteDuplication
                             && x.AuthorizedUserId == userInfo.ID).Select(x => x.MeetingDelegateId.ToString()
                    ).ToArray()
                });
            }

            Dealer.NotifyToSystem.SetVotingRights(votingRights);
        }

        private void InitQuorumContext()
        {
            // Maps the agenda item's quorum option to one quorum strategy. Unrecognized values
            // fall back to operator control, the same as ByOperator.
            switch ((QuorumCheckingOption)CurrentVotingAgendaItem.QuorumDeterminedBy.Value)
            {
                case QuorumCheckingOption.BadgeIntroduction:
                    // Badge-based quorum has a separate strategy for meetings with fixed seats, no
                    // authentication and internal authentication.
                    if (Data.ActiveMeetingIdentifyOption == MeetingAuthenticationMode.FixedSeatNoAuthentication
                        && Data.ActiveCoconAuthenticationMethod == CoconAuthenticationMethod.Internal)
                    {
                        quorumCtx.SetQuorumContext(new QuorumNoAuthMeetingBadgeControl(Dealer));
                    }
                    else
                    {
                        quorumCtx.SetQuorumContext(new QuorumBadgeControl(Dealer));
                    }
                    break;
                case QuorumCheckingOption.PresentChecking:
                    // Presence checking counts units when everyone joins and allocated delegates
                    // for AllocatedSeat. Both badge-based join options use the badge-user
                    // strategy.
                    if (JoinOption == VoteJoinOption.All)
                    {
                        quorumCtx.SetQuorumContext(new QuorumPresenceUnitControl(Dealer));
                    }
                    else if (JoinOption == VoteJoinOption.AllocatedSeat)
                    {
                        quorumCtx.SetQuorumContext(new QuorumPresenceDelegateControl(Dealer));
                    }
                    else
                    {
                        quorumCtx.SetQuorumContext(new QuorumPresenceBadgeUserControl(Dealer));
                    }
                    break;
                case QuorumCheckingOption.AllocatedOnSeat:
                    quorumCtx.SetQuorumContext(new QuorumPositionedControl(Dealer));
                    break;
                case QuorumCheckingOption.ByOperator:
                    quorumCtx.SetQuorumContext(new QuorumOperatorControl(Dealer));
                    break;
                case QuorumCheckingOption.NumberOfVotes:
                    quorumCtx.SetQuorumContext(new QuorumVotedControl(Dealer));
                    break;
                default:
                    quorumCtx.SetQuorumContext(new QuorumOperatorControl(Dealer));
                    break;
            }
        }

        #region user control

        /// <summary>
        /// Recomputed on every read for all seats, not only the chairman. An unknown join option
        /// returns the list cached by the last initialization.
        /// </summary>
        public List<Unit> PresentUnits
        {
            get
            {
                switch (JoinOption)
                {
                    case VoteJoinOption.WithBadgeAndAllocatedSeat:

                        return GetAllocateOrPresentAllJoinVotingUnits();
                    case VoteJoinOption.WithBadge:
                        return GetPresenAllJoinVotingUnits();
                    case VoteJoinOption.AllocatedSeat:
                        return GetAllocateOrPresentAllJoinVotingUnits();
                    case VoteJoinOption.All:
                        return GetAllUnitsAllJoinVotingUnits();
                    default:
                        return AllJoinVotingUnits;
                }
            }
        }

        /// <summary>
        /// Creates one authority vote per seat whose user is present via an authority badge. These
        /// entries have no authorizing user. The weight defaults to 1 and the voting right to false
        /// when unset.
        /// </summary>
        private List<UserInfo> GetAuthorityBadgeAuthorityMeetingDelegates()
        {
            return
                Dealer.LoginData.SeatsWithMeetingUserPresentViaAuthorityBadge.Select(
                    x => new UserInfo
                    {
                        ID = x.OnSeatMeetingUser.UserId, //userid
                        MeetingDelegateId = x.OnSeatMeetingUser.Id,
                        IsAuthorityVote = true,
                        Type = AuthorityRegistrationType.PreRegistrationViaAuthorityBadge,
                        Name = x.OnSeatMeetingUser.User.AuthorityFullName,
                        SystemUnitId = x.MulticosUnitId,
                        SeatId = x.Id,
                        VotingRight = x.OnSeatMeetingUser.User.HaveVotingRight.GetValueOrDefault(),
                        Weight = x.OnSeatMeetingUser.User.VotingWeight.GetValueOrDefault(1),
                        AuthorizedUserId = null,
                        AuthorizedMeetingDelegateId = null,
                    }).ToList();
        }

        private List<UserInfo> GetAuthorityMeetingDelegates(ICollection<UserInfo> userInfos)
        {
            // Keeps authorized users whose authority is not badge pre-registration and whose
            // target delegate is already among userInfos.
            var authorityMeetingUsers = Dealer.LoginData.AuthorizedMeetingUsersInMeeting.Where(
                au =>
                    au.VoteAuthority.Type != AuthorityRegistrationType.PreRegistrationViaAuthorityBadge &&
                    userInfos.Any(r => r.ID == au.VoteAuthority.AuthorityToDelegateId));

            var authorityMeetingDelegates = new List<UserInfo>();
            foreach (var authorityMeetingUser in authorityMeetingUsers.ToList())
            {
                // SingleOrDefault throws if two entries in userInfos share this ID.
                var userInfo = userInfos.SingleOrDefault(y => y.ID == authorityMeetingUser.VoteAuthority.AuthorityToDelegateId);
                if (userInfo != null)
                {
                    // The proxy vote uses the system unit of the delegate it acts for, and links
                    // back to that delegate's user ID and meeting delegate ID. This is what
                    // SetVotingRights uses to group duplicated authorities.
                    authorityMeetingDelegates.Add(
                        new UserInfo
                        {
                            ID = authorityMeetingUser.UserId, //userid
                            MeetingDelegateId = authorityMeetingUser.Id,
                            IsAuthorityVote = true,
                            Type = authorityMeetingUser.VoteAuthority.Type,
                            Name = authorityMeetingUser.User.AuthorityFullName,
                            SystemUnitId = userInfo.SystemUnitId,
                            VotingRight = authorityMeetingUser.User.HaveVotingRight.GetValueOrDefault(),
                            Weight = authorityMeetingUser.User.VotingWeight.GetValueOrDefault(1),
                            AuthorizedUserId = userInfo.ID,
                            AuthorizedMeetingDelegateId = userInfo.MeetingDelegateId,
                        });
                }
            }
            return authorityMeetingDelegates;
        }
        public List<Unit> GetPresenAllJoinVotingUnits(bool onlyChairman = false)
        {
            // Only present, non-authorized seats whose user holds a voting right and that have at
            // least one voting-capable unit are included. Each seat contributes its first capable
            // unit.
            var userUnits = Dealer.LoginData.SeatsWithMeetingUserPresent
                .Where((seat) => seat.OnSeatMeetingUser.User.HaveVotingRight.GetValueOrDefault() &&
                        !seat.IsAuthorized &&
                        seat.Units.Any(u => u.CanVoteCapability));
            if (onlyChairman)
            {
                userUnits = userUnits.Where(x => x.IsChairman);
            }

            var allPresentUnits = userUnits.Select(s => s.Units.FirstOrDefault(y => y.CanVoteCapability));

            return allPresentUnits.Where(s => s != null).ToList();
        }

        public List<UserInfo> GetPresentAllJoinVotingUserInfo(bool onlyChairman)
        {
            // Unlike the unit lookup, this one does not filter on the voting right. Users without
            // a right are included, with VotingRight false, and seats whose status is
            // NoDelegatePresent are excluded.
            var userUnits = Dealer.LoginData.SeatsWithMeetingUserPresent.Where(seat =>
                seat.Units.Any(unit => unit.CanVoteCapability)
                && seat.OnSeatStatus != DelegateOnSeatStatus.NoDelegatePresent
                && !seat.IsAuthorized);
            if (onlyChairman)
            {
                userUnits = userUnits.Where(x => x.IsChairman);
            }
            var userInfos = userUnits.Select(
                seat =>
                    new UserInfo
                    {
                        ID = seat.OnSeatMeetingUser.UserId, //userid
                        MeetingDelegateId = seat.OnSeatMeetingUser.Id,
                        IsAuthorityVote = false,
                        Type = AuthorityRegistrationType.None,
                        Name = seat.OnSeatMeetingUser.User.FullName,
                        SystemUnitId = seat.MulticosUnitId,
                        SeatId = seat.Id,
                        VotingRight = seat.OnSeatMeetingUser.User.HaveVotingRight.GetValueOrDefault(),
                        Weight = seat.OnSeatMeetingUser.User.VotingWeight.GetValueOrDefault(1),
                    }
                    ).ToList();

            // Badge-authority entries are merged by user ID. A matching seat entry is overwritten
            // and becomes an authority vote; otherwise the badge entry is appended.
            var fromBadgePlusId = GetAuthorityBadgeAuthorityMeetingDelegates();

            foreach (var authorityMeetingDelegate in fromBadgePlusId)
            {
                var userInfo = userInfos.SingleOrDefault(x => x.ID == authorityMeetingDelegate.ID);
                if (userInfo != null)
                {
                    userInfo.IsAuthorityVote = authorityMeetingDelegate.IsAuthorityVote;
                    userInfo.Type = authorityMeetingDelegate.Type;
                    userInfo.Name = authorityMeetingDelegate.Name;
                    userInfo.SystemUnitId = authorityMeetingDelegate.SystemUnitId;
                    userInfo.VotingRight = authorityMeetingDelegate.VotingRight;
                    userInfo.Weight = authorityMeetingDelegate.Weight;
                    userInfo.AuthorizedUserId = authorityMeetingDelegate.AuthorizedUserId;
                    userInfo.AuthorizedMeetingDelegateId = authorityMeetingDelegate.AuthorizedMeetingDelegateId;
                }
                else
                {
                    userInfos.Add(authorityMeetingDelegate);
                }
            }

            // Proxy votes are looked up against the merged list, so authorities granted by
            // badge-authority entries are found too. Their entries are added last.
            var addAuthorityUnit = GetAuthorityMeetingDelegates(userInfos);

            foreach (var info in addAuthorityUnit)
            {
                userInfos.Add(info);
            }
            return userInfos;
        }

        #endregion user control

        #region userwithright
        private List<Unit>
            GetAllocateOrPresentAllJoinVotingUnits(bool onlyChairman = false)
        {
            // Same filter as GetPresenAllJoinVotingUnits, but seats count when the user is either
            // allocated to them or present.
            var userUnits = Dealer.LoginData.SeatsWithMeetingUserAllocateOrPresent
                .Where((seat) =>
                            seat.OnSeatMeetingUser.User.HaveVotingRight.GetValueOrDefault() &&
                            !seat.IsAuthorized &&
                            seat.Units.Any(u => u.CanVoteCapability));
            if (onlyChairman)
            {
                userUnits = userUnits.Where(s => s.IsChairman);
            }
            var allPresentUnits = userUnits.Select(s => s.Units.FirstOrDefault(y => y.CanVoteCapability));

            return allPresentUnits.ToList();
        }

        #endregion
    }
}
