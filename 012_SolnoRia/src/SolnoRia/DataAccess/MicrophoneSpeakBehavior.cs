/*
 * Holds one microphone speaking record as an Entity Framework entity: an integer key, the meeting
 * it belongs to, a required start time, an optional end time, and an optional meeting user and
 * seat number. Each mapped setter places the field write between ReportPropertyChanging and
 * ReportPropertyChanged so the object context's change tracker sees the edit. CoCoSEditState is a
 * separate flag that the model does not map. DurationDisplay subtracts StartTime from EndTime and
 * formats the result as hh:mm:ss, so a record from 09:00:00 to 10:15:30 shows "01:15:30". A record
 * with no end shows an empty string, and the hours field drops whole days, so 25 hours reads
 * "01:00:00".
 */
using System;

namespace SolnoRia.DataAccess
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="MicrophoneSpeakBehavior")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class MicrophoneSpeakBehavior : global::System.Data.Objects.DataClasses.EntityObject, ICoCoSEntityState, global::System.ComponentModel.INotifyPropertyChanged
    {
        #region Events
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the null test and the call cannot leave the invocation on a null reference.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if ((propertyChanged != null))
            {
                // The sender is this entity and the arguments carry only the given name; the name
                // is not checked against the real properties.
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region Factory Method
    
        /// <summary>
        /// Create a new MicrophoneSpeakBehavior object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="startTime">Initial value of the StartTime property.</param>
        /// <param name="meetingId">Initial value of the MeetingId property.</param>
        public static MicrophoneSpeakBehavior CreateMicrophoneSpeakBehavior(global::System.Int32 id, global::System.DateTime startTime, global::System.Int32 meetingId)
        {
            // The new object gets CoCoSEditState Unchanged from the parameterless constructor;
            // EndTime, MeetingUserId and SeatNumber stay null because only the three non-nullable
            // members are set here.
            MicrophoneSpeakBehavior microphoneSpeakBehavior = new MicrophoneSpeakBehavior();
            // Id goes through its setter, so on a fresh object, where Id is 0, an id of 0 skips
            // the change reports; CreateMicrophoneSpeakBehavior(5, t, 3) yields Id 5, StartTime t
            // and MeetingId 3.
            microphoneSpeakBehavior.Id = id;
            microphoneSpeakBehavior.StartTime = startTime;
            microphoneSpeakBehavior.MeetingId = meetingId;
            return microphoneSpeakBehavior;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// CoCoS Edit State
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public ObjectState CoCoSEditState
        {
            // Plain auto-property with no Edm attribute and no change reporting, so setting it
            // never touches the change tracker; it travels with the object only through data
            // contract serialization.
            get;
            set;
        }

        /// <summary>
        /// Trivial Constructor
        /// </summary>
        public MicrophoneSpeakBehavior()
        {
            // Every new instance, including those the factory builds, starts as Unchanged; callers
            // that add or edit a record must set another state themselves.
            CoCoSEditState = ObjectState.Unchanged;
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public global::System.Int32 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // Key property: the equality test skips both reports when the current value is
                // assigned again, so re-setting the same Id reports nothing to the tracker.
                if (_Id != value)
                {
                    // ReportPropertyChanging runs before the write so the tracker can capture the
                    // old value; ReportPropertyChanged afterwards records the member as changed.
                    ReportPropertyChanging("Id");
                    // For Int32, SetValidValue returns the value as given.
                    _Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                }
            }
        }
        private global::System.Int32 _Id;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public global::System.DateTime StartTime
        {
            get
            {
                return _StartTime;
            }
            set
            {
                // Unlike Id, there is no equality check here, so assigning the current StartTime
                // still reports a change.
                ReportPropertyChanging("StartTime");
                _StartTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("StartTime");
            }
        }
        private global::System.DateTime _StartTime;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public Nullable<global::System.DateTime> EndTime
        {
            // Null is a valid value and marks a record with no end yet; DurationDisplay then
            // returns an empty string.
            get
            {
                return _EndTime;
            }
            set
            {
                ReportPropertyChanging("EndTime");
                _EndTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("EndTime");
            }
        }
        private Nullable<global::System.DateTime> _EndTime;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public Nullable<global::System.Int32> MeetingUserId
        {
            // Nullable like SeatNumber: null means no value is stored, and the class does not
            // check the number against any user or meeting.
            get
            {
                return _MeetingUserId;
            }
            set
            {
                ReportPropertyChanging("MeetingUserId");
                _MeetingUserId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MeetingUserId");
            }
        }
        private Nullable<global::System.Int32> _MeetingUserId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public Nullable<global::System.Int32> SeatNumber
        {
            get
            {
                return _SeatNumber;
            }
            set
            {
                ReportPropertyChanging("SeatNumber");
                _SeatNumber = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SeatNumber");
            }
        }
        private Nullable<global::System.Int32> _SeatNumber;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public global::System.Int32 MeetingId
        {
            // This value is required in the model, yet it is 0 on a new object until the factory
            // or a caller sets it.
            get
            {
                return _MeetingId;
            }
            set
            {
                ReportPropertyChanging("MeetingId");
                _MeetingId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MeetingId");
            }
        }
        private global::System.Int32 _MeetingId;

        #endregion
    
    
        /// <summary>How long the microphone was on, for the statistics; empty while it is still on.</summary>
        public string DurationDisplay => EndTime.HasValue ? (EndTime.Value - StartTime).ToString(@"hh\:mm\:ss") : string.Empty;
    }
}
