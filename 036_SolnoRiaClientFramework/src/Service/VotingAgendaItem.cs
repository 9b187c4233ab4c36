/*
 * Holds one voting agenda item on the client: its voting rules, its options, its timer settings
 * and, once voting has run, its results, all as properties that raise change notifications. An
 * item is built in one of three ways: from a VotingTemplate, as a copy of another item, or by the
 * data-contract serializer, which skips constructors, so OnDeserialized then fills in the defaults
 * and wiring. The choice descriptors and LED colours come from VotingOptionFactory, sized by
 * NrOfVotingOption, and are cached until UpdateOptionChooseDesc rebuilds them. A PropertyChanged
 * handler keeps MajorityOption and IsEnableQuorumMsg in step with the majority and quorum
 * switches.
 */
namespace SolnoRia.ClientFramework.Service
{
    using SolnoRia.ClientFramework.Model;
    using SolnoRia.ClientFramework.Model.Voting;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Linq;
    using System.Runtime.Serialization;

    /// <summary>
    /// IsReference = true makes the serializer write object references instead of copies. The item
    /// needs this because every VotingOption built below lists this item in its own
    /// VotingAgendaItems, which forms a cycle. The contract namespace has to match the one on the
    /// other end of the wire, or the members will not bind when a payload is read.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference = true), Serializable, DebuggerStepThrough, GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    public class VotingAgendaItem : AgendaItem
    {
        /// <summary>
        /// Runtime-only state. It has no DataMember attribute, so the data contract neither writes
        /// nor reads it, and ChangeVotingStatus is what sets it.
        /// </summary>
        private bool _canShowVotingTimer;
        /// <summary>
        /// Timer for the running vote. OnDeserialized creates a fresh one and seeds it from
        /// VotingAgendaTimeSetting, so a timer is never taken from a payload.
        /// </summary>
        private CoConClientTimer _VotingTimer;
        private int _TemplateIndex;
        /// <summary>
        /// Client-side flag with no DataMember attribute. Nothing in this class sets it other than
        /// its own property.
        /// </summary>
        private bool _IsHungVoting;
        /// <summary>
        /// The currently chosen option. Its setter copies the option's Index into
        /// AllocateAbstainVoteIndex, which keeps the two in step whenever a non-null option is
        /// chosen.
        /// </summary>
        private VotingOption _SelectedVotingOption;
        /// <summary>
        /// The option being edited. ChoiceDescriptions keeps this option's own descriptor in its
        /// result even though that descriptor is already assigned.
        /// </summary>
        private VotingOption _beingModifiedOption;
        /// <summary>
        /// Cache of the descriptors from VotingOptionFactory for the current NrOfVotingOption. It
        /// is filled lazily by ChoiceDescriptions and rebuilt on every call to
        /// UpdateOptionChooseDesc.
        /// </summary>
        private ObservableCollection<VotingChoiceDesc> _choiceDescriptions;
        /// <summary>
        /// Cache of the LED colours for the current NrOfVotingOption. It is filled lazily by
        /// VotingLedColors and rebuilt by UpdateOptionChooseDesc.
        /// </summary>
        private ObservableCollection<string> _votingLedColors;
        /// <summary>
        /// This field and the ones below back the DataMember properties. OptionalField lets
        /// Serializable-based formatters read payloads that lack the field. The nullable types
        /// allow "not set" to differ from false or zero.
        /// </summary>
        [OptionalField]
        private int? NrOfVotingOptionField;
        [OptionalField]
        private bool? IsCorrectionField;
        [OptionalField]
        private bool? IsOutcomeEnableField;
        [OptionalField]
        private bool? WithBadgeField;
        [OptionalField]
        private bool? IsQuorumEnableField;
        [OptionalField]
        private bool? IsQuorumAbsoluteField;
        [OptionalField]
        private decimal? QuorumValueField;
        [OptionalField]
        private int? QuorumDeterminedByField;
        [OptionalField]
        private bool? IsMajorityEnableField;
        [OptionalField]
        private bool? IsMajorityAbsoluteField;
        [OptionalField]
        private decimal? MajorityValueField;
        [OptionalField]
        private int? HungVoteSettingField;
        [OptionalField]
        private int? BadgeOptionField;
        [OptionalField]
        private string VotingTemplateTitleField;
        [OptionalField]
        private bool? IsPrintField;
        [OptionalField]
        private int? SeeIndividualVoteResultOptionField;
        [OptionalField]
        private int? SeeOverallVoteResultOptionField;
        [OptionalField]
        private bool? IsOperatorIndicateField;
        [OptionalField]
        private bool? IsSignageIndicateField;
        [OptionalField]
        private int? VotePanelIndicateChoiceField;
        [OptionalField]
        private int? AllocateAbstainOptionField;
        [OptionalField]
        private int? AllocateAbstainVoteIndexField;
        [OptionalField]
        private string VoteStateField;
        [OptionalField]
        private bool? IsVotingChoiceNumberField;
        [OptionalField]
        private string PassMsgField;
        [OptionalField]
        private string HungMsgField;
        [OptionalField]
        private string FailMsgField;
        [OptionalField]
        private bool? IsEnableQuorumMsgField;
        [OptionalField]
        private string QuorumFailedMsgField;
        [OptionalField]
        private int? MajorityOptionField;
        [OptionalField]
        private DateTime? VotingStartTimeField;
        [OptionalField]
        private DateTime? VotingEndTimeField;
        /// <summary>
        /// Non-nullable backing fields. When a payload lacks one of them, it keeps the type default
        /// (false or 0) after deserialization.
        /// </summary>
        [OptionalField]
        private bool IsVotingWithPinField;
        [OptionalField]
        private bool IsMajorityAchievedDetailsEnabledField;
        [OptionalField]
        private bool IsIncludingVotingWeightField;
        [OptionalField]
        private bool IsUnanimousField;
        [OptionalField]
        private bool IsMultipleSelectionEnabledField;
        [OptionalField]
        private int MultipleSelectionNumberField;
        [OptionalField]
        private bool IsReLoginBeforeVoteField;
        /// <summary>
        /// Options of this item. Each option points back to this item through its own
        /// VotingAgendaItems collection.
        /// </summary>
        [OptionalField]
        private ObservableCollection<VotingOption> VotingOptionsField;
        [OptionalField]
        private VotingAgendaTimeSettings VotingAgendaTimeSettingField;
        /// <summary>
        /// Result data. OnDeserialized reads it without a null check, so a payload without it
        /// throws inside that method's try block.
        /// </summary>
        [OptionalField]
        private VotingAgendaItemResult VotingAgendaItemResultField;
        [OptionalField]
        private ObservableCollection<VotingDetail> VotingDetailsField;
        [OptionalField]
        private ObservableCollection<VoteParticipant> VoteParticipantsField;
        [OptionalField]
        private QuorumResult QuorumResultField;
        /// <summary>
        /// Drives whether the voting timer is shown. In this class only ChangeVotingStatus sets it.
        /// The equality check means the change event fires only on a real change.
        /// </summary>
        public bool CanShowVotingTimer
        {
            get
            {
                return this._canShowVotingTimer;
            }
            set
            {
                if (this._canShowVotingTimer != value)
                {
                    this._canShowVotingTimer = value;
                    this.RaisePropertyChanged("CanShowVotingTimer");
                }
            }
        }

        /// <summary>
        /// Builds a new item from a template. this() runs first and supplies the defaults, the
        /// default time setting and the PropertyChanged subscription, and then the template values
        /// overwrite them. Options and time settings are rebuilt as new objects, so later edits to
        /// this item do not reach the template. Ids are not copied, so the new objects keep their
        /// default Ids.
        /// </summary>
        public VotingAgendaItem(VotingTemplate template)
            : this()
        {
            this.VotingTemplateTitle = template.Title;
            this.IsPrint = template.IsPrint;
            this.IsVotingWithPin = template.IsVotingWithPin;
            this.NrOfVotingOption = template.NrOfVotingOption;
            this.IsCorrection = new bool?(template.IsCorrection);
            this.SeeIndividualVoteResultOption = template.SeeIndividualVoteResultOption;
            this.SeeOverallVoteResultOption = template.SeeOverallVoteResultOption;
            this.AllocateAbstainOption = template.AllocateAbstainOption;
            this.IsOperatorIndicate = template.IsOperatorIndicate;
            this.IsSignageIndicate = template.IsSignageIndicate;
            this.VotePanelIndicateChoice = template.VotePanelIndicateChoice;
            this.IsOutcomeEnable = new bool?(template.IsOutcomeEnable);
            this.WithBadge = template.WithBadge;
            this.BadgeOption = template.BadgeOption;
            // Because this() has already subscribed VotingAgendaItem_PropertyChanged, this
            // assignment and the one to IsMajorityAbsolute can trigger the handler. The explicit
            // IsEnableQuorumMsg and MajorityOption assignments further down run later, so the
            // template's values are the ones that stay.
            this.IsQuorumEnable = template.IsQuorumEnable;
            this.IsQuorumAbsolute = template.IsQuorumAbsolute;
            this.QuorumValue = template.QuorumValue;
            this.QuorumDeterminedBy = template.QuorumDeterminedBy;
            this.IsMajorityEnable = template.IsMajorityEnable;
            this.IsMajorityAbsolute = template.IsMajorityAbsolute;
            this.MajorityValue = template.MajorityValue;
            // A template-based item always starts in the "New" state, whatever the template holds.
            // The copy constructor carries over the source's state instead.
            this.VoteState = "New";
            this.HungVoteSetting = template.HungVoteSetting;
            // Null messages become empty strings, so consumers of PassMsg, FailMsg and HungMsg on
            // a fresh item do not see null.
            this.PassMsg = template.PassMsg ?? string.Empty;
            this.FailMsg = template.FailMsg ?? string.Empty;
            this.HungMsg = template.HungMsg ?? string.Empty;
            this.AllocateAbstainVoteIndex = template.AllocateAbstainVoteIndex;
            this.IsVotingChoiceNumber = template.IsVotingChoiceNumber;
            this.IsPrint = template.IsPrint;
            this.IsVotingWithPin = template.IsVotingWithPin;
            this.IsMajorityAchievedDetailsEnabled = template.IsMajorityAchievedDetailsEnabled;
            // A template without a quorum-failure message gets the same default text that the
            // parameterless constructor sets.
            this.QuorumFailedMsg = template.QuorumFailedMsg ?? "Quorum not OK - voting postponed";
            // Null is treated as false. The value is set after IsQuorumEnable, which overrides
            // whatever the handler copied from IsQuorumEnable.
            this.IsEnableQuorumMsg = new bool?(template.IsEnableQuorumMsg.GetValueOrDefault());
            // A template with no MajorityOption gives 2, which matches the parameterless
            // constructor's default. For example, a template with null gives 2 and a template with
            // 4 gives 4.
            this.MajorityOption = new int?(template.MajorityOption.GetValueOrDefault(2));
            this.IsIncludingVotingWeight = template.IsIncludingVotingWeight;
            this.IsUnanimous = template.IsUnanimous;
            this.IsMultipleSelectionEnabled = template.IsMultipleSelectionEnabled;
            this.MultipleSelectionNumber = template.MultipleSelectionNumber;
            this.IsReLoginBeforeVote = template.IsReLoginBeforeVote;
            // A new collection, so this item never shares its option list with the template.
            this.VotingOptions = new ObservableCollection<VotingOption>();
            if (template.VotingOptions != null)
            {
                foreach (VotingOption option in template.VotingOptions)
                {
                    // Copies an option's display and choice data but not its Id. VotingAgendaItems
                    // is a new collection that holds only this item, so the copy is linked to this
                    // item alone.
                    VotingOption option2 = new VotingOption
                    {
                        Name = option.Name,
                        Description = option.Description,
                        OptionChoice = option.OptionChoice,
                        IsAbstain = option.IsAbstain,
                        Index = option.Index,
                        LedColor = option.LedColor,
                        MajorityAchievedDetail = option.MajorityAchievedDetail,
                        VotingAgendaItems = new ObservableCollection<VotingAgendaItem>
                        {
                            this
                        }
                    };
                    this.VotingOptions.Add(option2);
                }
            }
            // Runs after the options exist so that each new option is linked to its descriptor for
            // OptionChoice. If NrOfVotingOption is null, that method catches and logs the failure
            // instead of throwing.
            this.UpdateOptionChooseDesc();
            // The preselected option is restored only when AllocateAbstainOption is 3 and an index
            // is stored. SingleOrDefault gives null if no option has that Index and throws if more
            // than one does. Assigning through the property raises SelectedVotingOption and writes
            // the same index back.
            if (this.AllocateAbstainVoteIndex.HasValue && (this.AllocateAbstainOption.GetValueOrDefault() == 3))
            {
                this.SelectedVotingOption = this.VotingOptions.SingleOrDefault(y => y.Index == this.AllocateAbstainVoteIndex);
            }
            // The template's voting time setting is copied field by field into a new object, so
            // the two never share one instance.
            if (template.VotingAgendaTimeSetting != null)
            {
                VotingAgendaTimeSettings votingAgendaTimeSetting = template.VotingAgendaTimeSetting;
                this.VotingAgendaTimeSetting = new VotingAgendaTimeSettings
                {
                    IsEnabled = votingAgendaTimeSetting.IsEnabled,
                    SpeechTime = votingAgendaTimeSetting.SpeechTime,
                    WarningTime = votingAgendaTimeSetting.WarningTime,
                    AutoSwitchOff = votingAgendaTimeSetting.AutoSwitchOff,
                    IncludeChairman = votingAgendaTimeSetting.IncludeChairman,
                    CanGoNegative = votingAgendaTimeSetting.CanGoNegative,
                    SpeechTimeUsed = votingAgendaTimeSetting.SpeechTimeUsed,
                    ResetAfterTurnOff = votingAgendaTimeSetting.ResetAfterTurnOff,
                    CountDown = votingAgendaTimeSetting.CountDown,
                    IsRunning = votingAgendaTimeSetting.IsRunning,
                    TotalSpeechTimeUsed = votingAgendaTimeSetting.TotalSpeechTimeUsed,
                    HasBeenDisabled = votingAgendaTimeSetting.HasBeenDisabled,
                    IsDifferent = votingAgendaTimeSetting.IsDifferent
                };
            }
            else
            {
                // Fallback when the template has none: disabled, 5 minutes of speech time, a
                // warning at 1 minute, counting down. It replaces the default that this() created.
                this.VotingAgendaTimeSetting = new VotingAgendaTimeSettings
                {
                    IsEnabled = false,
                    SpeechTime = TimeSpan.FromMinutes(5.0),
                    WarningTime = TimeSpan.FromMinutes(1.0),
                    CountDown = true
                };
            }
            // Back-reference from the time setting to this item. It is set on both branches above.
            this.VotingAgendaTimeSetting.VotingAgendaItem = this;
            // When the template has no agenda speech-time settings, AgendaItemSpeechTimeSettings
            // keeps whatever value the base class gives it.
            if (template.AgendaItemSpeechTimeSettings != null)
            {
                this.AgendaItemSpeechTimeSettings = new AgendaItemSpeechTimeSettings
                {
                    AgendaItem = this,
                    IsEnabled = template.AgendaItemSpeechTimeSettings.IsEnabled,
                    SpeechTime = template.AgendaItemSpeechTimeSettings.SpeechTime,
                    WarningTime = template.AgendaItemSpeechTimeSettings.WarningTime,
                    AutoSwitchOff = template.AgendaItemSpeechTimeSettings.AutoSwitchOff,
                    IncludeChairman = template.AgendaItemSpeechTimeSettings.IncludeChairman,
                    CanGoNegative = template.AgendaItemSpeechTimeSettings.CanGoNegative,
                    SpeechTimeUsed = template.AgendaItemSpeechTimeSettings.SpeechTimeUsed,
                    ResetAfterTurnOff = template.AgendaItemSpeechTimeSettings.ResetAfterTurnOff,
                    CountDown = template.AgendaItemSpeechTimeSettings.CountDown,
                    IsRunning = template.AgendaItemSpeechTimeSettings.IsRunning,
                    TotalSpeechTimeUsed = template.AgendaItemSpeechTimeSettings.TotalSpeechTimeUsed,
                    HasBeenDisabled = template.AgendaItemSpeechTimeSettings.HasBeenDisabled,
                    IsDifferent = template.AgendaItemSpeechTimeSettings.IsDifferent
                };
            }
        }

        /// <summary>
        /// Copies another voting item, including its VoteState and its display and tree data.
        /// Option, time-setting and speech-setting Ids are copied, but the item's own Id is not.
        /// Results, VotingDetails, VoteParticipants, QuorumResult and the start and end times are
        /// not copied either.
        /// </summary>
        public VotingAgendaItem(VotingAgendaItem votingAgendaItem)
            : this()
        {
            this.State = votingAgendaItem.State;
            this.AgendaId = votingAgendaItem.AgendaId;
            this.IsExpanded = votingAgendaItem.IsExpanded;
            this.Sequence = votingAgendaItem.Sequence;
            this.ParentId = votingAgendaItem.ParentId;
            this.CoCoSEditState = votingAgendaItem.CoCoSEditState;
            this.Title = votingAgendaItem.Title;
            this.Description = votingAgendaItem.Description;
            this.VotingTemplateTitle = votingAgendaItem.VotingTemplateTitle;
            this.AdvancedSpeechTimerTemplateId = votingAgendaItem.AdvancedSpeechTimerTemplateId;
            this.UseParentAdvancedSpeechTimer = votingAgendaItem.UseParentAdvancedSpeechTimer;
            this.IsPrint = votingAgendaItem.IsPrint;
            this.IsVotingWithPin = votingAgendaItem.IsVotingWithPin;
            this.NrOfVotingOption = votingAgendaItem.NrOfVotingOption;
            this.IsVotingChoiceNumber = votingAgendaItem.IsVotingChoiceNumber;
            this.IsCorrection = votingAgendaItem.IsCorrection;
            this.SeeIndividualVoteResultOption = votingAgendaItem.SeeIndividualVoteResultOption;
            this.SeeOverallVoteResultOption = votingAgendaItem.SeeOverallVoteResultOption;
            this.AllocateAbstainOption = votingAgendaItem.AllocateAbstainOption;
            this.IsOperatorIndicate = votingAgendaItem.IsOperatorIndicate;
            this.IsSignageIndicate = votingAgendaItem.IsSignageIndicate;
            this.VotePanelIndicateChoice = votingAgendaItem.VotePanelIndicateChoice;
            this.IsOutcomeEnable = votingAgendaItem.IsOutcomeEnable;
            this.WithBadge = votingAgendaItem.WithBadge;
            this.BadgeOption = votingAgendaItem.BadgeOption;
            this.IsQuorumEnable = votingAgendaItem.IsQuorumEnable;
            this.IsQuorumAbsolute = votingAgendaItem.IsQuorumAbsolute;
            this.QuorumValue = votingAgendaItem.QuorumValue;
            this.QuorumDeterminedBy = votingAgendaItem.QuorumDeterminedBy;
            this.IsMajorityEnable = votingAgendaItem.IsMajorityEnable;
            this.IsMajorityAbsolute = votingAgendaItem.IsMajorityAbsolute;
            // A null MajorityOption on the source becomes 2, the same default as in the other
            // constructors.
            this.MajorityOption = new int?(votingAgendaItem.MajorityOption.GetValueOrDefault(2));
            this.MajorityValue = votingAgendaItem.MajorityValue;
            this.HungVoteSetting = votingAgendaItem.HungVoteSetting;
            this.PassMsg = votingAgendaItem.PassMsg ?? string.Empty;
            this.FailMsg = votingAgendaItem.FailMsg ?? string.Empty;
            this.HungMsg = votingAgendaItem.HungMsg ?? string.Empty;
            this.AllocateAbstainVoteIndex = votingAgendaItem.AllocateAbstainVoteIndex;
            // Unlike the template constructor, the state is carried over rather than reset to
            // "New".
            this.VoteState = votingAgendaItem.VoteState;
            this.IsPrint = votingAgendaItem.IsPrint;
            this.IsVotingWithPin = votingAgendaItem.IsVotingWithPin;
            this.QuorumFailedMsg = votingAgendaItem.QuorumFailedMsg ?? "Quorum not OK - voting postponed";
            this.IsEnableQuorumMsg = new bool?(votingAgendaItem.IsEnableQuorumMsg.GetValueOrDefault());
            this.IsMajorityAchievedDetailsEnabled = votingAgendaItem.IsMajorityAchievedDetailsEnabled;
            this.IsIncludingVotingWeight = votingAgendaItem.IsIncludingVotingWeight;
            this.IsUnanimous = votingAgendaItem.IsUnanimous;
            this.IsMultipleSelectionEnabled = votingAgendaItem.IsMultipleSelectionEnabled;
            this.MultipleSelectionNumber = votingAgendaItem.MultipleSelectionNumber;
            this.IsReLoginBeforeVote = votingAgendaItem.IsReLoginBeforeVote;
            // The options are copied into a new collection. The handling is the same as in the
            // template constructor, except that each option's Id is kept.
            this.VotingOptions = new ObservableCollection<VotingOption>();
            if (votingAgendaItem.VotingOptions != null)
            {
                foreach (VotingOption option in votingAgendaItem.VotingOptions)
                {
                    // The Id is copied, so the copy refers to the same stored option. Its
                    // VotingAgendaItems holds only the new item.
                    VotingOption option2 = new VotingOption
                    {
                        Id = option.Id,
                        Name = option.Name,
                        Description = option.Description,
                        OptionChoice = option.OptionChoice,
                        IsAbstain = option.IsAbstain,
                        Index = option.Index,
                        LedColor = option.LedColor,
                        MajorityAchievedDetail = option.MajorityAchievedDetail,
                        VotingAgendaItems = new ObservableCollection<VotingAgendaItem>
                        {
                            this
                        }
                    };
                    this.VotingOptions.Add(option2);
                }
            }
            // Links the copied options to descriptors built for this item's NrOfVotingOption.
            this.UpdateOptionChooseDesc();
            // The same rule as in the template constructor: the option is reselected only when
            // AllocateAbstainOption is 3.
            if (this.AllocateAbstainVoteIndex.HasValue && (this.AllocateAbstainOption.GetValueOrDefault() == 3))
            {
                this.SelectedVotingOption = this.VotingOptions.SingleOrDefault(y => y.Index == this.AllocateAbstainVoteIndex);
            }
            if (votingAgendaItem.VotingAgendaTimeSetting != null)
            {
                VotingAgendaTimeSettings votingAgendaTimeSetting = votingAgendaItem.VotingAgendaTimeSetting;
                // Field-by-field copy that also keeps the time setting's Id.
                this.VotingAgendaTimeSetting = new VotingAgendaTimeSettings
                {
                    Id = votingAgendaTimeSetting.Id,
                    IsEnabled = votingAgendaTimeSetting.IsEnabled,
                    SpeechTime = votingAgendaTimeSetting.SpeechTime,
                    WarningTime = votingAgendaTimeSetting.WarningTime,
                    AutoSwitchOff = votingAgendaTimeSetting.AutoSwitchOff,
                    IncludeChairman = votingAgendaTimeSetting.IncludeChairman,
                    CanGoNegative = votingAgendaTimeSetting.CanGoNegative,
                    SpeechTimeUsed = votingAgendaTimeSetting.SpeechTimeUsed,
                    ResetAfterTurnOff = votingAgendaTimeSetting.ResetAfterTurnOff,
                    CountDown = votingAgendaTimeSetting.CountDown,
                    IsRunning = votingAgendaTimeSetting.IsRunning,
                    TotalSpeechTimeUsed = votingAgendaTimeSetting.TotalSpeechTimeUsed,
                    HasBeenDisabled = votingAgendaTimeSetting.HasBeenDisabled,
                    IsDifferent = votingAgendaTimeSetting.IsDifferent
                };
            }
            else
            {
                // The same 5-minute and 1-minute fallback as in the template constructor, used
                // when the source has no time setting.
                this.VotingAgendaTimeSetting = new VotingAgendaTimeSettings
                {
                    IsEnabled = false,
                    SpeechTime = TimeSpan.FromMinutes(5.0),
                    WarningTime = TimeSpan.FromMinutes(1.0),
                    CountDown = true
                };
            }
            this.VotingAgendaTimeSetting.VotingAgendaItem = this;
            if (votingAgendaItem.AgendaItemSpeechTimeSettings != null)
            {
                // The speech-time settings are copied with their Id, and AgendaItem points at the
                // new item.
                this.AgendaItemSpeechTimeSettings = new AgendaItemSpeechTimeSettings
                {
                    AgendaItem = this,
                    Id = votingAgendaItem.AgendaItemSpeechTimeSettings.Id,
                    IsEnabled = votingAgendaItem.AgendaItemSpeechTimeSettings.IsEnabled,
                    SpeechTime = votingAgendaItem.AgendaItemSpeechTimeSettings.SpeechTime,
                    WarningTime = votingAgendaItem.AgendaItemSpeechTimeSettings.WarningTime,
                    AutoSwitchOff = votingAgendaItem.AgendaItemSpeechTimeSettings.AutoSwitchOff,
                    IncludeChairman = votingAgendaItem.AgendaItemSpeechTimeSettings.IncludeChairman,
                    CanGoNegative = votingAgendaItem.AgendaItemSpeechTimeSettings.CanGoNegative,
                    SpeechTimeUsed = votingAgendaItem.AgendaItemSpeechTimeSettings.SpeechTimeUsed,
                    ResetAfterTurnOff = votingAgendaItem.AgendaItemSpeechTimeSettings.ResetAfterTurnOff,
                    CountDown = votingAgendaItem.AgendaItemSpeechTimeSettings.CountDown,
                    IsRunning = votingAgendaItem.AgendaItemSpeechTimeSettings.IsRunning,
                    TotalSpeechTimeUsed = votingAgendaItem.AgendaItemSpeechTimeSettings.TotalSpeechTimeUsed,
                    HasBeenDisabled = votingAgendaItem.AgendaItemSpeechTimeSettings.HasBeenDisabled,
                    IsDifferent = votingAgendaItem.AgendaItemSpeechTimeSettings.IsDifferent
                };
            }
        }

        /// <summary>
        /// Returns false only when AllocateAbstainOption is 3 and no option is selected. A null
        /// AllocateAbstainOption counts as 0, so the result is true. For example, option 3 with a
        /// selection gives true, and option 3 without one gives false.
        /// </summary>
        public bool ValidOptions()
        {
            return !(((AllocateAbstainOption.GetValueOrDefault() == 3) && (this.SelectedVotingOption == null)));
        }

        /// <summary>
        /// Sets the defaults that the other two constructors rely on through this(). The
        /// data-contract serializer does not call this constructor, which is why OnDeserialized
        /// repeats the defaults and the subscription.
        /// </summary>
        public VotingAgendaItem()
        {
            this.IsEnableQuorumMsg = new bool?(false);
            this.QuorumFailedMsg = "Quorum not OK - voting postponed";
            this.MajorityOption = new int?(2);
            // The default voting time setting is a new VotingAgendaTimeSettings filled by Copy
            // from AgendaItemSpeechTimeSettings.CreateDefaultSetting(). The result of Copy is cast
            // back to VotingAgendaTimeSettings.
            this.VotingAgendaTimeSetting = (VotingAgendaTimeSettings)new VotingAgendaTimeSettings().Copy(AgendaItemSpeechTimeSettings.CreateDefaultSetting());
            base.Type = "Voting";
            // The handler is removed before it is added, so running this again (as OnDeserialized
            // also does) leaves exactly one subscription and each change is handled once.
            base.PropertyChanged -= new PropertyChangedEventHandler(this.VotingAgendaItem_PropertyChanged);
            base.PropertyChanged += new PropertyChangedEventHandler(this.VotingAgendaItem_PropertyChanged);
        }

        /// <summary>
        /// Keeps dependent settings consistent when the item's own properties change. The
        /// assignments it makes raise further PropertyChanged events, but those names do not match
        /// either branch, so they do not loop back.
        /// </summary>
        private void VotingAgendaItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsMajorityAbsolute"))
            {
                // Only switching to absolute majority forces MajorityOption to 2. Setting it to
                // false or null leaves MajorityOption as it was.
                if (this.IsMajorityAbsolute.GetValueOrDefault())
                {
                    this.MajorityOption = new int?(2);
                }
            }
            else if (e.PropertyName.Equals("IsQuorumEnable"))
            {
                // The quorum message follows the quorum switch, with null treated as false. For
                // example, enabling quorum turns the message on, and clearing it to null turns the
                // message off.
                this.IsEnableQuorumMsg = new bool?(this.IsQuorumEnable.GetValueOrDefault());
            }
        }

        /// <summary>
        /// Timer for the vote. When the current timer is null, any value is stored and a
        /// notification is raised. Otherwise a new value is stored only when
        /// CoConClientTimer.Equals says it differs.
        /// </summary>
        public CoConClientTimer VotingTimer
        {
            get
            {
                return this._VotingTimer;
            }
            set
            {
                if ((this._VotingTimer == null) || !this._VotingTimer.Equals(value))
                {
                    this._VotingTimer = value;
                    this.RaisePropertyChanged("SpeechTimer");
                }
            }
        }

        /// <summary>
        /// Plain notifying property. Nothing in this class reads it.
        /// </summary>
        public int TemplateIndex
        {
            get
            {
                return this._TemplateIndex;
            }
            set
            {
                if (this._TemplateIndex != value)
                {
                    this._TemplateIndex = value;
                    this.RaisePropertyChanged("TemplateIndex");
                }
            }
        }

        public bool IsHungVoting
        {
            get
            {
                return this._IsHungVoting;
            }
            set
            {
                if (this._IsHungVoting != value)
                {
                    this._IsHungVoting = value;
                    this.RaisePropertyChanged("IsHungVoting");
                }
            }
        }

        /// <summary>
        /// The chosen option. It is restored from AllocateAbstainVoteIndex by the constructors and
        /// by OnDeserialized, and it writes that index back when set.
        /// </summary>
        public VotingOption SelectedVotingOption
        {
            get
            {
                return this._SelectedVotingOption;
            }
            set
            {
                // When nothing is selected yet, any assignment, null included, is stored and
                // raises a change. After that, the comparison uses VotingOption.Equals.
                if ((this._SelectedVotingOption == null) || !this._SelectedVotingOption.Equals(value))
                {
                    this._SelectedVotingOption = value;
                    // Clearing the selection leaves AllocateAbstainVoteIndex at its old value.
                    // Only a non-null option updates the index.
                    if (value != null)
                    {
                        this.AllocateAbstainVoteIndex = new int?(value.Index);
                    }
                    this.RaisePropertyChanged("SelectedVotingOption");
                }
            }
        }

        /// <summary>
        /// Setting this does not raise a change for ChoiceDescriptions, so a view bound to
        /// ChoiceDescriptions has to re-read it to see the edited option's descriptor.
        /// </summary>
        public VotingOption BeingModifiedOption
        {
            get
            {
                return this._beingModifiedOption;
            }
            set
            {
                if ((this._beingModifiedOption == null) || (this._beingModifiedOption != value))
                {
                    this._beingModifiedOption = value;
                    this.RaisePropertyChanged("BeingModifiedOption");
                }
            }
        }

        /// <summary>
        /// Gives the descriptors that are still free to pick, plus the one already held by
        /// BeingModifiedOption. Each read builds a new collection from the shared cache. For
        /// example, if A is assigned to another option, B is unassigned and C belongs to the option
        /// being edited, the result is B and C.
        /// </summary>
        public ObservableCollection<VotingChoiceDesc> ChoiceDescriptions
        {
            get
            {
                if (this._choiceDescriptions == null)
                {
                    // First use fills the cache from NrOfVotingOption.Value, which throws
                    // InvalidOperationException when NrOfVotingOption is null. Unlike
                    // UpdateOptionChooseDesc, this getter does not catch that exception.
                    this._choiceDescriptions = VotingOptionFactory.GetAvailableOptionDescs(this.NrOfVotingOption.Value);
                }
                // The descriptors are compared with ==, so the edited option's descriptor has to
                // be the same object held in the cache. UpdateOptionChooseDesc arranges that by
                // relinking every option.
                return new ObservableCollection<VotingChoiceDesc>(from x in this._choiceDescriptions
                                                                  where !x.IsAssigned || ((this._beingModifiedOption != null) && (x == this._beingModifiedOption.VotingChoiceDesc))
                                                                  select x);
            }
        }

        /// <summary>
        /// Colours for the current option count. Unlike ChoiceDescriptions, this returns the cached
        /// collection itself, so changes made by callers affect later reads.
        /// </summary>
        public ObservableCollection<string> VotingLedColors
        {
            get
            {
                if (this._votingLedColors == null)
                {
                    // Like ChoiceDescriptions, this throws when NrOfVotingOption is null and the
                    // cache is still empty.
                    this._votingLedColors = VotingOptionFactory.GetAvailableLedColors(this.NrOfVotingOption.Value);
                }
                return this._votingLedColors;
            }
        }

        /// <summary>
        /// Runs after the serializer fills the fields, because no constructor ran. It resets
        /// selection, creates the timer, applies the defaults and rebuilds the descriptor links.
        /// All of these steps share one try block, so the first failure skips the rest, which is
        /// only logged to the console.
        /// </summary>
        [OnDeserialized]
        public void OnDeserialized(StreamingContext context)
        {
            try
            {
                // A freshly read item never starts out selected.
                base.IsSelected = false;
                this.VotingTimer = new CoConClientTimer();
                if (this.VotingAgendaTimeSetting != null)
                {
                    // The new timer takes its speech time and used time from the stored setting.
                    // It is paused whenever the setting is not running.
                    this.VotingTimer.SpeechTime = this.VotingAgendaTimeSetting.SpeechTime;
                    this.VotingTimer.SpeechTimeUsed = this.VotingAgendaTimeSetting.SpeechTimeUsed;
                    this.VotingTimer.IsPaused = !this.VotingAgendaTimeSetting.IsRunning;
                }
                // Unlike the constructors, this restores the selection whenever an index is
                // stored, whatever AllocateAbstainOption is. A null VotingOptions or a duplicate
                // Index throws here and skips the steps below.
                if (this.AllocateAbstainVoteIndex.HasValue)
                {
                    this.SelectedVotingOption = this.VotingOptions.SingleOrDefault(y => y.Index == this.AllocateAbstainVoteIndex);
                }
                base.Type = "Voting";
                // Payloads without IsPrint or MajorityOption get false and 2, the same defaults as
                // a constructed item.
                if (!this.IsPrint.HasValue)
                {
                    this.IsPrint = new bool?(false);
                }
                if (!this.MajorityOption.HasValue)
                {
                    this.MajorityOption = new int?(2);
                }
                // The quorum message flag and text get the same defaults as in the parameterless
                // constructor.
                this.IsEnableQuorumMsg = new bool?(this.IsEnableQuorumMsg.GetValueOrDefault());
                this.QuorumFailedMsg = this.QuorumFailedMsg ?? "Quorum not OK - voting postponed";
                // Rebuilds the descriptor and colour caches for the stored NrOfVotingOption and
                // relinks the options.
                this.UpdateOptionChooseDesc();
                // Reorders the per-option result details by their option's Index, for example 2,
                // 0, 1 becomes 0, 1, 2. A null VotingAgendaItemResult or a detail without a
                // VotingOption throws and is logged.
                this.VotingAgendaItemResult.VotingOptionVoteDetails = new ObservableCollection<VotingOptionVoteDetail>(from x in this.VotingAgendaItemResult.VotingOptionVoteDetails
                    orderby x.VotingOption.Index
                    select x);
            }
            catch (Exception exception)
            {
                Console.WriteLine("================>" + exception.Message);
            }
            // This is outside the try block, so the handler is attached even when a step above
            // failed. The remove-then-add pattern keeps a single subscription.
            base.PropertyChanged -= new PropertyChangedEventHandler(this.VotingAgendaItem_PropertyChanged);
            base.PropertyChanged += new PropertyChangedEventHandler(this.VotingAgendaItem_PropertyChanged);
        }

        /// <summary>
        /// Copies the scalar settings and base fields from the argument onto this instance and
        /// returns this instance. VotingOptions, time settings, results, participants and the start
        /// and end times are not touched. NrOfVotingOption can change here without the cached
        /// descriptors being rebuilt, so callers that change it need UpdateOptionChooseDesc.
        /// </summary>
        public VotingAgendaItem ScalarCopy(VotingAgendaItem target)
        {
            // IsIgnorChanges is held true for the whole copy and set back to false at the end.
            base.IsIgnorChanges = true;
            base.Id = target.Id;
            base.Title = target.Title;
            base.Description = target.Description;
            base.State = target.State;
            base.Sequence = target.Sequence;
            base.SequenceString = target.SequenceString;
            base.Type = target.Type;
            base.ParentId = target.ParentId;
            base.AgendaId = target.AgendaId;
            base.IsExpanded = target.IsExpanded;
            base.Reference = target.Reference;
            base.IsShowReference = target.IsShowReference;
            this.NrOfVotingOption = target.NrOfVotingOption;
            this.IsCorrection = target.IsCorrection;
            this.IsOutcomeEnable = target.IsOutcomeEnable;
            this.WithBadge = target.WithBadge;
            this.IsQuorumEnable = target.IsQuorumEnable;
            this.IsQuorumAbsolute = target.IsQuorumAbsolute;
            this.QuorumValue = target.QuorumValue;
            this.QuorumDeterminedBy = target.QuorumDeterminedBy;
            this.IsMajorityEnable = target.IsMajorityEnable;
            this.IsMajorityAbsolute = target.IsMajorityAbsolute;
            this.MajorityValue = target.MajorityValue;
            this.HungVoteSetting = target.HungVoteSetting;
            this.BadgeOption = target.BadgeOption;
            this.VotingTemplateTitle = target.VotingTemplateTitle;
            this.IsPrint = target.IsPrint;
            this.IsVotingWithPin = target.IsVotingWithPin;
            this.SeeIndividualVoteResultOption = target.SeeIndividualVoteResultOption;
            this.SeeOverallVoteResultOption = target.SeeOverallVoteResultOption;
            this.IsOperatorIndicate = target.IsOperatorIndicate;
            this.IsSignageIndicate = target.IsSignageIndicate;
            this.VotePanelIndicateChoice = target.VotePanelIndicateChoice;
            this.AllocateAbstainOption = target.AllocateAbstainOption;
            this.AllocateAbstainVoteIndex = target.AllocateAbstainVoteIndex;
            this.VoteState = target.VoteState;
            this.IsVotingChoiceNumber = target.IsVotingChoiceNumber;
            this.PassMsg = target.PassMsg;
            this.HungMsg = target.HungMsg;
            this.FailMsg = target.FailMsg;
            this.IsEnableQuorumMsg = target.IsEnableQuorumMsg;
            this.QuorumFailedMsg = target.QuorumFailedMsg;
            // A null MajorityOption on the argument becomes 2 here too. Every other nullable value
            // is copied as is, null included.
            this.MajorityOption = new int?(target.MajorityOption.GetValueOrDefault(2));
            this.IsMajorityAchievedDetailsEnabled = target.IsMajorityAchievedDetailsEnabled;
            this.IsIncludingVotingWeight = target.IsIncludingVotingWeight;
            this.IsMultipleSelectionEnabled = target.IsMultipleSelectionEnabled;
            this.MultipleSelectionNumber = target.MultipleSelectionNumber;
            base.AdvancedSpeechTimerTemplateId = target.AdvancedSpeechTimerTemplateId;
            base.UseParentAdvancedSpeechTimer = target.UseParentAdvancedSpeechTimer;
            this.IsUnanimous = target.IsUnanimous;
            this.IsReLoginBeforeVote = target.IsReLoginBeforeVote;
            // Reset after the last assignment so that later edits are no longer ignored.
            base.IsIgnorChanges = false;
            return this;
        }

        /// <summary>
        /// Returns Title, which can be null when no title is set.
        /// </summary>
        public override string ToString()
        {
            return this.Title;
        }

        /// <summary>
        /// Lets listeners re-read the options after an option was edited in place. Editing an
        /// option does not replace the collection, so the VotingOptions setter would raise nothing.
        /// </summary>
        public void VotingOptionChanged()
        {
            this.RaisePropertyChanged("VotingOptions");
        }

        /// <summary>
        /// Rebuilds both caches for the current NrOfVotingOption and relinks every option to the
        /// descriptor whose OptionIndex equals its OptionChoice. Call it after changing
        /// NrOfVotingOption or the options, because nothing else refreshes the caches.
        /// </summary>
        public void UpdateOptionChooseDesc()
        {
            try
            {
                // With a null NrOfVotingOption this throws before either cache changes. If
                // VotingOptions is null, the loop throws after both caches are already rebuilt.
                this._choiceDescriptions = VotingOptionFactory.GetAvailableOptionDescs(this.NrOfVotingOption.Value);
                this._votingLedColors = VotingOptionFactory.GetAvailableLedColors(this.NrOfVotingOption.Value);
                foreach (VotingOption option in this.VotingOptions)
                {
                    // FirstOrDefault gives null when no descriptor matches. For example, an
                    // OptionChoice of 7 with only five descriptors leaves the option without a
                    // descriptor.
                    option.VotingChoiceDesc = this._choiceDescriptions.FirstOrDefault(x => x.OptionIndex == option.OptionChoice);
                }
                // The edited option is relinked by its current descriptor's OptionIndex. If that
                // option has no descriptor, the lookup throws and the catch below logs it.
                if (this._beingModifiedOption != null)
                {
                    this._beingModifiedOption.VotingChoiceDesc = this._choiceDescriptions.FirstOrDefault(x => x.OptionIndex == this._beingModifiedOption.VotingChoiceDesc.OptionIndex);
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine("============================>" + exception.Message);
            }
        }

        /// <summary>
        /// The timer is shown only when the caller wants it, the voting time setting is enabled,
        /// and the status is VotingStarted or VotingPaused. Any other status hides it. Because of
        /// short-circuit evaluation, the time setting is read only when isVotingTimerShown is true.
        /// </summary>
        public void ChangeVotingStatus(VotingStatus status, bool isVotingTimerShown)
        {
            this.CanShowVotingTimer = isVotingTimerShown && (this.VotingAgendaTimeSetting.IsEnabled && ((status == VotingStatus.VotingStarted) || (status == VotingStatus.VotingPaused)));
        }
        /// <summary>
        /// Default outcome texts, keyed by the number of options. Each list has exactly as many
        /// entries as its key. The lists for 4 and 5 options have blank first and last entries.
        /// </summary>
        private static Dictionary<int, List<string>> _defaultMajorityAchievedDetailsDic = new Dictionary<int, List<string>> {
        { 1, new List<string>{ "Motion Accepted" } },
        { 2, new List<string>{ "Motion Accepted", "Motion Rejected" } },
        { 3, new List<string>{ "Motion Accepted", "Motion Postponed", "Motion Rejected" } },
        { 4, new List<string>{ "", "Motion Accepted", "Motion Rejected", "" } },
        { 5, new List<string>{ "", "Motion Accepted", "Motion Postponed", "Motion Rejected", "" } }
     };

        /// <summary>
        /// Fills each option's MajorityAchievedDetail from the defaults for the current option
        /// count, by position in the list rather than by Index. For example, with three options the
        /// first gets "Motion Accepted", the second "Motion Postponed" and the third "Motion
        /// Rejected".
        /// </summary>
        public void UpdateDefaultMajorityAchievedDetail()
        {
            int count = this.VotingOptions.Count;
            // Counts of 0 or above 5 have no entry in the dictionary, so those counts leave the
            // options unchanged instead of throwing KeyNotFoundException.
            if (count > 0 && count <= 5)
            {
                for (int i = 0; i < this.VotingOptions.Count; i++)
                {
                    this.VotingOptions[i].MajorityAchievedDetail = _defaultMajorityAchievedDetailsDic[count][i];
                }
            }
        }

        /// <summary>
        /// Text for printouts. With multiple selection on and MultipleSelectionNumber 3, it gives
        /// "True [3]". With multiple selection off, it gives "False" and ignores the number.
        /// </summary>
        public string PrintMultipleVotingSelection
        {
            get
            {
                if (IsMultipleSelectionEnabled)
                    return $"True [{MultipleSelectionNumber}]";
                return "False";
            }
        }

        /// <summary>
        /// Sets IsIncludingVotingWeight while IsIgnorChanges is true, then sets IsIgnorChanges back
        /// to false. If the value is unchanged, the setter raises nothing.
        /// </summary>
        public void ChangeIncludeVotingWeightOfDefaultValue(bool value)
        {
            IsIgnorChanges = true;
            IsIncludingVotingWeight = value;
            IsIgnorChanges = false;
        }

        /// <summary>
        /// This member has no Order, so by data-contract rules it is written before the ordered
        /// members. Its value sizes the descriptor and colour lists, and a null value makes those
        /// list lookups fail.
        /// </summary>
        [DataMember]
        public int? NrOfVotingOption
        {
            get
            {
                return this.NrOfVotingOptionField;
            }
            set
            {
                // Nullable Equals treats null and null as equal, so assigning null to a null value
                // raises nothing.
                if (!this.NrOfVotingOptionField.Equals(value))
                {
                    this.NrOfVotingOptionField = value;
                    this.RaisePropertyChanged("NrOfVotingOption");
                }
            }
        }

        [DataMember(Order=1)]
        public bool? IsCorrection
        {
            get
            {
                return this.IsCorrectionField;
            }
            set
            {
                if (!this.IsCorrectionField.Equals(value))
                {
                    this.IsCorrectionField = value;
                    this.RaisePropertyChanged("IsCorrection");
                }
            }
        }

        [DataMember(Order=2)]
        public bool? IsOutcomeEnable
        {
            get
            {
                return this.IsOutcomeEnableField;
            }
            set
            {
                if (!this.IsOutcomeEnableField.Equals(value))
                {
                    this.IsOutcomeEnableField = value;
                    this.RaisePropertyChanged("IsOutcomeEnable");
                }
            }
        }

        [DataMember(Order=3)]
        public bool? WithBadge
        {
            get
            {
                return this.WithBadgeField;
            }
            set
            {
                if (!this.WithBadgeField.Equals(value))
                {
                    this.WithBadgeField = value;
                    this.RaisePropertyChanged("WithBadge");
                }
            }
        }

        /// <summary>
        /// Changing this property raises a notification that the class's handler turns into a
        /// matching IsEnableQuorumMsg value.
        /// </summary>
        [DataMember(Order=4)]
        public bool? IsQuorumEnable
        {
            get
            {
                return this.IsQuorumEnableField;
            }
            set
            {
                if (!this.IsQuorumEnableField.Equals(value))
                {
                    this.IsQuorumEnableField = value;
                    this.RaisePropertyChanged("IsQuorumEnable");
                }
            }
        }

        [DataMember(Order=5)]
        public bool? IsQuorumAbsolute
        {
            get
            {
                return this.IsQuorumAbsoluteField;
            }
            set
            {
                if (!this.IsQuorumAbsoluteField.Equals(value))
                {
                    this.IsQuorumAbsoluteField = value;
                    this.RaisePropertyChanged("IsQuorumAbsolute");
                }
            }
        }

        [DataMember(Order=6)]
        public decimal? QuorumValue
        {
            get
            {
                return this.QuorumValueField;
            }
            set
            {
                if (!this.QuorumValueField.Equals(value))
                {
                    this.QuorumValueField = value;
                    this.RaisePropertyChanged("QuorumValue");
                }
            }
        }

        [DataMember(Order=7)]
        public int? QuorumDeterminedBy
        {
            get
            {
                return this.QuorumDeterminedByField;
            }
            set
            {
                if (!this.QuorumDeterminedByField.Equals(value))
                {
                    this.QuorumDeterminedByField = value;
                    this.RaisePropertyChanged("QuorumDeterminedBy");
                }
            }
        }

        [DataMember(Order=8)]
        public bool? IsMajorityEnable
        {
            get
            {
                return this.IsMajorityEnableField;
            }
            set
            {
                if (!this.IsMajorityEnableField.Equals(value))
                {
                    this.IsMajorityEnableField = value;
                    this.RaisePropertyChanged("IsMajorityEnable");
                }
            }
        }

        /// <summary>
        /// Changing this property to true makes the class's handler set MajorityOption to 2.
        /// </summary>
        [DataMember(Order=9)]
        public bool? IsMajorityAbsolute
        {
            get
            {
                return this.IsMajorityAbsoluteField;
            }
            set
            {
                if (!this.IsMajorityAbsoluteField.Equals(value))
                {
                    this.IsMajorityAbsoluteField = value;
                    this.RaisePropertyChanged("IsMajorityAbsolute");
                }
            }
        }

        [DataMember(Order=10)]
        public decimal? MajorityValue
        {
            get
            {
                return this.MajorityValueField;
            }
            set
            {
                if (!this.MajorityValueField.Equals(value))
                {
                    this.MajorityValueField = value;
                    this.RaisePropertyChanged("MajorityValue");
                }
            }
        }

        [DataMember(Order=11)]
        public int? HungVoteSetting
        {
            get
            {
                return this.HungVoteSettingField;
            }
            set
            {
                if (!this.HungVoteSettingField.Equals(value))
                {
                    this.HungVoteSettingField = value;
                    this.RaisePropertyChanged("HungVoteSetting");
                }
            }
        }

        [DataMember(Order=12)]
        public int? BadgeOption
        {
            get
            {
                return this.BadgeOptionField;
            }
            set
            {
                if (!this.BadgeOptionField.Equals(value))
                {
                    this.BadgeOptionField = value;
                    this.RaisePropertyChanged("BadgeOption");
                }
            }
        }

        /// <summary>
        /// Uses ReferenceEquals, so assigning an equal string held in a different instance still
        /// stores it and raises a change. The other string properties below behave the same way.
        /// </summary>
        [DataMember(Order=13)]
        public string VotingTemplateTitle
        {
            get
            {
                return this.VotingTemplateTitleField;
            }
            set
            {
                if (!object.ReferenceEquals(this.VotingTemplateTitleField, value))
                {
                    this.VotingTemplateTitleField = value;
                    this.RaisePropertyChanged("VotingTemplateTitle");
                }
            }
        }

        [DataMember(Order=14)]
        public bool? IsPrint
        {
            get
            {
                return this.IsPrintField;
            }
            set
            {
                if (!this.IsPrintField.Equals(value))
                {
                    this.IsPrintField = value;
                    this.RaisePropertyChanged("IsPrint");
                }
            }
        }

        [DataMember(Order=15)]
        public int? SeeIndividualVoteResultOption
        {
            get
            {
                return this.SeeIndividualVoteResultOptionField;
            }
            set
            {
                if (!this.SeeIndividualVoteResultOptionField.Equals(value))
                {
                    this.SeeIndividualVoteResultOptionField = value;
                    this.RaisePropertyChanged("SeeIndividualVoteResultOption");
                }
            }
        }

        [DataMember(Order=16)]
        public int? SeeOverallVoteResultOption
        {
            get
            {
                return this.SeeOverallVoteResultOptionField;
            }
            set
            {
                if (!this.SeeOverallVoteResultOptionField.Equals(value))
                {
                    this.SeeOverallVoteResultOptionField = value;
                    this.RaisePropertyChanged("SeeOverallVoteResultOption");
                }
            }
        }

        [DataMember(Order=17)]
        public bool? IsOperatorIndicate
        {
            get
            {
                return this.IsOperatorIndicateField;
            }
            set
            {
                if (!this.IsOperatorIndicateField.Equals(value))
                {
                    this.IsOperatorIndicateField = value;
                    this.RaisePropertyChanged("IsOperatorIndicate");
                }
            }
        }

        [DataMember(Order=18)]
        public bool? IsSignageIndicate
        {
            get
            {
                return this.IsSignageIndicateField;
            }
            set
            {
                if (!this.IsSignageIndicateField.Equals(value))
                {
                    this.IsSignageIndicateField = value;
                    this.RaisePropertyChanged("IsSignageIndicate");
                }
            }
        }

        [DataMember(Order=19)]
        public int? VotePanelIndicateChoice
        {
            get
            {
                return this.VotePanelIndicateChoiceField;
            }
            set
            {
                if (!this.VotePanelIndicateChoiceField.Equals(value))
                {
                    this.VotePanelIndicateChoiceField = value;
                    this.RaisePropertyChanged("VotePanelIndicateChoice");
                }
            }
        }

        /// <summary>
        /// The value 3 is the one the constructors and ValidOptions check before they require or
        /// restore a selected option.
        /// </summary>
        [DataMember(Order=20)]
        public int? AllocateAbstainOption
        {
            get
            {
                return this.AllocateAbstainOptionField;
            }
            set
            {
                if (!this.AllocateAbstainOptionField.Equals(value))
                {
                    this.AllocateAbstainOptionField = value;
                    this.RaisePropertyChanged("AllocateAbstainOption");
                }
            }
        }

        /// <summary>
        /// Setting this directly does not change SelectedVotingOption. The constructors and
        /// OnDeserialized map it back to an option, and the SelectedVotingOption setter writes it.
        /// </summary>
        [DataMember(Order=21)]
        public int? AllocateAbstainVoteIndex
        {
            get
            {
                return this.AllocateAbstainVoteIndexField;
            }
            set
            {
                if (!this.AllocateAbstainVoteIndexField.Equals(value))
                {
                    this.AllocateAbstainVoteIndexField = value;
                    this.RaisePropertyChanged("AllocateAbstainVoteIndex");
                }
            }
        }

        /// <summary>
        /// The template constructor sets this to "New". The copy constructor and ScalarCopy carry
        /// it over.
        /// </summary>
        [DataMember(Order=22)]
        public string VoteState
        {
            get
            {
                return this.VoteStateField;
            }
            set
            {
                if (!object.ReferenceEquals(this.VoteStateField, value))
                {
                    this.VoteStateField = value;
                    this.RaisePropertyChanged("VoteState");
                }
            }
        }

        [DataMember(Order=23)]
        public bool? IsVotingChoiceNumber
        {
            get
            {
                return this.IsVotingChoiceNumberField;
            }
            set
            {
                if (!this.IsVotingChoiceNumberField.Equals(value))
                {
                    this.IsVotingChoiceNumberField = value;
                    this.RaisePropertyChanged("IsVotingChoiceNumber");
                }
            }
        }

        [DataMember(Order=24)]
        public string PassMsg
        {
            get
            {
                return this.PassMsgField;
            }
            set
            {
                if (!object.ReferenceEquals(this.PassMsgField, value))
                {
                    this.PassMsgField = value;
                    this.RaisePropertyChanged("PassMsg");
                }
            }
        }

        [DataMember(Order=25)]
        public string HungMsg
        {
            get
            {
                return this.HungMsgField;
            }
            set
            {
                if (!object.ReferenceEquals(this.HungMsgField, value))
                {
                    this.HungMsgField = value;
                    this.RaisePropertyChanged("HungMsg");
                }
            }
        }

        [DataMember(Order=26)]
        public string FailMsg
        {
            get
            {
                return this.FailMsgField;
            }
            set
            {
                if (!object.ReferenceEquals(this.FailMsgField, value))
                {
                    this.FailMsgField = value;
                    this.RaisePropertyChanged("FailMsg");
                }
            }
        }

        /// <summary>
        /// Kept equal to IsQuorumEnable by the class's handler. The constructors and OnDeserialized
        /// turn null into false.
        /// </summary>
        [DataMember(Order=27)]
        public bool? IsEnableQuorumMsg
        {
            get
            {
                return this.IsEnableQuorumMsgField;
            }
            set
            {
                if (!this.IsEnableQuorumMsgField.Equals(value))
                {
                    this.IsEnableQuorumMsgField = value;
                    this.RaisePropertyChanged("IsEnableQuorumMsg");
                }
            }
        }

        [DataMember(Order=28)]
        public string QuorumFailedMsg
        {
            get
            {
                return this.QuorumFailedMsgField;
            }
            set
            {
                if (!object.ReferenceEquals(this.QuorumFailedMsgField, value))
                {
                    this.QuorumFailedMsgField = value;
                    this.RaisePropertyChanged("QuorumFailedMsg");
                }
            }
        }

        /// <summary>
        /// Defaults to 2 on every construction path and in OnDeserialized. It is forced to 2 when
        /// IsMajorityAbsolute becomes true.
        /// </summary>
        [DataMember(Order=29)]
        public int? MajorityOption
        {
            get
            {
                return this.MajorityOptionField;
            }
            set
            {
                if (!this.MajorityOptionField.Equals(value))
                {
                    this.MajorityOptionField = value;
                    this.RaisePropertyChanged("MajorityOption");
                }
            }
        }

        /// <summary>
        /// Neither constructor nor ScalarCopy copies the start and end times, so a copied item
        /// begins without them.
        /// </summary>
        [DataMember(Order=30)]
        public DateTime? VotingStartTime
        {
            get
            {
                return this.VotingStartTimeField;
            }
            set
            {
                if (!this.VotingStartTimeField.Equals(value))
                {
                    this.VotingStartTimeField = value;
                    this.RaisePropertyChanged("VotingStartTime");
                }
            }
        }

        [DataMember(Order=31)]
        public DateTime? VotingEndTime
        {
            get
            {
                return this.VotingEndTimeField;
            }
            set
            {
                if (!this.VotingEndTimeField.Equals(value))
                {
                    this.VotingEndTimeField = value;
                    this.RaisePropertyChanged("VotingEndTime");
                }
            }
        }

        /// <summary>
        /// Non-nullable, unlike most of the settings above, so a payload without it reads as false.
        /// </summary>
        [DataMember(Order=32)]
        public bool IsVotingWithPin
        {
            get
            {
                return this.IsVotingWithPinField;
            }
            set
            {
                if (!this.IsVotingWithPinField.Equals(value))
                {
                    this.IsVotingWithPinField = value;
                    this.RaisePropertyChanged("IsVotingWithPin");
                }
            }
        }

        [DataMember(Order=33)]
        public bool IsMajorityAchievedDetailsEnabled
        {
            get
            {
                return this.IsMajorityAchievedDetailsEnabledField;
            }
            set
            {
                if (!this.IsMajorityAchievedDetailsEnabledField.Equals(value))
                {
                    this.IsMajorityAchievedDetailsEnabledField = value;
                    this.RaisePropertyChanged("IsMajorityAchievedDetailsEnabled");
                }
            }
        }

        [DataMember(Order=34)]
        public bool IsIncludingVotingWeight
        {
            get
            {
                return this.IsIncludingVotingWeightField;
            }
            set
            {
                if (!this.IsIncludingVotingWeightField.Equals(value))
                {
                    this.IsIncludingVotingWeightField = value;
                    this.RaisePropertyChanged("IsIncludingVotingWeight");
                }
            }
        }

        [DataMember(Order=35)]
        public bool IsUnanimous
        {
            get
            {
                return this.IsUnanimousField;
            }
            set
            {
                if (!this.IsUnanimousField.Equals(value))
                {
                    this.IsUnanimousField = value;
                    this.RaisePropertyChanged("IsUnanimous");
                }
            }
        }

        [DataMember(Order=36)]
        public bool IsMultipleSelectionEnabled
        {
            get
            {
                return this.IsMultipleSelectionEnabledField;
            }
            set
            {
                if (!this.IsMultipleSelectionEnabledField.Equals(value))
                {
                    this.IsMultipleSelectionEnabledField = value;
                    this.RaisePropertyChanged("IsMultipleSelectionEnabled");
                }
            }
        }

        /// <summary>
        /// Only meaningful together with IsMultipleSelectionEnabled, which is how
        /// PrintMultipleVotingSelection uses it.
        /// </summary>
        [DataMember(Order=37)]
        public int MultipleSelectionNumber
        {
            get
            {
                return this.MultipleSelectionNumberField;
            }
            set
            {
                if (!this.MultipleSelectionNumberField.Equals(value))
                {
                    this.MultipleSelectionNumberField = value;
                    this.RaisePropertyChanged("MultipleSelectionNumber");
                }
            }
        }

        [DataMember(Order=38)]
        public bool IsReLoginBeforeVote
        {
            get
            {
                return this.IsReLoginBeforeVoteField;
            }
            set
            {
                if (!this.IsReLoginBeforeVoteField.Equals(value))
                {
                    this.IsReLoginBeforeVoteField = value;
                    this.RaisePropertyChanged("IsReLoginBeforeVote");
                }
            }
        }

        /// <summary>
        /// Change is detected by reference only. Adding, removing or editing options in place
        /// raises nothing here, which is why VotingOptionChanged exists. Replacing the list does
        /// not refresh the descriptor links, so UpdateOptionChooseDesc has to follow.
        /// </summary>
        [DataMember(Order=39)]
        public ObservableCollection<VotingOption> VotingOptions
        {
            get
            {
                return this.VotingOptionsField;
            }
            set
            {
                if (!object.ReferenceEquals(this.VotingOptionsField, value))
                {
                    this.VotingOptionsField = value;
                    this.RaisePropertyChanged("VotingOptions");
                }
            }
        }

        /// <summary>
        /// Every constructor assigns it, and both option-copying constructors point its
        /// VotingAgendaItem back at this item. ChangeVotingStatus and OnDeserialized read its
        /// values.
        /// </summary>
        [DataMember(Order=40)]
        public VotingAgendaTimeSettings VotingAgendaTimeSetting
        {
            get
            {
                return this.VotingAgendaTimeSettingField;
            }
            set
            {
                if (!object.ReferenceEquals(this.VotingAgendaTimeSettingField, value))
                {
                    this.VotingAgendaTimeSettingField = value;
                    this.RaisePropertyChanged("VotingAgendaTimeSetting");
                }
            }
        }

        /// <summary>
        /// OnDeserialized reorders this result's VotingOptionVoteDetails by option Index.
        /// </summary>
        [DataMember(Order=41)]
        public VotingAgendaItemResult VotingAgendaItemResult
        {
            get
            {
                return this.VotingAgendaItemResultField;
            }
            set
            {
                if (!object.ReferenceEquals(this.VotingAgendaItemResultField, value))
                {
                    this.VotingAgendaItemResultField = value;
                    this.RaisePropertyChanged("VotingAgendaItemResult");
                }
            }
        }

        /// <summary>
        /// Stored and notified by reference only. Neither the copy constructor nor ScalarCopy
        /// carries it over.
        /// </summary>
        [DataMember(Order=42)]
        public ObservableCollection<VotingDetail> VotingDetails
        {
            get
            {
                return this.VotingDetailsField;
            }
            set
            {
                if (!object.ReferenceEquals(this.VotingDetailsField, value))
                {
                    this.VotingDetailsField = value;
                    this.RaisePropertyChanged("VotingDetails");
                }
            }
        }

        /// <summary>
        /// Like VotingDetails, participants stay with the original item when a copy is made.
        /// </summary>
        [DataMember(Order=43)]
        public ObservableCollection<VoteParticipant> VoteParticipants
        {
            get
            {
                return this.VoteParticipantsField;
            }
            set
            {
                if (!object.ReferenceEquals(this.VoteParticipantsField, value))
                {
                    this.VoteParticipantsField = value;
                    this.RaisePropertyChanged("VoteParticipants");
                }
            }
        }

        /// <summary>
        /// Quorum outcome. It is set by reference and not copied by either constructor or by
        /// ScalarCopy.
        /// </summary>
        [DataMember(Order=44)]
        public QuorumResult QuorumResult
        {
            get
            {
                return this.QuorumResultField;
            }
            set
            {
                if (!object.ReferenceEquals(this.QuorumResultField, value))
                {
                    this.QuorumResultField = value;
                    this.RaisePropertyChanged("QuorumResult");
                }
            }
        }
    }
}
