/*
 * Extends the inherited speech-time settings as an Entity Framework entity, adding two mapped
 * flags, IsGlobal and CountForEverySpeaker, and links to an agenda item, meetings and a voting
 * template. The links are read and written through the base class's RelationshipManager using
 * relationship and role names that must match the model exactly, or the lookup fails at run time.
 * CopyThisInstance and GetDefault build new instances that no context tracks: the first is cloned
 * from an existing object and the second is filled with fixed defaults. Equals compares the id and
 * the inherited timing options, so two settings that differ only in the fields declared here or in
 * the used-time values count as equal.
 */
using System;

namespace SolnoRia.DataAccess {
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="AgendaItemSpeechTimeSettings")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class AgendaItemSpeechTimeSettings : SpeechTimeSettings, global::System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// Create a new AgendaItemSpeechTimeSettings object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="speechTime">Initial value of the SpeechTime property.</param>
        /// <param name="warningTime">Initial value of the WarningTime property.</param>
        /// <param name="includeChairman">Initial value of the IncludeChairman property.</param>
        /// <param name="speechTimeUsed">Initial value of the SpeechTimeUsed property.</param>
        /// <param name="totalSpeechTimeUsed">Initial value of the TotalSpeechTimeUsed property.</param>
        public static AgendaItemSpeechTimeSettings CreateAgendaItemSpeechTimeSettings(int id, global::System.TimeSpan speechTime, global::System.TimeSpan warningTime, bool includeChairman, global::System.TimeSpan speechTimeUsed, global::System.TimeSpan totalSpeechTimeUsed)
        {
            // The initializer sets inherited properties through their setters. IsGlobal and
            // CountForEverySpeaker are not parameters, so a created object keeps IsGlobal true and
            // CountForEverySpeaker false.
            return new AgendaItemSpeechTimeSettings() {
				Id = id, 
				SpeechTime = speechTime, 
				WarningTime = warningTime, 
				IncludeChairman = includeChairman, 
				SpeechTimeUsed = speechTimeUsed, 
				TotalSpeechTimeUsed = totalSpeechTimeUsed
			};
        }
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public bool IsGlobal {
            get {
                return _IsGlobal;
            }
            set {
                this.ReportPropertyChanging("IsGlobal");
                _IsGlobal = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsGlobal");
            }
        }
        /// <summary>
        /// New instances start as global, and GetDefault sets this back to false. The initializer
        /// writes the field directly, so no change is reported for it.
        /// </summary>
        private bool _IsGlobal = true;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public bool CountForEverySpeaker {
            get {
                return _CountForEverySpeaker;
            }
            set {
                this.ReportPropertyChanging("CountForEverySpeaker");
                _CountForEverySpeaker = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("CountForEverySpeaker");
            }
        }
        private bool _CountForEverySpeaker;
        #endregion
    
    	#region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
    	[global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "AgendaItemSpeechTimeSettingsAgendaItem", "AgendaItem")]
        public AgendaItem AgendaItem
        {
            get
            {
                // Value is null while no agenda item is related or the reference has not been
                // loaded.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AgendaItem>("CoCoS.DataAccess.AgendaItemSpeechTimeSettingsAgendaItem", "AgendaItem").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AgendaItem>("CoCoS.DataAccess.AgendaItemSpeechTimeSettingsAgendaItem", "AgendaItem").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<AgendaItem> AgendaItemReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AgendaItem>("CoCoS.DataAccess.AgendaItemSpeechTimeSettingsAgendaItem", "AgendaItem");
            }
            set
            {
                // A null assignment is ignored and the existing reference stays. A non-null
                // reference is joined to this entity through InitializeRelatedReference, which is
                // how a deserialized reference is attached.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<AgendaItem>("CoCoS.DataAccess.AgendaItemSpeechTimeSettingsAgendaItem", "AgendaItem", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
    	[global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "AgendaItemSpeechTimeSettingsMeeting", "Meeting")]
        public global::System.Data.Objects.DataClasses.EntityCollection<Meeting> Meeting
        {
            get
            {
                // Returns the collection end of the relationship, which can hold several meetings.
                // The setter only initializes from a non-null collection.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Meeting>("CoCoS.DataAccess.AgendaItemSpeechTimeSettingsMeeting", "Meeting");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Meeting>("CoCoS.DataAccess.AgendaItemSpeechTimeSettingsMeeting", "Meeting", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
    	[global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "AgendaItemSpeechTimeSettingsVotingTemplate", "VotingTemplate")]
        public VotingTemplate VotingTemplate
        {
            get
            {
                // Follows the same pattern as AgendaItem, on the relationship to a voting
                // template; Value is null when nothing is related or loaded.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingTemplate>("CoCoS.DataAccess.AgendaItemSpeechTimeSettingsVotingTemplate", "VotingTemplate").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingTemplate>("CoCoS.DataAccess.AgendaItemSpeechTimeSettingsVotingTemplate", "VotingTemplate").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<VotingTemplate> VotingTemplateReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingTemplate>("CoCoS.DataAccess.AgendaItemSpeechTimeSettingsVotingTemplate", "VotingTemplate");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VotingTemplate>("CoCoS.DataAccess.AgendaItemSpeechTimeSettingsVotingTemplate", "VotingTemplate", value);
                }
            }
        }
        #endregion

        #region INotifyPropertyChanged
        /// <summary>
        /// This event is separate from the base class event that ReportPropertyChanged raises;
        /// handlers added here fire only through RaisePropertyChanged.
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
        /// The inherited Copy runs first for the base-class settings, and then the two flags
        /// declared here are copied explicitly. The result is a new object that no context tracks.
        /// </summary>
        public AgendaItemSpeechTimeSettings CopyThisInstance()
        {
            AgendaItemSpeechTimeSettings newAgendaItemSpeechTimeSettings = new AgendaItemSpeechTimeSettings();
            newAgendaItemSpeechTimeSettings.Copy(this, false);

            newAgendaItemSpeechTimeSettings.IsGlobal = this.IsGlobal;
			newAgendaItemSpeechTimeSettings.CountForEverySpeaker = this.CountForEverySpeaker;

            return newAgendaItemSpeechTimeSettings;
        }

        /// <summary>
        /// Builds an untracked default with five minutes of speech time and a one-minute warning,
        /// counting down and running, with the chairman excluded and not global. Inherited fields
        /// not set here keep their constructor values.
        /// </summary>
        public static AgendaItemSpeechTimeSettings GetDefault()
        {
            AgendaItemSpeechTimeSettings defaultAgendaItemSpeechTimeSettings = new AgendaItemSpeechTimeSettings();

            defaultAgendaItemSpeechTimeSettings.IncludeChairman = false;

            defaultAgendaItemSpeechTimeSettings.IsGlobal = false;
            defaultAgendaItemSpeechTimeSettings.CountDown = true;
            defaultAgendaItemSpeechTimeSettings.IsRunning = true;

			// TimeSpan takes hours, minutes and seconds: 0,5,0 is five minutes and 0,1,0 is one
			// minute.
			defaultAgendaItemSpeechTimeSettings.SpeechTime = new TimeSpan(0,5,0);
			defaultAgendaItemSpeechTimeSettings.WarningTime = new TimeSpan(0,1,0);

            return defaultAgendaItemSpeechTimeSettings;
        }

		/// <summary>
		/// Returns true only for another AgendaItemSpeechTimeSettings, or a subclass, with the same
		/// Id and the same eight inherited options. IsGlobal, CountForEverySpeaker, SpeechTimeUsed,
		/// TotalSpeechTimeUsed, IsRunning and the links are not compared.
		/// </summary>
		public override bool Equals(object obj)
		{
            if (obj == null)
				return false;

			// The as cast yields null for any other type, including a plain SpeechTimeSettings,
			// which then compares unequal.
			AgendaItemSpeechTimeSettings other = obj as AgendaItemSpeechTimeSettings;

			if (other == null)
				return false;

			// Example: two settings with Id 3 and identical options but SpeechTimeUsed of 1 and 4
			// minutes are equal; changing WarningTime on one of them makes them unequal.
			if (this.Id != other.Id || this.IsEnabled != other.IsEnabled || 
				this.SpeechTime.Equals(other.SpeechTime) == false || 
				this.WarningTime.Equals(other.WarningTime) == false || this.AutoSwitchOff != other.AutoSwitchOff || 
				this.IncludeChairman != other.IncludeChairman || this.CanGoNegative != other.CanGoNegative || this.CountDown != other.CountDown || 
                this.ResetAfterTurnOff != other.ResetAfterTurnOff)
				return false;
			else
				return true;
		}
    }
}
