/*
 * Keeps a cached button mask and an LED blink and color list for each voting unit. Each change is
 * pushed to the system through the dealer's NotifyToSystem, together with a bitmask of the
 * positions written. A panel has 16 positions: button state is one bit per position, and LED state
 * is a 16-entry list. ALL_UNIT is a broadcast record: writing to it drops the cached per-unit
 * records, and units looked up afterwards are seeded from it, or otherwise from the LED template.
 * UpdateLedSettingTemplate also clears every cache, so it must run before unit state is rebuilt
 * for new options.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NLog;

using System.Collections.Concurrent;
using SolnoRia.Processor.VotingProcessor.Model;
using ServerShared.VotePanelSharedNs;
using ServerShared;

namespace SolnoRia.Processor.VotingProcessor.VotePanelManagementNs
{
    //VoteButtonStatus => 表決機、VoteLedStatus => 投票按鈕
    public class VoteSelectorManagement
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        protected DataDealer _dealer;

        /// <summary>
        /// Sentinel unit id meaning every unit. For this record, change masks report each written
        /// position even when its value is unchanged.
        /// </summary>
        public const int ALL_UNIT = 9999;
        public const int All_BUTTONS = 9999;
        /// <summary>
        /// Positions run 0–15 and map to bits 0–15 of the masks sent to the system.
        /// </summary>
        public const int MAXIMUM_VOTE_BTNS = 16;
        public const LedColor DEFAULT_LED_COLOR = LedColor.Blue;

        private const LedColor DefaultLedColor = LedColor.Blue;

        /// <summary>
        /// Default blink and color for LED records created while no ALL_UNIT record exists. The
        /// constructor builds it, so it is present before any lookup.
        /// </summary>
        private VoteLedStatus _ledSettingTemplate;
        #region Private Data Collection
        /// <summary>
        /// Used as plain caches: lookups scan with FirstOrDefault, and a reset replaces the whole
        /// collection instead of removing items.
        /// </summary>
        private BlockingCollection<VoteButtonStatus> allVoteBtnStaus;
        private BlockingCollection<VoteLedStatus> allVoteLedStatus;
        #endregion
        public VoteSelectorManagement(DataDealer dealer)
        {
            _dealer = dealer;
            allVoteBtnStaus = new BlockingCollection<VoteButtonStatus>();
            allVoteLedStatus = new BlockingCollection<VoteLedStatus>();
            this.ResetLedSettingTempalte();
        }

        #region Voting Button
        public void SetVoteBtnStatus(int unitId, int pos, bool isEnabled)
        {
            // An out-of-range position is ignored without any notification.
            if (pos < 0 || pos >= MAXIMUM_VOTE_BTNS) return;

            var voteBtnStatus = GetVoteButtonStatusOfUnit(unitId);
            var allDataChanged = this.UpdateVoteBtnStatus(voteBtnStatus, pos, isEnabled);
            this._dealer.NotifyToSystem.SetVoteButtonStatus(allDataChanged, voteBtnStatus);
        }

        /// <summary>
        /// 設定面板上燈號排組
        /// </summary>
        /// <param name="unitId"></param>
        /// <param name="voteBtnDics"></param>
        public void SetVoteBtnStatus(int unitId, Dictionary<int, bool> voteBtnDics)
        {
            // One bad key rejects the whole map. Example: enabling 0 and 3 on a unit with neither
            // bit set ORs 1 and 8 into a change mask of 9.
            if (voteBtnDics.Any(x => x.Key < 0 || x.Key >= MAXIMUM_VOTE_BTNS)) return;

            var voteBtnStatus = GetVoteButtonStatusOfUnit(unitId);
            var allDataChanged = 0;
            foreach (var dataSet in voteBtnDics)
            {
                allDataChanged |= this.UpdateVoteBtnStatus(voteBtnStatus, dataSet.Key, dataSet.Value);
            }
            this._dealer.NotifyToSystem.SetVoteButtonStatus(allDataChanged, voteBtnStatus);
        }

        private int UpdateVoteBtnStatus(VoteButtonStatus voteBtnStatus, int pos, bool isEnalbed)
        {
            var result = 0;
            // Example: with EnabledButtons 4 (bit 2 set), enabling pos 2 reads a bit of 1, so
            // nothing changes and 0 is returned. An ALL_UNIT record returns 4 anyway.
            var dataInTable = ((int)voteBtnStatus.EnabledButtons >> pos) & 0x1;
            var voteValue = 1 << pos;
            if (isEnalbed && dataInTable != 1)
            {
                voteBtnStatus.EnabledButtons |= (VoteEnabledSelector)voteValue;
                result = voteValue;
            }
            else if (!isEnalbed && dataInTable == 1)
            {
                voteBtnStatus.EnabledButtons &= ~(VoteEnabledSelector)voteValue;
                result = voteValue;
            }
            else if (voteBtnStatus.uid == VoteSelectorManagement.ALL_UNIT)
            {
                result = voteValue;
            }
            return result;
        }

        private VoteButtonStatus GetVoteButtonStatusOfUnit(int unitId)
        {
            // 如果投票機的狀態有紀錄，讀投票機的狀態
            var result = allVoteBtnStaus.FirstOrDefault(x => x.uid == unitId);
            
            if (unitId == VoteSelectorManagement.ALL_UNIT)
            {
                // For ALL_UNIT the collection is rebuilt holding only the previous ALL_UNIT
                // record. Every per-unit record is discarded, and later unit lookups copy the
                // broadcast mask.
                allVoteBtnStaus = new BlockingCollection<VoteButtonStatus>();
                if (result != null)
                {
                    allVoteBtnStaus.Add(result);
                }
            }
            if (result == null)
            {
                // 如果被異常清除，初始化內容
                result = new VoteButtonStatus() { uid = unitId };
                // A new unit record copies the ALL_UNIT mask when that record exists, and
                // otherwise starts Disabled.
                if (unitId != VoteSelectorManagement.ALL_UNIT && allVoteBtnStaus.Any(x => x.uid == VoteSelectorManagement.ALL_UNIT))
                {
                    // 全部為無效按鈕狀態
                    result.EnabledButtons = allVoteBtnStaus.FirstOrDefault(x => x.uid == VoteSelectorManagement.ALL_UNIT).EnabledButtons;
                }
                else
                {
                    result.EnabledButtons = VoteEnabledSelector.Disabled;
                }
                allVoteBtnStaus.Add(result);
            }
            return result;
        }
        #endregion

        #region Voting Light
        public void SetVoteLedStatus(int unitId, int pos, LedBlink ledStatus)
        {
            if (pos < 0 || pos >= MAXIMUM_VOTE_BTNS) return;

            var voteLedStatus = GetVoteLedStatusOfUnit(unitId);
            var allDataChanged = this.UpdateVoteLedStatus(voteLedStatus, pos, ledStatus);
            this._dealer.NotifyToSystem.SetVoteLedStatus(allDataChanged, voteLedStatus);
        }

        /// <summary>
        /// 設定面板上燈號排組
        /// </summary>
        /// <param name="unitId"></param>
        /// <param name="btnLedDics"></param>
        public void SetVoteLedStatus(int unitId, Dictionary<int, LedBlink> btnLedDics)
        {
            if (btnLedDics.Any(x => x.Key < 0 || x.Key >= MAXIMUM_VOTE_BTNS)) return;

            var voteLedStatus = GetVoteLedStatusOfUnit(unitId);
            var allDataChanged = 0;
            foreach (var dataSet in btnLedDics)
            {
                allDataChanged |= this.UpdateVoteLedStatus(voteLedStatus, dataSet.Key, dataSet.Value);
            }
            this._dealer.NotifyToSystem.SetVoteLedStatus(allDataChanged, voteLedStatus);
        }

        private int UpdateVoteLedStatus(VoteLedStatus voteLedStatus, int pos, LedBlink ledStatus)
        {
            var result = 0;
            // pos must already be within 0–15; both public callers check this before getting here.
            var currentStatus = voteLedStatus.LedsBlink[pos];
            var isUpdated = (ledStatus != currentStatus || voteLedStatus.uid == VoteSelectorManagement.ALL_UNIT);
            if (isUpdated)
            {
                voteLedStatus.LedsBlink[pos] = ledStatus;
                result = 1 << pos;
            }
            return result;
        }

        private VoteLedStatus GetVoteLedStatusOfUnit(int unitId)
        {
            if (unitId == VoteSelectorManagement.ALL_UNIT)
            {
                // Unlike the button cache, the old ALL_UNIT LED record is discarded too. Each
                // broadcast write therefore starts from the template before applying its
                // positions.
                allVoteLedStatus = new BlockingCollection<VoteLedStatus>();
            }

            // 如果投票機的狀態有紀錄，讀投票機的狀態
            var result = allVoteLedStatus.FirstOrDefault(x => x.uid == unitId);
            if (result == null)
            {
                // 如果被異常清除，初始化內容
                result = new VoteLedStatus() { uid = unitId, LedsBlink = new List<LedBlink>(), LedsColor = new List<LedColor>() };

                var defaultSetting = this._ledSettingTemplate;
                if (unitId != VoteSelectorManagement.ALL_UNIT &&
                    allVoteLedStatus.Any(x => x.uid == VoteSelectorManagement.ALL_UNIT))
                {
                    // 如果有預設值
                    defaultSetting = allVoteLedStatus.FirstOrDefault(x => x.uid == VoteSelectorManagement.ALL_UNIT);
                }

                // Blink and color are copied per position into new lists, so later edits to the
                // unit record leave its source unchanged.
                for (int i = 0; i < VoteSelectorManagement.MAXIMUM_VOTE_BTNS; i++)
                {
                    result.LedsBlink.Add(defaultSetting.LedsBlink[i]);
                    result.LedsColor.Add(defaultSetting.LedsColor[i]);
                }
                allVoteLedStatus.Add(result);
            }
            return result;
        }
        #endregion
        /// <summary>
        /// 讓Unit表決版的按鈕初始化，並且只開啟某些特定的按鈕
        /// </summary>
        /// <param name="unitId"></param>
        /// <param name="enabledOptions"></param>
        /// <param name="enabledLedStatus"></param>
        /// <param name="disabledLedStatus"></param>
        /// <param name="resetDisabledVote"></param>
        public void InitUnitVotePanel(int unitId, List<int> enabledOptions, LedBlink enabledLedStatus,
            LedBlink disabledLedStatus = LedBlink.Off, bool resetDisabledVote = false)
        {
            var unitVoteButtons = this.GetVoteButtonStatusOfUnit(unitId);
            var unitLeds = this.GetVoteLedStatusOfUnit(unitId);

            // The notified mask is not based on changes. It marks every enabled position, and all
            // 16 when resetDisabledVote is set, while the cache is updated at all 16 positions
            // either way. Example: options 0, 1 and 2 give 7 without reset and 0xFFFF with it.
            var isBtnStatusUpdatedDataSet = 0;
            for (int i = 0; i < VoteSelectorManagement.MAXIMUM_VOTE_BTNS; i++)
            {
                var enabled = enabledOptions.Any(x => x == i);
                if (enabled || resetDisabledVote)
                {
                    isBtnStatusUpdatedDataSet |= (1 << i);
                }
                this.UpdateVoteBtnStatus(unitVoteButtons, i, enabled);
                this.UpdateVoteLedStatus(unitLeds, i, (enabled) ? enabledLedStatus : disabledLedStatus);
            }
            this._dealer.NotifyToSystem.SetVoteButtonStatus(isBtnStatusUpdatedDataSet, unitVoteButtons);
            this._dealer.NotifyToSystem.SetVoteLedStatus(isBtnStatusUpdatedDataSet, unitLeds);
        }

        /// <summary>
        /// 針對面板按鈕的狀態,更新compare的位置
        /// </summary>
        /// <param name="voteSelectorStatusList"></param>
        public void UpdateLedSettingTemplate(List<VoteSelectorStatus> voteSelectorStatusList)
        {
            // Both caches are cleared before the size check, so an oversized list still drops all
            // cached unit state but leaves the template unchanged.
            allVoteBtnStaus = new BlockingCollection<VoteButtonStatus>();
            allVoteLedStatus = new BlockingCollection<VoteLedStatus>();
            if (voteSelectorStatusList.Count > MAXIMUM_VOTE_BTNS) return;

            this.ResetLedSettingTempalte();

            // The count is limited to 16, but each Index must also be 0–15, or the list indexer
            // throws ArgumentOutOfRangeException.
            foreach (var item in voteSelectorStatusList)
            {
                this._ledSettingTemplate.LedsBlink[item.Index] = LedBlink.Off;
                this._ledSettingTemplate.LedsColor[item.Index] = item.LedColor;
            }
        }

        private void ResetLedSettingTempalte()
        {
            // The template is created only on first use, then refilled in place with 16 Off
            // entries in the default color.
            if (this._ledSettingTemplate == null)
            {
                this._ledSettingTemplate = new VoteLedStatus()
                {
                    uid = 0,
                    LedsBlink = new List<LedBlink>(),
                    LedsColor = new List<LedColor>()
                };
            }

            this._ledSettingTemplate.LedsBlink.Clear();
            this._ledSettingTemplate.LedsColor.Clear();
            for (int i = 0; i < VoteSelectorManagement.MAXIMUM_VOTE_BTNS; i++)
            {
                this._ledSettingTemplate.LedsBlink.Add(LedBlink.Off);
                this._ledSettingTemplate.LedsColor.Add(VoteSelectorManagement.DEFAULT_LED_COLOR);
            }
        }
    }
}
