/*
 * Defines the shared speech-timer settings entity that several subclasses extend. It stores the
 * speech and warning durations, behaviour flags and the used-time counters, and reports each
 * change to the entity tracker. CoCoSEditState keeps a separate edit state that the constructor
 * initializes to Unchanged. Copy moves settings between instances, optionally with the used-time
 * history. UpdateToCoConTimer pushes a subset of the settings onto a timer object, and
 * ApplyDefaultSetting resets the main timing values in place and returns the same instance.
 */
#region

using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ServerShared;

#endregion

namespace SolnoRia.DataAccess
{
  /// <summary>
  /// The KnownType list lets the data contract serializer accept these subclasses wherever
  /// SpeechTimeSettings is declared. Any new subclass sent through that serializer needs its own
  /// entry here.
  /// </summary>
  [EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="SpeechTimeSettings")]
  [Serializable()]
  [DataContractAttribute(IsReference=true)]
  [KnownType(typeof(AgendaItemSpeechTimeSettings))]
  [KnownType(typeof(IndividualSpeechTimeSettings))]
  [KnownType(typeof(MeetingSpeechTimeSettings))]
  [KnownType(typeof(GroupSpeechTimeSettings))]
  [KnownType(typeof(SeatSpeechTimeSettings))]
  [KnownType(typeof(VotingAgendaTimeSettings))]
  public class SpeechTimeSettings : EntityObject, ICoCoSEntityState, INotifyPropertyChanged
  {
    public event PropertyChangedEventHandler PropertyChanged;
    protected void RaisePropertyChanged(string propertyName)
    {
      PropertyChangedEventHandler eh = PropertyChanged;

      if (eh != null)
      {
        eh(this, new PropertyChangedEventArgs(propertyName));
      }
    }
    #region Factory Method
    
    /// <summary>
    /// Create a new SpeechTimeSettings object.
    /// </summary>
    /// <param name="id">Initial value of the Id property.</param>
    /// <param name="speechTime">Initial value of the SpeechTime property.</param>
    /// <param name="warningTime">Initial value of the WarningTime property.</param>
    /// <param name="includeChairman">Initial value of the IncludeChairman property.</param>
    /// <param name="speechTimeUsed">Initial value of the SpeechTimeUsed property.</param>
    /// <param name="totalSpeechTimeUsed">Initial value of the TotalSpeechTimeUsed property.</param>
    public static SpeechTimeSettings CreateSpeechTimeSettings(int id, System.TimeSpan speechTime, System.TimeSpan warningTime, bool includeChairman, System.TimeSpan speechTimeUsed, System.TimeSpan totalSpeechTimeUsed)
    {
      return new SpeechTimeSettings
        {
            Id = id, 
            SpeechTime = speechTime, 
            WarningTime = warningTime, 
            IncludeChairman = includeChairman, 
            SpeechTimeUsed = speechTimeUsed, 
            TotalSpeechTimeUsed = totalSpeechTimeUsed
        };
    }

    #endregion

    /// <summary>
    /// CoCoSEditState has no EDM mapping attribute, so it travels only through data-contract
    /// serialization. Deserialization does not run the constructor, so the value comes from the
    /// stream.
    /// </summary>
    [DataMemberAttribute(Order = 1)]
    public ObjectState CoCoSEditState { get; set; }

    public SpeechTimeSettings()
    {
      CoCoSEditState = ObjectState.Unchanged;
    }

    #region Primitive Properties

    private int _Id;

    [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable=false)]
    [DataMemberAttribute(Order = 2)]
    public int Id
    {
      get
      {
        return _Id;
      }
      set
      {
        // Assigning an unchanged key reports nothing to the tracker. Every other property in this
        // class reports on each assignment, even when the value is equal.
        if (_Id != value)
        {
          ReportPropertyChanging("Id");
          _Id = StructuralObject.SetValidValue(value);
          ReportPropertyChanged("Id");
        }
      }
    }

    private bool _IsEnabled;

    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute(Order = 3)]
    public bool IsEnabled
    {
      get
      {
        return _IsEnabled;
      }
      set
      {
        ReportPropertyChanging("IsEnabled");
        _IsEnabled = StructuralObject.SetValidValue(value);
        ReportPropertyChanged("IsEnabled");
      }
    }

    private System.TimeSpan _SpeechTime;

    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute(Order = 4)]
    public System.TimeSpan SpeechTime
    {
      get
      {
        return _SpeechTime;
      }
      set
      {
        ReportPropertyChanging("SpeechTime");
        _SpeechTime = StructuralObject.SetValidValue(value);
        ReportPropertyChanged("SpeechTime");
      }
    }

    private System.TimeSpan _WarningTime;

    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute(Order = 5)]
    public System.TimeSpan WarningTime
    {
      get
      {
        return _WarningTime;
      }
      set
      {
        ReportPropertyChanging("WarningTime");
        _WarningTime = StructuralObject.SetValidValue(value);
        ReportPropertyChanged("WarningTime");
      }
    }

    private bool _AutoSwitchOff;

    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute(Order = 6)]
    public bool AutoSwitchOff
    {
      get
      {
        return _AutoSwitchOff;
      }
      set
      {
        ReportPropertyChanging("AutoSwitchOff");
        _AutoSwitchOff = StructuralObject.SetValidValue(value);
        ReportPropertyChanged("AutoSwitchOff");
      }
    }

    private bool _IncludeChairman;

    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute(Order = 7)]
    public bool IncludeChairman
    {
      get
      {
        return _IncludeChairman;
      }
      set
      {
        ReportPropertyChanging("IncludeChairman");
        _IncludeChairman = StructuralObject.SetValidValue(value);
        ReportPropertyChanged("IncludeChairman");
      }
    }

    private bool _CanGoNegative;

    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute(Order = 8)]
    public bool CanGoNegative
    {
      get
      {
        return _CanGoNegative;
      }
      set
      {
        ReportPropertyChanging("CanGoNegative");
        _CanGoNegative = StructuralObject.SetValidValue(value);
        ReportPropertyChanged("CanGoNegative");
      }
    }

    private System.TimeSpan _SpeechTimeUsed;

    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute(Order = 9)]
    public System.TimeSpan SpeechTimeUsed
    {
      get
      {
        return _SpeechTimeUsed;
      }
      set
      {
        ReportPropertyChanging("SpeechTimeUsed");
        _SpeechTimeUsed = StructuralObject.SetValidValue(value);
        ReportPropertyChanged("SpeechTimeUsed");
      }
    }

    private bool _ResetAfterTurnOff;
    
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute(Order = 10)]
    public bool ResetAfterTurnOff
    {
      get
      {
        return _ResetAfterTurnOff;
      }
      set
      {
        ReportPropertyChanging("ResetAfterTurnOff");
        _ResetAfterTurnOff = StructuralObject.SetValidValue(value);
        ReportPropertyChanged("ResetAfterTurnOff");
      }
    }

    /// <summary>
    /// CountDown and IsRunning both default to true in their field initializers, while the other
    /// flags default to false.
    /// </summary>
    private bool _CountDown = true;

    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute(Order = 11)]
    public bool CountDown
    {
      get
      {
        return _CountDown;
      }
      set
      {
        ReportPropertyChanging("CountDown");
        _CountDown = StructuralObject.SetValidValue(value);
        ReportPropertyChanged("CountDown");
      }
    }

    private bool _IsRunning = true;

    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute(Order = 12)]
    public bool IsRunning
    {
      get
      {
        return _IsRunning;
      }
      set
      {
        ReportPropertyChanging("IsRunning");
        _IsRunning = StructuralObject.SetValidValue(value);
        ReportPropertyChanged("IsRunning");
      }
    }

    private System.TimeSpan _TotalSpeechTimeUsed;

    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute(Order = 13)]
    public System.TimeSpan TotalSpeechTimeUsed
    {
      get
      {
        return _TotalSpeechTimeUsed;
      }
      set
      {
        ReportPropertyChanging("TotalSpeechTimeUsed");
        _TotalSpeechTimeUsed = StructuralObject.SetValidValue(value);
        ReportPropertyChanged("TotalSpeechTimeUsed");
      }
    }

    private bool _HasBeenDisabled;

    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute(Order = 14)]
    public bool HasBeenDisabled
    {
      get
      {
        return _HasBeenDisabled;
      }
      set
      {
        ReportPropertyChanging("HasBeenDisabled");
        _HasBeenDisabled = StructuralObject.SetValidValue(value);
        ReportPropertyChanged("HasBeenDisabled");
      }
    }

    private bool _IsDifferent;

    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute(Order = 15)]
    public bool IsDifferent
    {
      get
      {
        return _IsDifferent;
      }
      set
      {
        ReportPropertyChanging("IsDifferent");
        _IsDifferent = StructuralObject.SetValidValue(value);
        ReportPropertyChanged("IsDifferent");
      }
    }

    #endregion

    /// <summary>
    /// Always copies ten settings values. With includeHistory false, SpeechTimeUsed,
    /// TotalSpeechTimeUsed and HasBeenDisabled keep whatever this instance already holds rather
    /// than being reset. Id and CoCoSEditState are never copied, and a null source throws on its
    /// first read.
    /// </summary>
    public virtual void Copy(SpeechTimeSettings settings, bool includeHistory = true)
    {
      AutoSwitchOff = settings.AutoSwitchOff;
      CanGoNegative = settings.CanGoNegative;
      IncludeChairman = settings.IncludeChairman;
      IsDifferent = settings.IsDifferent;
      IsEnabled = settings.IsEnabled;
      IsRunning = settings.IsRunning;
      ResetAfterTurnOff = settings.ResetAfterTurnOff;
      SpeechTime = settings.SpeechTime;
      WarningTime = settings.WarningTime;
      CountDown = settings.CountDown;
      if (!includeHistory) return;
      SpeechTimeUsed = settings.SpeechTimeUsed;
      TotalSpeechTimeUsed = settings.TotalSpeechTimeUsed;
      HasBeenDisabled = settings.HasBeenDisabled;
    }

    /// <summary>
    /// Only five values reach the timer: CanGoNegative goes to IsNegative and IsEnabled goes to
    /// IsEnable. History is left out by default, the opposite of Copy's default. Even with history,
    /// HasBeenDisabled, AutoSwitchOff, IncludeChairman, ResetAfterTurnOff and IsRunning are not
    /// pushed.
    /// </summary>
    public void UpdateToCoConTimer(CoConTimer timer, bool includeHistory = false)
    {
      timer.SpeechTime = SpeechTime;
      timer.WarningTime = WarningTime;
      timer.CountDown = CountDown;
      timer.IsNegative = CanGoNegative;
      timer.IsEnable = IsEnabled;
      if (!includeHistory) return;
      timer.SpeechTimeUsed = SpeechTimeUsed;
      timer.TotalSpeechTimeUsed = TotalSpeechTimeUsed;
    }

    /// <summary>
    /// Sets 300 seconds of speech time, which TimeSpan normalizes to 00:05:00, and a 60 second
    /// warning. The timer is disabled, counts down and resets after turn-off. Other fields,
    /// including the used-time counters, are left unchanged.
    /// </summary>
    public SpeechTimeSettings ApplyDefaultSetting()
    {
      IsEnabled = false;
      SpeechTime = new TimeSpan(0, 0, 300);
      WarningTime = new TimeSpan(0, 0, 60);
      CountDown = true;
      ResetAfterTurnOff = true;
      return this;
    }
  }
}
