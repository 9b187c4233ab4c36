/*
 * Extends the speech-timer settings entity with the links a voting agenda item uses. These are a
 * reference to the agenda item, a collection of meetings and a reference to a voting template, all
 * reached through the relationship manager by association name. The factory fills the inherited
 * timer fields, and VotingTimeRemaining derives the time left from them. The two copy methods
 * build fresh instances through the inherited Copy, and Equals compares the key and the timer
 * switches field by field.
 */
namespace SolnoRia.DataAccess
{
	using System;
	using System.Data.Objects.DataClasses;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;
	using System.ComponentModel;
    using ServerShared;
	
	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="VotingAgendaTimeSettings")]
	[Serializable()]
    [DataContract(IsReference = true)]
    public class VotingAgendaTimeSettings : SpeechTimeSettings ,  INotifyPropertyChanged
	{
        #region Event

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            // The delegate is read into a local once, so a handler removed between the check and
            // the call cannot cause a null dereference.
            var local = PropertyChanged;
            if (local != null)
            {
                local(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
        #region Factory Method
	
		/// <summary>
		/// Create a new VotingAgendaTimeSettings object.
		/// </summary>
		/// <param name="id">Initial value of the Id property.</param>
		/// <param name="speechTime">Initial value of the SpeechTime property.</param>
		/// <param name="warningTime">Initial value of the WarningTime property.</param>
		/// <param name="includeChairman">Initial value of the IncludeChairman property.</param>
		/// <param name="speechTimeUsed">Initial value of the SpeechTimeUsed property.</param>
		/// <param name="totalSpeechTimeUsed">Initial value of the TotalSpeechTimeUsed property.</param>
		public static VotingAgendaTimeSettings CreateVotingAgendaTimeSettings(global::System.Int32 id, global::System.TimeSpan speechTime, global::System.TimeSpan warningTime, global::System.Boolean includeChairman, global::System.TimeSpan speechTimeUsed, global::System.TimeSpan totalSpeechTimeUsed)
		{
			// Sets the key and the four time values, all declared on SpeechTimeSettings. Switches
			// such as IsEnabled, AutoSwitchOff or CountDown keep their defaults.
			VotingAgendaTimeSettings votingAgendaTimeSettings = new VotingAgendaTimeSettings();
			votingAgendaTimeSettings.Id = id;
			votingAgendaTimeSettings.SpeechTime = speechTime;
			votingAgendaTimeSettings.WarningTime = warningTime;
			votingAgendaTimeSettings.IncludeChairman = includeChairman;
			votingAgendaTimeSettings.SpeechTimeUsed = speechTimeUsed;
			votingAgendaTimeSettings.TotalSpeechTimeUsed = totalSpeechTimeUsed;
			return votingAgendaTimeSettings;
		}
        #endregion
		#region Navigation Properties
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnore()]
		[DataMemberAttribute(Order=1)]
		[EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "VotingAgendaTimeSettingVotingAgendaItem", "VotingAgendaItem")]
		public VotingAgendaItem VotingAgendaItem
		{
			get
			{
				// Reads the single VotingAgendaItem end of this association; it returns null when
				// none is attached.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingAgendaItem>("CoCoS.DataAccess.VotingAgendaTimeSettingVotingAgendaItem", "VotingAgendaItem").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingAgendaItem>("CoCoS.DataAccess.VotingAgendaTimeSettingVotingAgendaItem", "VotingAgendaItem").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[BrowsableAttribute(false)]
		public EntityReference<VotingAgendaItem> VotingAgendaItemReference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingAgendaItem>("CoCoS.DataAccess.VotingAgendaTimeSettingVotingAgendaItem", "VotingAgendaItem");
			}
			set
			{
				// A null assignment is skipped, which keeps the current reference object.
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VotingAgendaItem>("CoCoS.DataAccess.VotingAgendaTimeSettingVotingAgendaItem", "VotingAgendaItem", value);
				}
			}
		}

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnore()]
		[DataMemberAttribute(Order=2)]
		[EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "VotingAgendaTimeSettingMeeting", "Meeting")]
		public EntityCollection<Meeting> Meetings
		{
			get
			{
				// This side of the association is a collection, so several meetings can be related
				// to one settings record; the setter attaches only a non-null collection.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Meeting>("CoCoS.DataAccess.VotingAgendaTimeSettingMeeting", "Meeting");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Meeting>("CoCoS.DataAccess.VotingAgendaTimeSettingMeeting", "Meeting", value);
				}
			}
		}
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute(Order = 3)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "VotingTemplateVotingAgendaTimeSettings", "VotingTemplate")]
		public VotingTemplate VotingTemplate
		{
			get
			{
                // Reads the VotingTemplate end by association name; it is null when no template is
                // attached.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingTemplate>("CoCoS.DataAccess.VotingTemplateVotingAgendaTimeSettings", "VotingTemplate").Value;
			}
			set
			{
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingTemplate>("CoCoS.DataAccess.VotingTemplateVotingAgendaTimeSettings", "VotingTemplate").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
        [BrowsableAttribute(false)]
        public EntityReference<VotingTemplate> VotingTemplateReference
		{
			get
			{
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingTemplate>("CoCoS.DataAccess.VotingTemplateVotingAgendaTimeSettings", "VotingTemplate");
			}
			set
			{
				if ((value != null))
				{
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VotingTemplate>("CoCoS.DataAccess.VotingTemplateVotingAgendaTimeSettings", "VotingTemplate", value);
				}
			}
		}
	
		#endregion
        #region Not Generated

        public TimeSpan VotingTimeRemaining
        {
            // Remaining time is the allotted time minus the time used and is not clamped at zero.
            // With SpeechTime of 5 minutes and SpeechTimeUsed of 6 minutes, the result is minus 1
            // minute. TotalSpeechTimeUsed plays no part.
            get { return SpeechTime - SpeechTimeUsed;}
        }

        #region Copy

        public VotingAgendaTimeSettings CopyThisInstance()
        {
            // Creates a fresh instance and fills it from this one through the inherited Copy,
            // passing false as the second argument. CopyNewInstance below has the same body, so
            // the two methods return equivalent copies.
            var newInstance = new VotingAgendaTimeSettings();
            newInstance.Copy(this, false);
            return newInstance ;
        }

        public VotingAgendaTimeSettings CopyNewInstance()
        {
            var newInstance = new VotingAgendaTimeSettings();
            newInstance.Copy(this, false);
            return newInstance;
        }

        #endregion Copy
        #region Equals

        /// <summary>
        /// Value equality over the key and eight timer settings. SpeechTimeUsed,
        /// TotalSpeechTimeUsed and the related entities are ignored, so two records that differ
        /// only in time used compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;

            // The as cast also accepts an instance of any subclass; a non-null object of an
            // unrelated type returns false.
            var other = obj as VotingAgendaTimeSettings;
            if (other == null) return false;

            // SpeechTime and WarningTime are compared as TimeSpan values and the rest with plain
            // equality; all nine must match for the result to be true.
            if (this.Id == other.Id && 
                this.IsEnabled == other.IsEnabled &&
                this.SpeechTime.Equals(other.SpeechTime) &&
                this.WarningTime.Equals(other.WarningTime) &&
                this.AutoSwitchOff == other.AutoSwitchOff &&
                this.IncludeChairman == other.IncludeChairman &&
                this.CanGoNegative == other.CanGoNegative &&
                this.ResetAfterTurnOff == other.ResetAfterTurnOff && 
                this.CountDown == other.CountDown)
                return true;

            return false;
        }

        #endregion Equals

        #endregion Not Generated
	}
}
