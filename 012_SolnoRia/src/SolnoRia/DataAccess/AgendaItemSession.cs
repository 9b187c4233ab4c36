/*
 * Holds one timed session of an agenda item as an Entity Framework entity: a required start, an
 * optional end and the owning item's id, plus an edit-state flag for data-contract transfer. Each
 * mapped setter wraps its assignment in ReportPropertyChanging and ReportPropertyChanged so the
 * base class's change tracking sees the new value. The constructor marks a new object Unchanged.
 * Two read-only strings format the times for display.
 */
using System;

namespace SolnoRia.DataAccess {
    
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="AgendaItemSession")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class AgendaItemSession : global::System.Data.Objects.DataClasses.EntityObject, ICoCoSEntityState, global::System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// Create a new AgendaItemSession object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="startTime">Initial value of the StartTime property.</param>
        /// <param name="agendaItemId">Initial value of the AgendaItemId property.</param>
        public static AgendaItemSession CreateAgendaItemSession(int id, global::System.DateTime startTime, int agendaItemId) {
            // The initializer runs the public setters, so each value is reported as a change; an
            // id of 0 is skipped because the field already holds 0.
            return new AgendaItemSession() {
                Id = id, 
                StartTime = startTime, 
                AgendaItemId = agendaItemId
            };
        }
        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int Id {
            get {
                return _Id;
            }
            set {
                // Reassigning the current key does nothing and sends no notification; only a
                // differing id is reported. The other setters report every assignment.
                if (_Id != value) {
                    // The Changing and Changed calls must wrap the assignment in this order, as
                    // the base class's change tracking expects.
                    this.ReportPropertyChanging("Id");
                    _Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        private int _Id;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public global::System.DateTime StartTime {
            get {
                return _StartTime;
            }
            set {
                // Unlike Id, every assignment is reported, even one that repeats the current start
                // time.
                this.ReportPropertyChanging("StartTime");
                _StartTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("StartTime");
            }
        }
        private global::System.DateTime _StartTime;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public Nullable<global::System.DateTime> EndTime {
            get {
                return _EndTime;
            }
            set {
                this.ReportPropertyChanging("EndTime");
                // Null is accepted, as the IsNullable=true mapping allows; EndTimeDisplay turns it
                // into an empty string.
                _EndTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("EndTime");
            }
        }
        private Nullable<global::System.DateTime> _EndTime;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public int AgendaItemId {
            get {
                return _AgendaItemId;
            }
            set {
                this.ReportPropertyChanging("AgendaItemId");
                _AgendaItemId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("AgendaItemId");
            }
        }
        private int _AgendaItemId;
        #endregion

        #region INotifyPropertyChanged
        /// <summary>
        /// This event is separate from the base class event that ReportPropertyChanged raises;
        /// handlers added here fire only when RaisePropertyChanged is called.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion


        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public ObjectState CoCoSEditState
        {
            // Not mapped to a column, since it has no EdmScalarProperty attribute, yet serialized
            // first through DataMember Order=1, so the edit state travels with the object.
            get;
            set;
        }

        public AgendaItemSession()
        {
            // New objects start as Unchanged; the data-contract serializer does not run
            // constructors, so a deserialized object keeps whatever state was sent.
            CoCoSEditState = ObjectState.Unchanged;
        }
    
        /// <summary>The session's start and end as times of day, for the statistics; an open session has no end.</summary>
        public string StartTimeDisplay => StartTime.ToString("HH:mm:ss");

        /// <summary>
        /// Example: an EndTime of 9:30:05 gives "09:30:05", since HH pads the 24-hour value to two
        /// digits; null gives an empty string.
        /// </summary>
        public string EndTimeDisplay => EndTime?.ToString("HH:mm:ss") ?? string.Empty;
    }
}
