namespace SolnoRia.ClientFramework.EventPublisher
{
  #region usings

  using SolnoRia.DataAccess;
  using System;
  using System.Collections.ObjectModel;

  #endregion

  /// <summary>
  /// Entity class VotingAgendaTimeSettings.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough()]
  [System.Runtime.Serialization.DataContractAttribute(Name = "VotingAgendaTimeSettings", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference = true)]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
  [System.SerializableAttribute()]
  public class VotingAgendaTimeSettings : SpeechTimeSettings
  {
    [System.Runtime.Serialization.OptionalField()]
    private VotingAgendaItem VotingAgendaItemField;

    [System.Runtime.Serialization.OptionalField()]
    private System.Collections.ObjectModel.ObservableCollection<Meeting> MeetingsField;

    [System.Runtime.Serialization.OptionalField()]
    private VotingTemplate VotingTemplateField;

    [System.Runtime.Serialization.DataMemberAttribute()]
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

    [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
    public System.Collections.ObjectModel.ObservableCollection<Meeting> Meetings
    {
      get
      {
        return this.MeetingsField;
      }
      set
      {
        if ((object.ReferenceEquals(this.MeetingsField, value) != true))
        {
          this.MeetingsField = value;
          this.RaisePropertyChanged("Meetings");
        }
      }
    }

    [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
    public VotingTemplate VotingTemplate
    {
      get
      {
        return this.VotingTemplateField;
      }
      set
      {
        if ((object.ReferenceEquals(this.VotingTemplateField, value) != true))
        {
          this.VotingTemplateField = value;
          this.RaisePropertyChanged("VotingTemplate");
        }
      }
    }
  }
}
