/*
 * Holds one meeting-group row as an Entity Framework entity: three integer columns, with Id as the
 * entity key, plus navigation to one Meeting, one Group, one GroupSpeechTimeSettings and a
 * collection of MeetingUser rows. Scalar setters report each change to the base class so an
 * attached object context can track it. Navigation members read and write through the relationship
 * manager that EntityObject supplies, so they only see related objects that are loaded or
 * attached. The speech-time helpers at the end act on the related GroupSpeechTimeSettings object,
 * so that relation must be loaded first or they do nothing.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SolnoRia.DataAccess
{
    /// <summary>
    /// A group taking part in a meeting, with its speech-time settings and the meeting users in it.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="MeetingGroup")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class MeetingGroup : EntityObject, ICoCoSEntityState, INotifyPropertyChanged
    {
        #region Factory Method

        /// <summary>
        /// Create a new MeetingGroup object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="groupId">Initial value of the GroupId property.</param>
        /// <param name="groupSpeechTimeSettingsId">Initial value of the GroupSpeechTimeSettingsId property.</param>
        public static MeetingGroup CreateMeetingGroup(int id, int groupId, int groupSpeechTimeSettingsId)
        {
            // Assigning through the property setters rather than the fields means each assignment
            // fires the change reports; navigation properties stay empty, so related objects must
            // be set or loaded separately.
            MeetingGroup meetingGroup = new MeetingGroup();
            meetingGroup.Id = id;
            meetingGroup.GroupId = groupId;
            meetingGroup.GroupSpeechTimeSettingsId = groupSpeechTimeSettingsId;
            return meetingGroup;
        }
        #endregion

        #region Events

        /// <summary>
        /// Declared on this class; the property setters below do not raise it, since they report
        /// through the base class ReportPropertyChanged instead.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the null check and the call cannot leave a null delegate to invoke.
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute(Order = 2)]
        public int Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // Only the key setter skips equal values, so reassigning the same Id sends no
                // change reports; the other setters report even when the value is unchanged.
                if (_Id != value)
                {
                    // Changing must be reported before the field is written and Changed after, so
                    // the change tracker can record the old value before it is replaced.
                    this.ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        private int _Id;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 3)]
        public int GroupId
        {
            get
            {
                return _GroupId;
            }
            set
            {
                this.ReportPropertyChanging("GroupId");
                _GroupId = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("GroupId");
            }
        }
        private int _GroupId;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 4)]
        public int GroupSpeechTimeSettingsId
        {
            get
            {
                return _GroupSpeechTimeSettingsId;
            }
            set
            {
                this.ReportPropertyChanging("GroupSpeechTimeSettingsId");
                _GroupSpeechTimeSettingsId = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("GroupSpeechTimeSettingsId");
            }
        }
        private int _GroupSpeechTimeSettingsId;

        #endregion

        #region Navigation Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order = 5)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "MeetingGroupMeeting", "Meeting")]
        public Meeting Meeting
        {
            // Returns the Value of the relationship reference, which is null when no Meeting is
            // related or the related one has not been loaded; setting it changes the relationship
            // itself.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Meeting>("CoCoS.DataAccess.MeetingGroupMeeting", "Meeting").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Meeting>("CoCoS.DataAccess.MeetingGroupMeeting", "Meeting").Value = value;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        public EntityReference<Meeting> MeetingReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Meeting>("CoCoS.DataAccess.MeetingGroupMeeting", "Meeting");
            }
            set
            {
                // A null assignment is ignored and leaves the current reference in place;
                // otherwise the given EntityReference is installed for the relationship named in
                // the call.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Meeting>("CoCoS.DataAccess.MeetingGroupMeeting", "Meeting", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order = 6)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "GroupSpeechTimeSettingsMeetingGroup", "GroupSpeechTimeSettings")]
        public GroupSpeechTimeSettings GroupSpeechTimeSettings
        {
            // The relationship and role strings must match the model's association exactly,
            // because the relationship manager looks the reference up by these names.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<GroupSpeechTimeSettings>("CoCoS.DataAccess.GroupSpeechTimeSettingsMeetingGroup", "GroupSpeechTimeSettings").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<GroupSpeechTimeSettings>("CoCoS.DataAccess.GroupSpeechTimeSettingsMeetingGroup", "GroupSpeechTimeSettings").Value = value;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        public EntityReference<GroupSpeechTimeSettings> GroupSpeechTimeSettingsReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<GroupSpeechTimeSettings>("CoCoS.DataAccess.GroupSpeechTimeSettingsMeetingGroup", "GroupSpeechTimeSettings");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<GroupSpeechTimeSettings>("CoCoS.DataAccess.GroupSpeechTimeSettingsMeetingGroup", "GroupSpeechTimeSettings", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order = 7)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "MeetingGroupGroup", "Group")]
        public Group Group
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Group>("CoCoS.DataAccess.MeetingGroupGroup", "Group").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Group>("CoCoS.DataAccess.MeetingGroupGroup", "Group").Value = value;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        public EntityReference<Group> GroupReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Group>("CoCoS.DataAccess.MeetingGroupGroup", "Group");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Group>("CoCoS.DataAccess.MeetingGroupGroup", "Group", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order = 8)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "MeetingUserMeetingGroup", "MeetingUser")]
        public EntityCollection<MeetingUser> MeetingUsers
        {
            get
            {
                // Returns the live related collection, not a copy, so adding or removing
                // MeetingUser items changes the relationship; only items loaded or attached are
                // present.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<MeetingUser>("CoCoS.DataAccess.MeetingUserMeetingGroup", "MeetingUser");
            }
            set
            {
                // Null is ignored so a missing collection never clears the relationship; a
                // non-null collection is installed through InitializeRelatedCollection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<MeetingUser>("CoCoS.DataAccess.MeetingUserMeetingGroup", "MeetingUser", value);
                }
            }
        }

        #endregion

        /// <summary>
        /// Serialized first, ahead of the key at Order 2; this edit state is kept apart from the
        /// Entity Framework EntityState and is not changed by any of the setters in this class.
        /// </summary>
        [DataMember(Order = 1)]
        public ObjectState CoCoSEditState { get; set; }

        public MeetingGroup()
        {
            // Runs for new objects and for those built by CreateMeetingGroup, but a
            // DataContractSerializer does not call constructors, so deserialized instances take
            // the transmitted value instead.
            CoCoSEditState = ObjectState.Unchanged;
        }

        /// <summary>
        /// False when no GroupSpeechTimeSettings is related or loaded; otherwise it mirrors
        /// CanGoNegative, so a loaded settings object with CanGoNegative true gives true and one
        /// with false gives false.
        /// </summary>
        public bool CanTimerExceeded
        {
            get { return GroupSpeechTimeSettings != null && GroupSpeechTimeSettings.CanGoNegative; }
        }

        /// <summary>
        /// Writes the flag on the related settings object, not on this entity, so the change is
        /// tracked on that object; when no settings are loaded the call does nothing.
        /// </summary>
        public void EnableSpeechTimeSetting()
        {
            if (GroupSpeechTimeSettings != null)
                GroupSpeechTimeSettings.IsEnabled = true;
        }

        /// <summary>
        /// Mirror of EnableSpeechTimeSetting that clears the flag, with the same silent no-op when
        /// the settings reference is empty.
        /// </summary>
        public void DisableSpeechTimeSetting()
        {
            if (GroupSpeechTimeSettings != null)
                GroupSpeechTimeSettings.IsEnabled = false;
        }
    }
}
