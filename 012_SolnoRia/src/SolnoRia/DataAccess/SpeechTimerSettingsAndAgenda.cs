/*
 * Defines Entity Framework entity classes for speech-timer settings, timer templates, agendas and
 * per-delegate agenda timers, all of which can be sent as WCF data contracts.
 * AdvancedSpeechTimerSettings holds the shared timer values, such as allowed time, warning time,
 * switch-off and counting direction. Its two subclasses add per-user or per-group fields, and an
 * AdvancedSpeechTimerTemplate reaches both kinds through relationship collections that the
 * context's relationship manager resolves by name. Every mapped scalar setter runs
 * ReportPropertyChanging, SetValidValue and ReportPropertyChanged in that order, so the context's
 * change tracker sees the edit. Each entity also carries a CoCoSEditState that is serialized but
 * not mapped. Agenda can clone itself together with its top-level items, and
 * AgendaDelegateSpeechTimer builds a fresh stopped timer for one meeting user and agenda item from
 * delegate settings.
 */
using System;
using System.Linq;

namespace SolnoRia.DataAccess
{
    /// <summary>
    /// There are no comments for CoCoS.DataAccess.AdvancedDelegateSpeechTimerSettings in the schema.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="AdvancedDelegateSpeechTimerSettings")]
    public class AdvancedDelegateSpeechTimerSettings : AdvancedSpeechTimerSettings, global::System.ComponentModel.INotifyPropertyChanged
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new AdvancedDelegateSpeechTimerSettings object.
        /// </summary>
        /// <param name="id">Initial value of Id.</param>
        /// <param name="speechTime">Initial value of SpeechTime.</param>
        /// <param name="warningTime">Initial value of WarningTime.</param>
        /// <param name="autoSwitchOff">Initial value of AutoSwitchOff.</param>
        /// <param name="includeChairman">Initial value of IncludeChairman.</param>
        /// <param name="canGoNegative">Initial value of CanGoNegative.</param>
        /// <param name="countDown">Initial value of CountDown.</param>
        /// <param name="userId">Initial value of UserId.</param>
        /// <param name="templateId">Initial value of TemplateId.</param>
        /// <param name="resetAfterTurnOff">Initial value of ResetAfterTurnOff.</param>
        /// <param name="indicationOnWarning">Initial value of IndicationOnWarning.</param>
        public static AdvancedDelegateSpeechTimerSettings CreateAdvancedDelegateSpeechTimerSettings(global::System.Guid id, global::System.TimeSpan speechTime, global::System.TimeSpan warningTime, global::System.Boolean autoSwitchOff, global::System.Boolean includeChairman, global::System.Boolean canGoNegative, global::System.Boolean countDown, global::System.Int32 userId, global::System.Guid templateId, global::System.Boolean resetAfterTurnOff, global::System.Boolean indicationOnWarning)
        {
            // The default constructor runs the AdvancedSpeechTimerSettings constructor first, so
            // the new object starts with CoCoSEditState Unchanged and is detached; no context
            // tracks it until it is added to one.
            AdvancedDelegateSpeechTimerSettings advancedDelegateSpeechTimerSettings = new AdvancedDelegateSpeechTimerSettings();
            // The key is assigned while the object is still detached. Later key changes pass
            // through the base Id setter, where ReportPropertyChanging lets the change tracker
            // decide whether a key edit is allowed for the entity's current state.
            advancedDelegateSpeechTimerSettings.Id = id;
            advancedDelegateSpeechTimerSettings.SpeechTime = speechTime;
            advancedDelegateSpeechTimerSettings.WarningTime = warningTime;
            advancedDelegateSpeechTimerSettings.AutoSwitchOff = autoSwitchOff;
            advancedDelegateSpeechTimerSettings.IncludeChairman = includeChairman;
            advancedDelegateSpeechTimerSettings.CanGoNegative = canGoNegative;
            advancedDelegateSpeechTimerSettings.CountDown = countDown;
            // UserId and TemplateId are stored as plain scalar values; nothing in this factory
            // checks that a matching user or template exists.
            advancedDelegateSpeechTimerSettings.UserId = userId;
            advancedDelegateSpeechTimerSettings.TemplateId = templateId;
            // The two delegate-only options are set last, but order does not matter here because
            // each setter writes only its own field.
            advancedDelegateSpeechTimerSettings.ResetAfterTurnOff = resetAfterTurnOff;
            advancedDelegateSpeechTimerSettings.IndicationOnWarning = indicationOnWarning;
            return advancedDelegateSpeechTimerSettings;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// There are no comments for UserId in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public global::System.Int32 UserId
        {
            // UserId is data member Order 1 of the derived contract. The data-contract serializer
            // writes all base-class members before derived ones, so restarting the numbering at 1
            // does not clash with the base class's Order 1 to 8.
            get
            {
                return _UserId;
            }
            set
            {
                // ReportPropertyChanging has to come before the assignment so the change tracker
                // can record the original value. ReportPropertyChanged afterwards marks UserId as
                // modified and raises the entity's change notification.
                this.ReportPropertyChanging("UserId");
                // For a non-nullable Int32, SetValidValue returns the value unchanged, so zero and
                // negative numbers are stored as given.
                _UserId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("UserId");
            }
        }
        /// <summary>
        /// Backing field for UserId. Because the class is marked Serializable, binary serialization
        /// writes this field; the data-contract serializer uses the DataMember property instead.
        /// </summary>
        private int _UserId;
    
        /// <summary>
        /// There are no comments for TemplateId in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public global::System.Guid TemplateId
        {
            get
            {
                return _TemplateId;
            }
            set
            {
                // Unlike the Id setter there is no equality check, so assigning the same Guid
                // still passes through both change reports.
                this.ReportPropertyChanging("TemplateId");
                _TemplateId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("TemplateId");
            }
        }
        private global::System.Guid _TemplateId;
    
        /// <summary>
        /// There are no comments for ResetAfterTurnOff in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public global::System.Boolean ResetAfterTurnOff
        {
            get
            {
                return _ResetAfterTurnOff;
            }
            set
            {
                this.ReportPropertyChanging("ResetAfterTurnOff");
                // SetValidValue for Boolean is a pass-through; true and false are both valid.
                _ResetAfterTurnOff = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ResetAfterTurnOff");
            }
        }
        private bool _ResetAfterTurnOff;
    
        /// <summary>
        /// There are no comments for IndicationOnWarning in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public global::System.Boolean IndicationOnWarning
        {
            get
            {
                return _IndicationOnWarning;
            }
            set
            {
                this.ReportPropertyChanging("IndicationOnWarning");
                // Same changing, assign, changed sequence as the other scalars. Leaving out either
                // report would hide the edit from the context, and SaveChanges would then not
                // write the column.
                _IndicationOnWarning = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IndicationOnWarning");
            }
        }
        private bool _IndicationOnWarning;
        
        #endregion

        #region INotifyPropertyChanged Members
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            // The handler list is copied to a local first. If a handler is removed on another
            // thread between the null check and the call, the invocation still uses a non-null
            // delegate.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = PropertyChanged;
            // With no subscribers the method returns without doing anything.
            if ((propertyChanged != null))
            {
                propertyChanged(this,new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
    
    /// <summary>
    /// There are no comments for CoCoS.DataAccess.AdvancedGroupSpeechTimerSettings in the schema.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="AdvancedGroupSpeechTimerSettings")]
    public class AdvancedGroupSpeechTimerSettings : AdvancedSpeechTimerSettings, global::System.ComponentModel.INotifyPropertyChanged
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new AdvancedGroupSpeechTimerSettings object.
        /// </summary>
        /// <param name="id">Initial value of Id.</param>
        /// <param name="speechTime">Initial value of SpeechTime.</param>
        /// <param name="warningTime">Initial value of WarningTime.</param>
        /// <param name="autoSwitchOff">Initial value of AutoSwitchOff.</param>
        /// <param name="includeChairman">Initial value of IncludeChairman.</param>
        /// <param name="canGoNegative">Initial value of CanGoNegative.</param>
        /// <param name="countDown">Initial value of CountDown.</param>
        /// <param name="groupId">Initial value of GroupId.</param>
        /// <param name="countForEverySpeaker">Initial value of CountForEverySpeaker.</param>
        /// <param name="templateId">Initial value of TemplateId.</param>
        public static AdvancedGroupSpeechTimerSettings CreateAdvancedGroupSpeechTimerSettings(global::System.Guid id, global::System.TimeSpan speechTime, global::System.TimeSpan warningTime, global::System.Boolean autoSwitchOff, global::System.Boolean includeChairman, global::System.Boolean canGoNegative, global::System.Boolean countDown, global::System.Int32 groupId, global::System.Boolean countForEverySpeaker, global::System.Guid templateId)
        {
            // Builds a detached group-settings row from the base timer values plus GroupId,
            // CountForEverySpeaker and TemplateId. This type has no ResetAfterTurnOff or
            // IndicationOnWarning, so those delegate options have no counterpart here.
            AdvancedGroupSpeechTimerSettings advancedGroupSpeechTimerSettings = new AdvancedGroupSpeechTimerSettings();
            advancedGroupSpeechTimerSettings.Id = id;
            advancedGroupSpeechTimerSettings.SpeechTime = speechTime;
            advancedGroupSpeechTimerSettings.WarningTime = warningTime;
            advancedGroupSpeechTimerSettings.AutoSwitchOff = autoSwitchOff;
            advancedGroupSpeechTimerSettings.IncludeChairman = includeChairman;
            advancedGroupSpeechTimerSettings.CanGoNegative = canGoNegative;
            advancedGroupSpeechTimerSettings.CountDown = countDown;
            // GroupId is stored as a plain integer; nothing here checks that a matching group
            // exists.
            advancedGroupSpeechTimerSettings.GroupId = groupId;
            advancedGroupSpeechTimerSettings.CountForEverySpeaker = countForEverySpeaker;
            advancedGroupSpeechTimerSettings.TemplateId = templateId;
            return advancedGroupSpeechTimerSettings;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// There are no comments for GroupId in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public global::System.Int32 GroupId
        {
            get
            {
                return _GroupId;
            }
            set
            {
                // Without these two reports the entity's notification-based change tracking would
                // not see a new GroupId value.
                this.ReportPropertyChanging("GroupId");
                _GroupId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("GroupId");
            }
        }
        private int _GroupId;
    
        /// <summary>
        /// There are no comments for CountForEverySpeaker in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public global::System.Boolean CountForEverySpeaker
        {
            get
            {
                return _CountForEverySpeaker;
            }
            set
            {
                this.ReportPropertyChanging("CountForEverySpeaker");
                // Both Boolean values pass SetValidValue unchanged.
                _CountForEverySpeaker = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("CountForEverySpeaker");
            }
        }
        private bool _CountForEverySpeaker;
    
        /// <summary>
        /// There are no comments for TemplateId in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public global::System.Guid TemplateId
        {
            get
            {
                return _TemplateId;
            }
            set
            {
                // TemplateId gets the same treatment as in the delegate subclass: no equality
                // guard, so repeat assignments are still reported.
                this.ReportPropertyChanging("TemplateId");
                _TemplateId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("TemplateId");
            }
        }
        private global::System.Guid _TemplateId;
        
        #endregion

        #region INotifyPropertyChanged Members
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            // Takes a local copy of the handler list for the same reason as in the delegate
            // settings class, then invokes it only when at least one handler is attached.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this,new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
    
    /// <summary>
    /// There are no comments for CoCoS.DataAccess.AdvancedSpeechTimerSettings in the schema.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="AdvancedSpeechTimerSettings")]
    [global::System.Runtime.Serialization.KnownType(typeof(AdvancedDelegateSpeechTimerSettings))]
    [global::System.Runtime.Serialization.KnownType(typeof(AdvancedGroupSpeechTimerSettings))]
    public class AdvancedSpeechTimerSettings : global::System.Data.Objects.DataClasses.EntityObject, global::SolnoRia.DataAccess.ICoCoSEntityState, global::System.ComponentModel.INotifyPropertyChanged
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new AdvancedSpeechTimerSettings object.
        /// </summary>
        /// <param name="id">Initial value of Id.</param>
        /// <param name="speechTime">Initial value of SpeechTime.</param>
        /// <param name="warningTime">Initial value of WarningTime.</param>
        /// <param name="autoSwitchOff">Initial value of AutoSwitchOff.</param>
        /// <param name="includeChairman">Initial value of IncludeChairman.</param>
        /// <param name="canGoNegative">Initial value of CanGoNegative.</param>
        /// <param name="countDown">Initial value of CountDown.</param>
        public static AdvancedSpeechTimerSettings CreateAdvancedSpeechTimerSettings(global::System.Guid id, global::System.TimeSpan speechTime, global::System.TimeSpan warningTime, global::System.Boolean autoSwitchOff, global::System.Boolean includeChairman, global::System.Boolean canGoNegative, global::System.Boolean countDown)
        {
            // This factory creates a plain AdvancedSpeechTimerSettings, not either subclass, so
            // the object carries only the seven shared values and no user, group or template
            // field.
            AdvancedSpeechTimerSettings advancedSpeechTimerSettings = new AdvancedSpeechTimerSettings();
            advancedSpeechTimerSettings.Id = id;
            advancedSpeechTimerSettings.SpeechTime = speechTime;
            advancedSpeechTimerSettings.WarningTime = warningTime;
            advancedSpeechTimerSettings.AutoSwitchOff = autoSwitchOff;
            advancedSpeechTimerSettings.IncludeChairman = includeChairman;
            advancedSpeechTimerSettings.CanGoNegative = canGoNegative;
            advancedSpeechTimerSettings.CountDown = countDown;
            return advancedSpeechTimerSettings;
        }
        #endregion

        #region Primitive Properties

        /// <summary>
        /// Entity's edit state as seen by the CoCoS client.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        /// <summary>
        /// Do not use this property.  It is here for WCF serialization.
        /// </summary>            
        public global::SolnoRia.DataAccess.ObjectState CoCoSEditState
        {
            // CoCoSEditState has no EDM scalar attribute, so the context neither tracks nor saves
            // it. It travels only in data-contract messages, where it is written first as Order 1,
            // ahead of the mapped fields.
            get;
            set;
        }

        /// <summary>
        /// Creates a new AdvancedSpeechTimerSettings in the unchanged state.
        /// </summary>
        public AdvancedSpeechTimerSettings()
        {
            // Runs for objects built in code and for entities the context materializes through
            // this constructor. The data-contract serializer creates instances without calling
            // constructors, so a deserialized entity takes CoCoSEditState from the message
            // instead.
            CoCoSEditState = global::SolnoRia.DataAccess.ObjectState.Unchanged;
        }
    
        /// <summary>
        /// There are no comments for Id in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public global::System.Guid Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // The equality check means re-assigning the current key raises no change report at
                // all. A different value still goes through ReportPropertyChanging, where the
                // change tracker decides whether a key edit is allowed for the entity's state.
                if (_Id != value)
                {
                    this.ReportPropertyChanging("Id");
                    _Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        /// <summary>
        /// Guid key field. The data member and the EDM key both read and write it through the Id
        /// property.
        /// </summary>
        private global::System.Guid _Id;
    
        /// <summary>
        /// There are no comments for SpeechTime in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public global::System.TimeSpan SpeechTime
        {
            get
            {
                return _SpeechTime;
            }
            set
            {
                // No range check is made on SpeechTime, so a zero or negative span is stored as
                // given.
                this.ReportPropertyChanging("SpeechTime");
                _SpeechTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SpeechTime");
            }
        }
        private global::System.TimeSpan _SpeechTime;
    
        /// <summary>
        /// There are no comments for WarningTime in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public global::System.TimeSpan WarningTime
        {
            get
            {
                return _WarningTime;
            }
            set
            {
                // Nothing here ties WarningTime to SpeechTime; a warning time longer than the
                // speech time is stored unchanged.
                this.ReportPropertyChanging("WarningTime");
                _WarningTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("WarningTime");
            }
        }
        private global::System.TimeSpan _WarningTime;
    
        /// <summary>
        /// There are no comments for AutoSwitchOff in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public global::System.Boolean AutoSwitchOff
        {
            get
            {
                return _AutoSwitchOff;
            }
            set
            {
                this.ReportPropertyChanging("AutoSwitchOff");
                // Boolean values pass SetValidValue unchanged, so both states are always accepted.
                _AutoSwitchOff = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("AutoSwitchOff");
            }
        }
        private bool _AutoSwitchOff;
    
        /// <summary>
        /// There are no comments for IncludeChairman in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public global::System.Boolean IncludeChairman
        {
            get
            {
                return _IncludeChairman;
            }
            set
            {
                this.ReportPropertyChanging("IncludeChairman");
                // Reports bracket the assignment so the change tracker records the old
                // IncludeChairman value before it is overwritten.
                _IncludeChairman = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IncludeChairman");
            }
        }
        private bool _IncludeChairman;
    
        /// <summary>
        /// There are no comments for CanGoNegative in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public global::System.Boolean CanGoNegative
        {
            get
            {
                return _CanGoNegative;
            }
            set
            {
                this.ReportPropertyChanging("CanGoNegative");
                // Same reporting order as the other scalars; CanGoNegative is not checked against
                // CountDown here.
                _CanGoNegative = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("CanGoNegative");
            }
        }
        private bool _CanGoNegative;
    
        /// <summary>
        /// There are no comments for CountDown in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public global::System.Boolean CountDown
        {
            get
            {
                return _CountDown;
            }
            set
            {
                this.ReportPropertyChanging("CountDown");
                // CountDown is stored independently of the time values; no setter in this class
                // reacts to it.
                _CountDown = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("CountDown");
            }
        }
        private bool _CountDown;

        #endregion

        #region INotifyPropertyChanged Members
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            // A local copy of the handler list keeps the null check and the call consistent even
            // if subscribers change concurrently.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this,new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
    
    /// <summary>
    /// There are no comments for CoCoS.DataAccess.AdvancedSpeechTimerTemplate in the schema.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="AdvancedSpeechTimerTemplate")]
    public class AdvancedSpeechTimerTemplate : global::System.Data.Objects.DataClasses.EntityObject, global::SolnoRia.DataAccess.ICoCoSEntityState, global::System.ComponentModel.INotifyPropertyChanged
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new AdvancedSpeechTimerTemplate object.
        /// </summary>
        /// <param name="id">Initial value of Id.</param>
        /// <param name="name">Initial value of Name.</param>
        /// <param name="roomId">Initial value of RoomId.</param>
        /// <param name="isDefault">Initial value of IsDefault.</param>
        public static AdvancedSpeechTimerTemplate CreateAdvancedSpeechTimerTemplate(global::System.Guid id, global::System.String name, global::System.Int32 roomId, global::System.Boolean isDefault)
        {
            // Only Id, Name, RoomId and IsDefault are set. IsInstant stays null, and both settings
            // collections start empty for this new, detached template.
            AdvancedSpeechTimerTemplate advancedSpeechTimerTemplate = new AdvancedSpeechTimerTemplate();
            advancedSpeechTimerTemplate.Id = id;
            // Name is set with nulls disallowed, so passing a null name makes SetValidValue throw
            // a ConstraintException before the template is returned.
            advancedSpeechTimerTemplate.Name = name;
            advancedSpeechTimerTemplate.RoomId = roomId;
            advancedSpeechTimerTemplate.IsDefault = isDefault;
            return advancedSpeechTimerTemplate;
        }
        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// Related AdvancedDelegateSpeechTimerSettings
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.Xml.Serialization.SoapIgnore]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "AdvancedSpeechTimerTemplateAdvancedDelegateSpeechTimerSettings", "AdvancedDelegateSpeechTimerSettings")]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::SolnoRia.DataAccess.AdvancedDelegateSpeechTimerSettings> DelegateSpeechTimerSettings
        {
            get
            {
                // The relationship manager finds the collection by the relationship and role
                // strings, not by the property name, so these strings must match the model exactly
                // or the lookup fails.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<global::SolnoRia.DataAccess.AdvancedDelegateSpeechTimerSettings>("CoCoS.DataAccess.AdvancedSpeechTimerTemplateAdvancedDelegateSpeechTimerSettings", "AdvancedDelegateSpeechTimerSettings");
            }
            set
            {
                // Assigning null is ignored, so this setter cannot detach the collection. A
                // non-null collection, such as one a serializer produces, is attached through
                // InitializeRelatedCollection as this entity's end of the relationship.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<global::SolnoRia.DataAccess.AdvancedDelegateSpeechTimerSettings>("CoCoS.DataAccess.AdvancedSpeechTimerTemplateAdvancedDelegateSpeechTimerSettings", "AdvancedDelegateSpeechTimerSettings", value);
                }
            }
        }

        /// <summary>
        /// Related AdvancedGroupSpeechTimerSettings
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.Xml.Serialization.SoapIgnore]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "AdvancedSpeechTimerTemplateAdvancedGroupSpeechTimeSettings", "AdvancedGroupSpeechTimeSettings")]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::SolnoRia.DataAccess.AdvancedGroupSpeechTimerSettings> GroupSpeechTimerSettings
        {
            get
            {
                // Group settings are looked up under their own relationship and role strings,
                // which differ from those used for the delegate settings above; the property name
                // GroupSpeechTimerSettings plays no part in the lookup.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<global::SolnoRia.DataAccess.AdvancedGroupSpeechTimerSettings>("CoCoS.DataAccess.AdvancedSpeechTimerTemplateAdvancedGroupSpeechTimeSettings", "AdvancedGroupSpeechTimeSettings");
            }
            set
            {
                // As with the delegate collection, a null assignment does nothing and a non-null
                // collection is attached to this template.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<global::SolnoRia.DataAccess.AdvancedGroupSpeechTimerSettings>("CoCoS.DataAccess.AdvancedSpeechTimerTemplateAdvancedGroupSpeechTimeSettings", "AdvancedGroupSpeechTimeSettings", value);
                }
            }
        }

        #endregion

        #region Primitive Properties

        /// <summary>
        /// Entity's edit state as seen by the CoCoS client.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        /// <summary>
        /// Do not use this property.  It is here for WCF serialization.
        /// </summary>            
        public global::SolnoRia.DataAccess.ObjectState CoCoSEditState
        {
            // Same unmapped edit-state marker as on the settings classes: serialized as Order 1,
            // never saved by the context.
            get;
            set;
        }

        /// <summary>
        /// Creates a new AdvancedSpeechTimerTemplate in the unchanged state.
        /// </summary>
        public AdvancedSpeechTimerTemplate()
        {
            // Entities created in code or materialized by the context start as Unchanged; callers
            // move the marker to another ObjectState value when they edit the template.
            CoCoSEditState = global::SolnoRia.DataAccess.ObjectState.Unchanged;
        }
    
        /// <summary>
        /// There are no comments for Id in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public global::System.Guid Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // Skipping equal assignments keeps a repeated key assignment from producing any
                // change report on a tracked template.
                if (_Id != value)
                {
                    this.ReportPropertyChanging("Id");
                    _Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        private global::System.Guid _Id;
    
        /// <summary>
        /// There are no comments for Name in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                this.ReportPropertyChanging("Name");
                // Only null is rejected (second argument false), with a ConstraintException; any
                // non-null string is stored.
                _Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Name");
            }
        }
        private string _Name;
    
        /// <summary>
        /// There are no comments for RoomId in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public global::System.Int32 RoomId
        {
            get
            {
                return _RoomId;
            }
            set
            {
                this.ReportPropertyChanging("RoomId");
                // RoomId is a plain integer; nothing here checks that the room exists or that only
                // one template per room has IsDefault set.
                _RoomId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("RoomId");
            }
        }
        private int _RoomId;
    
        /// <summary>
        /// There are no comments for IsDefault in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public global::System.Boolean IsDefault
        {
            get
            {
                return _IsDefault;
            }
            set
            {
                this.ReportPropertyChanging("IsDefault");
                // IsDefault is stored per template; this setter does not clear the flag on other
                // templates.
                _IsDefault = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsDefault");
            }
        }
        private bool _IsDefault;
    
        /// <summary>
        /// There are no comments for IsInstant in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public global::System.Nullable<global::System.Boolean> IsInstant
        {
            get
            {
                return _IsInstant;
            }
            set
            {
                this.ReportPropertyChanging("IsInstant");
                // IsInstant is the only nullable scalar on the template, and SetValidValue passes
                // null, true and false through unchanged.
                _IsInstant = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsInstant");
            }
        }
        private Nullable<bool> _IsInstant;

        #endregion

        #region INotifyPropertyChanged Members
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            // Local copy of the handler list, then a null check, so the template raises its event
            // only when it has subscribers.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this,new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
    
    /// <summary>
    /// There are no comments for CoCoS.DataAccess.Agenda in the schema.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="Agenda")]
    public class Agenda : global::System.Data.Objects.DataClasses.EntityObject, global::SolnoRia.DataAccess.ICoCoSEntityState, global::System.ComponentModel.INotifyPropertyChanged
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Agenda object.
        /// </summary>
        /// <param name="id">Initial value of Id.</param>
        /// <param name="title">Initial value of Title.</param>
        /// <param name="dateCreated">Initial value of DateCreated.</param>
        /// <param name="dateLastModified">Initial value of DateLastModified.</param>
        /// <param name="state">Initial value of State.</param>
        public static Agenda CreateAgenda(global::System.Int32 id, global::System.String title, global::System.DateTime dateCreated, global::System.DateTime dateLastModified, global::System.String state)
        {
            // Title and State must be non-null or their setters throw; Description and Reference,
            // the two nullable columns, stay null.
            Agenda agenda = new Agenda();
            // Agenda uses an Int32 key, unlike the Guid keys of the timer entities in this file.
            agenda.Id = id;
            agenda.Title = title;
            agenda.DateCreated = dateCreated;
            agenda.DateLastModified = dateLastModified;
            agenda.State = state;
            return agenda;
        }
        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// Related Meeting
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.Xml.Serialization.SoapIgnore]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "AgendaMeeting", "Meeting")]
        public global::SolnoRia.DataAccess.Meeting Meeting
        {
            get
            {
                // Value is null both when no meeting is related and when the reference has not
                // been loaded yet; MeetingReference.IsLoaded tells these two cases apart.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<global::SolnoRia.DataAccess.Meeting>("CoCoS.DataAccess.AgendaMeeting", "Meeting").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<global::SolnoRia.DataAccess.Meeting>("CoCoS.DataAccess.AgendaMeeting", "Meeting").Value = value;
            }
        }
        /// <summary>
        /// Related Meeting
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<global::SolnoRia.DataAccess.Meeting> MeetingReference
        {
            get
            {
                // Returns the EntityReference itself, so callers can Load it or read its EntityKey
                // without touching the Meeting object. Browsable(false) hides it from property
                // grids.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<global::SolnoRia.DataAccess.Meeting>("CoCoS.DataAccess.AgendaMeeting", "Meeting");
            }
            set
            {
                // A null reference object is ignored; a non-null one is attached as this agenda's
                // end of AgendaMeeting.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<global::SolnoRia.DataAccess.Meeting>("CoCoS.DataAccess.AgendaMeeting", "Meeting", value);
                }
            }
        }

        /// <summary>
        /// Related AgendaItem
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.Xml.Serialization.SoapIgnore]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "AgendaItemAgenda", "AgendaItem")]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::SolnoRia.DataAccess.AgendaItem> AgendaItems
        {
            get
            {
                // The collection holds only the items that have been loaded or added so far; it is
                // not a live query against the store.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<global::SolnoRia.DataAccess.AgendaItem>("CoCoS.DataAccess.AgendaItemAgenda", "AgendaItem");
            }
            set
            {
                // Null is ignored, so AgendaItems always refers to a collection owned by this
                // agenda's relationship manager.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<global::SolnoRia.DataAccess.AgendaItem>("CoCoS.DataAccess.AgendaItemAgenda", "AgendaItem", value);
                }
            }
        }

        #endregion

        #region Primitive Properties

        /// <summary>
        /// Entity's edit state as seen by the CoCoS client.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        /// <summary>
        /// Do not use this property.  It is here for WCF serialization.
        /// </summary>            
        public global::SolnoRia.DataAccess.ObjectState CoCoSEditState
        {
            get;
            set;
        }

        /// <summary>
        /// Creates a new Agenda in the unchanged state.
        /// </summary>
        public Agenda()
        {
            // Like the other entities, a new or materialized agenda starts Unchanged; deserialized
            // ones keep the state sent in the message.
            CoCoSEditState = global::SolnoRia.DataAccess.ObjectState.Unchanged;
        }
    
        /// <summary>
        /// There are no comments for Id in the schema.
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
                // Re-assigning the current integer key is a no-op and reports nothing to the
                // change tracker.
                if (_Id != value)
                {
                    this.ReportPropertyChanging("Id");
                    _Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        private int _Id;
    
        /// <summary>
        /// There are no comments for Title in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public global::System.String Title
        {
            get
            {
                return _Title;
            }
            set
            {
                this.ReportPropertyChanging("Title");
                // Only null is rejected here (second argument false), so the Title setter throws a
                // ConstraintException for a missing title.
                _Title = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Title");
            }
        }
        private string _Title;
    
        /// <summary>
        /// There are no comments for Description in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                this.ReportPropertyChanging("Description");
                // Passing true lets null through, matching IsNullable=true on the mapping.
                _Description = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Description");
            }
        }
        private string _Description;
    
        /// <summary>
        /// There are no comments for DateCreated in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public global::System.DateTime DateCreated
        {
            get
            {
                return _DateCreated;
            }
            set
            {
                this.ReportPropertyChanging("DateCreated");
                // The DateTime is stored with whatever Kind the caller supplies; this class does
                // no conversion between local time and UTC.
                _DateCreated = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DateCreated");
            }
        }
        private global::System.DateTime _DateCreated;
    
        /// <summary>
        /// There are no comments for DateLastModified in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public global::System.DateTime DateLastModified
        {
            get
            {
                return _DateLastModified;
            }
            set
            {
                this.ReportPropertyChanging("DateLastModified");
                // Apart from the factory and CopyNewInstance, nothing in this class assigns
                // DateLastModified; edits to other properties leave it unchanged.
                _DateLastModified = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DateLastModified");
            }
        }
        private global::System.DateTime _DateLastModified;
    
        /// <summary>
        /// There are no comments for State in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public global::System.String State
        {
            get
            {
                return _State;
            }
            set
            {
                this.ReportPropertyChanging("State");
                // State is free text that must not be null; this setter does not check it against
                // any list of allowed values.
                _State = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("State");
            }
        }
        private string _State;
    
        /// <summary>
        /// There are no comments for Reference in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public global::System.String Reference
        {
            get
            {
                return _Reference;
            }
            set
            {
                this.ReportPropertyChanging("Reference");
                // Reference allows null, like Description, so clearing it is a valid assignment.
                _Reference = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Reference");
            }
        }
        private string _Reference;

        #endregion

        #region INotifyPropertyChanged Members
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            // Copies the handler list to a local, then raises PropertyChanged only if something is
            // subscribed.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this,new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
        #region CopyNewInstance
          /// <summary>
          /// Builds a detached copy of this agenda with a default Id, current timestamps and copies
          /// of its top-level items. The meeting argument is handed to each item copy, while the
          /// new agenda's own Meeting is left unset.
          /// </summary>
          public Agenda CopyNewInstance(Meeting meeting)
        {

            // The new agenda keeps Id at zero and CoCoSEditState Unchanged from its constructor;
            // neither value is taken from the source agenda.
            Agenda newInstance = new Agenda();
            newInstance.Title = Title;
            newInstance.Description = Description;
            // Both timestamps come from the moment of copying, not from the source agenda: a copy
            // made at 10:15 gets 10:15 for creation and last modification. They are two separate
            // Now reads, so they can differ slightly.
            newInstance.DateCreated = DateTime.Now.ToLocalTime();
            newInstance.DateLastModified = DateTime.Now.ToLocalTime();
            // State and Reference are copied as string references; since strings are immutable,
            // the copy cannot change the source's values through them.
            newInstance.State = State;
            newInstance.Reference = Reference;

            // Items are taken from this agenda's in-memory collection, so items that were never
            // loaded into it are not copied.
            if (AgendaItems != null)
            {
                // Only items whose Parent is null are copied here. For example, with roots A and B
                // and an item C under A, the loop calls CopyNewInstance on A and B only, and each
                // copy is added to the new agenda's collection together with the new agenda and
                // the meeting.
                foreach (var agendaItem in AgendaItems.Where(o => o.Parent == null))
                    newInstance.AgendaItems.Add(agendaItem.CopyNewInstance(newInstance, meeting));
            }

            // Nothing has been added to a context; the caller decides when and whether to persist
            // the copy.
            return newInstance;

        }

        #endregion
    }

    /// <summary>
    /// There are no comments for CoCoS.DataAccess.AgendaDelegateSpeechTimer in the schema.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="AgendaDelegateSpeechTimer")]
    public class AgendaDelegateSpeechTimer : AgendaSpeechTimer, global::System.ComponentModel.INotifyPropertyChanged
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new AgendaDelegateSpeechTimer object.
        /// </summary>
        /// <param name="id">Initial value of Id.</param>
        /// <param name="speechTime">Initial value of SpeechTime.</param>
        /// <param name="warningTime">Initial value of WarningTime.</param>
        /// <param name="autoSwitchOff">Initial value of AutoSwitchOff.</param>
        /// <param name="includeChairman">Initial value of IncludeChairman.</param>
        /// <param name="canGoNegative">Initial value of CanGoNegative.</param>
        /// <param name="countDown">Initial value of CountDown.</param>
        /// <param name="speechTimeUsed">Initial value of SpeechTimeUsed.</param>
        /// <param name="totalSpeechTimeUsed">Initial value of TotalSpeechTimeUsed.</param>
        /// <param name="isRunning">Initial value of IsRunning.</param>
        /// <param name="meetingUserId">Initial value of MeetingUserId.</param>
        /// <param name="agendaItemId">Initial value of AgendaItemId.</param>
        /// <param name="resetAfterTurnOff">Initial value of ResetAfterTurnOff.</param>
        /// <param name="indicationOnWarning">Initial value of IndicationOnWarning.</param>
        public static AgendaDelegateSpeechTimer CreateAgendaDelegateSpeechTimer(global::System.Guid id, global::System.TimeSpan speechTime, global::System.TimeSpan warningTime, global::System.Boolean autoSwitchOff, global::System.Boolean includeChairman, global::System.Boolean canGoNegative, global::System.Boolean countDown, global::System.TimeSpan speechTimeUsed, global::System.TimeSpan totalSpeechTimeUsed, global::System.Boolean isRunning, global::System.Int32 meetingUserId, global::System.Int32 agendaItemId, global::System.Boolean resetAfterTurnOff, global::System.Boolean indicationOnWarning)
        {
            // Every value, including the used-time counters and IsRunning, comes from the caller.
            // This differs from Create below, which resets those values.
            AgendaDelegateSpeechTimer agendaDelegateSpeechTimer = new AgendaDelegateSpeechTimer();
            agendaDelegateSpeechTimer.Id = id;
            agendaDelegateSpeechTimer.SpeechTime = speechTime;
            agendaDelegateSpeechTimer.WarningTime = warningTime;
            agendaDelegateSpeechTimer.AutoSwitchOff = autoSwitchOff;
            agendaDelegateSpeechTimer.IncludeChairman = includeChairman;
            agendaDelegateSpeechTimer.CanGoNegative = canGoNegative;
            agendaDelegateSpeechTimer.CountDown = countDown;
            // SpeechTimeUsed and TotalSpeechTimeUsed belong to the AgendaSpeechTimer base type;
            // they are set here so the factory can restore a timer mid-meeting.
            agendaDelegateSpeechTimer.SpeechTimeUsed = speechTimeUsed;
            agendaDelegateSpeechTimer.TotalSpeechTimeUsed = totalSpeechTimeUsed;
            agendaDelegateSpeechTimer.IsRunning = isRunning;
            // MeetingUserId and AgendaItemId are plain integers; nothing here checks that they
            // match existing rows.
            agendaDelegateSpeechTimer.MeetingUserId = meetingUserId;
            agendaDelegateSpeechTimer.AgendaItemId = agendaItemId;
            agendaDelegateSpeechTimer.ResetAfterTurnOff = resetAfterTurnOff;
            agendaDelegateSpeechTimer.IndicationOnWarning = indicationOnWarning;
            return agendaDelegateSpeechTimer;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// There are no comments for MeetingUserId in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public global::System.Int32 MeetingUserId
        {
            get
            {
                // MeetingUserId is data member Order 1 of this derived contract; base-class
                // members are written before it.
                return _MeetingUserId;
            }
            set
            {
                // Change reports bracket the write so the context records MeetingUserId's old
                // value and marks the property modified.
                this.ReportPropertyChanging("MeetingUserId");
                _MeetingUserId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("MeetingUserId");
            }
        }
        private int _MeetingUserId;
    
        /// <summary>
        /// There are no comments for AgendaItemId in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public global::System.Int32 AgendaItemId
        {
            get
            {
                return _AgendaItemId;
            }
            set
            {
                // AgendaItemId is a scalar only; this class declares no navigation property for
                // the agenda item it names.
                this.ReportPropertyChanging("AgendaItemId");
                _AgendaItemId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("AgendaItemId");
            }
        }
        private int _AgendaItemId;
    
        /// <summary>
        /// There are no comments for ResetAfterTurnOff in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public global::System.Boolean ResetAfterTurnOff
        {
            get
            {
                return _ResetAfterTurnOff;
            }
            set
            {
                this.ReportPropertyChanging("ResetAfterTurnOff");
                // Boolean pass-through; the flag is stored on the timer so it can differ from the
                // settings it was created from.
                _ResetAfterTurnOff = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ResetAfterTurnOff");
            }
        }
        private bool _ResetAfterTurnOff;
    
        /// <summary>
        /// There are no comments for IndicationOnWarning in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public global::System.Boolean IndicationOnWarning
        {
            get
            {
                return _IndicationOnWarning;
            }
            set
            {
                this.ReportPropertyChanging("IndicationOnWarning");
                // Same pass-through for IndicationOnWarning, copied from settings by Create and
                // then independent of them.
                _IndicationOnWarning = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IndicationOnWarning");
            }
        }
        private bool _IndicationOnWarning;
        #endregion

        /// <summary>
        /// True once the used speech time has reached the allowed speech time.
        /// </summary>
        public bool IsExceed
        {
            get
            {
                // Uses >=, so the timer counts as exceeded as soon as used time equals allowed
                // time. With a SpeechTime of 2:00, 1:59 used gives false and 2:00 gives true.
                // CountDown and CanGoNegative do not affect the result, and because the property
                // has no DataMember it is recomputed on each side rather than serialized.
                return SpeechTimeUsed >= SpeechTime;
            }
        }

        /// <summary>
        /// Creates a fresh, stopped timer for a meeting user on an agenda item from the given settings.
        /// </summary>
        public static AgendaDelegateSpeechTimer Create(int agendaItemId, int meetingUserId, AdvancedDelegateSpeechTimerSettings settings)
        {
            // Creates a detached timer under a new random Guid key. The timing rules come from
            // settings, while the identities come from the arguments, so settings.UserId and
            // settings.TemplateId are not copied.
            AgendaDelegateSpeechTimer agendaDelegateSpeechTimer = new AgendaDelegateSpeechTimer();
            agendaDelegateSpeechTimer.Id = Guid.NewGuid();
            // The first read of settings dereferences it, so a null settings object throws here,
            // after the new timer has been created but before it is returned.
            agendaDelegateSpeechTimer.SpeechTime = settings.SpeechTime;
            agendaDelegateSpeechTimer.WarningTime = settings.WarningTime;
            agendaDelegateSpeechTimer.AutoSwitchOff = settings.AutoSwitchOff;
            agendaDelegateSpeechTimer.IncludeChairman = settings.IncludeChairman;
            agendaDelegateSpeechTimer.CanGoNegative = settings.CanGoNegative;
            agendaDelegateSpeechTimer.CountDown = settings.CountDown;
            // Both counters start at zero, so IsExceed is false unless SpeechTime is zero or
            // negative. For example, settings with 3:00 speech and 0:30 warning give a timer with
            // 3:00 allowed, 0:00 used and IsRunning false.
            agendaDelegateSpeechTimer.SpeechTimeUsed = TimeSpan.Zero;
            agendaDelegateSpeechTimer.TotalSpeechTimeUsed = TimeSpan.Zero;
            agendaDelegateSpeechTimer.IsRunning = false;
            // The meeting user comes from the argument rather than from settings.UserId, so the
            // same settings can seed timers for different meeting users.
            agendaDelegateSpeechTimer.MeetingUserId = meetingUserId;
            agendaDelegateSpeechTimer.ResetAfterTurnOff = settings.ResetAfterTurnOff;
            agendaDelegateSpeechTimer.IndicationOnWarning = settings.IndicationOnWarning;
            // AgendaItemId is assigned last, but each setter touches only its own field, so the
            // order of these assignments does not change the result.
            agendaDelegateSpeechTimer.AgendaItemId = agendaItemId;
            return agendaDelegateSpeechTimer;
        }

        #region INotifyPropertyChanged Members
        /// <summary>
        /// Redeclared with new so that this type exposes PropertyChanged, while add and remove
        /// forward to the base class's event. Handlers attached through either type end up on the
        /// same handler list.
        /// </summary>
        public new event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
            add { base.PropertyChanged += value; }
            remove { base.PropertyChanged -= value; }
        }

        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            // Delegates to the base class's OnPropertyChanged, so this class keeps no separate
            // handler list of its own.
            base.OnPropertyChanged(propertyName);
        }
        #endregion
    }
}
