using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using NLog;


namespace SolnoRia.DataAccess
{
    /// <summary>
    /// Extend the CoCoSEntities class with helpful methods.
    /// </summary>
    public class CoCoSEntities : ObjectContext
    {
        #region Private Properties
        /// <summary>
        /// These fields cache the entity sets. Each one stays null until its property is first
        /// read.
        /// </summary>
        ObjectSet<Room> _RoomSet;
        ObjectSet<Meeting> _MeetingSet;
        ObjectSet<Language> _LanguageSet;
        ObjectSet<Agenda> _AgendaSet;
        ObjectSet<AgendaItem> _AgendaItemSet;
        ObjectSet<VotingOption> _VotingOptionSet;
        ObjectSet<User> _UserSet;
        ObjectSet<MeetingUser> _MeetingUserSet;
        ObjectSet<DatabaseInfo> _DatabaseInfoSet;
        ObjectSet<RoomNode> _RoomNodeSet;
        ObjectSet<RoomSynoptic> _RoomSynopticSet;
        ObjectSet<MeetingRoom> _MeetingRoomSet;
        ObjectSet<Unit> _UnitSet;
        ObjectSet<BinaryData> _BinaryDataSet;
        ObjectSet<Group> _GroupSet;
        ObjectSet<CustomUserField> _CustomUserFieldSet;
        ObjectSet<ConferenceSettings> _ConferenceSettingsSet;
        ObjectSet<SpeechTimeSettings> _SpeechTimeSettingsSet;
        ObjectSet<MeetingGroup> _MeetingGroupSet;
        ObjectSet<VotingTemplate> _VotingTemplateSet;
        ObjectSet<Authority> _AuthoritySet;
        ObjectSet<VotingDetail> _VotingDetailSet;
        ObjectSet<VotingAgendaItemResult> _VotingAgendaItemResultSet;
        ObjectSet<DatabaseOptions> _DatabaseOptionsSet;
        ObjectSet<VotingWeight> _VotingWeightSet;
        ObjectSet<VotingOptionVoteDetail> _VotingOptionVoteDetailSet;
        ObjectSet<AuthorityAssigned> _AuthorityAssignedSet;
        ObjectSet<ConferenceService> _ConferenceServiceSet;
        ObjectSet<Document> _DocumentSet;
        ObjectSet<TimeStamp> _TimeStampSet;
        ObjectSet<OptionalField> _OptionalFieldSet;
        ObjectSet<UserBadgeBehavior> _UserBadgeBehaviorSet;
        ObjectSet<RoomSynopticNode> _RoomSynopticNodeSet;
        ObjectSet<NameplateBitmap> _NameplateBitmapSet;
        ObjectSet<AdvancedSpeechTimerTemplate> _AdvancedSpeechTimerTemplateSet;
        ObjectSet<AdvancedSpeechTimerSettings> _AdvancedSpeechTimerSettingsSet;
        ObjectSet<AgendaSpeechTimer> _AgendaSpeechTimerSet;
        ObjectSet<FingerprintData> _FingerprintDataSet;
        ObjectSet<CustomButton> _CustomButtonSet;
        ObjectSet<CustomLabel> _CustomLabelSet;
        ObjectSet<VoteParticipant> _VoteParticipantSet;
        ObjectSet<MeetingSeatDetail> _MeetingSeatDetailSet;
        ObjectSet<DelegateLoginBehavior> _DelegateLoginBehaviorSet;
        ObjectSet<DelegateLogoutBehavior> _DelegateLogoutBehaviorSet;
        ObjectSet<AgendaItemSession> _AgendaItemSessionSet;
        ObjectSet<MicrophoneRequest> _MicrophoneRequestSet;
        ObjectSet<MicrophoneSpeakBehavior> _MicrophoneSpeakBehaviorSet;
        ObjectSet<QuorumResult> _QuorumResultSet;
        #endregion

        /// <summary>
        /// The name of the external configfile for these settings
        /// </summary>
        public static String ConfigFilename { get { return "CoCoSEntities"; } }

        #region Constructors
        /// <summary>
        /// Mono's System.Data.Entity ships without its resources (EDM schemas, messages); this assembly
        /// embeds them under their own names (see the project file) and hands them out when asked.
        /// </summary>
        static CoCoSEntities()
        {
            AppDomain.CurrentDomain.ResourceResolve += (sender, args) =>
                typeof(CoCoSEntities).Assembly.GetManifestResourceInfo(args.Name) != null ? typeof(CoCoSEntities).Assembly : null;
        }

        /// <summary>
        /// Initialize a new CoCoSEntities object.
        /// </summary>
        public CoCoSEntities()
            : base(GetCustomConnectionString(), "CoCoSEntities")
        {
            // Lazy loading is off, so navigation properties stay empty until they are loaded with
            // Include or Load. Code that reads them without loading them sees null or empty
            // collections.
            this.ContextOptions.LazyLoadingEnabled = false;
        }

        /// <summary>
        /// The store connection string is read from the server settings file instead of app.config.
        /// It must be a full entity connection string, including the model metadata, because
        /// ObjectContext uses it directly.
        /// </summary>
        private static String GetCustomConnectionString()
        {
            SettingsHelper settingsHelper = SettingsHelper.GetInstance( SettingsHelper.CONFIGSERVER );
            return settingsHelper.GetSetting( "ConnectionString" );
        }

        /// <summary>
        /// Initialize a new CoCoSEntities object.
        /// </summary>
        public CoCoSEntities(string connectionString)
            : base(connectionString, "CoCoSEntities")
        {
            // Lazy loading is turned off here too, so every constructor behaves the same with
            // respect to loading.
            this.ContextOptions.LazyLoadingEnabled = false;
        }

        /// <summary>
        /// Initialize a new CoCoSEntities object.
        /// </summary>
        public CoCoSEntities(EntityConnection connection)
            : base(connection, "CoCoSEntities")
        {
            // The caller owns the EntityConnection. Lazy loading is turned off here as well.
            this.ContextOptions.LazyLoadingEnabled = false;
        }
        #endregion

        #region ObjectSet Properties
        /// <summary>
        /// There are no comments for RoomSet in the schema.
        /// </summary>
        public ObjectSet<Room> RoomSet
        {
            // The set is created once per context and reused. The name passed to CreateObjectSet
            // must match the entity set name in the model, or the call throws. The same pattern
            // applies to every set property below.
            get
            {
                if ((this._RoomSet == null))
                {
                    this._RoomSet = base.CreateObjectSet<Room>("RoomSet");
                }
                return this._RoomSet;
            }
        }
        /// <summary>
        /// There are no comments for MeetingSet in the schema.
        /// </summary>
        public ObjectSet<Meeting> MeetingSet
        {
            get
            {
                if ((this._MeetingSet == null))
                {
                    this._MeetingSet = base.CreateObjectSet<Meeting>("MeetingSet");
                }
                return this._MeetingSet;
            }
        }
        /// <summary>
        /// There are no comments for LanguageSet in the schema.
        /// </summary>
        public ObjectSet<Language> LanguageSet
        {
            get
            {
                if ((this._LanguageSet == null))
                {
                    this._LanguageSet = base.CreateObjectSet<Language>("LanguageSet");
                }
                return this._LanguageSet;
            }
        }
        /// <summary>
        /// There are no comments for AgendaSet in the schema.
        /// </summary>
        public ObjectSet<Agenda> AgendaSet
        {
            get
            {
                if ((this._AgendaSet == null))
                {
                    this._AgendaSet = base.CreateObjectSet<Agenda>("AgendaSet");
                }
                return this._AgendaSet;
            }
        }
        /// <summary>
        /// There are no comments for AgendaItemSet in the schema.
        /// </summary>
        public ObjectSet<AgendaItem> AgendaItemSet
        {
            get
            {
                if ((this._AgendaItemSet == null))
                {
                    this._AgendaItemSet = base.CreateObjectSet<AgendaItem>("AgendaItemSet");
                }
                return this._AgendaItemSet;
            }
        }
        /// <summary>
        /// There are no comments for VotingOptionSet in the schema.
        /// </summary>
        public ObjectSet<VotingOption> VotingOptionSet
        {
            get
            {
                if ((this._VotingOptionSet == null))
                {
                    this._VotingOptionSet = base.CreateObjectSet<VotingOption>("VotingOptionSet");
                }
                return this._VotingOptionSet;
            }
        }
        /// <summary>
        /// There are no comments for UserSet in the schema.
        /// </summary>
        public ObjectSet<User> UserSet
        {
            get
            {
                if ((this._UserSet == null))
                {
                    this._UserSet = base.CreateObjectSet<User>("UserSet");
                }
                return this._UserSet;
            }
        }
        /// <summary>
        /// There are no comments for MeetingUserSet in the schema.
        /// </summary>
        public ObjectSet<MeetingUser> MeetingUserSet
        {
            get
            {
                if ((this._MeetingUserSet == null))
                {
                    this._MeetingUserSet = base.CreateObjectSet<MeetingUser>("MeetingUserSet");
                }
                return this._MeetingUserSet;
            }
        }
        /// <summary>
        /// There are no comments for DatabaseInfoSet in the schema.
        /// </summary>
        public ObjectSet<DatabaseInfo> DatabaseInfoSet
        {
            get
            {
                if ((this._DatabaseInfoSet == null))
                {
                    this._DatabaseInfoSet = base.CreateObjectSet<DatabaseInfo>("DatabaseInfoSet");
                }
                return this._DatabaseInfoSet;
            }
        }
        /// <summary>
        /// There are no comments for RoomNodeSet in the schema.
        /// </summary>
        public ObjectSet<RoomNode> RoomNodeSet
        {
            get
            {
                if ((this._RoomNodeSet == null))
                {
                    this._RoomNodeSet = base.CreateObjectSet<RoomNode>("RoomNodeSet");
                }
                return this._RoomNodeSet;
            }
        }
        /// <summary>
        /// There are no comments for RoomSynopticSet in the schema.
        /// </summary>
        public ObjectSet<RoomSynoptic> RoomSynopticSet
        {
            get
            {
                if ((this._RoomSynopticSet == null))
                {
                    this._RoomSynopticSet = base.CreateObjectSet<RoomSynoptic>("RoomSynopticSet");
                }
                return this._RoomSynopticSet;
            }
        }
        /// <summary>
        /// There are no comments for MeetingRoomSet in the schema.
        /// </summary>
        public ObjectSet<MeetingRoom> MeetingRoomSet
        {
            get
            {
                if ((this._MeetingRoomSet == null))
                {
                    this._MeetingRoomSet = base.CreateObjectSet<MeetingRoom>("MeetingRoomSet");
                }
                return this._MeetingRoomSet;
            }
        }
        /// <summary>
        /// There are no comments for UnitSet in the schema.
        /// </summary>
        public ObjectSet<Unit> UnitSet
        {
            get
            {
                if ((this._UnitSet == null))
                {
                    this._UnitSet = base.CreateObjectSet<Unit>("UnitSet");
                }
                return this._UnitSet;
            }
        }
        /// <summary>
        /// There are no comments for BinaryDataSet in the schema.
        /// </summary>
        public ObjectSet<BinaryData> BinaryDataSet
        {
            get
            {
                if ((this._BinaryDataSet == null))
                {
                    this._BinaryDataSet = base.CreateObjectSet<BinaryData>("BinaryDataSet");
                }
                return this._BinaryDataSet;
            }
        }
        /// <summary>
        /// There are no comments for GroupSet in the schema.
        /// </summary>
        public ObjectSet<Group> GroupSet
        {
            get
            {
                if ((this._GroupSet == null))
                {
                    this._GroupSet = base.CreateObjectSet<Group>("GroupSet");
                }
                return this._GroupSet;
            }
        }
        /// <summary>
        /// There are no comments for CustomUserFieldSet in the schema.
        /// </summary>
        public ObjectSet<CustomUserField> CustomUserFieldSet
        {
            get
            {
                if ((this._CustomUserFieldSet == null))
                {
                    this._CustomUserFieldSet = base.CreateObjectSet<CustomUserField>("CustomUserFieldSet");
                }
                return this._CustomUserFieldSet;
            }
        }
        /// <summary>
        /// There are no comments for ConferenceSettingsSet in the schema.
        /// </summary>
        public ObjectSet<ConferenceSettings> ConferenceSettingsSet
        {
            get
            {
                if ((this._ConferenceSettingsSet == null))
                {
                    this._ConferenceSettingsSet = base.CreateObjectSet<ConferenceSettings>("ConferenceSettingsSet");
                }
                return this._ConferenceSettingsSet;
            }
        }
        /// <summary>
        /// There are no comments for SpeechTimeSettingsSet in the schema.
        /// </summary>
        public ObjectSet<SpeechTimeSettings> SpeechTimeSettingsSet
        {
            get
            {
                if ((this._SpeechTimeSettingsSet == null))
                {
                    this._SpeechTimeSettingsSet = base.CreateObjectSet<SpeechTimeSettings>("SpeechTimeSettingsSet");
                }
                return this._SpeechTimeSettingsSet;
            }
        }
        /// <summary>
        /// There are no comments for MeetingGroupSet in the schema.
        /// </summary>
        public ObjectSet<MeetingGroup> MeetingGroupSet
        {
            get
            {
                if ((this._MeetingGroupSet == null))
                {
                    this._MeetingGroupSet = base.CreateObjectSet<MeetingGroup>("MeetingGroupSet");
                }
                return this._MeetingGroupSet;
            }
        }
        /// <summary>
        /// There are no comments for VotingTemplateSet in the schema.
        /// </summary>
        public ObjectSet<VotingTemplate> VotingTemplateSet
        {
            get
            {
                if ((this._VotingTemplateSet == null))
                {
                    this._VotingTemplateSet = base.CreateObjectSet<VotingTemplate>("VotingTemplateSet");
                }
                return this._VotingTemplateSet;
            }
        }
        /// <summary>
        /// There are no comments for AuthoritySet in the schema.
        /// </summary>
        public ObjectSet<Authority> AuthoritySet
        {
            get
            {
                if ((this._AuthoritySet == null))
                {
                    this._AuthoritySet = base.CreateObjectSet<Authority>("AuthoritySet");
                }
                return this._AuthoritySet;
            }
        }
        /// <summary>
        /// There are no comments for VotingDetailSet in the schema.
        /// </summary>
        public ObjectSet<VotingDetail> VotingDetailSet
        {
            get
            {
                if ((this._VotingDetailSet == null))
                {
                    this._VotingDetailSet = base.CreateObjectSet<VotingDetail>("VotingDetailSet");
                }
                return this._VotingDetailSet;
            }
        }
        /// <summary>
        /// There are no comments for VotingAgendaItemResultSet in the schema.
        /// </summary>
        public ObjectSet<VotingAgendaItemResult> VotingAgendaItemResultSet
        {
            get
            {
                if ((this._VotingAgendaItemResultSet == null))
                {
                    this._VotingAgendaItemResultSet = base.CreateObjectSet<VotingAgendaItemResult>("VotingAgendaItemResultSet");
                }
                return this._VotingAgendaItemResultSet;
            }
        }
        /// <summary>
        /// There are no comments for DatabaseOptionsSet in the schema.
        /// </summary>
        public ObjectSet<DatabaseOptions> DatabaseOptionsSet
        {
            get
            {
                if ((this._DatabaseOptionsSet == null))
                {
                    this._DatabaseOptionsSet = base.CreateObjectSet<DatabaseOptions>("DatabaseOptionsSet");
                }
                return this._DatabaseOptionsSet;
            }
        }
        /// <summary>
        /// There are no comments for VotingWeightSet in the schema.
        /// </summary>
        public ObjectSet<VotingWeight> VotingWeightSet
        {
            get
            {
                if ((this._VotingWeightSet == null))
                {
                    this._VotingWeightSet = base.CreateObjectSet<VotingWeight>("VotingWeightSet");
                }
                return this._VotingWeightSet;
            }
        }
        /// <summary>
        /// There are no comments for VotingOptionVoteDetailSet in the schema.
        /// </summary>
        public ObjectSet<VotingOptionVoteDetail> VotingOptionVoteDetailSet
        {
            get
            {
                if ((this._VotingOptionVoteDetailSet == null))
                {
                    this._VotingOptionVoteDetailSet = base.CreateObjectSet<VotingOptionVoteDetail>("VotingOptionVoteDetailSet");
                }
                return this._VotingOptionVoteDetailSet;
            }
        }
        /// <summary>
        /// There are no comments for AuthorityAssignedSet in the schema.
        /// </summary>
        public ObjectSet<AuthorityAssigned> AuthorityAssignedSet
        {
            get
            {
                if ((this._AuthorityAssignedSet == null))
                {
                    this._AuthorityAssignedSet = base.CreateObjectSet<AuthorityAssigned>("AuthorityAssignedSet");
                }
                return this._AuthorityAssignedSet;
            }
        }
        /// <summary>
        /// There are no comments for ConferenceServiceSet in the schema.
        /// </summary>
        public ObjectSet<ConferenceService> ConferenceServiceSet
        {
            get
            {
                if ((this._ConferenceServiceSet == null))
                {
                    this._ConferenceServiceSet = base.CreateObjectSet<ConferenceService>("ConferenceServiceSet");
                }
                return this._ConferenceServiceSet;
            }
        }
        /// <summary>
        /// There are no comments for DocumentSet in the schema.
        /// </summary>
        public ObjectSet<Document> DocumentSet
        {
            get
            {
                if ((this._DocumentSet == null))
                {
                    this._DocumentSet = base.CreateObjectSet<Document>("DocumentSet");
                }
                return this._DocumentSet;
            }
        }
        /// <summary>
        /// There are no comments for TimeStampSet in the schema.
        /// </summary>
        public ObjectSet<TimeStamp> TimeStampSet
        {
            get
            {
                if ((this._TimeStampSet == null))
                {
                    this._TimeStampSet = base.CreateObjectSet<TimeStamp>("TimeStampSet");
                }
                return this._TimeStampSet;
            }
        }
        /// <summary>
        /// There are no comments for OptionalFieldSet in the schema.
        /// </summary>
        public ObjectSet<OptionalField> OptionalFieldSet
        {
            get
            {
                if ((this._OptionalFieldSet == null))
                {
                    this._OptionalFieldSet = base.CreateObjectSet<OptionalField>("OptionalFieldSet");
                }
                return this._OptionalFieldSet;
            }
        }
        /// <summary>
        /// Gets an ObjectSet wrapper around the UserBadgeBehaviorSet found in the schema.
        /// </summary>
        public ObjectSet<UserBadgeBehavior> UserBadgeBehaviorSet
        {
            get
            {
                if ((this._UserBadgeBehaviorSet == null))
                {
                    this._UserBadgeBehaviorSet = base.CreateObjectSet<UserBadgeBehavior>("UserBadgeBehaviorSet");
                }
                return this._UserBadgeBehaviorSet;
            }
        }
        /// <summary>
        /// Gets an ObjectSet wrapper around the RoomSynopticNodeSet found in the schema.
        /// </summary>
        public ObjectSet<RoomSynopticNode> RoomSynopticNodeSet
        {
            get
            {
                if ((this._RoomSynopticNodeSet == null))
                {
                    this._RoomSynopticNodeSet = base.CreateObjectSet<RoomSynopticNode>("RoomSynopticNodeSet");
                }
                return this._RoomSynopticNodeSet;
            }
        }
        /// <summary>
        /// Gets an ObjectSet wrapper around the NameplateBitmapSet found in the schema.
        /// </summary>
        public ObjectSet<NameplateBitmap> NameplateBitmapSet
        {
            get
            {
                if ((this._NameplateBitmapSet == null))
                {
                    this._NameplateBitmapSet = base.CreateObjectSet<NameplateBitmap>("NameplateBitmapSet");
                }
                return this._NameplateBitmapSet;
            }
        }
        /// <summary>
        /// There are no comments for AdvancedSpeechTimerTemplateSet in the schema.
        /// </summary>
        public ObjectSet<AdvancedSpeechTimerTemplate> AdvancedSpeechTimerTemplateSet
        {
            get
            {
                if ((this._AdvancedSpeechTimerTemplateSet == null))
                {
                    this._AdvancedSpeechTimerTemplateSet = base.CreateObjectSet<AdvancedSpeechTimerTemplate>("AdvancedSpeechTimerTemplateSet");
                }
                return this._AdvancedSpeechTimerTemplateSet;
            }
        }
        /// <summary>
        /// There are no comments for AdvancedSpeechTimerSettingsSet in the schema.
        /// </summary>
        public ObjectSet<AdvancedSpeechTimerSettings> AdvancedSpeechTimerSettingsSet
        {
            get
            {
                if ((this._AdvancedSpeechTimerSettingsSet == null))
                {
                    this._AdvancedSpeechTimerSettingsSet = base.CreateObjectSet<AdvancedSpeechTimerSettings>("AdvancedSpeechTimerSettingsSet");
                }
                return this._AdvancedSpeechTimerSettingsSet;
            }
        }
        /// <summary>
        /// There are no comments for AgendaSpeechTimerSet in the schema.
        /// </summary>
        public ObjectSet<AgendaSpeechTimer> AgendaSpeechTimerSet
        {
            get
            {
                if ((this._AgendaSpeechTimerSet == null))
                {
                    this._AgendaSpeechTimerSet = base.CreateObjectSet<AgendaSpeechTimer>("AgendaSpeechTimerSet");
                }
                return this._AgendaSpeechTimerSet;
            }
        }
        /// <summary>
        /// There are no comments for FingerprintDataSet in the schema.
        /// </summary>
        public ObjectSet<FingerprintData> FingerprintDataSet
        {
            get
            {
                if ((this._FingerprintDataSet == null))
                {
                    this._FingerprintDataSet = base.CreateObjectSet<FingerprintData>("FingerprintDataSet");
                }
                return this._FingerprintDataSet;
            }
        }
        /// <summary>
        /// There are no comments for CustomButtonSet in the schema.
        /// </summary>
        public ObjectSet<CustomButton> CustomButtonSet
        {
            get
            {
                if ((this._CustomButtonSet == null))
                {
                    this._CustomButtonSet = base.CreateObjectSet<CustomButton>("CustomButtonSet");
                }
                return this._CustomButtonSet;
            }
        }
        /// <summary>
        /// There are no comments for CustomLabelSet in the schema.
        /// </summary>
        public ObjectSet<CustomLabel> CustomLabelSet
        {
            get
            {
                if ((this._CustomLabelSet == null))
                {
                    this._CustomLabelSet = base.CreateObjectSet<CustomLabel>("CustomLabelSet");
                }
                return this._CustomLabelSet;
            }
        }
        /// <summary>
        /// There are no comments for VoteParticipantSet in the schema.
        /// </summary>
        public ObjectSet<VoteParticipant> VoteParticipantSet
        {
            get
            {
                if ((this._VoteParticipantSet == null))
                {
                    this._VoteParticipantSet = base.CreateObjectSet<VoteParticipant>("VoteParticipantSet");
                }
                return this._VoteParticipantSet;
            }
        }
        /// <summary>
        /// There are no comments for MeetingSeatDetailSet in the schema.
        /// </summary>
        public ObjectSet<MeetingSeatDetail> MeetingSeatDetailSet
        {
            get
            {
                if ((this._MeetingSeatDetailSet == null))
                {
                    this._MeetingSeatDetailSet = base.CreateObjectSet<MeetingSeatDetail>("MeetingSeatDetailSet");
                }
                return this._MeetingSeatDetailSet;
            }
        }
        /// <summary>
        /// There are no comments for DelegateLoginBehaviorSet in the schema.
        /// </summary>
        public ObjectSet<DelegateLoginBehavior> DelegateLoginBehaviorSet
        {
            get
            {
                if ((this._DelegateLoginBehaviorSet == null))
                {
                    this._DelegateLoginBehaviorSet = base.CreateObjectSet<DelegateLoginBehavior>("DelegateLoginBehaviorSet");
                }
                return this._DelegateLoginBehaviorSet;
            }
        }
        /// <summary>
        /// There are no comments for DelegateLogoutBehaviorSet in the schema.
        /// </summary>
        public ObjectSet<DelegateLogoutBehavior> DelegateLogoutBehaviorSet
        {
            get
            {
                if ((this._DelegateLogoutBehaviorSet == null))
                {
                    this._DelegateLogoutBehaviorSet = base.CreateObjectSet<DelegateLogoutBehavior>("DelegateLogoutBehaviorSet");
                }
                return this._DelegateLogoutBehaviorSet;
            }
        }
        /// <summary>
        /// There are no comments for AgendaItemSessionSet in the schema.
        /// </summary>
        public ObjectSet<AgendaItemSession> AgendaItemSessionSet
        {
            get
            {
                if ((this._AgendaItemSessionSet == null))
                {
                    this._AgendaItemSessionSet = base.CreateObjectSet<AgendaItemSession>("AgendaItemSessionSet");
                }
                return this._AgendaItemSessionSet;
            }
        }
        /// <summary>
        /// There are no comments for MicrophoneRequestSet in the schema.
        /// </summary>
        public ObjectSet<MicrophoneRequest> MicrophoneRequestSet
        {
            get
            {
                if ((this._MicrophoneRequestSet == null))
                {
                    this._MicrophoneRequestSet = base.CreateObjectSet<MicrophoneRequest>("MicrophoneRequestSet");
                }
                return this._MicrophoneRequestSet;
            }
        }
        /// <summary>
        /// There are no comments for MicrophoneSpeakBehaviorSet in the schema.
        /// </summary>
        public ObjectSet<MicrophoneSpeakBehavior> MicrophoneSpeakBehaviorSet
        {
            get
            {
                if ((this._MicrophoneSpeakBehaviorSet == null))
                {
                    this._MicrophoneSpeakBehaviorSet = base.CreateObjectSet<MicrophoneSpeakBehavior>("MicrophoneSpeakBehaviorSet");
                }
                return this._MicrophoneSpeakBehaviorSet;
            }
        }
        /// <summary>
        /// There are no comments for QuorumResultSet in the schema.
        /// </summary>
        public ObjectSet<QuorumResult> QuorumResultSet
        {
            get
            {
                if ((this._QuorumResultSet == null))
                {
                    this._QuorumResultSet = base.CreateObjectSet<QuorumResult>("QuorumResultSet");
                }
                return this._QuorumResultSet;
            }
        }
        #endregion
        #region AddTo Methods
        /// <summary>
        /// Deprecated Method for adding a new object to the RoomSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToRoomSet(Room room)
        {
            // The string must match the entity set name in the model. The object is tracked as
            // Added and inserted on the next SaveChanges. The same applies to every AddTo method
            // below.
            base.AddObject("RoomSet", room);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the MeetingSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToMeetingSet(Meeting meeting)
        {
            base.AddObject("MeetingSet", meeting);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the LanguageSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToLanguageSet(Language language)
        {
            base.AddObject("LanguageSet", language);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the AgendaSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToAgendaSet(Agenda agenda)
        {
            base.AddObject("AgendaSet", agenda);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the AgendaItemSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToAgendaItemSet(AgendaItem agendaItem)
        {
            base.AddObject("AgendaItemSet", agendaItem);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the VotingOptionSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToVotingOptionSet(VotingOption votingOption)
        {
            base.AddObject("VotingOptionSet", votingOption);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the UserSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToUserSet(User user)
        {
            base.AddObject("UserSet", user);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the MeetingUserSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToMeetingUserSet(MeetingUser meetingUser)
        {
            base.AddObject("MeetingUserSet", meetingUser);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the DatabaseInfoSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToDatabaseInfoSet(DatabaseInfo databaseInfo)
        {
            base.AddObject("DatabaseInfoSet", databaseInfo);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the RoomNodeSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToRoomNodeSet(RoomNode roomNode)
        {
            base.AddObject("RoomNodeSet", roomNode);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the RoomSynopticSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToRoomSynopticSet(RoomSynoptic roomSynoptic)
        {
            base.AddObject("RoomSynopticSet", roomSynoptic);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the MeetingRoomSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToMeetingRoomSet(MeetingRoom meetingRoom)
        {
            base.AddObject("MeetingRoomSet", meetingRoom);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the UnitSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToUnitSet(Unit unit)
        {
            base.AddObject("UnitSet", unit);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the BinaryDataSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToBinaryDataSet(BinaryData binaryData)
        {
            base.AddObject("BinaryDataSet", binaryData);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the GroupSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToGroupSet(Group group)
        {
            base.AddObject("GroupSet", group);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the CustomUserFieldSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToCustomUserFieldSet(CustomUserField customUserField)
        {
            base.AddObject("CustomUserFieldSet", customUserField);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the ConferenceSettingsSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToConferenceSettingsSet(ConferenceSettings conferenceSettings)
        {
            base.AddObject("ConferenceSettingsSet", conferenceSettings);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the SpeechTimeSettingsSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToSpeechTimeSettingsSet(SpeechTimeSettings speechTimeSettings)
        {
            base.AddObject("SpeechTimeSettingsSet", speechTimeSettings);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the MeetingGroupSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToMeetingGroupSet(MeetingGroup meetingGroup)
        {
            base.AddObject("MeetingGroupSet", meetingGroup);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the VotingTemplateSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToVotingTemplateSet(VotingTemplate votingTemplate)
        {
            base.AddObject("VotingTemplateSet", votingTemplate);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the AuthoritySet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToAuthoritySet(Authority authority)
        {
            base.AddObject("AuthoritySet", authority);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the VotingDetailSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToVotingDetailSet(VotingDetail votingDetail)
        {
            base.AddObject("VotingDetailSet", votingDetail);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the VotingAgendaItemResultSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToVotingAgendaItemResultSet(VotingAgendaItemResult votingAgendaItemResult)
        {
            base.AddObject("VotingAgendaItemResultSet", votingAgendaItemResult);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the DatabaseOptionsSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToDatabaseOptionsSet(DatabaseOptions databaseOptions)
        {
            base.AddObject("DatabaseOptionsSet", databaseOptions);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the VotingWeightSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToVotingWeightSet(VotingWeight votingWeight)
        {
            base.AddObject("VotingWeightSet", votingWeight);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the VotingOptionVoteDetailSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToVotingOptionVoteDetailSet(VotingOptionVoteDetail votingOptionVoteDetail)
        {
            base.AddObject("VotingOptionVoteDetailSet", votingOptionVoteDetail);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the AuthorityAssignedSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToAuthorityAssignedSet(AuthorityAssigned authorityAssigned)
        {
            base.AddObject("AuthorityAssignedSet", authorityAssigned);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the ConferenceServiceSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToConferenceServiceSet(ConferenceService conferenceService)
        {
            base.AddObject("ConferenceServiceSet", conferenceService);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the DocumentSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToDocumentSet(Document document)
        {
            base.AddObject("DocumentSet", document);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the TimeStampSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToTimeStampSet(TimeStamp timeStamp)
        {
            base.AddObject("TimeStampSet", timeStamp);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the OptionalFieldSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToOptionalFieldSet(OptionalField optionalField)
        {
            base.AddObject("OptionalFieldSet", optionalField);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the UserBadgeBehaviorSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToUserBadgeBehaviorSet(UserBadgeBehavior userBadgeBehavior)
        {
            base.AddObject("UserBadgeBehaviorSet", userBadgeBehavior);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the RoomSynopticNodeSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToRoomSynopticNodeSet(RoomSynopticNode roomSynopticNode)
        {
            base.AddObject("RoomSynopticNodeSet", roomSynopticNode);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the NameplateBitmapSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToNameplateBitmapSet(NameplateBitmap nameplateBitmap)
        {
            base.AddObject("NameplateBitmapSet", nameplateBitmap);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the AdvancedSpeechTimerTemplateSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToAdvancedSpeechTimerTemplateSet(AdvancedSpeechTimerTemplate advancedSpeechTimerTemplate)
        {
            base.AddObject("AdvancedSpeechTimerTemplateSet", advancedSpeechTimerTemplate);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the AdvancedSpeechTimerSettingsSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToAdvancedSpeechTimerSettingsSet(AdvancedSpeechTimerSettings advancedSpeechTimerSettings)
        {
            base.AddObject("AdvancedSpeechTimerSettingsSet", advancedSpeechTimerSettings);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the AgendaSpeechTimerSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToAgendaSpeechTimerSet(AgendaSpeechTimer agendaSpeechTimer)
        {
            base.AddObject("AgendaSpeechTimerSet", agendaSpeechTimer);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the FingerprintDataSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToFingerprintDataSet(FingerprintData fingerprintData)
        {
            base.AddObject("FingerprintDataSet", fingerprintData);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the CustomButtonSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToCustomButtonSet(CustomButton customButton)
        {
            base.AddObject("CustomButtonSet", customButton);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the CustomLabelSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToCustomLabelSet(CustomLabel customLabel)
        {
            base.AddObject("CustomLabelSet", customLabel);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the VoteParticipantSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToVoteParticipantSet(VoteParticipant voteParticipant)
        {
            base.AddObject("VoteParticipantSet", voteParticipant);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the MeetingSeatDetailSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToMeetingSeatDetailSet(MeetingSeatDetail meetingSeatDetail)
        {
            base.AddObject("MeetingSeatDetailSet", meetingSeatDetail);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the DelegateLoginBehaviorSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToDelegateLoginBehaviorSet(DelegateLoginBehavior delegateLoginBehavior)
        {
            base.AddObject("DelegateLoginBehaviorSet", delegateLoginBehavior);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the DelegateLogoutBehaviorSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToDelegateLogoutBehaviorSet(DelegateLogoutBehavior delegateLogoutBehavior)
        {
            base.AddObject("DelegateLogoutBehaviorSet", delegateLogoutBehavior);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the AgendaItemSessionSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToAgendaItemSessionSet(AgendaItemSession agendaItemSession)
        {
            base.AddObject("AgendaItemSessionSet", agendaItemSession);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the MicrophoneRequestSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToMicrophoneRequestSet(MicrophoneRequest microphoneRequest)
        {
            base.AddObject("MicrophoneRequestSet", microphoneRequest);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the MicrophoneSpeakBehaviorSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToMicrophoneSpeakBehaviorSet(MicrophoneSpeakBehavior microphoneSpeakBehavior)
        {
            base.AddObject("MicrophoneSpeakBehaviorSet", microphoneSpeakBehavior);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the QuorumResultSet EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToQuorumResultSet(QuorumResult quorumResult)
        {
            base.AddObject("QuorumResultSet", quorumResult);
        }
        #endregion

        /// <summary>
        /// Attaches all updates to an AddedOrDetached object.
        /// </summary>
        /// <param name="objectDetached">Object to attach</param>
        public void AttachUpdated(System.Data.Objects.DataClasses.EntityObject objectDetached)
        {
            // Only a detached entity is merged. An entity that is already tracked, in any state,
            // is left as it is with no error.
            if(objectDetached.EntityState == System.Data.EntityState.Detached)
            {
                object currentEntityInDB = null;
                // TryGetObjectByKey looks in the context first and queries the store only when the
                // key is not tracked. When neither has the key, ObjectNotFoundException is thrown
                // below, so a detached entity that was never saved cannot be merged this way.
                if(this.TryGetObjectByKey(objectDetached.EntityKey, out currentEntityInDB))
                {
                    // This copies the scalar values of the detached object onto the tracked copy,
                    // which marks the changed properties as Modified. The detached object itself
                    // stays detached.
                    this.ApplyCurrentValues(objectDetached.EntityKey.EntitySetName, objectDetached);
                    // The scalar copy above does not move foreign keys, so single-valued
                    // references are copied separately. The detached object must carry an
                    // EntityKey, because its EntitySetName is read above.
                    this.ApplyReferencePropertyChanges(objectDetached, (System.Data.Objects.DataClasses.IEntityWithRelationships)currentEntityInDB);
                }
                else
                {
                    throw new System.Data.ObjectNotFoundException();
                }
            }
        }

        /// <summary>
        /// This copies the target EntityKey of every single-valued reference from newEntity onto
        /// oldEntity. Collection ends are skipped, so added or removed children in a collection are
        /// not merged.
        /// </summary>
        void ApplyReferencePropertyChanges(System.Data.Objects.DataClasses.IEntityWithRelationships newEntity, System.Data.Objects.DataClasses.IEntityWithRelationships oldEntity)
        {
            foreach(System.Data.Objects.DataClasses.IRelatedEnd relatedEnd in oldEntity.RelationshipManager.GetAllRelatedEnds())
            {
                System.Data.Objects.DataClasses.EntityReference oldEntityReference = relatedEnd as System.Data.Objects.DataClasses.EntityReference;
                if(oldEntityReference != null)
                {
                    // The same relationship and role are looked up on the new entity. The result
                    // is used without a null check, so both entities are expected to expose the
                    // same reference ends.
                    System.Data.Objects.DataClasses.EntityReference newEntityReference = newEntity.RelationshipManager.GetRelatedEnd(oldEntityReference.RelationshipName, oldEntityReference.TargetRoleName) as System.Data.Objects.DataClasses.EntityReference;
                    // Setting only the key is enough to repoint the relationship on save, and the
                    // related entity does not need to be loaded. A null key on the new side clears
                    // the reference.
                    oldEntityReference.EntityKey = newEntityReference.EntityKey;
                }
            }
        }

        /// <summary>
        /// Since the base class doesn't was the entity state of the organization, this method will allow you to update the status without changing the value.
        /// This is helpfull when using the DataGrid component to fill in the entity.
        /// </summary>
        /// <typeparam name="T">Entity.</typeparam>
        /// <param name="entity">Instance of the entity.</param>
        public void SetAllModified<T>(T entity) where T : System.Data.Objects.DataClasses.IEntityWithKey
        {
            // GetObjectStateEntry throws when the entity is not tracked by this context, so the
            // entity must be attached first.
            System.Data.Objects.ObjectStateEntry objectState = this.ObjectStateManager.GetObjectStateEntry(entity.EntityKey);
            // Each field of the current record is marked Modified, so SaveChanges writes every
            // column even if the value did not change. This matters when values were set in a way
            // the tracker did not notice.
            foreach(var propertyName in (from np in objectState.CurrentValues.DataRecordInfo.FieldMetadata
                                         select np.FieldType.Name))
            {
                objectState.SetModifiedProperty(propertyName);
            }
        }

        IEnumerable<System.Data.Objects.DataClasses.IEntityWithKey> GetEntitiesInMemory()
        {
            // Only Unchanged and Modified entries are returned. Added, Deleted and Detached
            // entities are left out, and so are relationship entries, which carry no entity
            // object.
            return from e in this.ObjectStateManager.GetObjectStateEntries(System.Data.EntityState.Unchanged | System.Data.EntityState.Modified)
                   where (e.IsRelationship == false && e.Entity != null)
                   select (System.Data.Objects.DataClasses.IEntityWithKey)e.Entity;
        }

        /// <summary>
        /// Set all entities in the datacontext to EntityState.Added.
        /// </summary>
        public void SetAllEntitiesInContextAsAdded()
        {
            // Each tracked entity is switched to Added, so the next SaveChanges inserts all of
            // them as new rows instead of updating. Entities that are already Added or Deleted are
            // not touched.
            foreach(System.Data.Objects.DataClasses.IEntityWithKey thisEntity in this.GetEntitiesInMemory())
            {
                this.ObjectStateManager.ChangeObjectState(thisEntity, System.Data.EntityState.Added);
            }
        }

        /// <summary>
        /// Sets the state of the entity for saving the context
        /// </summary>
        /// <param name="entity">Entity to change the state</param>
        public void UpdateEntityState(ICoCoSEntityState entity)
        {
            // This uses the edit state that the entity carries itself.
            this.UpdateEntityState(entity, entity.CoCoSEditState);
        }

        /// <summary>
        /// Sets the state of the entity for saving the context
        /// </summary>
        /// <param name="entity">Entity to change the state</param>
        public void UpdateEntityState(ICoCoSEntityState entity, ObjectState state)
        {
            // A null entity is ignored. The entity must already be tracked, or ChangeObjectState
            // throws.
            if(entity != null)
                this.ObjectStateManager.ChangeObjectState(entity, StateHelpers.GetEquivalentEntityState(state));
        }

        /// <summary>
        /// Sets the state of every entity in the collection for saving the context
        /// </summary>
        /// <param name="entities">Entity collection to change the state</param>
        public void UpdateEntityState<T>(EntityCollection<T> entities) where T : EntityObject
        {
            // A null collection is a no-op. An empty one also does nothing.
            if(entities == null)
                return;

            foreach(T entityObject in entities)
            {
                // Every element must implement ICoCoSEntityState, or this cast throws
                // InvalidCastException partway through. Elements processed before the failure keep
                // their new state.
                ICoCoSEntityState entity = (ICoCoSEntityState)entityObject;
                this.UpdateEntityState(entity);
            }
        }

        /// <summary>
        /// This works like the overload above, but it forces one state on every element instead of
        /// using each element's own edit state.
        /// </summary>
        public void UpdateEntityState<T>(EntityCollection<T> entities, ObjectState state) where T : EntityObject
        {
            if(entities == null)
                return;

            foreach(T entityObject in entities)
            {
                // The same cast rule as above applies: a non-ICoCoSEntityState element throws.
                ICoCoSEntityState entity = (ICoCoSEntityState)entityObject;
                this.UpdateEntityState(entity, state);
            }
        }

        /// <summary>
        /// Attaches all objects for a datacontext
        /// </summary>
        /// <param name="entities">The collection to sttach</param>
        public void AttachAll<T>(EntityCollection<T> entities) where T : EntityObject
        {
            // A null collection is a no-op.
            if(entities == null)
                return;

            foreach(T entityObject in entities)
            {
                EntityObject entity = entityObject;
                // Attach needs each entity to have an EntityKey. It throws when an entity with the
                // same key is already tracked, and it also throws when the entity is attached to
                // another context.
                this.Attach(entity);
            }
        }

        #region private sql
        /// <summary>
        /// Executes SQL commands that should happen with ALTER DATABASE.
        /// </summary>
        /// <param name="sql"></param>
        void ExecutePrivateSql(string sql)
        {
            // This connects to the server without naming the database. CREATE DATABASE and DROP
            // DATABASE cannot run while connected to the database they act on.
            EntityConnection ecn = (EntityConnection)this.Connection;
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = ecn.StoreConnection.ConnectionString;
            // When the store connection string has no Initial Catalog key, Remove does nothing and
            // the login's default database is used.
            builder.Remove("Initial Catalog");

            System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection(builder.ConnectionString);
            // The connection is new, so it always starts Closed and is always opened here and
            // closed in finally.
            var oldState = cn.State;
            try
            {
                if(oldState != ConnectionState.Open)
                    cn.Open();

                using(DbCommand cmd = cn.CreateCommand())
                {
                    // GO is a batch separator for client tools and is not valid T-SQL, so it is
                    // stripped. Only an uppercase "GO" followed by CRLF is matched. The remaining
                    // text runs as one batch.
                    cmd.CommandText = sql.Replace("GO\r\n", "");
                    // The timeout is 300 seconds, which is 5 minutes. Creating or dropping a
                    // database can take longer than the default command timeout.
                    cmd.CommandTimeout = 300;
                    cmd.ExecuteNonQuery();
                }
            }
            catch(Exception x)
            {
                // Failures are only logged. Callers of DropDatabase and CreateDatabase get no
                // error and cannot tell whether the statement ran.
                logger.Error(x, "CoCoSEntities.ExecutePrivateSql: " + x.Message);
            }
            finally
            {
                if(oldState != ConnectionState.Open)
                    cn.Close();
            }
        }

        static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// When auto-create database setting is on, this methods will drop the current database.
        /// </summary>
        public void DropDatabase()
        {
            // SINGLE_USER WITH ROLLBACK IMMEDIATE disconnects every other session and rolls back
            // their open transactions. DROP DATABASE fails while other connections are open, so
            // this step must come first.
            ExecutePrivateSql("ALTER DATABASE Dalvator_CoCoS \r\n" +
                              "      SET SINGLE_USER\r\n" +
                              "      WITH ROLLBACK IMMEDIATE");

            // USE MASTER moves this session off the target database before the drop.
            ExecutePrivateSql("USE MASTER\r\n" +
                              "      DROP DATABASE Dalvator_CoCoS");
            // Pooled connections may still point at the dropped database. Clearing the pools stops
            // later opens from reusing them.
            System.Data.SqlClient.SqlConnection.ClearAllPools();
        }

        /// <summary>
        /// Create the database. Used if autodatabasecreation is selected.
        /// </summary>
        public void CreateDatabase()
        {
            // The database name is fixed in the SQL, not taken from the connection string. If the
            // connection string names a different catalog, the context will not use the created
            // database.
            ExecutePrivateSql("CREATE DATABASE Dalvator_CoCoS");
        }

        /// <summary>
        /// Executes a Sql Script form a resource stream
        /// </summary>
        /// <param name="resource">The TARGET_PATH.Resource.Key to the embeded resource</param>
        /// <returns>Success</returns>
        public bool ExecuteSqlScriptFromResource(string resource)
        {
            // Get the assembly from which to read.
            System.IO.Stream file = null;

            // The resource name must be the full manifest name, namespace included, and it is case
            // sensitive. GetManifestResourceStream returns null for an unknown name rather than
            // throwing.
            logger.Info("Executing SQL Script from Resource " + resource);
            try
            {
                // Resources are read from the assembly that defines the runtime type of this
                // context.
                file = System.Reflection.Assembly.GetAssembly(this.GetType()).GetManifestResourceStream(resource);
            }
            catch(Exception x)
            {
                logger.Error(x, "Error accessing resources!");
            }

            // A missing resource, or a failure while accessing it, falls through and returns
            // false.
            if(file != null)
            {
                try
                {
                    string sql = null;
                    using(StreamReader reader = new StreamReader(file))
                    {
                        sql = reader.ReadToEnd();
                    }

                    if(sql != null)
                        return ExecuteSql(sql);
                }
                catch(Exception x)
                {
                    logger.Error(x, "Error executing SQL");
                    // Errors while reading the stream are rethrown after logging. SQL errors never
                    // reach this point, because ExecuteSql catches them.
                    throw;
                }
                finally
                {
                    // The StreamReader has already disposed the stream. Disposing it again is
                    // harmless and covers the case where the reader constructor throws.
                    file.Dispose();
                }
            }

            return false;
        }

        /// <summary>
        /// Executes a Sql Script form a resource stream
        /// </summary>
        /// <param name="resource">The TARGET_PATH.Resource.Key to the embeded resource</param>
        public void ExecuteSqlScriptOneByOneFromResource(String resource)
        {
            // Get the assembly from which to read.
            System.IO.Stream file = null;

            logger.Info("Executing SQL Script 1-by-1 from Resource " + resource);
            try
            {
                file = System.Reflection.Assembly.GetAssembly(this.GetType()).GetManifestResourceStream(resource);
            }
            catch(Exception x)
            {
                logger.Error(x, "Error accessing resources!");
                // Unlike the single-batch version, this also shows a WPF message box, so it blocks
                // until a user dismisses it. A missing resource, where the stream is null, shows
                // nothing.
                System.Windows.MessageBox.Show("Error accessing resources!");
            }

            if(file != null)
            {
                try
                {
                    string sql = null;
                    using(StreamReader reader = new StreamReader(file))
                    {
                        sql = reader.ReadToEnd();
                    }

                    if(sql != null)
                    {
                        // Each GO-separated batch runs on its own connection. For example,
                        // "A\r\nGO\r\nB\r\nGO\r\n" gives the two batches "A\r\n" and "B\r\n", and
                        // empty pieces are dropped. A batch that fails is logged and skipped, and
                        // later batches still run. Nothing reports the failure to the caller.
                        foreach(var oneSql in sql.Split(new String[] { "GO\r\n" }, StringSplitOptions.RemoveEmptyEntries))
                            ExecuteSql(oneSql);
                    }

                }
                catch(Exception)
                {
                    // Read errors are passed on unchanged. Nothing is logged here.
                    throw;
                }
                finally
                {
                    file.Dispose();
                }
            }
        }

        /// <summary>
        /// Executes a Sql Script from a file
        /// </summary>
        /// <param name="path">File path</param>
        public void ExecuteSqlScript(String path)
        {
            // The FileInfo constructor never returns null, so the check below always passes. A
            // missing file makes OpenText throw FileNotFoundException.
            FileInfo file = new FileInfo(path);

            if(file != null)
                this.ExecuteSql(file.OpenText().ReadToEnd());
        }

        /// <summary>
        /// Executes a Sql Script file, separated by go
        /// </summary>
        /// <param name="path">File path</param>
        public void ExecuteSqlScriptOneByOne(String path)
        {
            FileInfo file = new FileInfo(path);

            if(file != null)
            {
                // The file is split on "GO\r\n" in the same way as the resource version. Batches
                // run one by one and keep going after a failure, whose result is discarded.
                foreach(var oneSql in file.OpenText().ReadToEnd().Split(new String[] { "GO\r\n" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    ExecuteSql(oneSql);
                }
            }
        }

        /// <summary>
        /// Executes A SQL string
        /// </summary>
        /// <param name="sql">The query to execute</param>
        public bool ExecuteSql(String sql)
        {
            bool success = false;
            // A separate SqlConnection is opened with the same store connection string. The
            // command therefore does not take part in any transaction on the context's own
            // connection.
            System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection(((EntityConnection)this.Connection).StoreConnection.ConnectionString);
            var oldState = cn.State;
            try
            {
                if(oldState != ConnectionState.Open)
                    cn.Open();

                using(DbCommand cmd = cn.CreateCommand())
                {
                    // GO lines are stripped for the reason given in ExecutePrivateSql. Text that
                    // has already been split on GO passes through unchanged.
                    cmd.CommandText = sql.Replace("GO\r\n", "");
                    cmd.CommandTimeout = 300;
                    cmd.ExecuteNonQuery();
                }

                // This is reached only when ExecuteNonQuery did not throw.
                success = true;
            }
            catch(Exception x)
            {
                // Errors are logged and swallowed, so false is the only signal of failure.
                logger.Error(x, "CoCoSEntities.ExecuteSql: " + x.Message);
            }
            finally
            {
                if(oldState != ConnectionState.Open)
                    cn.Close();
            }

            return success;
        }

        /// <summary>
        /// Tries to get the server permissions
        /// </summary>
        /// <returns></returns>
        public string[] GetPermissions()
        {
            // This connects without the catalog, like ExecutePrivateSql, so it works even when the
            // conference database does not exist yet.
            EntityConnection ecn = (EntityConnection)this.Connection;
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = ecn.StoreConnection.ConnectionString;
            builder.Remove("Initial Catalog");

            System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection(builder.ConnectionString);
            var oldState = cn.State;
            try
            {
                if(oldState != ConnectionState.Open)
                    cn.Open();

                using(DbCommand cmd = cn.CreateCommand())
                {
                    // fn_my_permissions with the SERVER scope lists the permissions of the current
                    // login at server level, one row per permission.
                    cmd.CommandText = "SELECT * FROM fn_my_permissions(NULL, 'SERVER')";
                    DbDataReader reader = cmd.ExecuteReader();

                    List<string> perms = new List<string>();

                    if(reader.HasRows)
                    {
                        var rEnum = reader.GetEnumerator();
                        while(rEnum.MoveNext())
                        {
                            DbDataRecord record = (DbDataRecord)rEnum.Current;
                            // The function returns entity_name, subentity_name and
                            // permission_name, in that order. Index 2 is therefore the permission
                            // name, for example "CREATE ANY DATABASE".
                            object[] vals = new object[3];
                            record.GetValues(vals);
                            perms.Add(vals[2].ToString());
                        }
                        // When the query returns no rows, or when it fails, the method returns an
                        // empty array rather than null.
                        return perms.ToArray();
                    }
                }


            }
            catch(Exception x)
            {
                // Errors, such as a refused login, are logged and produce the empty array below.
                logger.Error(x, x.Message);
            }
            finally
            {
                if(oldState != ConnectionState.Open)
                    cn.Close();
            }

            return new String[0];
        }
        #endregion
        #region other

        /// <summary>
        /// This maps the application's edit state to the Entity Framework state used by
        /// ChangeObjectState.
        /// </summary>
        public static class StateHelpers
        {
            public static EntityState GetEquivalentEntityState(ObjectState state)
            {
                // Any state without a case below maps to Unchanged, so SaveChanges writes nothing
                // for it.
                EntityState entityState = EntityState.Unchanged;

                switch(state)
                {
                    case ObjectState.Added:
                        entityState = EntityState.Added;
                        break;
                    case ObjectState.Modified:
                        entityState = EntityState.Modified;
                        break;
                    case ObjectState.Deleted:
                        entityState = EntityState.Deleted;
                        break;
                }

                return entityState;

            }

        }

        #endregion
    }
}
