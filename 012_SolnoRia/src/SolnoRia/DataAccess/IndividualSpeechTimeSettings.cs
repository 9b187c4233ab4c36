/*
 * Entity Framework entity that extends SpeechTimeSettings with a global flag and a
 * microphone-warning flag, and links one set of speech time values to meetings and meeting users.
 * Scalar setters report each edit through the entity's change-tracking calls so the object context
 * sees it, and the navigation collections are fetched from the relationship manager on every
 * access. Copy and CopyFromSeatSettings pull timing options from another individual or seat
 * setting and leave Id, usage totals and relationships as they are, while CopyThisInstance builds
 * a new object from this one.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SolnoRia.DataAccess;

namespace SolnoRia.DataAccess
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="IndividualSpeechTimeSettings")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class IndividualSpeechTimeSettings : SpeechTimeSettings, INotifyPropertyChanged
    {
        #region Events
    
        /// <summary>
        /// This event belongs to this class and is raised only through RaisePropertyChanged; the
        /// property setters in this class report through
        /// ReportPropertyChanging/ReportPropertyChanged instead, so setter changes do not reach
        /// this event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    
        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the null check and the call cannot cause a NullReferenceException.
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region Factory Method
    
        /// <summary>
        /// Create a new IndividualSpeechTimeSettings object.
        /// </summary>
        /// <param name="id">Initial value of Id.</param>
        /// <param name="speechTime">Initial value of SpeechTime.</param>
        /// <param name="warningTime">Initial value of WarningTime.</param>
        /// <param name="includeChairman">Initial value of IncludeChairman.</param>
        /// <param name="speechTimeUsed">Initial value of SpeechTimeUsed.</param>
        /// <param name="totalSpeechTimeUsed">Initial value of TotalSpeechTimeUsed.</param>
        /// <param name="isGlobal">Initial value of IsGlobal.</param>
        public static IndividualSpeechTimeSettings CreateIndividualSpeechTimeSettings(int id, global::System.TimeSpan speechTime, global::System.TimeSpan warningTime, bool includeChairman, global::System.TimeSpan speechTimeUsed, global::System.TimeSpan totalSpeechTimeUsed, bool isGlobal)
        {
            // Built with the parameterless constructor, so values the factory has no parameter
            // for, such as CountDown or AutoSwitchOff, keep their initial defaults.
            IndividualSpeechTimeSettings individualSpeechTimeSettings = new IndividualSpeechTimeSettings();
            individualSpeechTimeSettings.Id = id;
            individualSpeechTimeSettings.SpeechTime = speechTime;
            individualSpeechTimeSettings.WarningTime = warningTime;
            individualSpeechTimeSettings.IncludeChairman = includeChairman;
            individualSpeechTimeSettings.SpeechTimeUsed = speechTimeUsed;
            individualSpeechTimeSettings.TotalSpeechTimeUsed = totalSpeechTimeUsed;
            individualSpeechTimeSettings.IsGlobal = isGlobal;
            return individualSpeechTimeSettings;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order=1)]
        public bool IsGlobal
        {
            get
            {
                return _IsGlobal;
            }
            set
            {
                // Reporting "changing" before the assignment and "changed" after it lets the
                // Entity Framework tracker record the edit; there is no equality check, so even
                // assigning the current value reports a change.
                this.ReportPropertyChanging("IsGlobal");
                this._IsGlobal = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsGlobal");
            }
        }
        private bool _IsGlobal;
    
     

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order=2)]
        public bool IsIndicateWarningOnMicrophone
        {
            get
            {
                return _IsIndicateWarningOnMicrophone;
            }
            set
            {
                this.ReportPropertyChanging("IsIndicateWarningOnMicrophone");
                this._IsIndicateWarningOnMicrophone = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsIndicateWarningOnMicrophone");
            }
        }
        /// <summary>
        /// Defaults to true, so a new instance, including one from the factory, indicates the
        /// warning on the microphone until told otherwise.
        /// </summary>
        private bool _IsIndicateWarningOnMicrophone = true;

        #endregion
    
        #region Navigation Properties


        /// <summary>
        /// Gets the Meetings
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute(Order=3)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "IndividualSpeechTimeSettingsMeeting", "Meeting")]
        public EntityCollection<Meeting> Meetings
        {
            get
            {
                // The relationship manager supplies the collection for the Meeting end of this
                // association and creates an empty one if needed; it holds only related entities
                // already loaded or added in memory.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Meeting>("CoCoS.DataAccess.IndividualSpeechTimeSettingsMeeting", "Meeting");
            }
            set
            {
                // A null assignment is ignored and the current collection stays; only a non-null
                // collection is handed to the relationship manager.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Meeting>("CoCoS.DataAccess.IndividualSpeechTimeSettingsMeeting", "Meeting", value);
                }
            }
        }
    
        /// <summary>
        /// Gets the MeetingUsers
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute(Order=4)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "IndividualSpeechTimeSettingsMeetingUser", "MeetingUser")]
        public EntityCollection<MeetingUser> MeetingUsers
        {
            get
            {
                // Same pattern as Meetings, for the meeting-user association: read through the
                // relationship manager each time, null assignment ignored.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<MeetingUser>("CoCoS.DataAccess.IndividualSpeechTimeSettingsMeetingUser", "MeetingUser");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<MeetingUser>("CoCoS.DataAccess.IndividualSpeechTimeSettingsMeetingUser", "MeetingUser", value);
                }
            }
        }


        #endregion

        #region Copy

        /// <summary>
        /// Copies the speech time values of the given settings into this instance.
        /// </summary>
        public void Copy(IndividualSpeechTimeSettings settings)
        {
            // Copies nine timing options, including those inherited from SpeechTimeSettings, but
            // not Id, IsGlobal, SpeechTimeUsed, TotalSpeechTimeUsed or the relationships, so the
            // target keeps its identity and counters; a null argument throws
            // NullReferenceException on the first read.
            this.AutoSwitchOff = settings.AutoSwitchOff;
            this.CanGoNegative = settings.CanGoNegative;
            this.IncludeChairman = settings.IncludeChairman;
            this.IsEnabled = settings.IsEnabled;
            this.SpeechTime = settings.SpeechTime;
            this.WarningTime = settings.WarningTime;
            this.ResetAfterTurnOff = settings.ResetAfterTurnOff;
            this.IsIndicateWarningOnMicrophone = settings.IsIndicateWarningOnMicrophone;
            this.CountDown = settings.CountDown;
        }

        /// <summary>
        /// Creates a new instance holding the values of this instance.
        /// </summary>
        public IndividualSpeechTimeSettings CopyThisInstance()
        {
            IndividualSpeechTimeSettings copy = new IndividualSpeechTimeSettings();
            // This is a two-argument overload, not the one-argument Copy above; the two properties
            // declared on this class are then assigned explicitly so the duplicate carries them.
            copy.Copy(this, false);
            copy.IsGlobal = this.IsGlobal;
            copy.IsIndicateWarningOnMicrophone = this.IsIndicateWarningOnMicrophone;
            return copy;
        }

        /// <summary>
        /// Copies the speech time values of the given seat settings into this instance.
        /// </summary>
        public void CopyFromSeatSettings(SeatSpeechTimeSettings settings)
        {
            // Same nine values as Copy, read from a SeatSpeechTimeSettings, so a seat's settings
            // can be applied to an individual setting without converting types; Id, IsGlobal and
            // usage counters stay unchanged.
            this.AutoSwitchOff = settings.AutoSwitchOff;
            this.CanGoNegative = settings.CanGoNegative;
            this.IncludeChairman = settings.IncludeChairman;
            this.IsEnabled = settings.IsEnabled;
            this.SpeechTime = settings.SpeechTime;
            this.WarningTime = settings.WarningTime;
            this.ResetAfterTurnOff = settings.ResetAfterTurnOff;
            this.IsIndicateWarningOnMicrophone = settings.IsIndicateWarningOnMicrophone;
            this.CountDown = settings.CountDown;
        }

        #endregion

    }
}
