/*
 * Holds speech-time settings for a single seat. It adds a meeting id and a microphone-warning flag
 * to the shared settings and links to exactly one seat and one meeting through the relationship
 * manager. CopyThisInstance builds a fresh, unattached copy by combining the base Copy without
 * history with this class's own two values.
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
  [EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="SeatSpeechTimeSettings")]
  [Serializable()]
  [DataContractAttribute(IsReference=true)]
  public class SeatSpeechTimeSettings : SpeechTimeSettings, INotifyPropertyChanged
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
    /// Create a new SeatSpeechTimeSettings object.
    /// </summary>
    /// <param name="id">Initial value of the Id property.</param>
    /// <param name="speechTime">Initial value of the SpeechTime property.</param>
    /// <param name="warningTime">Initial value of the WarningTime property.</param>
    /// <param name="includeChairman">Initial value of the IncludeChairman property.</param>
    /// <param name="speechTimeUsed">Initial value of the SpeechTimeUsed property.</param>
    /// <param name="totalSpeechTimeUsed">Initial value of the TotalSpeechTimeUsed property.</param>
    /// <param name="meetingId">Initial value of the MeetingId property.</param>
    public static SeatSpeechTimeSettings CreateSeatSpeechTimeSettings(int id, System.TimeSpan speechTime, System.TimeSpan warningTime, bool includeChairman, System.TimeSpan speechTimeUsed, System.TimeSpan totalSpeechTimeUsed, int meetingId)
    {
      // IsIndicateWarningOnMicrophone is not a parameter, so it keeps its field default of true.
      // IsEnabled, CountDown and the other base flags also keep their defaults.
      return new SeatSpeechTimeSettings
      {
        Id = id, 
        SpeechTime = speechTime, 
        WarningTime = warningTime, 
        IncludeChairman = includeChairman, 
        SpeechTimeUsed = speechTimeUsed, 
        TotalSpeechTimeUsed = totalSpeechTimeUsed, MeetingId = meetingId
      };
    }

    #endregion

    #region Primitive Properties

    /// <summary>
    /// MeetingId is a plain scalar stored next to the Meeting navigation property; nothing in this
    /// class keeps the two in step.
    /// </summary>
    [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable=false)]
    [DataMemberAttribute(Order = 1)]
    public int MeetingId
    {
      get
      {
        return _MeetingId;
      }
      set
      {
        ReportPropertyChanging("MeetingId");
        _MeetingId = StructuralObject.SetValidValue(value);
        ReportPropertyChanged("MeetingId");
      }
    }
    private int _MeetingId;

    /// <summary>
    /// Constructed instances start with the warning on. Data-contract deserialization skips field
    /// initializers, so a deserialized instance takes the value from the stream.
    /// </summary>
    private bool _IsIndicateWarningOnMicrophone = true;

    [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
    [DataMemberAttribute(Order = 2)]
    public bool IsIndicateWarningOnMicrophone
    {
      get { return _IsIndicateWarningOnMicrophone; }
      set
      {
        ReportPropertyChanging("IsIndicateWarningOnMicrophone");
          _IsIndicateWarningOnMicrophone = StructuralObject.SetValidValue(value);
        ReportPropertyChanged("IsIndicateWarningOnMicrophone");
      }
    }

    #endregion

    #region Navigation Properties
    
    [XmlIgnoreAttribute()]
    [SoapIgnoreAttribute()]
    [DataMemberAttribute(Order = 3)]
    [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "SeatSpeechTimeSettingsSeat", "Seat")]
    public Seat Seat
    {
      get
      {
        // Returns null when no seat is linked or when the link has not been loaded.
        return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SolnoRia.DataAccess.Seat>("CoCoS.DataAccess.SeatSpeechTimeSettingsSeat", "Seat").Value;
      }
      // Assigning null through Value removes the link to the seat.
      set
      {
        ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SolnoRia.DataAccess.Seat>("CoCoS.DataAccess.SeatSpeechTimeSettingsSeat", "Seat").Value = value;
      }
    }
    
    /// <summary>
    /// Exposes the underlying reference so callers can reach its key or load state.
    /// Browsable(false) hides it from designers, and assigning null is ignored.
    /// </summary>
    [Browsable(false)]
    public EntityReference<Seat> SeatReference
    {
      get
      {
        return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SolnoRia.DataAccess.Seat>("CoCoS.DataAccess.SeatSpeechTimeSettingsSeat", "Seat");
      }
      set
      {
        if ((value != null))
        {
          ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<SolnoRia.DataAccess.Seat>("CoCoS.DataAccess.SeatSpeechTimeSettingsSeat", "Seat", value);
        }
      }
    }

    /// <summary>
    /// Follows the same pattern as Seat: the getter returns the linked meeting or null, and the
    /// setter replaces or clears the link.
    /// </summary>
    [XmlIgnoreAttribute()]
    [SoapIgnoreAttribute()]
    [DataMemberAttribute(Order = 4)]
    [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "SeatSpeechTimeSettingsMeeting", "Meeting")]
    public Meeting Meeting
    {
      get
      {
        return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Meeting>("CoCoS.DataAccess.SeatSpeechTimeSettingsMeeting", "Meeting").Value;
      }
      set
      {
        ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Meeting>("CoCoS.DataAccess.SeatSpeechTimeSettingsMeeting", "Meeting").Value = value;
      }
    }
    
    [Browsable(false)]
    public EntityReference<Meeting> MeetingReference
    {
      get
      {
        return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Meeting>("CoCoS.DataAccess.SeatSpeechTimeSettingsMeeting", "Meeting");
      }
      set
      {
        if ((value != null))
        {
          ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Meeting>("CoCoS.DataAccess.SeatSpeechTimeSettingsMeeting", "Meeting", value);
        }
      }
    }

    #endregion

    /// <summary>
    /// Copies the settings without history, so the copy starts with no used speech time and no
    /// disabled flag, keeps the meeting id and the microphone warning flag, and gets neither the id
    /// nor the seat or meeting links.
    /// </summary>
    public SeatSpeechTimeSettings CopyThisInstance()
    {
      var copy = new SeatSpeechTimeSettings();
      copy.Copy(this, false);
      // MeetingId and the warning flag belong only to this subclass, so base Copy does not cover
      // them and they are set here.
      copy.MeetingId = MeetingId;
      copy.IsIndicateWarningOnMicrophone = IsIndicateWarningOnMicrophone;
      return copy;
    }
  }
}
