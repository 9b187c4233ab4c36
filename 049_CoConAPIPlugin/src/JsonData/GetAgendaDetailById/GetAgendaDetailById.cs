/*
 * Builds serializable API snapshots of agenda items from data-access objects. Create picks the
 * class from the item's runtime type: voting items get APIVotingAgendaItemDetailData, lecturer
 * items get a lecture detail class, and any other item gets the base APIAgendaItemData. Each
 * constructor copies fields one by one and turns nullable source values into plain ones holding
 * their type's default. It also replaces a missing option list with an empty one and rebuilds
 * time-settings objects as new instances. The voting class runs the base constructor first for the
 * shared fields, then adds its own.
 */
using System;
using System.Collections.Generic;
using SolnoRia.DataAccess;
using System.Linq;

namespace CoConAPIPlugin.JsonData.GetAgendaDetailById
{
    /// <summary>
    /// Full detail of a voting agenda item: the base fields plus the voting configuration, its
    /// options and two separate sets of time settings.
    /// </summary>
    public class APIVotingAgendaItemDetailData : APIAgendaItemData
    {
        public int NrOfVotingOption { get; set; }
        public bool IsCorrection { get; set; }
        public bool IsOutcomeEnable { get; set; }
        public bool IsQuorumEnable { get; set; }
        public bool IsQuorumAbsolute { get; set; }
        public decimal QuorumValue { get; set; }
        public int QuorumDeterminedBy { get; set; }
        public bool IsMajorityEnable { get; set; }
        public bool IsMajorityAbsolute { get; set; }
        public decimal MajorityValue { get; set; }
        public int HungVoteSetting { get; set; }
        public int BadgeOption { get; set; }
        public string VotingTemplateTitle { get; set; }
        public bool IsPrint { get; set; }
        public int SeeIndividualVoteResultOption { get; set; }
        public int SeeOverallVoteResultOption { get; set; }
        public bool IsOperatorIndicate { get; set; }
        public bool IsSignageIndicate { get; set; }
        public int VotePanelIndicateChoice { get; set; }
        public int AllocateAbstainOption { get; set; }
        public int AllocateAbstainVoteIndex { get; set; }
        public string VoteState { get; set; }
        public bool IsVotingChoiceNumber { get; set; }
        public string PassMsg { get; set; }
        public string HungMsg { get; set; }
        public string FailMsg { get; set; }
        public bool IsEnableQuorumMsg { get; set; }
        public string QuorumFailedMsg { get; set; }
        public int MajorityOption { get; set; }

        /// <summary>
        /// Holds default(DateTime), that is DateTime.MinValue, when the source start time is null;
        /// VotingEndTime is handled the same way.
        /// </summary>
        public DateTime VotingStartTime { get; set; }

        public DateTime VotingEndTime { get; set; }

        public bool IsVotingWithPin { get; set; }
        public bool IsMajorityAchievedDetailsEnabled { get; set; }
        public bool IsIncludingVotingWeight { get; set; }

        public bool IsUnanimous { get; set; }
        public bool IsMultipleSelectionEnabled { get; set; }
        public int MultipleSelectionNumber { get; set; }


        /// <summary>
        /// Never null after construction, because a null source list becomes an empty list.
        /// </summary>
        public List<APIVotingOptionData> VotingOptions { get; set; }



        /// <summary>
        /// Declared again with the same name and type as the base property, so it hides it. The
        /// base constructor fills the base copy and this constructor fills this one from the same
        /// source, which gives two separate instances.
        /// </summary>
        public AgendaItemSpeechTimeSettings AgendaItemSpeechTimeSettings { get; set; }
        /// <summary>
        /// Left null when the source item has no voting time setting.
        /// </summary>
        public VotingAgendaTimeSettings VotingAgendaTimeSettings { get; set; }

        /// <summary>
        /// Nullable numbers and flags become 0 or false when unset. For example, a null QuorumValue
        /// gives 0m and a null IsQuorumEnable gives false, so a reader can't tell an unset value
        /// from an explicit zero. Strings are copied as they are and may stay null.
        /// </summary>
        public APIVotingAgendaItemDetailData(VotingAgendaItem voting):base(voting)
        {
            // Taken from the stored field, not counted from VotingOptions.
            NrOfVotingOption = voting.NrOfVotingOption.GetValueOrDefault();
            IsCorrection = voting.IsCorrection.GetValueOrDefault();
            IsOutcomeEnable = voting.IsOutcomeEnable.GetValueOrDefault();
            IsQuorumEnable = voting.IsQuorumEnable.GetValueOrDefault();
            IsQuorumAbsolute = voting.IsQuorumAbsolute.GetValueOrDefault();
            QuorumValue = voting.QuorumValue.GetValueOrDefault();
            QuorumDeterminedBy = voting.QuorumDeterminedBy.GetValueOrDefault(); 
            IsMajorityEnable = voting.IsMajorityEnable.GetValueOrDefault();
            IsMajorityAbsolute = voting.IsMajorityAbsolute.GetValueOrDefault();
            MajorityValue = voting.MajorityValue.GetValueOrDefault();
            HungVoteSetting = voting.HungVoteSetting.GetValueOrDefault();
            BadgeOption = voting.BadgeOption.GetValueOrDefault();
            VotingTemplateTitle = voting.VotingTemplateTitle;
            IsPrint = voting.IsPrint.GetValueOrDefault();
            SeeIndividualVoteResultOption = voting.SeeIndividualVoteResultOption.GetValueOrDefault();
            SeeOverallVoteResultOption = voting.SeeOverallVoteResultOption.GetValueOrDefault();
            IsOperatorIndicate = voting.IsOperatorIndicate.GetValueOrDefault();
            IsSignageIndicate = voting.IsSignageIndicate.GetValueOrDefault();
            VotePanelIndicateChoice = voting.VotePanelIndicateChoice.GetValueOrDefault();
            AllocateAbstainOption = voting.AllocateAbstainOption.GetValueOrDefault();
            AllocateAbstainVoteIndex = voting.AllocateAbstainVoteIndex.GetValueOrDefault();
            VoteState = voting.VoteState;
            IsVotingChoiceNumber = voting.IsVotingChoiceNumber.GetValueOrDefault();
            PassMsg = voting.PassMsg;
            HungMsg = voting.HungMsg;
            FailMsg = voting.FailMsg;
            IsEnableQuorumMsg = voting.IsEnableQuorumMsg.GetValueOrDefault();
            QuorumFailedMsg = voting.QuorumFailedMsg;
            MajorityOption = voting.MajorityOption.GetValueOrDefault();
            VotingStartTime = voting.VotingStartTime.GetValueOrDefault();
            VotingEndTime = voting.VotingEndTime.GetValueOrDefault();
            // These six source members are plain bool and int values, since they are assigned
            // without GetValueOrDefault.
            IsVotingWithPin = voting.IsVotingWithPin;
            IsMajorityAchievedDetailsEnabled = voting.IsMajorityAchievedDetailsEnabled;
            IsIncludingVotingWeight = voting.IsIncludingVotingWeight;
            IsUnanimous = voting.IsUnanimous;
            IsMultipleSelectionEnabled = voting.IsMultipleSelectionEnabled;
            MultipleSelectionNumber = voting.MultipleSelectionNumber;
            // Each option is mapped through APIVotingOptionData, keeping the source order.
            if (voting.VotingOptions != null)
            {
                VotingOptions = voting.VotingOptions.Select(vo => new APIVotingOptionData(vo)).ToList();
            }
            else
            {
                VotingOptions = new List<APIVotingOptionData>();
            }

            // Copied field by field into a new object rather than shared with the data-access
            // item; the property stays null when the source has no settings.
            if (voting.AgendaItemSpeechTimeSettings != null)
            {
                AgendaItemSpeechTimeSettings = new AgendaItemSpeechTimeSettings
                {
                    IsEnabled = voting.AgendaItemSpeechTimeSettings.IsEnabled,
                    SpeechTime = voting.AgendaItemSpeechTimeSettings.SpeechTime,
                    WarningTime = voting.AgendaItemSpeechTimeSettings.WarningTime,
                    AutoSwitchOff = voting.AgendaItemSpeechTimeSettings.AutoSwitchOff,
                    IncludeChairman = voting.AgendaItemSpeechTimeSettings.IncludeChairman,
                    CanGoNegative = voting.AgendaItemSpeechTimeSettings.CanGoNegative,
                    SpeechTimeUsed = voting.AgendaItemSpeechTimeSettings.SpeechTimeUsed,
                    ResetAfterTurnOff = voting.AgendaItemSpeechTimeSettings.ResetAfterTurnOff,
                    CountDown = voting.AgendaItemSpeechTimeSettings.CountDown,
                    IsRunning = voting.AgendaItemSpeechTimeSettings.IsRunning,
                    TotalSpeechTimeUsed = voting.AgendaItemSpeechTimeSettings.TotalSpeechTimeUsed,
                    HasBeenDisabled = voting.AgendaItemSpeechTimeSettings.HasBeenDisabled,
                    IsDifferent = voting.AgendaItemSpeechTimeSettings.IsDifferent
                };
            }

            if (voting.VotingAgendaTimeSetting != null)
            {
                // A zero SpeechTime is replaced by 5 minutes, and the same zero test on SpeechTime
                // decides WarningTime, which then becomes 1 minute. Example: SpeechTime 0 with
                // WarningTime 30 s gives 5 min and 1 min, while SpeechTime 3 min with WarningTime
                // 0 keeps 3 min and 0.
                VotingAgendaTimeSettings = new VotingAgendaTimeSettings()
                {
                    IsEnabled = voting.VotingAgendaTimeSetting.IsEnabled,
                    SpeechTime = voting.VotingAgendaTimeSetting.SpeechTime.TotalSeconds == 0 ? new TimeSpan(0, 0, 5, 0) : voting.VotingAgendaTimeSetting.SpeechTime,
                    WarningTime = voting.VotingAgendaTimeSetting.SpeechTime.TotalSeconds == 0 ? new TimeSpan(0, 0, 1, 0) : voting.VotingAgendaTimeSetting.WarningTime,
                    AutoSwitchOff = voting.VotingAgendaTimeSetting.AutoSwitchOff,
                    IncludeChairman = voting.VotingAgendaTimeSetting.IncludeChairman,
                    CanGoNegative = voting.VotingAgendaTimeSetting.CanGoNegative,
                    SpeechTimeUsed = voting.VotingAgendaTimeSetting.SpeechTimeUsed,
                    ResetAfterTurnOff = voting.VotingAgendaTimeSetting.ResetAfterTurnOff,
                    CountDown = voting.VotingAgendaTimeSetting.CountDown,
                    IsRunning = voting.VotingAgendaTimeSetting.IsRunning,
                    TotalSpeechTimeUsed = voting.VotingAgendaTimeSetting.TotalSpeechTimeUsed,
                    HasBeenDisabled = voting.VotingAgendaTimeSetting.HasBeenDisabled,
                    IsDifferent = voting.VotingAgendaTimeSetting.IsDifferent
                };
            }
        }

    }

    /// <summary>
    /// Common agenda-item fields for the API, used directly for plain items and as the base of the
    /// voting detail class.
    /// </summary>
    public class APIAgendaItemData
    {
        /// <summary>
        /// Holds the item's SequenceString, not its numeric key; the numeric Id goes to IdInDb.
        /// </summary>
        public string Id { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// One of three fixed strings, set in the constructor from the source item's runtime type.
        /// </summary>
        public string Type { get; set; }
        public string State { get; set; }
        public int IdInDb { get; set; }
        public AgendaItemSpeechTimeSettings AgendaItemSpeechTimeSettings { get; set; }
        /// <summary>
        /// The item must not be null, since its members are read without a check. Type follows the
        /// runtime type even when a derived constructor calls this one, so a voting item gets
        /// "VotingAgendaItem".
        /// </summary>
        public APIAgendaItemData(AgendaItem item)
        {
            this.Id = item.SequenceString;
            this.Title = item.Title;
            this.Description = item.Description;
            this.IdInDb = item.Id;
            if (item is VotingAgendaItem)
            {
                this.Type = "VotingAgendaItem";
            }
            else if (item is LecturerAgendaItem)
            {
                this.Type = "LecturerAgendaItem";
            }
            else
            {
                this.Type = "AgendaItem";
            }
            this.State = item.State;
            // Left null when the source item has no speech time settings.
            if (item.AgendaItemSpeechTimeSettings != null)
            {
                AgendaItemSpeechTimeSettings = new AgendaItemSpeechTimeSettings
                {
                    IsEnabled = item.AgendaItemSpeechTimeSettings.IsEnabled,
                    SpeechTime = item.AgendaItemSpeechTimeSettings.SpeechTime,
                    WarningTime = item.AgendaItemSpeechTimeSettings.WarningTime,
                    AutoSwitchOff = item.AgendaItemSpeechTimeSettings.AutoSwitchOff,
                    IncludeChairman = item.AgendaItemSpeechTimeSettings.IncludeChairman,
                    CanGoNegative = item.AgendaItemSpeechTimeSettings.CanGoNegative,
                    SpeechTimeUsed = item.AgendaItemSpeechTimeSettings.SpeechTimeUsed,
                    ResetAfterTurnOff = item.AgendaItemSpeechTimeSettings.ResetAfterTurnOff,
                    CountDown = item.AgendaItemSpeechTimeSettings.CountDown,
                    IsRunning = item.AgendaItemSpeechTimeSettings.IsRunning,
                    TotalSpeechTimeUsed = item.AgendaItemSpeechTimeSettings.TotalSpeechTimeUsed,
                    HasBeenDisabled = item.AgendaItemSpeechTimeSettings.HasBeenDisabled,
                    IsDifferent = item.AgendaItemSpeechTimeSettings.IsDifferent
                };
            }

        }
        /// <summary>
        /// Returns the most specific snapshot for the item's runtime type, so voting and lecturer
        /// items keep their extra fields. A null item fails both type tests and reaches the base
        /// constructor, which then reads members of null.
        /// </summary>
        public static APIAgendaItemData Create(AgendaItem item)
        {
            if (item is VotingAgendaItem)
            {
                return new APIVotingAgendaItemDetailData(item as VotingAgendaItem);
            }
            else if (item is LecturerAgendaItem)
            {
                return new APILectureAgendaItemDetailData(item as LecturerAgendaItem);
            }
            else
            {
                return new APIAgendaItemData(item);
            }
        }
    }

    /// <summary>
    /// API copy of one voting option: a null OptionChoice becomes 0 and a null IsAbstain becomes
    /// false, while Id and Index are copied as they are.
    /// </summary>
    public class APIVotingOptionData
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int OptionChoice { get; set; }
        public bool IsAbstain { get; set; }
        public int Index { get; set; }
        public string LedColor { get; set; }
        public string MajorityAchievedDetail { get; set; }

        public APIVotingOptionData(VotingOption option)
        {
            this.Id = option.Id;
            this.Name = option.Name;
            this.Description = option.Description;
            this.OptionChoice = option.OptionChoice.GetValueOrDefault();
            this.IsAbstain = option.IsAbstain.GetValueOrDefault();
            this.Index = option.Index;
            this.LedColor = option.LedColor;
            this.MajorityAchievedDetail = option.MajorityAchievedDetail;
        }
    }

}
