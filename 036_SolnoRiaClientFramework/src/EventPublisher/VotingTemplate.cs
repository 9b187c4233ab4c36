namespace SolnoRia.ClientFramework.EventPublisher
{
  #region usings

  using SolnoRia.DataAccess;
  using System;
  using System.Collections.ObjectModel;

  #endregion

  /// <summary>
  /// Entity class VotingTemplate.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough()]
  [System.Runtime.Serialization.DataContractAttribute(Name = "VotingTemplate", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference = true)]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
  [System.SerializableAttribute()]
  public class VotingTemplate : EntityObject
  {

    [System.Runtime.Serialization.OptionalField()]
    private SolnoRia.DataAccess.ObjectState CoCoSEditStateField;

    [System.Runtime.Serialization.OptionalField()]
    private int IdField;

    [System.Runtime.Serialization.OptionalField()]
    private System.Nullable<int> NrOfVotingOptionField;

    [System.Runtime.Serialization.OptionalField()]
    private bool IsCorrectionField;

    [System.Runtime.Serialization.OptionalField()]
    private bool IsOutcomeEnableField;

    [System.Runtime.Serialization.OptionalField()]
    private System.Nullable<bool> WithBadgeField;

    [System.Runtime.Serialization.OptionalField()]
    private System.Nullable<bool> IsQuorumEnableField;

    [System.Runtime.Serialization.OptionalField()]
    private System.Nullable<bool> IsQuorumAbsoluteField;

    [System.Runtime.Serialization.OptionalField()]
    private System.Nullable<decimal> QuorumValueField;

    [System.Runtime.Serialization.OptionalField()]
    private System.Nullable<int> QuorumDeterminedByField;

    [System.Runtime.Serialization.OptionalField()]
    private System.Nullable<bool> IsMajorityEnableField;

    [System.Runtime.Serialization.OptionalField()]
    private System.Nullable<bool> IsMajorityAbsoluteField;

    [System.Runtime.Serialization.OptionalField()]
    private System.Nullable<decimal> MajorityValueField;

    [System.Runtime.Serialization.OptionalField()]
    private System.Nullable<int> HungVoteSettingField;

    [System.Runtime.Serialization.OptionalField()]
    private string TitleField;

    [System.Runtime.Serialization.OptionalField()]
    private System.Nullable<int> BadgeOptionField;

    [System.Runtime.Serialization.OptionalField()]
    private System.Nullable<int> SeeIndividualVoteResultOptionField;

    [System.Runtime.Serialization.OptionalField()]
    private System.Nullable<int> SeeOverallVoteResultOptionField;

    [System.Runtime.Serialization.OptionalField()]
    private System.Nullable<bool> IsOperatorIndicateField;

    [System.Runtime.Serialization.OptionalField()]
    private System.Nullable<bool> IsSignageIndicateField;

    [System.Runtime.Serialization.OptionalField()]
    private System.Nullable<int> VotePanelIndicateChoiceField;

    [System.Runtime.Serialization.OptionalField()]
    private System.Nullable<int> AllocateAbstainOptionField;

    [System.Runtime.Serialization.OptionalField()]
    private System.Nullable<int> AllocateAbstainVoteIndexField;

    [System.Runtime.Serialization.OptionalField()]
    private System.Nullable<bool> IsVotingChoiceNumberField;

    [System.Runtime.Serialization.OptionalField()]
    private string PassMsgField;

    [System.Runtime.Serialization.OptionalField()]
    private string HungMsgField;

    [System.Runtime.Serialization.OptionalField()]
    private string FailMsgField;

    [System.Runtime.Serialization.OptionalField()]
    private System.Nullable<bool> IsPrintField;

    [System.Runtime.Serialization.OptionalField()]
    private System.Nullable<bool> IsEnableQuorumMsgField;

    [System.Runtime.Serialization.OptionalField()]
    private string QuorumFailedMsgField;

    [System.Runtime.Serialization.OptionalField()]
    private System.Nullable<int> MajorityOptionField;

    [System.Runtime.Serialization.OptionalField()]
    private bool IsVotingWithPinField;

    [System.Runtime.Serialization.OptionalField()]
    private bool IsMajorityAchievedDetailsEnabledField;

    [System.Runtime.Serialization.OptionalField()]
    private bool IsIncludingVotingWeightField;

    [System.Runtime.Serialization.OptionalField()]
    private bool IsUnanimousField;

    [System.Runtime.Serialization.OptionalField()]
    private bool IsMultipleSelectionEnabledField;

    [System.Runtime.Serialization.OptionalField()]
    private int MultipleSelectionNumberField;

    [System.Runtime.Serialization.OptionalField()]
    private bool IsDefaultField;

    [System.Runtime.Serialization.OptionalField()]
    private bool IsReLoginBeforeVoteField;

    [System.Runtime.Serialization.OptionalField()]
    private System.Collections.ObjectModel.ObservableCollection<VotingOption> VotingOptionsField;

    [System.Runtime.Serialization.OptionalField()]
    private VotingAgendaTimeSettings VotingAgendaTimeSettingField;

    [System.Runtime.Serialization.OptionalField()]
    private AgendaItemSpeechTimeSettings AgendaItemSpeechTimeSettingsField;

    [System.Runtime.Serialization.DataMemberAttribute()]
    public SolnoRia.DataAccess.ObjectState CoCoSEditState
    {
      get
      {
        return this.CoCoSEditStateField;
      }
      set
      {
        if ((this.CoCoSEditStateField.Equals(value) != true))
        {
          this.CoCoSEditStateField = value;
          this.RaisePropertyChanged("CoCoSEditState");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public int Id
    {
      get
      {
        return this.IdField;
      }
      set
      {
        if ((this.IdField.Equals(value) != true))
        {
          this.IdField = value;
          this.RaisePropertyChanged("Id");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public System.Nullable<int> NrOfVotingOption
    {
      get
      {
        return this.NrOfVotingOptionField;
      }
      set
      {
        if ((this.NrOfVotingOptionField.Equals(value) != true))
        {
          this.NrOfVotingOptionField = value;
          this.RaisePropertyChanged("NrOfVotingOption");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
    public bool IsCorrection
    {
      get
      {
        return this.IsCorrectionField;
      }
      set
      {
        if ((this.IsCorrectionField.Equals(value) != true))
        {
          this.IsCorrectionField = value;
          this.RaisePropertyChanged("IsCorrection");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
    public bool IsOutcomeEnable
    {
      get
      {
        return this.IsOutcomeEnableField;
      }
      set
      {
        if ((this.IsOutcomeEnableField.Equals(value) != true))
        {
          this.IsOutcomeEnableField = value;
          this.RaisePropertyChanged("IsOutcomeEnable");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
    public System.Nullable<bool> WithBadge
    {
      get
      {
        return this.WithBadgeField;
      }
      set
      {
        if ((this.WithBadgeField.Equals(value) != true))
        {
          this.WithBadgeField = value;
          this.RaisePropertyChanged("WithBadge");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 6)]
    public System.Nullable<bool> IsQuorumEnable
    {
      get
      {
        return this.IsQuorumEnableField;
      }
      set
      {
        if ((this.IsQuorumEnableField.Equals(value) != true))
        {
          this.IsQuorumEnableField = value;
          this.RaisePropertyChanged("IsQuorumEnable");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 7)]
    public System.Nullable<bool> IsQuorumAbsolute
    {
      get
      {
        return this.IsQuorumAbsoluteField;
      }
      set
      {
        if ((this.IsQuorumAbsoluteField.Equals(value) != true))
        {
          this.IsQuorumAbsoluteField = value;
          this.RaisePropertyChanged("IsQuorumAbsolute");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 8)]
    public System.Nullable<decimal> QuorumValue
    {
      get
      {
        return this.QuorumValueField;
      }
      set
      {
        if ((this.QuorumValueField.Equals(value) != true))
        {
          this.QuorumValueField = value;
          this.RaisePropertyChanged("QuorumValue");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 9)]
    public System.Nullable<int> QuorumDeterminedBy
    {
      get
      {
        return this.QuorumDeterminedByField;
      }
      set
      {
        if ((this.QuorumDeterminedByField.Equals(value) != true))
        {
          this.QuorumDeterminedByField = value;
          this.RaisePropertyChanged("QuorumDeterminedBy");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 10)]
    public System.Nullable<bool> IsMajorityEnable
    {
      get
      {
        return this.IsMajorityEnableField;
      }
      set
      {
        if ((this.IsMajorityEnableField.Equals(value) != true))
        {
          this.IsMajorityEnableField = value;
          this.RaisePropertyChanged("IsMajorityEnable");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 11)]
    public System.Nullable<bool> IsMajorityAbsolute
    {
      get
      {
        return this.IsMajorityAbsoluteField;
      }
      set
      {
        if ((this.IsMajorityAbsoluteField.Equals(value) != true))
        {
          this.IsMajorityAbsoluteField = value;
          this.RaisePropertyChanged("IsMajorityAbsolute");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 12)]
    public System.Nullable<decimal> MajorityValue
    {
      get
      {
        return this.MajorityValueField;
      }
      set
      {
        if ((this.MajorityValueField.Equals(value) != true))
        {
          this.MajorityValueField = value;
          this.RaisePropertyChanged("MajorityValue");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 13)]
    public System.Nullable<int> HungVoteSetting
    {
      get
      {
        return this.HungVoteSettingField;
      }
      set
      {
        if ((this.HungVoteSettingField.Equals(value) != true))
        {
          this.HungVoteSettingField = value;
          this.RaisePropertyChanged("HungVoteSetting");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 14)]
    public string Title
    {
      get
      {
        return this.TitleField;
      }
      set
      {
        if ((object.ReferenceEquals(this.TitleField, value) != true))
        {
          this.TitleField = value;
          this.RaisePropertyChanged("Title");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 15)]
    public System.Nullable<int> BadgeOption
    {
      get
      {
        return this.BadgeOptionField;
      }
      set
      {
        if ((this.BadgeOptionField.Equals(value) != true))
        {
          this.BadgeOptionField = value;
          this.RaisePropertyChanged("BadgeOption");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 16)]
    public System.Nullable<int> SeeIndividualVoteResultOption
    {
      get
      {
        return this.SeeIndividualVoteResultOptionField;
      }
      set
      {
        if ((this.SeeIndividualVoteResultOptionField.Equals(value) != true))
        {
          this.SeeIndividualVoteResultOptionField = value;
          this.RaisePropertyChanged("SeeIndividualVoteResultOption");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 17)]
    public System.Nullable<int> SeeOverallVoteResultOption
    {
      get
      {
        return this.SeeOverallVoteResultOptionField;
      }
      set
      {
        if ((this.SeeOverallVoteResultOptionField.Equals(value) != true))
        {
          this.SeeOverallVoteResultOptionField = value;
          this.RaisePropertyChanged("SeeOverallVoteResultOption");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 18)]
    public System.Nullable<bool> IsOperatorIndicate
    {
      get
      {
        return this.IsOperatorIndicateField;
      }
      set
      {
        if ((this.IsOperatorIndicateField.Equals(value) != true))
        {
          this.IsOperatorIndicateField = value;
          this.RaisePropertyChanged("IsOperatorIndicate");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 19)]
    public System.Nullable<bool> IsSignageIndicate
    {
      get
      {
        return this.IsSignageIndicateField;
      }
      set
      {
        if ((this.IsSignageIndicateField.Equals(value) != true))
        {
          this.IsSignageIndicateField = value;
          this.RaisePropertyChanged("IsSignageIndicate");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 20)]
    public System.Nullable<int> VotePanelIndicateChoice
    {
      get
      {
        return this.VotePanelIndicateChoiceField;
      }
      set
      {
        if ((this.VotePanelIndicateChoiceField.Equals(value) != true))
        {
          this.VotePanelIndicateChoiceField = value;
          this.RaisePropertyChanged("VotePanelIndicateChoice");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 21)]
    public System.Nullable<int> AllocateAbstainOption
    {
      get
      {
        return this.AllocateAbstainOptionField;
      }
      set
      {
        if ((this.AllocateAbstainOptionField.Equals(value) != true))
        {
          this.AllocateAbstainOptionField = value;
          this.RaisePropertyChanged("AllocateAbstainOption");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 22)]
    public System.Nullable<int> AllocateAbstainVoteIndex
    {
      get
      {
        return this.AllocateAbstainVoteIndexField;
      }
      set
      {
        if ((this.AllocateAbstainVoteIndexField.Equals(value) != true))
        {
          this.AllocateAbstainVoteIndexField = value;
          this.RaisePropertyChanged("AllocateAbstainVoteIndex");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 23)]
    public System.Nullable<bool> IsVotingChoiceNumber
    {
      get
      {
        return this.IsVotingChoiceNumberField;
      }
      set
      {
        if ((this.IsVotingChoiceNumberField.Equals(value) != true))
        {
          this.IsVotingChoiceNumberField = value;
          this.RaisePropertyChanged("IsVotingChoiceNumber");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 24)]
    public string PassMsg
    {
      get
      {
        return this.PassMsgField;
      }
      set
      {
        if ((object.ReferenceEquals(this.PassMsgField, value) != true))
        {
          this.PassMsgField = value;
          this.RaisePropertyChanged("PassMsg");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 25)]
    public string HungMsg
    {
      get
      {
        return this.HungMsgField;
      }
      set
      {
        if ((object.ReferenceEquals(this.HungMsgField, value) != true))
        {
          this.HungMsgField = value;
          this.RaisePropertyChanged("HungMsg");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 26)]
    public string FailMsg
    {
      get
      {
        return this.FailMsgField;
      }
      set
      {
        if ((object.ReferenceEquals(this.FailMsgField, value) != true))
        {
          this.FailMsgField = value;
          this.RaisePropertyChanged("FailMsg");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 27)]
    public System.Nullable<bool> IsPrint
    {
      get
      {
        return this.IsPrintField;
      }
      set
      {
        if ((this.IsPrintField.Equals(value) != true))
        {
          this.IsPrintField = value;
          this.RaisePropertyChanged("IsPrint");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 28)]
    public System.Nullable<bool> IsEnableQuorumMsg
    {
      get
      {
        return this.IsEnableQuorumMsgField;
      }
      set
      {
        if ((this.IsEnableQuorumMsgField.Equals(value) != true))
        {
          this.IsEnableQuorumMsgField = value;
          this.RaisePropertyChanged("IsEnableQuorumMsg");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 29)]
    public string QuorumFailedMsg
    {
      get
      {
        return this.QuorumFailedMsgField;
      }
      set
      {
        if ((object.ReferenceEquals(this.QuorumFailedMsgField, value) != true))
        {
          this.QuorumFailedMsgField = value;
          this.RaisePropertyChanged("QuorumFailedMsg");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 30)]
    public System.Nullable<int> MajorityOption
    {
      get
      {
        return this.MajorityOptionField;
      }
      set
      {
        if ((this.MajorityOptionField.Equals(value) != true))
        {
          this.MajorityOptionField = value;
          this.RaisePropertyChanged("MajorityOption");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 31)]
    public bool IsVotingWithPin
    {
      get
      {
        return this.IsVotingWithPinField;
      }
      set
      {
        if ((this.IsVotingWithPinField.Equals(value) != true))
        {
          this.IsVotingWithPinField = value;
          this.RaisePropertyChanged("IsVotingWithPin");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 32)]
    public bool IsMajorityAchievedDetailsEnabled
    {
      get
      {
        return this.IsMajorityAchievedDetailsEnabledField;
      }
      set
      {
        if ((this.IsMajorityAchievedDetailsEnabledField.Equals(value) != true))
        {
          this.IsMajorityAchievedDetailsEnabledField = value;
          this.RaisePropertyChanged("IsMajorityAchievedDetailsEnabled");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 33)]
    public bool IsIncludingVotingWeight
    {
      get
      {
        return this.IsIncludingVotingWeightField;
      }
      set
      {
        if ((this.IsIncludingVotingWeightField.Equals(value) != true))
        {
          this.IsIncludingVotingWeightField = value;
          this.RaisePropertyChanged("IsIncludingVotingWeight");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 34)]
    public bool IsUnanimous
    {
      get
      {
        return this.IsUnanimousField;
      }
      set
      {
        if ((this.IsUnanimousField.Equals(value) != true))
        {
          this.IsUnanimousField = value;
          this.RaisePropertyChanged("IsUnanimous");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 35)]
    public bool IsMultipleSelectionEnabled
    {
      get
      {
        return this.IsMultipleSelectionEnabledField;
      }
      set
      {
        if ((this.IsMultipleSelectionEnabledField.Equals(value) != true))
        {
          this.IsMultipleSelectionEnabledField = value;
          this.RaisePropertyChanged("IsMultipleSelectionEnabled");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 36)]
    public int MultipleSelectionNumber
    {
      get
      {
        return this.MultipleSelectionNumberField;
      }
      set
      {
        if ((this.MultipleSelectionNumberField.Equals(value) != true))
        {
          this.MultipleSelectionNumberField = value;
          this.RaisePropertyChanged("MultipleSelectionNumber");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 37)]
    public bool IsDefault
    {
      get
      {
        return this.IsDefaultField;
      }
      set
      {
        if ((this.IsDefaultField.Equals(value) != true))
        {
          this.IsDefaultField = value;
          this.RaisePropertyChanged("IsDefault");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 38)]
    public bool IsReLoginBeforeVote
    {
      get
      {
        return this.IsReLoginBeforeVoteField;
      }
      set
      {
        if ((this.IsReLoginBeforeVoteField.Equals(value) != true))
        {
          this.IsReLoginBeforeVoteField = value;
          this.RaisePropertyChanged("IsReLoginBeforeVote");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 39)]
    public System.Collections.ObjectModel.ObservableCollection<VotingOption> VotingOptions
    {
      get
      {
        return this.VotingOptionsField;
      }
      set
      {
        if ((object.ReferenceEquals(this.VotingOptionsField, value) != true))
        {
          this.VotingOptionsField = value;
          this.RaisePropertyChanged("VotingOptions");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 40)]
    public VotingAgendaTimeSettings VotingAgendaTimeSetting
    {
      get
      {
        return this.VotingAgendaTimeSettingField;
      }
      set
      {
        if ((object.ReferenceEquals(this.VotingAgendaTimeSettingField, value) != true))
        {
          this.VotingAgendaTimeSettingField = value;
          this.RaisePropertyChanged("VotingAgendaTimeSetting");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 41)]
    public AgendaItemSpeechTimeSettings AgendaItemSpeechTimeSettings
    {
      get
      {
        return this.AgendaItemSpeechTimeSettingsField;
      }
      set
      {
        if ((object.ReferenceEquals(this.AgendaItemSpeechTimeSettingsField, value) != true))
        {
          this.AgendaItemSpeechTimeSettingsField = value;
          this.RaisePropertyChanged("AgendaItemSpeechTimeSettings");
        }
      }
    }
  }
}
