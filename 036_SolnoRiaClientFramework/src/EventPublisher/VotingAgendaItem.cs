using System;
using System.CodeDom.Compiler;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace SolnoRia.ClientFramework.EventPublisher
{
    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "VotingAgendaItem", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference = true)]
    public class VotingAgendaItem : AgendaItem
    {
        [OptionalField] private int? NrOfVotingOptionField;
        [OptionalField] private bool? IsCorrectionField;
        [OptionalField] private bool? IsOutcomeEnableField;
        [OptionalField] private bool? WithBadgeField;
        [OptionalField] private bool? IsQuorumEnableField;
        [OptionalField] private bool? IsQuorumAbsoluteField;
        [OptionalField] private decimal? QuorumValueField;
        [OptionalField] private int? QuorumDeterminedByField;
        [OptionalField] private bool? IsMajorityEnableField;
        [OptionalField] private bool? IsMajorityAbsoluteField;
        [OptionalField] private decimal? MajorityValueField;
        [OptionalField] private int? HungVoteSettingField;
        [OptionalField] private int? BadgeOptionField;
        [OptionalField] private string VotingTemplateTitleField;
        [OptionalField] private bool? IsPrintField;
        [OptionalField] private int? SeeIndividualVoteResultOptionField;
        [OptionalField] private int? SeeOverallVoteResultOptionField;
        [OptionalField] private bool? IsOperatorIndicateField;
        [OptionalField] private bool? IsSignageIndicateField;
        [OptionalField] private int? VotePanelIndicateChoiceField;
        [OptionalField] private int? AllocateAbstainOptionField;
        [OptionalField] private int? AllocateAbstainVoteIndexField;
        [OptionalField] private string VoteStateField;
        [OptionalField] private bool? IsVotingChoiceNumberField;
        [OptionalField] private string PassMsgField;
        [OptionalField] private string HungMsgField;
        [OptionalField] private string FailMsgField;
        [OptionalField] private bool? IsEnableQuorumMsgField;
        [OptionalField] private string QuorumFailedMsgField;
        [OptionalField] private int? MajorityOptionField;
        [OptionalField] private DateTime? VotingStartTimeField;
        [OptionalField] private DateTime? VotingEndTimeField;
        [OptionalField] private bool IsVotingWithPinField;
        [OptionalField] private bool IsMajorityAchievedDetailsEnabledField;
        [OptionalField] private bool IsIncludingVotingWeightField;
        [OptionalField] private bool IsUnanimousField;
        [OptionalField] private bool IsMultipleSelectionEnabledField;
        [OptionalField] private int MultipleSelectionNumberField;
        [OptionalField] private bool IsReLoginBeforeVoteField;
        [OptionalField] private ObservableCollection<VotingOption> VotingOptionsField;
        [OptionalField] private VotingAgendaTimeSettings VotingAgendaTimeSettingField;
        [OptionalField] private VotingAgendaItemResult VotingAgendaItemResultField;
        [OptionalField] private ObservableCollection<VotingDetail> VotingDetailsField;
        [OptionalField] private ObservableCollection<VoteParticipant> VoteParticipantsField;
        [OptionalField] private QuorumResult QuorumResultField;

        [DataMember]
        public int? NrOfVotingOption
        {
            get { return NrOfVotingOptionField; }
            set
            {
                if (!NrOfVotingOptionField.Equals(value))
                {
                    NrOfVotingOptionField = value;
                    RaisePropertyChanged("NrOfVotingOption");
                }
            }
        }

        [DataMember(Order = 1)]
        public bool? IsCorrection
        {
            get { return IsCorrectionField; }
            set
            {
                if (!IsCorrectionField.Equals(value))
                {
                    IsCorrectionField = value;
                    RaisePropertyChanged("IsCorrection");
                }
            }
        }

        [DataMember(Order = 2)]
        public bool? IsOutcomeEnable
        {
            get { return IsOutcomeEnableField; }
            set
            {
                if (!IsOutcomeEnableField.Equals(value))
                {
                    IsOutcomeEnableField = value;
                    RaisePropertyChanged("IsOutcomeEnable");
                }
            }
        }

        [DataMember(Order = 3)]
        public bool? WithBadge
        {
            get { return WithBadgeField; }
            set
            {
                if (!WithBadgeField.Equals(value))
                {
                    WithBadgeField = value;
                    RaisePropertyChanged("WithBadge");
                }
            }
        }

        [DataMember(Order = 4)]
        public bool? IsQuorumEnable
        {
            get { return IsQuorumEnableField; }
            set
            {
                if (!IsQuorumEnableField.Equals(value))
                {
                    IsQuorumEnableField = value;
                    RaisePropertyChanged("IsQuorumEnable");
                }
            }
        }

        [DataMember(Order = 5)]
        public bool? IsQuorumAbsolute
        {
            get { return IsQuorumAbsoluteField; }
            set
            {
                if (!IsQuorumAbsoluteField.Equals(value))
                {
                    IsQuorumAbsoluteField = value;
                    RaisePropertyChanged("IsQuorumAbsolute");
                }
            }
        }

        [DataMember(Order = 6)]
        public decimal? QuorumValue
        {
            get { return QuorumValueField; }
            set
            {
                if (!QuorumValueField.Equals(value))
                {
                    QuorumValueField = value;
                    RaisePropertyChanged("QuorumValue");
                }
            }
        }

        [DataMember(Order = 7)]
        public int? QuorumDeterminedBy
        {
            get { return QuorumDeterminedByField; }
            set
            {
                if (!QuorumDeterminedByField.Equals(value))
                {
                    QuorumDeterminedByField = value;
                    RaisePropertyChanged("QuorumDeterminedBy");
                }
            }
        }

        [DataMember(Order = 8)]
        public bool? IsMajorityEnable
        {
            get { return IsMajorityEnableField; }
            set
            {
                if (!IsMajorityEnableField.Equals(value))
                {
                    IsMajorityEnableField = value;
                    RaisePropertyChanged("IsMajorityEnable");
                }
            }
        }

        [DataMember(Order = 9)]
        public bool? IsMajorityAbsolute
        {
            get { return IsMajorityAbsoluteField; }
            set
            {
                if (!IsMajorityAbsoluteField.Equals(value))
                {
                    IsMajorityAbsoluteField = value;
                    RaisePropertyChanged("IsMajorityAbsolute");
                }
            }
        }

        [DataMember(Order = 10)]
        public decimal? MajorityValue
        {
            get { return MajorityValueField; }
            set
            {
                if (!MajorityValueField.Equals(value))
                {
                    MajorityValueField = value;
                    RaisePropertyChanged("MajorityValue");
                }
            }
        }

        [DataMember(Order = 11)]
        public int? HungVoteSetting
        {
            get { return HungVoteSettingField; }
            set
            {
                if (!HungVoteSettingField.Equals(value))
                {
                    HungVoteSettingField = value;
                    RaisePropertyChanged("HungVoteSetting");
                }
            }
        }

        [DataMember(Order = 12)]
        public int? BadgeOption
        {
            get { return BadgeOptionField; }
            set
            {
                if (!BadgeOptionField.Equals(value))
                {
                    BadgeOptionField = value;
                    RaisePropertyChanged("BadgeOption");
                }
            }
        }

        [DataMember(Order = 13)]
        public string VotingTemplateTitle
        {
            get { return VotingTemplateTitleField; }
            set
            {
                if (!ReferenceEquals(VotingTemplateTitleField, value))
                {
                    VotingTemplateTitleField = value;
                    RaisePropertyChanged("VotingTemplateTitle");
                }
            }
        }

        [DataMember(Order = 14)]
        public bool? IsPrint
        {
            get { return IsPrintField; }
            set
            {
                if (!IsPrintField.Equals(value))
                {
                    IsPrintField = value;
                    RaisePropertyChanged("IsPrint");
                }
            }
        }

        [DataMember(Order = 15)]
        public int? SeeIndividualVoteResultOption
        {
            get { return SeeIndividualVoteResultOptionField; }
            set
            {
                if (!SeeIndividualVoteResultOptionField.Equals(value))
                {
                    SeeIndividualVoteResultOptionField = value;
                    RaisePropertyChanged("SeeIndividualVoteResultOption");
                }
            }
        }

        [DataMember(Order = 16)]
        public int? SeeOverallVoteResultOption
        {
            get { return SeeOverallVoteResultOptionField; }
            set
            {
                if (!SeeOverallVoteResultOptionField.Equals(value))
                {
                    SeeOverallVoteResultOptionField = value;
                    RaisePropertyChanged("SeeOverallVoteResultOption");
                }
            }
        }

        [DataMember(Order = 17)]
        public bool? IsOperatorIndicate
        {
            get { return IsOperatorIndicateField; }
            set
            {
                if (!IsOperatorIndicateField.Equals(value))
                {
                    IsOperatorIndicateField = value;
                    RaisePropertyChanged("IsOperatorIndicate");
                }
            }
        }

        [DataMember(Order = 18)]
        public bool? IsSignageIndicate
        {
            get { return IsSignageIndicateField; }
            set
            {
                if (!IsSignageIndicateField.Equals(value))
                {
                    IsSignageIndicateField = value;
                    RaisePropertyChanged("IsSignageIndicate");
                }
            }
        }

        [DataMember(Order = 19)]
        public int? VotePanelIndicateChoice
        {
            get { return VotePanelIndicateChoiceField; }
            set
            {
                if (!VotePanelIndicateChoiceField.Equals(value))
                {
                    VotePanelIndicateChoiceField = value;
                    RaisePropertyChanged("VotePanelIndicateChoice");
                }
            }
        }

        [DataMember(Order = 20)]
        public int? AllocateAbstainOption
        {
            get { return AllocateAbstainOptionField; }
            set
            {
                if (!AllocateAbstainOptionField.Equals(value))
                {
                    AllocateAbstainOptionField = value;
                    RaisePropertyChanged("AllocateAbstainOption");
                }
            }
        }

        [DataMember(Order = 21)]
        public int? AllocateAbstainVoteIndex
        {
            get { return AllocateAbstainVoteIndexField; }
            set
            {
                if (!AllocateAbstainVoteIndexField.Equals(value))
                {
                    AllocateAbstainVoteIndexField = value;
                    RaisePropertyChanged("AllocateAbstainVoteIndex");
                }
            }
        }

        [DataMember(Order = 22)]
        public string VoteState
        {
            get { return VoteStateField; }
            set
            {
                if (!ReferenceEquals(VoteStateField, value))
                {
                    VoteStateField = value;
                    RaisePropertyChanged("VoteState");
                }
            }
        }

        [DataMember(Order = 23)]
        public bool? IsVotingChoiceNumber
        {
            get { return IsVotingChoiceNumberField; }
            set
            {
                if (!IsVotingChoiceNumberField.Equals(value))
                {
                    IsVotingChoiceNumberField = value;
                    RaisePropertyChanged("IsVotingChoiceNumber");
                }
            }
        }

        [DataMember(Order = 24)]
        public string PassMsg
        {
            get { return PassMsgField; }
            set
            {
                if (!ReferenceEquals(PassMsgField, value))
                {
                    PassMsgField = value;
                    RaisePropertyChanged("PassMsg");
                }
            }
        }

        [DataMember(Order = 25)]
        public string HungMsg
        {
            get { return HungMsgField; }
            set
            {
                if (!ReferenceEquals(HungMsgField, value))
                {
                    HungMsgField = value;
                    RaisePropertyChanged("HungMsg");
                }
            }
        }

        [DataMember(Order = 26)]
        public string FailMsg
        {
            get { return FailMsgField; }
            set
            {
                if (!ReferenceEquals(FailMsgField, value))
                {
                    FailMsgField = value;
                    RaisePropertyChanged("FailMsg");
                }
            }
        }

        [DataMember(Order = 27)]
        public bool? IsEnableQuorumMsg
        {
            get { return IsEnableQuorumMsgField; }
            set
            {
                if (!IsEnableQuorumMsgField.Equals(value))
                {
                    IsEnableQuorumMsgField = value;
                    RaisePropertyChanged("IsEnableQuorumMsg");
                }
            }
        }

        [DataMember(Order = 28)]
        public string QuorumFailedMsg
        {
            get { return QuorumFailedMsgField; }
            set
            {
                if (!ReferenceEquals(QuorumFailedMsgField, value))
                {
                    QuorumFailedMsgField = value;
                    RaisePropertyChanged("QuorumFailedMsg");
                }
            }
        }

        [DataMember(Order = 29)]
        public int? MajorityOption
        {
            get { return MajorityOptionField; }
            set
            {
                if (!MajorityOptionField.Equals(value))
                {
                    MajorityOptionField = value;
                    RaisePropertyChanged("MajorityOption");
                }
            }
        }

        [DataMember(Order = 30)]
        public DateTime? VotingStartTime
        {
            get { return VotingStartTimeField; }
            set
            {
                if (!VotingStartTimeField.Equals(value))
                {
                    VotingStartTimeField = value;
                    RaisePropertyChanged("VotingStartTime");
                }
            }
        }

        [DataMember(Order = 31)]
        public DateTime? VotingEndTime
        {
            get { return VotingEndTimeField; }
            set
            {
                if (!VotingEndTimeField.Equals(value))
                {
                    VotingEndTimeField = value;
                    RaisePropertyChanged("VotingEndTime");
                }
            }
        }

        [DataMember(Order = 32)]
        public bool IsVotingWithPin
        {
            get { return IsVotingWithPinField; }
            set
            {
                if (IsVotingWithPinField != value)
                {
                    IsVotingWithPinField = value;
                    RaisePropertyChanged("IsVotingWithPin");
                }
            }
        }

        [DataMember(Order = 33)]
        public bool IsMajorityAchievedDetailsEnabled
        {
            get { return IsMajorityAchievedDetailsEnabledField; }
            set
            {
                if (IsMajorityAchievedDetailsEnabledField != value)
                {
                    IsMajorityAchievedDetailsEnabledField = value;
                    RaisePropertyChanged("IsMajorityAchievedDetailsEnabled");
                }
            }
        }

        [DataMember(Order = 34)]
        public bool IsIncludingVotingWeight
        {
            get { return IsIncludingVotingWeightField; }
            set
            {
                if (IsIncludingVotingWeightField != value)
                {
                    IsIncludingVotingWeightField = value;
                    RaisePropertyChanged("IsIncludingVotingWeight");
                }
            }
        }

        [DataMember(Order = 35)]
        public bool IsUnanimous
        {
            get { return IsUnanimousField; }
            set
            {
                if (IsUnanimousField != value)
                {
                    IsUnanimousField = value;
                    RaisePropertyChanged("IsUnanimous");
                }
            }
        }

        [DataMember(Order = 36)]
        public bool IsMultipleSelectionEnabled
        {
            get { return IsMultipleSelectionEnabledField; }
            set
            {
                if (IsMultipleSelectionEnabledField != value)
                {
                    IsMultipleSelectionEnabledField = value;
                    RaisePropertyChanged("IsMultipleSelectionEnabled");
                }
            }
        }

        [DataMember(Order = 37)]
        public int MultipleSelectionNumber
        {
            get { return MultipleSelectionNumberField; }
            set
            {
                if (MultipleSelectionNumberField != value)
                {
                    MultipleSelectionNumberField = value;
                    RaisePropertyChanged("MultipleSelectionNumber");
                }
            }
        }

        [DataMember(Order = 38)]
        public bool IsReLoginBeforeVote
        {
            get { return IsReLoginBeforeVoteField; }
            set
            {
                if (IsReLoginBeforeVoteField != value)
                {
                    IsReLoginBeforeVoteField = value;
                    RaisePropertyChanged("IsReLoginBeforeVote");
                }
            }
        }

        [DataMember(Order = 39)]
        public ObservableCollection<VotingOption> VotingOptions
        {
            get { return VotingOptionsField; }
            set
            {
                if (!ReferenceEquals(VotingOptionsField, value))
                {
                    VotingOptionsField = value;
                    RaisePropertyChanged("VotingOptions");
                }
            }
        }

        [DataMember(Order = 40)]
        public VotingAgendaTimeSettings VotingAgendaTimeSetting
        {
            get { return VotingAgendaTimeSettingField; }
            set
            {
                if (!ReferenceEquals(VotingAgendaTimeSettingField, value))
                {
                    VotingAgendaTimeSettingField = value;
                    RaisePropertyChanged("VotingAgendaTimeSetting");
                }
            }
        }

        [DataMember(Order = 41)]
        public VotingAgendaItemResult VotingAgendaItemResult
        {
            get { return VotingAgendaItemResultField; }
            set
            {
                if (!ReferenceEquals(VotingAgendaItemResultField, value))
                {
                    VotingAgendaItemResultField = value;
                    RaisePropertyChanged("VotingAgendaItemResult");
                }
            }
        }

        [DataMember(Order = 42)]
        public ObservableCollection<VotingDetail> VotingDetails
        {
            get { return VotingDetailsField; }
            set
            {
                if (!ReferenceEquals(VotingDetailsField, value))
                {
                    VotingDetailsField = value;
                    RaisePropertyChanged("VotingDetails");
                }
            }
        }

        [DataMember(Order = 43)]
        public ObservableCollection<VoteParticipant> VoteParticipants
        {
            get { return VoteParticipantsField; }
            set
            {
                if (!ReferenceEquals(VoteParticipantsField, value))
                {
                    VoteParticipantsField = value;
                    RaisePropertyChanged("VoteParticipants");
                }
            }
        }

        [DataMember(Order = 44)]
        public QuorumResult QuorumResult
        {
            get { return QuorumResultField; }
            set
            {
                if (!ReferenceEquals(QuorumResultField, value))
                {
                    QuorumResultField = value;
                    RaisePropertyChanged("QuorumResult");
                }
            }
        }
    }
}
