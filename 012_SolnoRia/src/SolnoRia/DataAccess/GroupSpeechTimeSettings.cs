/*
 * Maps speech-time settings for groups onto an entity derived from SpeechTimeSettings. It adds two
 * required flags and links to the meetings and meeting groups that use the settings. Setters
 * report each change to the change tracker around the field write, and both link collections come
 * from the RelationshipManager on each read. Meeting.CopyNewInstance calls CopyThisInstance, so a
 * copied meeting gets its own settings object instead of sharing this one.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SolnoRia.DataAccess
{
    /// <summary>
    /// Speech-time settings of a group in a meeting, or the meeting-wide default for groups (IsGlobal).
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="GroupSpeechTimeSettings")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class GroupSpeechTimeSettings : SpeechTimeSettings, INotifyPropertyChanged
    {
        #region Factory Method

        /// <summary>
        /// Create a new GroupSpeechTimeSettings object.
        /// </summary>
        /// <param name="isGlobal">Initial value of the IsGlobal property.</param>
        /// <param name="countForEverySpeaker">Initial value of the CountForEverySpeaker property.</param>
        public static GroupSpeechTimeSettings CreateGroupSpeechTimeSettings(bool isGlobal, bool countForEverySpeaker)
        {
            // Only the two flags declared in this class are set; members inherited from
            // SpeechTimeSettings keep their defaults.
            GroupSpeechTimeSettings groupSpeechTimeSettings = new GroupSpeechTimeSettings();
            groupSpeechTimeSettings.IsGlobal = isGlobal;
            groupSpeechTimeSettings.CountForEverySpeaker = countForEverySpeaker;
            return groupSpeechTimeSettings;
        }
        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            // The local copy keeps a handler removed on another thread from causing a null call
            // between the test and the invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region Primitive Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 2)]
        public bool IsGlobal
        {
            get
            {
                return _IsGlobal;
            }
            set
            {
                // There is no equality test here, so assigning the same value still reports a
                // change to the tracker.
                this.ReportPropertyChanging("IsGlobal");
                _IsGlobal = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsGlobal");
            }
        }
        private bool _IsGlobal;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 3)]
        public bool CountForEverySpeaker
        {
            get
            {
                return _CountForEverySpeaker;
            }
            set
            {
                this.ReportPropertyChanging("CountForEverySpeaker");
                // A bool and non-nullable, so an object made with new keeps false here until set.
                _CountForEverySpeaker = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("CountForEverySpeaker");
            }
        }
        private bool _CountForEverySpeaker;

        #endregion

        #region Navigation Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order = 4)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "GroupSpeechTimeSettingsMeeting", "Meeting")]
        public EntityCollection<Meeting> Meetings
        {
            get
            {
                // Meeting.GroupSpeechTimeSettings is the single-valued end of this same
                // association, so one settings object can be referenced by several meetings at
                // once.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Meeting>("CoCoS.DataAccess.GroupSpeechTimeSettingsMeeting", "Meeting");
            }
            set
            {
                // A null assignment is ignored and the relationship manager keeps its current
                // collection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Meeting>("CoCoS.DataAccess.GroupSpeechTimeSettingsMeeting", "Meeting", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order = 5)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "GroupSpeechTimeSettingsMeetingGroup", "MeetingGroup")]
        public EntityCollection<MeetingGroup> MeetingGroups
        {
            get
            {
                // A separate association from the one to meetings, so links to meeting groups and
                // links to meetings are kept independently.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<MeetingGroup>("CoCoS.DataAccess.GroupSpeechTimeSettingsMeetingGroup", "MeetingGroup");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<MeetingGroup>("CoCoS.DataAccess.GroupSpeechTimeSettingsMeetingGroup", "MeetingGroup", value);
                }
            }
        }

        #endregion

        /// <summary>
        /// Copies the settings without history and without id, meetings or meeting groups.
        /// </summary>
        public GroupSpeechTimeSettings CopyThisInstance()
        {
            var copy = new GroupSpeechTimeSettings();
            // Copy handles the inherited members, while the two flags declared in this class are
            // assigned below. A scalar added to this class is only carried into copies if it is
            // also assigned here.
            copy.Copy(this, false);
            copy.IsGlobal = IsGlobal;
            copy.CountForEverySpeaker = CountForEverySpeaker;
            return copy;
        }
    }
}
