/*
 * Turns voting-session events into button and LED commands for the voting units' panels. Every
 * write goes through a VoteSelectorManagement, which caches the state of each unit and notifies
 * the system. The agenda item, join option, joined units and each unit's recorded choices are read
 * from the dealer's VotingManager on every access, so results follow whatever that manager holds
 * at call time. ControlUnit picks a panel layout for each voting status. The reset and init
 * methods reuse _enabledSelectorIndexList, which only UpdateLedSettingTemplate fills, so
 * InitVotePanel or a VotingStart must run before ResetUnitVoteBtns or ResetUnitVoteLeds can enable
 * anything.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using NLog;

using SolnoRia.DataAccess;
using SolnoRia.Processor.VotingProcessor.Cache;
using SolnoRia.Processor.VotingProcessor.Model;
using ServerShared;

namespace SolnoRia.Processor.VotingProcessor.VotePanelManagementNs
{
    /// <summary>
    /// Option positions are the OptionChoice values of the current agenda item's options, and they
    /// index the 16 selector slots (0–15) of a panel.
    /// </summary>
    public class VotePanelManagement
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        protected DataDealer _dealer;
        protected VoteSelectorManagement _voteSelectorManagement;
        #region Properties
        protected VotingAgendaItem CurrentVotingAgendaItem
        {
            get
            {
                return _dealer.VotingManager.CurrentVotingAgendaItem;
            }
        }

        /// <summary>
        /// Each access builds a new list. An option whose OptionChoice is null makes callers that
        /// read .Value throw InvalidOperationException.
        /// </summary>
        protected List<VotingOption> VotingOptions
        {
            get { return this.CurrentVotingAgendaItem.VotingOptions.ToList(); }
        }

        protected VoteJoinOption JoinOption
        {
            get { return _dealer.VotingManager.JoinOption; }
        }

        protected List<Unit> AllJoinVotingUnits
        {
            get { return _dealer.VotingManager.AllJoinVotingUnits; }
        }

        protected VoteChoicesAdapter VoteUnitDic
        {
            get { return _dealer.VotingManager.VoteChoiceDic; }
        }

        /// <summary>
        /// True when IsCorrection is true, or when it is explicitly false and not every joined unit
        /// has an entry in VoteUnitDic; false when IsCorrection is unset. Example: IsCorrection
        /// false, 10 joined units and 8 entries gives true; with 10 entries it gives false, and
        /// VotingStop leaves the buttons as they are.
        /// </summary>
        private bool CanDisabledButtonsForRoom
        {
            get
            {
                bool isCorrectionOrUnset = !CurrentVotingAgendaItem.IsCorrection.HasValue || CurrentVotingAgendaItem.IsCorrection.Value;
                return (AllJoinVotingUnits.Count != VoteUnitDic.Count && !isCorrectionOrUnset) ||
                    (CurrentVotingAgendaItem.IsCorrection.HasValue && CurrentVotingAgendaItem.IsCorrection.Value);
            }
        }

        #endregion
        #region Constructor
        public VotePanelManagement(DataDealer dealer)
        {
            _dealer = dealer;
            _voteSelectorManagement = new VoteSelectorManagement(dealer);
            // Starts empty, so reset calls made before any template update enable no positions.
            _enabledSelectorIndexList = new List<int>();
        }
        #endregion

        /// <summary>
        /// Empty maps are dropped here, so no notification with a zero change mask is sent.
        /// </summary>
        public void ControlVoteButtons(int unitId, Dictionary<int, bool> btns)
        {
            if (btns != null && btns.Count > 0)
            {
                _voteSelectorManagement.SetVoteBtnStatus(unitId, btns);
            }
        }

        /// <summary>
        /// Same guard as ControlVoteButtons, applied to LED states keyed by position.
        /// </summary>
        public void ControlVoteLeds(int unitId, Dictionary<int, LedBlink> leds)
        {
            if (leds != null && leds.Count > 0)
            {
                _voteSelectorManagement.SetVoteLedStatus(unitId, leds);
            }
        }

        /// <summary>
        /// 設定投票機的指示燈和按鈕是否有作用
        /// </summary>
        /// <param name="status"></param>
        public void ControlUnit(SetVotingStatus status)
        {
            try
            {
                _dealer.VotingManager.GetVoteButtonLedOption();
                // A duplicate option position makes the Add or ToDictionary calls below throw
                // ArgumentException. The catch logs it, and any writes already sent stay in place.
                var votingOptions = this.VotingOptions.Select(x => x.OptionChoice.Value).ToList();
                if (status == SetVotingStatus.VotingStop)
                {
                    // disable 所有輸入，並且恢復所有燈的預設訊號
                    var allVoteBtns = new Dictionary<int, bool>();
                    var allVoteLeds = new Dictionary<int, LedBlink>();
                    foreach (var option in votingOptions)
                    {
                        allVoteBtns.Add(option, false);
                        allVoteLeds.Add(option, LedBlink.Off);
                    }
                    // LEDs are always switched off, but buttons are disabled only when
                    // CanDisabledButtonsForRoom allows it. Both writes go through ALL_UNIT, which
                    // makes VoteSelectorManagement discard its per-unit cache.
                    this._voteSelectorManagement.SetVoteLedStatus(VoteSelectorManagement.ALL_UNIT, allVoteLeds);
                    if (this.CanDisabledButtonsForRoom)
                    {
                        this._voteSelectorManagement.SetVoteBtnStatus(VoteSelectorManagement.ALL_UNIT, allVoteBtns);
                    }
                }
                else if (status == SetVotingStatus.VotingStart && JoinOption == VoteJoinOption.All)
                {
                    // 所有代表都可投票
                    var allVotingOptions = this.VotingOptions.ToList();
                    // This branch must stay ahead of the plain VotingStart branch, which handles
                    // every other join option. InitVotePanel rebuilds the template, enables the
                    // option positions with fast blinking and also turns off the LEDs of unused
                    // positions.
                    this.InitVotePanel(VoteSelectorManagement.ALL_UNIT, allVotingOptions,
                        enabledLedStatus: LedBlink.Fast, disabledLedStatus: LedBlink.Off, updateDisabledLed: true);
                }
                else if (status == SetVotingStatus.VotingPresentChecking)
                {
                    // 只有出席代表可以投票
                    foreach (var unit in this._dealer.VotingManager.PresentUnits)
                    {
                        // Only the presence position 2 is opened, for each present unit; the other
                        // positions keep their cached state.
                        _voteSelectorManagement.SetVoteBtnStatus(unit.SystemUnitId, 2, true);
                        _voteSelectorManagement.SetVoteLedStatus(unit.SystemUnitId, 2, LedBlink.Fast);
                    }
                }
                else if (status == SetVotingStatus.VotingPause)
                {
                    // disable 部分輸入，代表正在投票中，暫時不可輸入交通卡投票
                    var baseUnitIds = this.AllJoinVotingUnits.Select(x => x.SystemUnitId).ToArray<int>();
                    // Each joined unit gets every option button disabled and its option LEDs
                    // steadily on.
                    for (var i = 0; i < baseUnitIds.Length; i++)
                    {
                        this._voteSelectorManagement.SetVoteBtnStatus(baseUnitIds[i],
                            votingOptions.ToDictionary(o => o, o => false));
                        this._voteSelectorManagement.SetVoteLedStatus(baseUnitIds[i],
                            votingOptions.ToDictionary(o => o, o => LedBlink.On));
                    }
                }
                else if (status == SetVotingStatus.VotingResume)
                {
                    // 開放輸入
                    var baseUnitIds = this.AllJoinVotingUnits.Select(x => x.SystemUnitId).ToArray<int>();
                    for (var i = 0; i < baseUnitIds.Length; i++)
                    {
                        var unitId = baseUnitIds[i];
                        // A unit with an entry in VoteUnitDic gets its buttons enabled only if it
                        // has no recorded choice yet or a correction is open, and its LEDs are
                        // rebuilt from its choices. A unit without an entry gets every option
                        // enabled and the adapter's LEDs for a null choice set.
                        var key = this.VoteUnitDic.Keys.FirstOrDefault(o => o.SystemUnitId == unitId);
                        if (key != null)
                        {
                            // 表決式
                            this._voteSelectorManagement.SetVoteBtnStatus(unitId,
                                votingOptions.ToDictionary(o => o, o =>
                                this.VoteUnitDic[key].Length == 0 ||
                                // 再更正區間投票程序
                                (this.CurrentVotingAgendaItem.IsCorrection.HasValue && this.CurrentVotingAgendaItem.IsCorrection.Value)));
                            this._voteSelectorManagement.SetVoteLedStatus(unitId,
                                _dealer.VotingManager.VoteButtonControlAdapter.RetrieveLeds(this.VoteUnitDic[key]));
                        }
                        else
                        {
                            // 記名式
                            this._voteSelectorManagement.SetVoteBtnStatus(unitId, votingOptions.ToDictionary(o => o, o => true));
                            this._voteSelectorManagement.SetVoteLedStatus(unitId,
                                _dealer.VotingManager.VoteButtonControlAdapter.RetrieveLeds(null));
                        }
                    }
                }
                else if (status == SetVotingStatus.VotingStart)
                {
                    // unit 的指示燈回復開始預設值
                    this.UpdateLedSettingTemplate(this.VotingOptions);
                    var baseUnitIds = this.AllJoinVotingUnits.Select(x => x.SystemUnitId).ToArray<int>();
                    Dictionary<int, bool> allVoteBtns = new Dictionary<int, bool>();
                    Dictionary<int, LedBlink> allVoteLeds = new Dictionary<int, LedBlink>();
                    for (var i = 0; i < VoteSelectorManagement.MAXIMUM_VOTE_BTNS; i++)
                    {
                        if (votingOptions.Contains(i))
                        {
                            allVoteBtns.Add(i, true);
                            allVoteLeds.Add(i, LedBlink.Fast);
                        }
                        else
                        {
                            allVoteBtns.Add(i, false);
                            allVoteLeds.Add(i, LedBlink.Off);
                        }
                    }
                    for (var i = 0; i < baseUnitIds.Length; i++)
                    {
                        this._voteSelectorManagement.SetVoteBtnStatus(baseUnitIds[i], allVoteBtns);
                        this._voteSelectorManagement.SetVoteLedStatus(baseUnitIds[i], allVoteLeds);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a failure part way through leaves the units
                // already written in their new state.
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Position 2 is the presence button. Enabling it also sets its LED to fast blinking;
        /// disabling it turns the LED off.
        /// </summary>
        public void EnableSelectorInPresenceChecking(int unitId, bool isEnabled)
        {
            var leds = (isEnabled) ? LedBlink.Fast : LedBlink.Off;
            var controlIndex = 2; // 出席的按鈕目前固定2
            this._voteSelectorManagement.SetVoteBtnStatus(unitId, controlIndex, isEnabled);
            this._voteSelectorManagement.SetVoteLedStatus(unitId, controlIndex, leds);
        }
				
		/// <summary>
		/// Ends presence checking for every unit at once through ALL_UNIT: position 2 is disabled
		/// and all 16 LEDs go off. This also drops each unit's cached state, so later lookups are
		/// seeded from these ALL_UNIT records.
		/// </summary>
		public void StopPresentChecking()
		{
			this._voteSelectorManagement.SetVoteBtnStatus(VoteSelectorManagement.ALL_UNIT, 2, false);
			var allVoteLeds = new Dictionary<int, LedBlink>();
			for (var i = 0; i < VoteSelectorManagement.MAXIMUM_VOTE_BTNS; i++)
			{
				allVoteLeds.Add(i, LedBlink.Off);
			}
			this._voteSelectorManagement.SetVoteLedStatus(VoteSelectorManagement.ALL_UNIT, allVoteLeds);
		}        

        /// <summary>
        /// Restores panels from cached details. A unit that already voted gets its option buttons
        /// enabled only when a correction is open, and its LEDs redrawn when VoteUnitDic holds it.
        /// A unit with no options gets buttons on, option LEDs fast and other LEDs off. Positions
        /// come from _enabledSelectorIndexList, so the template must already match the agenda item.
        /// </summary>
        public void KeepOnVotingForHungVoting(List<VotingDetailCache> VotingDetails, bool isCorrectionOpened)
        {
            foreach (var vote in VotingDetails)
            {
                if (vote.VotingOptions != null && vote.VotingOptions.Any())
                {
                    ResetUnitVoteBtns(vote.SystemUnitID,
                        (isCorrectionOpened) ? VoteButtonState.On : VoteButtonState.Off);

                    // 記名投票的部分投票者，需要額外設定其指示燈
                    var knownUnit = this.VoteUnitDic.Keys.FirstOrDefault(o => o.SystemUnitId == vote.SystemUnitID);
                    if (knownUnit != null)
                    {
                        var leds = this._dealer.VotingManager.VoteButtonControlAdapter.RetrieveLeds(
                            this.VoteUnitDic[knownUnit]);
                        this._voteSelectorManagement.SetVoteLedStatus(vote.SystemUnitID, leds);
                    }
                }
                else
                {
                    ResetUnitVotePanel(vote.SystemUnitID,
                        VoteButtonState.On, LedBlink.Fast, updateDisableLeds: true);
                }
            }
        }

        /// <summary>
        /// 重設單一台unit的面板上燈號
        /// 設定要開啟的按鈕、燈號
        /// </summary>
        /// <param name="unitId"></param>
        /// <param name="enabledBtnStatus"></param>
        /// <param name="enabledLedStatus"></param>
        public void ResetUnitVotePanel(int unitId, 
            VoteButtonState enabledBtnStatus, LedBlink enabledLedStatus, LedBlink disabledLedStatus = LedBlink.Off,
            bool updateDisableLeds = false)
        {
            // Buttons are written first, then LEDs. Both are limited to the positions in
            // _enabledSelectorIndexList, and LEDs of other positions change only when
            // updateDisableLeds is set.
            ResetUnitVoteBtns(unitId, enabledBtnStatus);
            ResetUnitVoteLeds(unitId, enabledLedStatus, disabledLedStatus, updateDisableLeds);
        }

        public void ResetUnitVoteBtns(int unitId, VoteButtonState enabledBtnStatus)
        {
            // 出席指示燈回復預設值
            var voteBtnDics = new Dictionary<int, bool>();
            // Only enabled positions are touched; the others keep their cached state. With an
            // empty list an empty map is sent, which still notifies the system with a zero change
            // mask.
            foreach (var selectorIndex in _enabledSelectorIndexList)
            {
                voteBtnDics.Add(selectorIndex, (enabledBtnStatus == VoteButtonState.On));
            }
            this._voteSelectorManagement.SetVoteBtnStatus(unitId, voteBtnDics);
        }

        public void ResetUnitVoteLeds(int unitId, LedBlink enabledLedStatus,
            LedBlink disabledLedStatus = LedBlink.Off, bool updateDisableLeds = false)
        {
            var allVoteLeds = new Dictionary<int, LedBlink>();
            // Disabled positions are written only when updateDisableLeds is set; otherwise they
            // keep their state.
            for (int i = 0; i < VoteSelectorManagement.MAXIMUM_VOTE_BTNS; i++)
            {
                // Example: enabled positions 0 and 1 with Fast and updateDisableLeds false give a
                // map holding only 0 and 1. With true it holds all 16, and the other 14 are set to
                // disabledLedStatus.
                var isEnabled = _enabledSelectorIndexList.Any(x => x == i);
                var status = (isEnabled) ? enabledLedStatus : disabledLedStatus;
                if (isEnabled || updateDisableLeds)
                {
                    allVoteLeds.Add(i, status);
                }
            }
            this._voteSelectorManagement.SetVoteLedStatus(unitId, allVoteLeds);
        }

        /// <summary>
        /// 初始化整個投票系統(表決板及led燈等資訊)
        /// </summary>
        /// <param name="unitId"></param>
        /// <param name="votingOptions"></param>
        /// <param name="enabledLedStatus"></param>
        /// <param name="disabledLedStatus"></param>
        /// <param name="updateDisabledLed"></param>
        public void InitVotePanel(int unitId, List<VotingOption> votingOptions,
            LedBlink enabledLedStatus, LedBlink disabledLedStatus = LedBlink.Off,
            bool updateDisabledLed = false)
        {
            // Rebuilding the template clears every cached unit record in VoteSelectorManagement,
            // so the panel cache is reset before this unit is written with its option positions.
            this.UpdateLedSettingTemplate(votingOptions);
            _voteSelectorManagement.InitUnitVotePanel(unitId,
                _enabledSelectorIndexList,
                enabledLedStatus, disabledLedStatus, updateDisabledLed);
        }

        private List<int> _enabledSelectorIndexList;
        private void UpdateLedSettingTemplate(List<VotingOption> votingOptions)
        {
            // Replaces the enabled positions used by the reset methods and by the later
            // InitUnitVotePanel call.
            _enabledSelectorIndexList = votingOptions.Select(x => x.OptionChoice.Value).ToList();

            var voteSelectorStatusList = new List<VoteSelectorStatus>();
            for (int i = 0; i < VoteSelectorManagement.MAXIMUM_VOTE_BTNS; i++)
            {
                var isExist = false;
                var ledColor = LedColor.Blue;
                var ledBlinkType = LedBlink.Off;
                // Only positions that hold an option are sent. An option position outside 0–15
                // never matches, so it is left out of the template but stays in
                // _enabledSelectorIndexList.
                var voteOption = votingOptions.FirstOrDefault(x => x.OptionChoice == i);
                VoteSelectorStatus status = null;
                if (voteOption != null)
                {
                    isExist = true;
                    // The color string is parsed case-insensitively and falls back to
                    // DEFAULT_LED_COLOR when parsing fails.
                    var isLedColorOk = Enum.TryParse(voteOption.LedColor, true, out ledColor);
                    if (!isLedColorOk)
                    {
                        ledColor = VoteSelectorManagement.DEFAULT_LED_COLOR;
                    }
                }

                if (isExist)
                {
                    // Template entries always start with blink Off; only the color varies per
                    // option.
                    status = new VoteSelectorStatus(i, isExist, ledBlinkType, ledColor);
                    voteSelectorStatusList.Add(status);
                }
            }
            this._voteSelectorManagement.UpdateLedSettingTemplate(voteSelectorStatusList);
        }
    }
}
