/*
 * Defines the seat entity that the Entity Framework object context tracks and that data-contract
 * serialization carries. Scalar settings such as speak priority, number and sensitivity offset
 * report each assignment to the entity change tracker. Linked units, meeting users and seat speech
 * time settings are reached through the relationship manager. The seat picks one of its units by
 * capability as its main unit id and caches that pick, and it derives a nameplate unit id from the
 * same units. The login state raises its own property-changed event rather than going through
 * entity change tracking.
 */
#region

using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ServerShared;
using ServerShared.Room;

#endregion

namespace SolnoRia.DataAccess
{
  [EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="Seat")]
  [Serializable()]
  [DataContractAttribute(IsReference=true)]
  public class Seat : RoomNode, INotifyPropertyChanged
  {
    public event PropertyChangedEventHandler PropertyChanged;
    protected void RaisePropertyChanged(string propertyName)
    {
      // The handler is copied to a local first, so a subscriber removed between the null check and
      // the call cannot cause a null reference.
      PropertyChangedEventHandler eh = PropertyChanged;

      if (eh != null)
      {
        eh(this, new PropertyChangedEventArgs(propertyName));
      }
    }
    
    #region Factory Method
    
    /// <summary>
    /// Create a new Seat object.
    /// </summary>
    /// <param name="id">Initial value of the Id property.</param>
    /// <param name="speakPriority">Initial value of the SpeakPriority property.</param>
    /// <param name="sensitivityOffset">Initial value of the SensitivityOffset property.</param>
    public static Seat CreateSeat(global::System.Guid id, int speakPriority, int sensitivityOffset)
    {
      // Number is left null and the relationships start empty; only the key and the two required
      // integers are set.
      return new Seat
        {
            Id = id,
            SpeakPriority = speakPriority, 
            SensitivityOffset = sensitivityOffset
        };
    }
    #endregion
    #region Primitive Properties
    
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute(Order=1)]
    public int SpeakPriority
    {
      get
      {
        return _SpeakPriority;
      }
      set
      {
        // The change must be reported before the field changes and again after it, so the tracker
        // can record the original value; swapping or dropping either call breaks change detection.
        ReportPropertyChanging("SpeakPriority");
        _SpeakPriority = StructuralObject.SetValidValue(value);
        ReportPropertyChanged("SpeakPriority");
      }
    }
    private int _SpeakPriority;
    
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    [DataMemberAttribute(Order = 2)]
    public Nullable<int> Number
    {
      get
      {
        return _Number;
      }
      set
      {
        ReportPropertyChanging("Number");
        _Number = StructuralObject.SetValidValue(value);
        ReportPropertyChanged("Number");
      }
    }
    private Nullable<int> _Number;
    
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute(Order = 3)]
    public int SensitivityOffset
    {
      get
      {
        return _SensitivityOffset;
      }
      set
      {
        ReportPropertyChanging("SensitivityOffset");
        _SensitivityOffset = StructuralObject.SetValidValue(value);
        ReportPropertyChanged("SensitivityOffset");
      }
    }
    private int _SensitivityOffset;
    #endregion
    #region Navigation Properties
    
    /// <summary>
    /// The XML and SOAP ignore attributes keep the collection out of those serializers, while
    /// DataMember still includes it in data-contract serialization.
    /// </summary>
    [XmlIgnoreAttribute()]
    [SoapIgnoreAttribute()]
    [DataMemberAttribute(Order = 4)]
    [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "SeatUnit", "Unit")]
    public EntityCollection<Unit> Units
    {
      get
      {
        return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SolnoRia.DataAccess.Unit>("CoCoS.DataAccess.SeatUnit", "Unit");
      }
      set
      {
        // Assigning null is ignored, so the existing related collection stays in place.
        if ((value != null))
        {
          ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SolnoRia.DataAccess.Unit>("CoCoS.DataAccess.SeatUnit", "Unit", value);
        }
      }
    }

    [XmlIgnoreAttribute()]
    [SoapIgnoreAttribute()]
    [DataMemberAttribute(Order = 5)]
    [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "SeatMeetingUser", "MeetingUser")]
    public EntityCollection<MeetingUser> MeetingUsers
    {
      get
      {
        return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<MeetingUser>("CoCoS.DataAccess.SeatMeetingUser", "MeetingUser");
      }
      set
      {
        if ((value != null))
        {
          ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<MeetingUser>("CoCoS.DataAccess.SeatMeetingUser", "MeetingUser", value);
        }
      }
    }

    [XmlIgnoreAttribute()]
    [SoapIgnoreAttribute()]
    [DataMemberAttribute(Order = 6)]
    [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "SeatSpeechTimeSettingsSeat", "SeatSpeechTimeSettings")]
    public EntityCollection<SeatSpeechTimeSettings> SeatSpeechTimeSettings
    {
      get
      {
        return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SolnoRia.DataAccess.SeatSpeechTimeSettings>("CoCoS.DataAccess.SeatSpeechTimeSettingsSeat", "SeatSpeechTimeSettings");
      }
      set
      {
        if ((value != null))
        {
          ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SolnoRia.DataAccess.SeatSpeechTimeSettings>("CoCoS.DataAccess.SeatSpeechTimeSettingsSeat", "SeatSpeechTimeSettings", value);
        }
      }
    }

    /// <summary>
    /// Capabilities is not mapped or marked as a data member, so it exists only in memory and
    /// changes only through SetCapabilities.
    /// </summary>
    public SeatCapability[] Capabilities { get; private set; }
    #endregion

    /// <summary>
    /// A value of -1 means MulticosUnitId has not been worked out yet.
    /// </summary>
    private int _MulticosUnitId = -1;

    /// <summary>
    /// The first unit with nameplate capability wins; with none, the value falls back to
    /// MulticosUnitId. For example, with a badge unit 5 and a nameplate unit 9 the result is 9, and
    /// without unit 9 it is 5.
    /// </summary>
    public int NameplateUnitId
    {
      get
      {
        Unit nameplateUnit = Units.FirstOrDefault(x => x.CanNameplateCapability);
        return nameplateUnit != null ? nameplateUnit.SystemUnitId : MulticosUnitId;
      }
    }

    public int MulticosUnitId
    {
      get
      {
        // Once a unit has been picked, the cached id is returned and Units is not checked again,
        // so units added or removed later do not change the result.
        if (_MulticosUnitId != -1) return _MulticosUnitId;

        // Capabilities are tried in the order badge, microphone, vote, then any unit. For example,
        // a microphone unit 3 and a unit 7 that can both vote and badge give 7, because badge is
        // checked first.
        if (Units.Count >= 1)
        {
          //badge unit
          Unit badgeUnit = Units.FirstOrDefault(y => y.CanBadgeCapability);
          if (badgeUnit != null)
          {
            _MulticosUnitId = badgeUnit.SystemUnitId;
            return _MulticosUnitId;
          }

          //mic unit
          Unit micUnit = Units.FirstOrDefault(y => y.CanMicrophoneCapability);
          if (micUnit != null)
          {
            _MulticosUnitId = micUnit.SystemUnitId;
            return _MulticosUnitId;
          }
          
          //vote unit
          Unit voteUnit = Units.FirstOrDefault(y => y.CanVoteCapability);
          if (voteUnit != null)
          {
            _MulticosUnitId = voteUnit.SystemUnitId;
            return _MulticosUnitId;
          }
          
          //Last resort check, just get the first unit you can find we have to have something
          Unit firstSeatUnit = Units.FirstOrDefault();
          if (firstSeatUnit != null)
          {
            _MulticosUnitId = firstSeatUnit.SystemUnitId;
            return _MulticosUnitId;
          }
          
        }
        // With no units, 0 is returned and nothing is cached, so the next read searches again.
        return 0;
      }
    }

    /// <summary>
    /// Copies the identity and descriptive values and the speak priority. SensitivityOffset, the
    /// relationships, the login state, the role and the capabilities are left as they are on this
    /// seat.
    /// </summary>
    public void CopyInstance(Seat source)
    {
      Id = source.Id;
      Name = source.Name;
      Description = source.Description;
      Type = source.Type;
      SpeakPriority = source.SpeakPriority;
      Number = source.Number;
      IsIntercom = source.IsIntercom;
    }

    private UnitLoginState _seatLoginState;

    [DataMember]
    public UnitLoginState SeatLoginState
    {
      get
      {
        return _seatLoginState;
      }
      set
      {
        // Assigning an equal state raises no event.
        if (_seatLoginState.Equals(value))
        {
          return;
        }

        _seatLoginState = value;
        // The notification carries the name IdcLogState, so listeners must watch for that name and
        // not SeatLoginState.
        RaisePropertyChanged("IdcLogState");
      }
    }

    /// <summary>
    /// The Seat Role of each seat
    /// </summary>
    public SeatRoleType SeatRole { get; set; }

    /// <summary>
    /// Chagnes the speak priority of the seat
    /// </summary>
    public void ChangeSpeakPriority(int priority)
    {
      // Going through the property setter means the entity change tracker records the new
      // priority.
      SpeakPriority = priority;
    }

    /// <summary>
    /// Whether the seat has the chairman speak priority
    /// </summary>
    public bool IsChairman
    {
      // True only when SpeakPriority equals the integer value of the Chairman level.
      get { return SpeakPriority == (int)MicrophonePriorityLevel.Chairman; }
    }

    public void SetCapabilities(SeatCapability[] value)
    {
      // The array is stored as given and null is accepted.
      Capabilities = value;
    }
  }
}
