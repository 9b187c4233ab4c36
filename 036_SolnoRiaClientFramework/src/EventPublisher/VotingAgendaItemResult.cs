namespace SolnoRia.ClientFramework.EventPublisher
{
  #region usings

  using SolnoRia.DataAccess;
  using System;
  using System.Collections.ObjectModel;

  #endregion

  /// <summary>
  /// Entity class VotingAgendaItemResult.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough()]
  [System.Runtime.Serialization.DataContractAttribute(Name = "VotingAgendaItemResult", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference = true)]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
  [System.SerializableAttribute()]
  public class VotingAgendaItemResult : EntityObject
  {
    [System.Runtime.Serialization.OptionalField()]
    private SolnoRia.DataAccess.ObjectState CoCoSEditStateField;

    [System.Runtime.Serialization.OptionalField()]
    private int IdField;

    [System.Runtime.Serialization.OptionalField()]
    private string MessageField;

    [System.Runtime.Serialization.OptionalField()]
    private System.Nullable<bool> IsHungVotingField;

    [System.Runtime.Serialization.OptionalField()]
    private VotingAgendaItem VotingAgendaItemField;

    [System.Runtime.Serialization.OptionalField()]
    private VotingWeight TotalField;

    [System.Runtime.Serialization.OptionalField()]
    private VotingWeight VotedField;

    [System.Runtime.Serialization.OptionalField()]
    private VotingWeight NotVotedField;

    [System.Runtime.Serialization.OptionalField()]
    private VotingOption VotingResultOptionField;

    [System.Runtime.Serialization.OptionalField()]
    private System.Collections.ObjectModel.ObservableCollection<VotingOptionVoteDetail> VotingOptionVoteDetailsField;

    [System.Runtime.Serialization.OptionalField()]
    private AuthorityAssigned AuthorityAssignedField;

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
    public string Message
    {
      get
      {
        return this.MessageField;
      }
      set
      {
        if ((object.ReferenceEquals(this.MessageField, value) != true))
        {
          this.MessageField = value;
          this.RaisePropertyChanged("Message");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
    public System.Nullable<bool> IsHungVoting
    {
      get
      {
        return this.IsHungVotingField;
      }
      set
      {
        if ((this.IsHungVotingField.Equals(value) != true))
        {
          this.IsHungVotingField = value;
          this.RaisePropertyChanged("IsHungVoting");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
    public VotingAgendaItem VotingAgendaItem
    {
      get
      {
        return this.VotingAgendaItemField;
      }
      set
      {
        if ((object.ReferenceEquals(this.VotingAgendaItemField, value) != true))
        {
          this.VotingAgendaItemField = value;
          this.RaisePropertyChanged("VotingAgendaItem");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
    public VotingWeight Total
    {
      get
      {
        return this.TotalField;
      }
      set
      {
        if ((object.ReferenceEquals(this.TotalField, value) != true))
        {
          this.TotalField = value;
          this.RaisePropertyChanged("Total");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 6)]
    public VotingWeight Voted
    {
      get
      {
        return this.VotedField;
      }
      set
      {
        if ((object.ReferenceEquals(this.VotedField, value) != true))
        {
          this.VotedField = value;
          this.RaisePropertyChanged("Voted");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 7)]
    public VotingWeight NotVoted
    {
      get
      {
        return this.NotVotedField;
      }
      set
      {
        if ((object.ReferenceEquals(this.NotVotedField, value) != true))
        {
          this.NotVotedField = value;
          this.RaisePropertyChanged("NotVoted");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 8)]
    public VotingOption VotingResultOption
    {
      get
      {
        return this.VotingResultOptionField;
      }
      set
      {
        if ((object.ReferenceEquals(this.VotingResultOptionField, value) != true))
        {
          this.VotingResultOptionField = value;
          this.RaisePropertyChanged("VotingResultOption");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 9)]
    public System.Collections.ObjectModel.ObservableCollection<VotingOptionVoteDetail> VotingOptionVoteDetails
    {
      get
      {
        return this.VotingOptionVoteDetailsField;
      }
      set
      {
        if ((object.ReferenceEquals(this.VotingOptionVoteDetailsField, value) != true))
        {
          this.VotingOptionVoteDetailsField = value;
          this.RaisePropertyChanged("VotingOptionVoteDetails");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 10)]
    public AuthorityAssigned AuthorityAssigned
    {
      get
      {
        return this.AuthorityAssignedField;
      }
      set
      {
        if ((object.ReferenceEquals(this.AuthorityAssignedField, value) != true))
        {
          this.AuthorityAssignedField = value;
          this.RaisePropertyChanged("AuthorityAssigned");
        }
      }
    }
  }
}
