/*
 * Records a timed span linked to one meeting: a required start time, an optional end time and a
 * required state string. The span is tracked by the entity change tracker and carried by
 * data-contract serialization. CoCoSEditState is set to Unchanged by the constructor and kept
 * apart from the entity tracker.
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
  [EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="TimeStamp")]
  [Serializable()]
  [DataContractAttribute(IsReference=true)]
  public class TimeStamp : EntityObject, ICoCoSEntityState, INotifyPropertyChanged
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
    /// Create a new TimeStamp object.
    /// </summary>
    /// <param name="id">Initial value of the Id property.</param>
    /// <param name="startTime">Initial value of the StartTime property.</param>
    /// <param name="state">Initial value of the State property.</param>
    public static TimeStamp CreateTimeStamp(int id, global::System.DateTime startTime, global::System.String state)
    {
      // EndTime is left null, so a newly created stamp has a start but no end.
      return new TimeStamp
        {
            Id = id, 
            StartTime = startTime, 
            State = state
        };
    }

    #endregion

    /// <summary>
    /// CoCoSEditState is not EDM-mapped and travels only through data-contract serialization.
    /// Deserialized instances take it from the stream, because the constructor is not run.
    /// </summary>
    [DataMemberAttribute(Order = 1)]
    public ObjectState CoCoSEditState { get; set; }

    public TimeStamp()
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
        // Assigning an unchanged key is skipped, so nothing is reported to the tracker.
        if (_Id != value)
        {
          ReportPropertyChanging("Id");
          _Id = StructuralObject.SetValidValue(value);
          ReportPropertyChanged("Id");
        }
      }
    }
    private global::System.DateTime _StartTime;

    [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable=false)]
    [DataMemberAttribute(Order = 3)]
    public global::System.DateTime StartTime
    {
      get
      {
        return _StartTime;
      }
      set
      {
        ReportPropertyChanging("StartTime");
        _StartTime = StructuralObject.SetValidValue(value);
        ReportPropertyChanged("StartTime");
      }
    }
    /// <summary>
    /// A null EndTime means no end has been recorded.
    /// </summary>
    private Nullable<global::System.DateTime> _EndTime;
    
    [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable=true)]
    [DataMemberAttribute(Order = 4)]
    public Nullable<global::System.DateTime> EndTime
    {
      get
      {
        return _EndTime;
      }
      set
      {
        ReportPropertyChanging("EndTime");
        _EndTime = StructuralObject.SetValidValue(value);
        ReportPropertyChanged("EndTime");
      }
    }
    private global::System.String _State;
    
    [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable=false)]
    [DataMemberAttribute(Order = 5)]
    public global::System.String State
    {
      get
      {
        return _State;
      }
      set
      {
        ReportPropertyChanging("State");
        // The false argument marks the string as non-nullable, so assigning null throws a
        // ConstraintException after the change has already been reported as starting.
        _State = StructuralObject.SetValidValue(value, false);
        ReportPropertyChanged("State");
      }
    }

    #endregion
    #region Navigation Properties
    
    [XmlIgnoreAttribute()]
    [SoapIgnoreAttribute()]
    [DataMemberAttribute(Order = 6)]
    [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "TimeStampMeeting", "Meeting")]
    public Meeting Meeting
    {
      // Returns null when no meeting is linked or when the link has not been loaded; assigning
      // null through the setter removes the link.
      get
      {
        return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Meeting>("CoCoS.DataAccess.TimeStampMeeting", "Meeting").Value;
      }
      set
      {
        ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Meeting>("CoCoS.DataAccess.TimeStampMeeting", "Meeting").Value = value;
      }
    }
    
    /// <summary>
    /// Gives access to the reference object itself for its key or loading. Browsable(false) hides
    /// it from designers, and assigning null is ignored.
    /// </summary>
    [Browsable(false)]
    public EntityReference<Meeting> MeetingReference
    {
      get
      {
        return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Meeting>("CoCoS.DataAccess.TimeStampMeeting", "Meeting");
      }
      set
      {
        if ((value != null))
        {
          ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Meeting>("CoCoS.DataAccess.TimeStampMeeting", "Meeting", value);
        }
      }
    }
    #endregion
  }
}
