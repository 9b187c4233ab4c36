/*
 * Defines a speech timer stored as an Entity Framework entity with a Guid key. It holds the
 * allowed and warning times, the counting options, the time used so far and a running flag.
 * KnownType attributes let data-contract serialization carry the two derived timer types wherever
 * this type is expected. Every mapped setter wraps its assignment in ReportPropertyChanging and
 * ReportPropertyChanged, and the PropertyChanged event forwards to the base class event, so those
 * reports reach subscribers. CoCoSEditState is serialized but not mapped, and a new timer starts
 * as Unchanged.
 */
namespace SolnoRia.DataAccess {
    
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="AgendaSpeechTimer")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(AgendaDelegateSpeechTimer))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(AgendaGroupSpeechTimer))]
    public class AgendaSpeechTimer : global::System.Data.Objects.DataClasses.EntityObject, ICoCoSEntityState, global::System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// Create a new AgendaSpeechTimer object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="speechTime">Initial value of the SpeechTime property.</param>
        /// <param name="warningTime">Initial value of the WarningTime property.</param>
        /// <param name="autoSwitchOff">Initial value of the AutoSwitchOff property.</param>
        /// <param name="includeChairman">Initial value of the IncludeChairman property.</param>
        /// <param name="canGoNegative">Initial value of the CanGoNegative property.</param>
        /// <param name="countDown">Initial value of the CountDown property.</param>
        /// <param name="speechTimeUsed">Initial value of the SpeechTimeUsed property.</param>
        /// <param name="totalSpeechTimeUsed">Initial value of the TotalSpeechTimeUsed property.</param>
        /// <param name="isRunning">Initial value of the IsRunning property.</param>
        public static AgendaSpeechTimer CreateAgendaSpeechTimer(global::System.Guid id, global::System.TimeSpan speechTime, global::System.TimeSpan warningTime, bool autoSwitchOff, bool includeChairman, bool canGoNegative, bool countDown, global::System.TimeSpan speechTimeUsed, global::System.TimeSpan totalSpeechTimeUsed, bool isRunning) {
            // Each initializer assignment goes through its setter and is reported; an Id of
            // Guid.Empty matches the field default and is skipped.
            return new AgendaSpeechTimer() {
                Id = id, SpeechTime = speechTime, WarningTime = warningTime, AutoSwitchOff = autoSwitchOff, IncludeChairman = includeChairman, CanGoNegative = canGoNegative, CountDown = countDown, SpeechTimeUsed = speechTimeUsed, TotalSpeechTimeUsed = totalSpeechTimeUsed, IsRunning = isRunning
            };
        }
        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public global::System.Guid Id {
            get {
                return _Id;
            }
            set {
                // Only a different key is reported, and assigning the current Guid does nothing.
                // The other setters here report every assignment.
                if (_Id != value) {
                    // Changing must come before the assignment and Changed after it, in that
                    // order, as the base class's tracking expects.
                    this.ReportPropertyChanging("Id");
                    _Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        /// <summary>
        /// The field holds Guid.Empty until assigned; nothing in this class generates a new Guid,
        /// so callers must supply one.
        /// </summary>
        private global::System.Guid _Id;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public ObjectState CoCoSEditState {
            // Not mapped, since it has no EdmScalarProperty attribute, but serialized first by
            // DataMember Order=1, ahead of Id even though it is declared after it.
            get;
            set;
        }

        public AgendaSpeechTimer()
        {
            // A new timer starts Unchanged; data-contract deserialization skips constructors, so a
            // received timer keeps the state that was sent.
            CoCoSEditState = ObjectState.Unchanged;
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public global::System.TimeSpan SpeechTime {
            get {
                return _SpeechTime;
            }
            set {
                // Reported even when the value is unchanged, so any assignment, including one of
                // the same time, goes through change tracking.
                this.ReportPropertyChanging("SpeechTime");
                _SpeechTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SpeechTime");
            }
        }
        private global::System.TimeSpan _SpeechTime;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public global::System.TimeSpan WarningTime {
            get {
                return _WarningTime;
            }
            set {
                this.ReportPropertyChanging("WarningTime");
                _WarningTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("WarningTime");
            }
        }
        private global::System.TimeSpan _WarningTime;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public bool AutoSwitchOff {
            get {
                return _AutoSwitchOff;
            }
            set {
                this.ReportPropertyChanging("AutoSwitchOff");
                _AutoSwitchOff = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("AutoSwitchOff");
            }
        }
        private bool _AutoSwitchOff;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public bool IncludeChairman {
            get {
                return _IncludeChairman;
            }
            set {
                this.ReportPropertyChanging("IncludeChairman");
                _IncludeChairman = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IncludeChairman");
            }
        }
        private bool _IncludeChairman;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public bool CanGoNegative {
            get {
                return _CanGoNegative;
            }
            set {
                this.ReportPropertyChanging("CanGoNegative");
                _CanGoNegative = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("CanGoNegative");
            }
        }
        private bool _CanGoNegative;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public bool CountDown {
            get {
                return _CountDown;
            }
            set {
                this.ReportPropertyChanging("CountDown");
                _CountDown = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("CountDown");
            }
        }
        private bool _CountDown;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public global::System.TimeSpan SpeechTimeUsed {
            get {
                return _SpeechTimeUsed;
            }
            set {
                // SpeechTimeUsed and TotalSpeechTimeUsed are plain TimeSpan values with no range
                // check here, so a negative value is stored as given.
                this.ReportPropertyChanging("SpeechTimeUsed");
                _SpeechTimeUsed = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SpeechTimeUsed");
            }
        }
        private global::System.TimeSpan _SpeechTimeUsed;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public global::System.TimeSpan TotalSpeechTimeUsed {
            get {
                return _TotalSpeechTimeUsed;
            }
            set {
                this.ReportPropertyChanging("TotalSpeechTimeUsed");
                _TotalSpeechTimeUsed = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("TotalSpeechTimeUsed");
            }
        }
        private global::System.TimeSpan _TotalSpeechTimeUsed;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public bool IsRunning {
            // A stored flag only; nothing in this class starts or stops anything when it changes.
            get {
                return _IsRunning;
            }
            set {
                this.ReportPropertyChanging("IsRunning");
                _IsRunning = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsRunning");
            }
        }
        private bool _IsRunning;
        #endregion

        #region INotifyPropertyChanged
        /// <summary>
        /// Forwards add and remove to the base class event, so handlers attached through
        /// INotifyPropertyChanged receive the notifications that ReportPropertyChanged sends from
        /// each setter.
        /// </summary>
        public new event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
            // The new keyword hides the base event only by name; both this event and the base one
            // reach the same handler list.
            add { base.PropertyChanged += value; }
            remove { base.PropertyChanged -= value; }
        }
        /// <summary>
        /// Raises a notification for any property name without touching change tracking, unlike
        /// ReportPropertyChanged.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            // The base class avoids throwing when nothing is subscribed.
            base.OnPropertyChanged(propertyName);
        }

        #endregion

    }
}
