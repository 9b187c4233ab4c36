/*
 * Defines an Entity Framework entity that links one user to one meeting, together with its seat,
 * profile, speech-time settings, group and voting relationships. It also has helpers that build
 * copies and answer speech-timer questions. Mapped scalar setters report each change to the
 * entity's change tracking through ReportPropertyChanging and ReportPropertyChanged. Navigation
 * properties read and write through the RelationshipManager by relationship and role name.
 * CopyThisInstance duplicates the record and CopyNewInstance prepares one for another meeting,
 * with nested copying done by CopyMeetingGroup, CopyGroup and CopyMeetingScalar. Speech-timer
 * checks combine IndividualSpeechTimeSettings, or a passed timer, with the seat's speak priority.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;
using System.Xml.Serialization;
using ServerShared;


namespace SolnoRia.DataAccess
{
    [EdmEntityTypeAttribute(NamespaceName = "CoCoS.DataAccess", Name = "MeetingUser")]
    [Serializable()]
    [DataContractAttribute(IsReference = true)]
    public partial class MeetingUser : EntityObject, ICoCoSEntityState, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises this class's own PropertyChanged event. The handler is first read into a local,
        /// so a subscriber removed between the null check and the call cannot cause a null
        /// invocation. None of the mapped setters in this class call it; they report through
        /// ReportPropertyChanged.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region Factory Method
        /// <summary>
        /// Factory-Methode zum Erstellen von neuen MeetingUser-Objekten.
        /// </summary>
        /// <param name="id">Der Wert der Eigenschaft "Id". Dieser Wert darf nicht NULL sein.</param>
        /// <param name="userId">Der Wert der Eigenschaft "UserId". Dieser Wert darf nicht NULL sein.</param>
        /// <param name="meetingId">Der Wert der Eigenschaft "MeetingId". Dieser Wert darf nicht NULL sein.</param>
        public static MeetingUser CreateMeetingUser(global::System.Int32 id, global::System.Int32 userId, global::System.Int32 meetingId)
        {
            // The object initializer runs after the constructor, so the new instance starts as
            // Unchanged before the setters run. No relationships are set. Example:
            // CreateMeetingUser(0, 5, 7) reports nothing for Id, because the field already holds
            // 0, while UserId and MeetingId both report their change.
            return new MeetingUser { Id = id, UserId = userId, MeetingId = meetingId };
        }

        #endregion

        public MeetingUser()
        {
            // Every new instance starts marked Unchanged, including factory results and the
            // results of both copy methods. Callers change CoCoSEditState themselves when the
            // record's edit state differs.
            CoCoSEditState = ObjectState.Unchanged;
        }

        #region Primitive Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute(Order=2)]
        public global::System.Int32 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // Id is the only setter here that skips the change report when the value is equal.
                // The other mapped setters report on every assignment, even when given the same
                // value.
                if (_Id != value)
                {
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        private global::System.Int32 _Id;
        partial void OnIdChanged();

        /// <summary>
        /// The counters and last-start times below have no EdmScalarProperty attribute. They are
        /// therefore not mapped entity columns, and setting them reports nothing to change
        /// tracking; they travel only through data contract serialization. Because they have no
        /// Order, DataContractSerializer writes them before the ordered members.
        /// </summary>
        [DataMemberAttribute]
        public int MicActivationNum {get; set;}

        [DataMemberAttribute]
        public int MicRequestNum { get; set; }
        
        [DataMemberAttribute]
        public int LoginNum { get; set; }

        [DataMemberAttribute]
        public DateTime? LastMicActivationStartTime { get; set; }

        [DataMemberAttribute]
        public DateTime? LastMicRequestStartTime { get; set; }

        [DataMemberAttribute]
        public DateTime? LastLoginStartTime { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute(Order=3)]
        public global::System.Int32 UserId
        {
            get
            {
                return _UserId;
            }
            set
            {
                ReportPropertyChanging("UserId");
                _UserId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UserId");
                OnUserIdChanged();
            }
        }
        private global::System.Int32 _UserId;
        partial void OnUserIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute(Order=4)]
        public Nullable<global::System.Int32> UserProfileId
        {
            get
            {
                return _UserProfileId;
            }
            set
            {
                ReportPropertyChanging("UserProfileId");
                _UserProfileId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UserProfileId");
                OnUserProfileIdChanged();
            }
        }
        private Nullable<global::System.Int32> _UserProfileId;
        partial void OnUserProfileIdChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute(Order=5)]
        public global::System.Int32 MeetingId
        {
            get
            {
                return _MeetingId;
            }
            set
            {
                ReportPropertyChanging("MeetingId");
                _MeetingId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MeetingId");
                OnMeetingIdChanged();
            }
        }
        private global::System.Int32 _MeetingId;
        partial void OnMeetingIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute(Order=6)]
        public Nullable<global::System.Guid> SeatId
        {
            get
            {
                return _SeatId;
            }
            set
            {
                ReportPropertyChanging("SeatId");
                _SeatId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SeatId");
                OnSeatIdChanged();
            }
        }
        private Nullable<global::System.Guid> _SeatId;
        partial void OnSeatIdChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute(Order=7)]
        public Nullable<global::System.Boolean> IsScheduled
        {
            get
            {
                return _IsScheduled;
            }
            set
            {
                ReportPropertyChanging("IsScheduled");
                _IsScheduled = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsScheduled");
                OnIsScheduledChanged();
            }
        }
        private Nullable<global::System.Boolean> _IsScheduled;
        partial void OnIsScheduledChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute(Order = 8)]
        public string Nameplate_Layout
        {
            get { return _Nameplate_Layout; }
            set
            {
                ReportPropertyChanging("Nameplate_Layout");
                // Passing true makes null an accepted value for this string.
                _Nameplate_Layout = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Nameplate_Layout");
                OnNameplate_LayoutChanged();
            }
        }

        /// <summary>
        /// Starts as an empty string rather than null, so a fresh instance never reads null here
        /// until null is assigned.
        /// </summary>
        string _Nameplate_Layout = "";
        partial void OnNameplate_LayoutChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute(Order = 9)]
        public Nullable<global::System.TimeSpan> TotalSpeechTimeUsed
        {
            get
            {
                return _TotalSpeechTimeUsed;
            }
            set
            {
                ReportPropertyChanging("TotalSpeechTimeUsed");
                _TotalSpeechTimeUsed = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TotalSpeechTimeUsed");
                OnTotalSpeechTimeUsedChanged();
            }
        }
        private Nullable<global::System.TimeSpan> _TotalSpeechTimeUsed;
        partial void OnTotalSpeechTimeUsedChanged();

        #endregion
        #region Navigation Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute(Order = 10)]
        [EdmRelationshipNavigationProperty("CoCoS.DataAccess", "MeetingUserMeeting", "Meeting")]
        public SolnoRia.DataAccess.Meeting Meeting
        {
            get
            {
                // Value is the Meeting currently held in the relationship reference, or null when
                // none is attached or loaded. Assigning Value replaces the link, and assigning
                // null removes it.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SolnoRia.DataAccess.Meeting>("CoCoS.DataAccess.MeetingUserMeeting", "Meeting").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SolnoRia.DataAccess.Meeting>("CoCoS.DataAccess.MeetingUserMeeting", "Meeting").Value = value;
            }
        }
        /// <summary>
        /// Deprecated Method for setting the proeprty 'Meeting'. This method is deprecated. Please, use the standard property setter for 'Meeting'.
        /// </summary>
        [Browsable(false)]
        public EntityReference<Meeting> MeetingReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Meeting>("CoCoS.DataAccess.MeetingUserMeeting", "Meeting");
            }
            set
            {
                // A null assignment leaves the existing reference untouched, so this setter cannot
                // clear the link; clearing goes through the Meeting setter.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Meeting>("CoCoS.DataAccess.MeetingUserMeeting", "Meeting", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute(Order = 11)]
        [EdmRelationshipNavigationProperty("CoCoS.DataAccess", "UserMeetingUser", "User")]
        public SolnoRia.DataAccess.User User
        {
            get
            {
                // Follows the same pattern as Meeting, keyed by the UserMeetingUser relationship.
                // CopyThisInstance and UpdateUserInfo (on a matching id) dereference this value,
                // so they need it to be non-null.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SolnoRia.DataAccess.User>("CoCoS.DataAccess.UserMeetingUser", "User").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SolnoRia.DataAccess.User>("CoCoS.DataAccess.UserMeetingUser", "User").Value = value;
            }
        }
        /// <summary>
        /// Deprecated Method for setting the proeprty 'User'. This method is deprecated. Please, use the standard property setter for 'User'.
        /// </summary>
        [Browsable(false)]
        public EntityReference<User> UserReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("CoCoS.DataAccess.UserMeetingUser", "User");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<User>("CoCoS.DataAccess.UserMeetingUser", "User", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute(Order = 12)]
        [EdmRelationshipNavigationProperty("CoCoS.DataAccess", "SeatMeetingUser", "Seat")]
        public SolnoRia.DataAccess.Seat Seat
        {
            get
            {
                // Seat is read by HasValidSpeakPriority, AdvancedTimerHasValidSpeakPriority and
                // CanStartTimer. Only CanStartTimer checks it for null before reading
                // SpeakPriority.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SolnoRia.DataAccess.Seat>("CoCoS.DataAccess.SeatMeetingUser", "Seat").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SolnoRia.DataAccess.Seat>("CoCoS.DataAccess.SeatMeetingUser", "Seat").Value = value;
            }
        }
        /// <summary>
        /// Deprecated Method for setting the proeprty 'Seat'. This method is deprecated. Please, use the standard property setter for 'Seat'.
        /// </summary>
        [Browsable(false)]
        public EntityReference<Seat> SeatReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Seat>("CoCoS.DataAccess.SeatMeetingUser", "Seat");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Seat>("CoCoS.DataAccess.SeatMeetingUser", "Seat", value);
                }
            }
        }
    
        #endregion

        #region Structural Properties
        /// <summary>
        /// Serialized first among the ordered members (Order 1). The constructor sets it to
        /// Unchanged, and neither copy method assigns it, so every copy also starts Unchanged.
        /// </summary>
        [DataMemberAttribute(Order = 1)]
        public ObjectState CoCoSEditState { get; set; }
        #endregion

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute(Order = 13)]
        [EdmRelationshipNavigationProperty("CoCoS.DataAccess", "IndividualSpeechTimeSettingsMeetingUser", "IndividualSpeechTimeSettings")]
        public SolnoRia.DataAccess.IndividualSpeechTimeSettings IndividualSpeechTimeSettings
        {
            get
            {
                // When this is null, every Can speech-timer property returns false and
                // EnableSpeechTimeSetting and DisableSpeechTimeSetting do nothing. The Advanced
                // timer methods do not read it.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SolnoRia.DataAccess.IndividualSpeechTimeSettings>("CoCoS.DataAccess.IndividualSpeechTimeSettingsMeetingUser", "IndividualSpeechTimeSettings").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SolnoRia.DataAccess.IndividualSpeechTimeSettings>("CoCoS.DataAccess.IndividualSpeechTimeSettingsMeetingUser", "IndividualSpeechTimeSettings").Value = value;
            }
        }
        /// <summary>
        /// Deprecated Method for setting the proeprty 'IndividualSpeechTimeSettings'. This method is deprecated. Please, use the standard property setter for 'IndividualSpeechTimeSettings'.
        /// </summary>
        [Browsable(false)]
        public EntityReference<IndividualSpeechTimeSettings> IndividualSpeechTimeSettingsReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<IndividualSpeechTimeSettings>("CoCoS.DataAccess.IndividualSpeechTimeSettingsMeetingUser", "IndividualSpeechTimeSettings");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<IndividualSpeechTimeSettings>("CoCoS.DataAccess.IndividualSpeechTimeSettingsMeetingUser", "IndividualSpeechTimeSettings", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute(Order = 14)]
        [EdmRelationshipNavigationProperty("CoCoS.DataAccess", "MeetingUserMeetingGroup", "MeetingGroup")]
        public EntityCollection<SolnoRia.DataAccess.MeetingGroup> MeetingGroups
        {
            get
            {
                // Returns the live related collection. The setter only initializes the
                // relationship from a non-null collection and ignores null.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SolnoRia.DataAccess.MeetingGroup>("CoCoS.DataAccess.MeetingUserMeetingGroup", "MeetingGroup");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SolnoRia.DataAccess.MeetingGroup>("CoCoS.DataAccess.MeetingUserMeetingGroup", "MeetingGroup", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute(Order = 17)]
        [EdmRelationshipNavigationProperty("CoCoS.DataAccess", "MeetingUserGroup", "Group")]
        public EntityCollection<SolnoRia.DataAccess.Group> Groups
        {
            get
            {
                // Neither copy method carries Groups over. Serialization follows the Order values
                // rather than declaration order, so this member (17) is written after VotingDetail
                // (15) and VoteParticipants (16).
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SolnoRia.DataAccess.Group>("CoCoS.DataAccess.MeetingUserGroup", "Group");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SolnoRia.DataAccess.Group>("CoCoS.DataAccess.MeetingUserGroup", "Group", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute(Order = 15)]
        [EdmRelationshipNavigationProperty("CoCoS.DataAccess", "VotingDetailMeetingUser", "VotingDetail")]
        public EntityCollection<SolnoRia.DataAccess.VotingDetail> VotingDetail
        {
            get
            {
                // CopyThisInstance copies each entry with its own CopyThisInstance.
                // CopyNewInstance does not carry voting details to the new meeting.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SolnoRia.DataAccess.VotingDetail>("CoCoS.DataAccess.VotingDetailMeetingUser", "VotingDetail");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SolnoRia.DataAccess.VotingDetail>("CoCoS.DataAccess.VotingDetailMeetingUser", "VotingDetail", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute(Order = 16)]
        [EdmRelationshipNavigationProperty("CoCoS.DataAccess", "MeetingUserVoteParticipant", "VoteParticipant")]
        public EntityCollection<SolnoRia.DataAccess.VoteParticipant> VoteParticipants
        {
            get
            {
                // Neither copy method carries participants over.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SolnoRia.DataAccess.VoteParticipant>("CoCoS.DataAccess.MeetingUserVoteParticipant", "VoteParticipant");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SolnoRia.DataAccess.VoteParticipant>("CoCoS.DataAccess.MeetingUserVoteParticipant", "VoteParticipant", value);
                }
            }
        }

        #region Fields
        #endregion

        #region Custom Added Members

        public bool IsAuthorized
        {
            // True only after SetAuthority has received a non-null AuthorityModel;
            // SetAuthority(null) makes it false again.
            get { return VoteAuthority != null; }
        }

        /// <summary>
        /// Among the shown members, only SetAuthority changes this value. It has no DataMember
        /// attribute, so it is not serialized, and neither copy method sets it.
        /// </summary>
        public VoteAuthority VoteAuthority { get; private set; }

        /// <summary>
        /// Unlike the two properties below, this ignores seat priority. It is true whenever
        /// individual settings exist and allow the timer to go negative.
        /// </summary>
        public bool CanTimerExceeded
        { get { return IndividualSpeechTimeSettings != null && IndividualSpeechTimeSettings.CanGoNegative; } }

        /// <summary>
        /// The null check and the settings flag must both pass first. The &amp;&amp; short-circuit
        /// keeps HasValidSpeakPriority from ever running with null settings.
        /// </summary>
        public bool CanAutoSwitchOff
        { get { return IndividualSpeechTimeSettings != null && IndividualSpeechTimeSettings.AutoSwitchOff && HasValidSpeakPriority; } }

        /// <summary>
        /// Uses the same gating as CanAutoSwitchOff, but with the warning-indicator flag in place
        /// of AutoSwitchOff.
        /// </summary>
        public bool CanIndicateWarningOnMicrophone
        { get { return IndividualSpeechTimeSettings != null && IndividualSpeechTimeSettings.IsIndicateWarningOnMicrophone && HasValidSpeakPriority; } }

        /// <summary>
        /// Passes when the settings include the chairman, or when the seat's priority is
        /// numerically below the Chairman level. Example: a SpeakPriority equal to Chairman with
        /// IncludeChairman false gives false, while any lower value gives true whatever
        /// IncludeChairman says. Seat must be non-null here.
        /// </summary>
        private bool HasValidSpeakPriority
        { get { return IndividualSpeechTimeSettings.IncludeChairman || Seat.SpeakPriority < (int)MicrophonePriorityLevel.Chairman; } }

        /// <summary>
        /// Depends only on the passed timer and not on this instance; the timer must be non-null.
        /// </summary>
        public bool CanAdvancedTimerExceed(AgendaDelegateSpeechTimer timer)
        {
            return timer.CanGoNegative;
        }

        /// <summary>
        /// Applies the same rule as CanAutoSwitchOff, but every flag comes from the agenda timer.
        /// It therefore gives an answer even when this user has no individual settings.
        /// </summary>
        public bool CanAdvancedTimerAutoSwitchOff(AgendaDelegateSpeechTimer timer)
        {
            return timer.AutoSwitchOff && AdvancedTimerHasValidSpeakPriority(timer);
        }
        public bool CanAdvancedTimerIndicateWarningOnMicrophone(AgendaDelegateSpeechTimer timer)
        {
            return timer.IndicationOnWarning && AdvancedTimerHasValidSpeakPriority(timer);
        }
        /// <summary>
        /// Mirrors HasValidSpeakPriority using the timer's IncludeChairman; Seat must be non-null.
        /// </summary>
        private bool AdvancedTimerHasValidSpeakPriority(AgendaDelegateSpeechTimer timer)
        { return timer.IncludeChairman || Seat.SpeakPriority < (int)MicrophonePriorityLevel.Chairman; }


        /// <summary>
        /// Copies only the scalar fields listed, so the new Group carries no relationships.
        /// groupToCopy must be non-null.
        /// </summary>
        public Group CopyGroup(Group groupToCopy)
        {
            return new Group
                       {
                           Id = groupToCopy.Id,
                           Color = groupToCopy.Color,
                           Name = groupToCopy.Name,
                           ActiveFrom = groupToCopy.ActiveFrom,
                           ActiveUntil = groupToCopy.ActiveUntil,
                           VotingRight = groupToCopy.VotingRight,
                           VotingWeight = groupToCopy.VotingWeight
                       };
        }

        /// <summary>
        /// Builds a MeetingGroup whose related objects are newly created: the settings through
        /// their own CopyThisInstance, Group through CopyGroup and Meeting through
        /// CopyMeetingScalar. Each is copied only when present on the source. A null navigation
        /// therefore stays null on the result, while its foreign-key id is still copied.
        /// </summary>
        public MeetingGroup CopyMeetingGroup(MeetingGroup meetingGroupToCopy)
        {
            var result = new MeetingGroup
                             {
                                 Id = meetingGroupToCopy.Id,
                                 GroupId = meetingGroupToCopy.GroupId,
                                 GroupSpeechTimeSettingsId = meetingGroupToCopy.GroupSpeechTimeSettingsId
                             };

            if (meetingGroupToCopy.GroupSpeechTimeSettings != null)
                result.GroupSpeechTimeSettings = meetingGroupToCopy.GroupSpeechTimeSettings.CopyThisInstance();

            if (meetingGroupToCopy.Group != null)
                result.Group = CopyGroup(meetingGroupToCopy.Group);

            if (meetingGroupToCopy.Meeting != null)
                result.Meeting = CopyMeetingScalar(meetingGroupToCopy.Meeting);

            return result;
        }

        /// <summary>
        /// Copies scalars only; no navigation property of the meeting is set on the result.
        /// meetingToCopy must be non-null.
        /// </summary>
        public Meeting CopyMeetingScalar(Meeting meetingToCopy)
        {
            return new Meeting
            {
                Id = meetingToCopy.Id,
                Title = meetingToCopy.Title,
                Description = meetingToCopy.Description,
                Start = meetingToCopy.Start,
                End = meetingToCopy.End,
                State = meetingToCopy.State,

                IsTemporary = meetingToCopy.IsTemporary,
                IsTemplateMeeting = meetingToCopy.IsTemplateMeeting,
                DefaultLanguageId = meetingToCopy.DefaultLanguageId,
                MeetingTime = meetingToCopy.MeetingTime,
                WantedMeetingTime = meetingToCopy.WantedMeetingTime,
                TCastCode = meetingToCopy.TCastCode,
                IsTCasted = meetingToCopy.IsTCasted,
                TcastProfileIndex = meetingToCopy.TcastProfileIndex,
                IsTitleEditable = meetingToCopy.IsTitleEditable,
                AgendaItemEditOption = meetingToCopy.AgendaItemEditOption,
                IsPrint = meetingToCopy.IsPrint,
                VoteMaster = meetingToCopy.VoteMaster,
                IsVoteMasterUsed = meetingToCopy.IsVoteMasterUsed,
                ShowSeatNames = meetingToCopy.ShowSeatNames,
                ShowDelegateNames = meetingToCopy.ShowDelegateNames,
                ShowGroupNames = meetingToCopy.ShowGroupNames,
                MeetingAuthenticationMod = meetingToCopy.MeetingAuthenticationMod,
                MeetingAuthenticationType = meetingToCopy.MeetingAuthenticationType,
                Nameplate_Layout = meetingToCopy.Nameplate_Layout
            };
        }




        /// <summary>
        /// Duplicates this record, keys included, as a new object graph. It copies the scalars,
        /// User, the speech-time settings, the meeting's scalars, and each MeetingGroup and
        /// VotingDetail entry. It does not carry over the microphone and login counters and times,
        /// TotalSpeechTimeUsed, Seat, Groups, VoteParticipants or VoteAuthority. User must be
        /// non-null, because it is copied unconditionally.
        /// </summary>
        public MeetingUser CopyThisInstance()
        {
            var result = new MeetingUser
                             {
                                 Id = (Id),
                                 SeatId = (SeatId),
                                 UserId = (UserId),
                                 UserProfileId = (UserProfileId),
                                 IsScheduled = (IsScheduled),
                                 MeetingId = (MeetingId),
                                 Nameplate_Layout = this.Nameplate_Layout,
                                 User = this.User.CopyThisInstance()
                             };

            if (IndividualSpeechTimeSettings != null)
                result.IndividualSpeechTimeSettings = IndividualSpeechTimeSettings.CopyThisInstance();

            if (Meeting != null)
                result.Meeting = CopyMeetingScalar(Meeting);

            // Makes sure the target collection exists before any copies are added. The check below
            // separately skips copying when this instance has no groups.
            if (result.MeetingGroups == null)
                result.MeetingGroups = new EntityCollection<MeetingGroup>();

            if (MeetingGroups != null)
            {
                // ToList takes a snapshot, so the loop does not enumerate the live
                // EntityCollection while copies are built and added.
                foreach (var meetingGroup in MeetingGroups.ToList())
                {
                    result.MeetingGroups.Add(CopyMeetingGroup(meetingGroup));
                }
            }

            if (VotingDetail != null)
            {
                foreach (var votingDetail in VotingDetail.ToList())
                {
                    // Each entry is copied by its own CopyThisInstance, again iterating a snapshot
                    // of the source collection.
                    result.VotingDetail.Add(votingDetail.CopyThisInstance());
                }
            }



            return result;
        }

        /// <summary>
        /// Builds a record for another meeting. Id and MeetingId stay at their defaults, and the
        /// passed meeting is linked through the Meeting navigation instead. Only UserId, profile,
        /// seat, schedule and nameplate data plus the speech-time settings carry over; the User
        /// object itself is not set.
        /// </summary>
        public MeetingUser CopyNewInstance(Meeting meeting)
        {
            var result = new MeetingUser
            {
                UserId = UserId,
                UserProfileId = UserProfileId,
                SeatId = SeatId,
                IsScheduled = IsScheduled,
                Nameplate_Layout = this.Nameplate_Layout,
                Meeting = meeting
            };

            if (this.IndividualSpeechTimeSettings != null)
            {
                result.IndividualSpeechTimeSettings = this.IndividualSpeechTimeSettings.CopyThisInstance();
            }

            // Fallback for seated users without their own settings, who receive a copy of the
            // meeting's settings. Example: a SeatId with a value and no individual settings takes
            // a copy of meeting.IndividualSpeechTimeSettings, while a null SeatId leaves the
            // settings null. In the fallback case, meeting and its IndividualSpeechTimeSettings
            // must be non-null.
            if (result.SeatId.HasValue && result.IndividualSpeechTimeSettings == null)
            {
                result.IndividualSpeechTimeSettings = meeting.IndividualSpeechTimeSettings.CopyThisInstance();
            }

            return result;
        }

        /// <summary>
        /// Brings this record in line with the given user. When the ids match, the loaded User is
        /// updated field by field in place, and it must be non-null. Otherwise UserId is switched
        /// and the User reference is replaced.
        /// </summary>
        public void UpdateUserInfo(User @delegate)
        {
            // Getting the delegate.
            if (UserId == @delegate.Id)
            {
                // update nested user
                User.Name = @delegate.Name;
                User.FirstName = @delegate.FirstName;
                User.Title = @delegate.Title;
                User.BadgeNumber = @delegate.BadgeNumber;
                User.BackupBadgeNumber = @delegate.BackupBadgeNumber;
                User.AuthorityBadgeNumber = @delegate.AuthorityBadgeNumber;
                User.UserName = @delegate.UserName;
                User.Password = @delegate.Password;
                User.Street = @delegate.Street;
                User.City = @delegate.City;
                User.PostCode = @delegate.PostCode;
                User.Country = @delegate.Country;
                User.District = @delegate.District;
                User.BirthDate = @delegate.BirthDate;
                User.Email = @delegate.Email;
                User.PhoneNumber = @delegate.PhoneNumber;
                User.Biography = @delegate.Biography;
                User.HaveVotingRight = @delegate.HaveVotingRight;
                User.VotingWeight = @delegate.VotingWeight;
                User.NumericKeypadData = @delegate.NumericKeypadData;

                // A null PictureData on the source leaves the existing picture in place rather
                // than clearing it. A non-null one is replaced by a new BinaryData with the same
                // id, data and type.
                if (@delegate.PictureData != null)
                {
                    User.PictureData = new BinaryData
                                           {
                                               Id = @delegate.PictureData.Id,
                                               Data = @delegate.PictureData.Data,
                                               Type = @delegate.PictureData.Type
                                           };
                }
                // nested fingerprints
                if (@delegate.Fingerprints != null)
                {
                    // The list is cleared and refilled with new FingerprintData objects, so
                    // afterwards it matches the source entries one for one. An empty source list
                    // removes all fingerprints, while a null one leaves the current fingerprints
                    // untouched.
                    User.Fingerprints.Clear();
                    foreach (var fingerprint in @delegate.Fingerprints)
                    {
                        User.Fingerprints.Add(new FingerprintData
                            {
                                Id = fingerprint.Id,
                                Data = fingerprint.Data,
                                Index = fingerprint.Index,
                                UserId = fingerprint.UserId
                            });
                    }
                }
            }
            else
            {
                // copy delegate
                UserId = @delegate.Id;
                // On a different id, the reference is replaced rather than edited, so the
                // previously linked User object keeps its old values.
                User = @delegate.CopyThisInstance();
            }

        }

        /// <summary>
        /// Does nothing when there are no individual settings. CanIndividualSpeechTimerSettings
        /// and, through it, CanStartTimer read this flag.
        /// </summary>
        public void EnableSpeechTimeSetting()
        {
            if (IndividualSpeechTimeSettings != null)
                IndividualSpeechTimeSettings.IsEnabled = true;
        }

        public void DisableSpeechTimeSetting()
        {
            if (IndividualSpeechTimeSettings != null)
                IndividualSpeechTimeSettings.IsEnabled = false;
        }


        /// <summary>
        /// Builds a new VoteAuthority from the model's type and target delegate id; a null model
        /// clears it, which makes IsAuthorized false.
        /// </summary>
        public void SetAuthority(AuthorityModel authority)
        {
            if (authority != null)
                VoteAuthority = new VoteAuthority(authority.Type, authority.ToDelegateId);
            else VoteAuthority = null;
        }

        public bool CanIndividualSpeechTimerSettings
        {
            get { return IndividualSpeechTimeSettings != null && IndividualSpeechTimeSettings.IsEnabled; }     //Wenn die SpeechTimerEinstellungen nicht Enbled sind dann darf ich sie als Delegater auch nicht sehen
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so the last clause reads as (chairman seat and
        /// IncludeChairman) or non-chairman seat. Unlike HasValidSpeakPriority, it compares with ==
        /// and !=, so a priority above the Chairman level passes here. Seat is null-checked before
        /// SpeakPriority is read, and CanIndividualSpeechTimerSettings has already proved the
        /// settings non-null.
        /// </summary>
        public bool CanStartTimer
        {
            get
            {
                return CanIndividualSpeechTimerSettings &&
                    Seat != null &&
                    (Seat.SpeakPriority == (int)MicrophonePriorityLevel.Chairman && IndividualSpeechTimeSettings.IncludeChairman || Seat.SpeakPriority != (int)MicrophonePriorityLevel.Chairman);
            }
        }

        #endregion
    }
}
