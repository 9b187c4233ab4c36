namespace SolnoRia.ClientFramework.EventPublisher
{
  #region usings

  using SolnoRia.DataAccess;
  using System;

  #endregion

  /// <summary>
  /// Entity class VotingWeight.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough()]
  [System.Runtime.Serialization.DataContractAttribute(Name = "VotingWeight", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference = true)]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
  [System.SerializableAttribute()]
  public class VotingWeight : EntityObject
  {
    [System.Runtime.Serialization.OptionalField()]
    private SolnoRia.DataAccess.ObjectState CoCoSEditStateField;

    [System.Runtime.Serialization.OptionalField()]
    private int IdField;

    [System.Runtime.Serialization.OptionalField()]
    private int CountField;

    [System.Runtime.Serialization.OptionalField()]
    private double WeightField;

    [System.Runtime.Serialization.OptionalField()]
    private VotingAgendaItemResult VotingAgendaItemResult_TotalField;

    [System.Runtime.Serialization.OptionalField()]
    private VotingAgendaItemResult VotingAgendaItemResult_VotedField;

    [System.Runtime.Serialization.OptionalField()]
    private VotingAgendaItemResult VotingAgendaItemResult_NotVotedField;

    [System.Runtime.Serialization.OptionalField()]
    private VotingOptionVoteDetail VotingOptionVoteDetailField;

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

    [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
    public int Count
    {
      get
      {
        return this.CountField;
      }
      set
      {
        if ((this.CountField.Equals(value) != true))
        {
          this.CountField = value;
          this.RaisePropertyChanged("Count");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
    public double Weight
    {
      get
      {
        return this.WeightField;
      }
      set
      {
        if ((this.WeightField.Equals(value) != true))
        {
          this.WeightField = value;
          this.RaisePropertyChanged("Weight");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
    public VotingAgendaItemResult VotingAgendaItemResult_Total
    {
      get
      {
        return this.VotingAgendaItemResult_TotalField;
      }
      set
      {
        if ((object.ReferenceEquals(this.VotingAgendaItemResult_TotalField, value) != true))
        {
          this.VotingAgendaItemResult_TotalField = value;
          this.RaisePropertyChanged("VotingAgendaItemResult_Total");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
    public VotingAgendaItemResult VotingAgendaItemResult_Voted
    {
      get
      {
        return this.VotingAgendaItemResult_VotedField;
      }
      set
      {
        if ((object.ReferenceEquals(this.VotingAgendaItemResult_VotedField, value) != true))
        {
          this.VotingAgendaItemResult_VotedField = value;
          this.RaisePropertyChanged("VotingAgendaItemResult_Voted");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 6)]
    public VotingAgendaItemResult VotingAgendaItemResult_NotVoted
    {
      get
      {
        return this.VotingAgendaItemResult_NotVotedField;
      }
      set
      {
        if ((object.ReferenceEquals(this.VotingAgendaItemResult_NotVotedField, value) != true))
        {
          this.VotingAgendaItemResult_NotVotedField = value;
          this.RaisePropertyChanged("VotingAgendaItemResult_NotVoted");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 7)]
    public VotingOptionVoteDetail VotingOptionVoteDetail
    {
      get
      {
        return this.VotingOptionVoteDetailField;
      }
      set
      {
        if ((object.ReferenceEquals(this.VotingOptionVoteDetailField, value) != true))
        {
          this.VotingOptionVoteDetailField = value;
          this.RaisePropertyChanged("VotingOptionVoteDetail");
        }
      }
    }
  }
}
