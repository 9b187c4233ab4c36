-- Schema of the CoCoS database (Dalvator_CoCoS) for SQLite: the tables that CoCoSModel.SQLite.ssdl maps.
-- TimeSpan columns hold ticks.
CREATE TABLE [RoomSet] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Name] nvarchar NOT NULL,
    [Description] nvarchar,
    [Number] nvarchar,
    [LocationDescription] nvarchar,
    [State] nvarchar,
    [Settings] nvarchar,
    [Crudstamps] nvarchar,
    [Settings_CPU] nvarchar,
    [AccessPoints] nvarchar,
    [ServerGUID] uniqueidentifier,
    [UserName] nvarchar,
    [Password] nvarchar,
    [CustomerCode] nvarchar,
    [DefaultBadgeWriter] int,
    [DelegateShowSpeakerList] bit NOT NULL,
    [DelegateShowRequestList] bit NOT NULL,
    [DelegateShowReplyList] bit NOT NULL,
    [ChairpersonShowSpeakerList] bit NOT NULL,
    [ChairpersonShowRequestList] bit NOT NULL,
    [ChairpersonShowReplyList] bit NOT NULL,
    [DefaultNameplate_Id] int
);
CREATE TABLE [MeetingSet] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Title] nvarchar NOT NULL,
    [Description] nvarchar,
    [Start] datetime,
    [End] datetime,
    [State] nvarchar NOT NULL,
    [IsTemporary] bit,
    [IsTemplateMeeting] bit NOT NULL,
    [DefaultLanguageId] int NOT NULL,
    [MeetingTime] bigint,
    [WantedMeetingTime] bigint,
    [TCastCode] nvarchar,
    [IsTCasted] bit,
    [TcastProfileIndex] smallint,
    [IsTitleEditable] bit,
    [AgendaItemEditOption] int,
    [IsPrint] bit,
    [VoteMaster] nvarchar,
    [IsVoteMasterUsed] bit,
    [ShowSeatNames] bit,
    [ShowDelegateNames] bit,
    [ShowGroupNames] bit,
    [MeetingAuthenticationMod] int,
    [MeetingAuthenticationType] int,
    [IsAutostartTemplateMeeting] bit NOT NULL,
    [NameplateEnabled] bit NOT NULL,
    [FrontBitmap] int NOT NULL,
    [BackBitmap] int NOT NULL,
    [Nameplate_Layout] nvarchar,
    [CoconAuthenticationMode] int NOT NULL,
    [LoginAuthenticationType] int NOT NULL,
    [UseInstantAdvancedSpeechTimer] bit,
    [IsParticipantMandatory] bit NOT NULL,
    [ConferenceSettings_Id] int,
    [IndividualSpeechTimeSettings_Id] int,
    [MeetingSpeechTimeSettings_Id] int,
    [GroupSpeechTimeSettings_Id] int,
    [AgendaItemSpeechTimeSettings_Id] int,
    [VotingAgendaTimeSettings_Id] int
);
CREATE TABLE [LanguageSet] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Name] nvarchar NOT NULL,
    [Description] nvarchar,
    [IsDefaultLanguage] bit NOT NULL,
    [ISO] nvarchar,
    [IconData_Id] int
);
CREATE TABLE [AgendaSet] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Title] nvarchar NOT NULL,
    [Description] nvarchar,
    [DateCreated] datetime NOT NULL,
    [DateLastModified] datetime NOT NULL,
    [State] nvarchar NOT NULL,
    [Reference] nvarchar,
    [Meeting_Id] int NOT NULL
);
CREATE TABLE [AgendaItemSet] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Title] nvarchar NOT NULL,
    [Description] nvarchar NOT NULL,
    [State] nvarchar NOT NULL,
    [Sequence] decimal NOT NULL,
    [Type] nvarchar,
    [ParentId] int,
    [AgendaId] int NOT NULL,
    [SequenceString] nvarchar,
    [IsExpanded] bit NOT NULL,
    [Reference] nvarchar,
    [IsShowReference] bit,
    [AdvancedSpeechTimerTemplateId] uniqueidentifier,
    [AdvancedSpeechTimerTemplateName] nvarchar,
    [UseParentAdvancedSpeechTimer] bit,
    [AgendaItemSpeechTimeSettings_Id] int
);
CREATE TABLE [VotingOptionSet] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Name] nvarchar NOT NULL,
    [Description] nvarchar NOT NULL,
    [OptionChoice] int,
    [IsAbstain] bit,
    [Index] int NOT NULL,
    [LedColor] nvarchar NOT NULL,
    [MajorityAchievedDetail] nvarchar NOT NULL
);
CREATE TABLE [UserSet] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [PicturePath] nvarchar,
    [Name] nvarchar NOT NULL,
    [FirstName] nvarchar NOT NULL,
    [DateCreated] datetime,
    [DateLastModified] datetime,
    [Street] nvarchar,
    [StreetNumber] int,
    [PostCode] nvarchar,
    [City] nvarchar,
    [Country] nvarchar,
    [BadgeNumber] nvarchar,
    [Title] nvarchar,
    [BadgeValidFrom] datetime,
    [BadgeValidUntil] datetime,
    [IsTemporary] bit NOT NULL,
    [UserId] uniqueidentifier NOT NULL,
    [ActiveFrom] datetime NOT NULL,
    [ActiveUntil] datetime,
    [BirthDate] datetime,
    [District] nvarchar,
    [Biography] nvarchar,
    [VotingWeight] float,
    [HaveVotingRight] bit,
    [VotingRightByGroup] bit,
    [UserName] nvarchar,
    [Password] nvarchar,
    [Email] nvarchar,
    [PhoneNumber] nvarchar,
    [Profile] int,
    [PinId] nvarchar NOT NULL,
    [NumericKeypadData] nvarchar,
    [MiddleName] nvarchar,
    [BackupBadgeNumber] nvarchar,
    [AuthorityBadgeNumber] nvarchar NOT NULL,
    [DefaultNameplateLayout] nvarchar NOT NULL,
    [PictureData_Id] int
);
CREATE TABLE [MeetingUserSet] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [UserId] int NOT NULL,
    [UserProfileId] int,
    [MeetingId] int NOT NULL,
    [SeatId] uniqueidentifier,
    [IsScheduled] bit,
    [Nameplate_Layout] nvarchar,
    [TotalSpeechTimeUsed] bigint,
    [IndividualSpeechTimeSettings_Id] int
);
CREATE TABLE [DatabaseInfoSet] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Version] nvarchar,
    [VersionInfo] nvarchar
);
CREATE TABLE [RoomNodeSet] (
    [Id] uniqueidentifier NOT NULL,
    [Name] nvarchar,
    [Description] nvarchar,
    [Type] nvarchar,
    [IsIntercom] bit NOT NULL,
    PRIMARY KEY ([Id])
);
CREATE TABLE [RoomSynopticSet] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [RoomId] int NOT NULL,
    [BackgroundColor] nvarchar,
    [BackgroundImagePath] nvarchar,
    [BackgroundImageOffsetX] float NOT NULL,
    [BackgroundImageOffsetY] float NOT NULL,
    [BackgroundImageSizeX] float NOT NULL,
    [BackgroundImageSizeY] float NOT NULL,
    [SynopticSizeX] float,
    [SynopticSizeY] float,
    [Name] nvarchar,
    [Description] nvarchar,
    [IsMasterSynoptic] bit NOT NULL,
    [BackgroundImageData_Id] int
);
CREATE TABLE [MeetingRoomSet] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [IsMasterRoom] bit NOT NULL,
    [SynopticOffsetX] float NOT NULL,
    [SynopticOffsetY] float NOT NULL,
    [DefaultSynopticId] int,
    [RoomId] int NOT NULL,
    [Meeting_Id] int NOT NULL
);
CREATE TABLE [UnitSet] (
    [Id] uniqueidentifier NOT NULL,
    [RoomId] int NOT NULL,
    [UnitFamilyInfo] nvarchar NOT NULL,
    [UnitTypeInfo] nvarchar NOT NULL,
    [SerialNumber] nvarchar NOT NULL,
    [VersionInfo] nvarchar,
    [WirelessCapability] bit NOT NULL,
    [SystemMetadata] nvarchar,
    [SystemUnitType] nvarchar NOT NULL,
    [SystemUnitId] int NOT NULL,
    [UnitCapabilitiesInfo] nvarchar,
    [InitializationOrder] int NOT NULL,
    PRIMARY KEY ([Id])
);
CREATE TABLE [BinaryDataSet] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Data] blob NOT NULL,
    [Type] nvarchar
);
CREATE TABLE [GroupSet] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Color] nvarchar,
    [Name] nvarchar NOT NULL,
    [ActiveFrom] datetime NOT NULL,
    [ActiveUntil] datetime,
    [VotingRight] bit,
    [VotingWeight] float
);
CREATE TABLE [CustomUserFieldSet] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [DefaultName] nvarchar,
    [Value] nvarchar,
    [User_Id] int
);
CREATE TABLE [ConferenceSettingsSet] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Mode] nvarchar,
    [NumberOfSpeakers] int,
    [AllowCancelRequest] bit,
    [AllowOverride] bit,
    [ActivationType] int,
    [AllowSwitchOffMic] bit NOT NULL,
    [EnabledReply] bit NOT NULL,
    [NextPersonToSpeakIndication] bit NOT NULL
);
CREATE TABLE [SpeechTimeSettingsSet] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [IsEnabled] bit NOT NULL,
    [SpeechTime] bigint NOT NULL,
    [WarningTime] bigint NOT NULL,
    [AutoSwitchOff] bit NOT NULL,
    [IncludeChairman] bit NOT NULL,
    [CanGoNegative] bit NOT NULL,
    [SpeechTimeUsed] bigint NOT NULL,
    [ResetAfterTurnOff] bit NOT NULL,
    [CountDown] bit NOT NULL,
    [IsRunning] bit NOT NULL,
    [TotalSpeechTimeUsed] bigint NOT NULL,
    [HasBeenDisabled] bit NOT NULL,
    [IsDifferent] bit NOT NULL
);
CREATE TABLE [MeetingGroupSet] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [GroupId] int NOT NULL,
    [GroupSpeechTimeSettingsId] int NOT NULL,
    [Meeting_Id] int NOT NULL,
    [GroupSpeechTimeSettings_Id] int,
    [Group_Id] int NOT NULL
);
CREATE TABLE [VotingTemplateSet] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [NrOfVotingOption] int,
    [IsCorrection] bit NOT NULL,
    [IsOutcomeEnable] bit NOT NULL,
    [WithBadge] bit,
    [IsQuorumEnable] bit,
    [IsQuorumAbsolute] bit,
    [QuorumValue] decimal,
    [QuorumDeterminedBy] int,
    [IsMajorityEnable] bit,
    [IsMajorityAbsolute] bit,
    [MajorityValue] decimal,
    [HungVoteSetting] int,
    [Title] nvarchar,
    [BadgeOption] int,
    [SeeIndividualVoteResultOption] int,
    [SeeOverallVoteResultOption] int,
    [IsOperatorIndicate] bit,
    [IsSignageIndicate] bit,
    [VotePanelIndicateChoice] int,
    [AllocateAbstainOption] int,
    [AllocateAbstainVoteIndex] int,
    [IsVotingChoiceNumber] bit,
    [PassMsg] nvarchar,
    [HungMsg] nvarchar,
    [FailMsg] nvarchar,
    [IsPrint] bit,
    [IsEnableQuorumMsg] bit,
    [QuorumFailedMsg] nvarchar,
    [MajorityOption] int,
    [IsVotingWithPin] bit NOT NULL,
    [IsMajorityAchievedDetailsEnabled] bit NOT NULL,
    [IsIncludingVotingWeight] bit NOT NULL,
    [IsUnanimous] bit NOT NULL,
    [IsMultipleSelectionEnabled] bit NOT NULL,
    [MultipleSelectionNumber] int NOT NULL,
    [IsDefault] bit NOT NULL,
    [IsReLoginBeforeVote] bit NOT NULL,
    [AgendaItemSpeechTimeSettings_Id] int
);
CREATE TABLE [AuthoritySet] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [StartTime] datetime,
    [EndTime] datetime,
    [BadgeNumber] nvarchar,
    [IsTimePeriod] bit,
    [MeetingId] int,
    [Type] int NOT NULL,
    [IsExpired] bit NOT NULL,
    [Meeting_Id] int,
    [UserFrom_Id] int NOT NULL,
    [UserTo_Id] int NOT NULL
);
CREATE TABLE [VotingDetailSet] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [SystemUnitId] int NOT NULL,
    [IsAuthorityVote] bit,
    [AuthorityByUserId] int,
    [Weight] float NOT NULL,
    [VoteTime] datetime NOT NULL,
    [VotingAgendaItem_Id] int,
    [VotedOption_Id] int,
    [VoteUser_Id] int
);
CREATE TABLE [VotingAgendaItemResultSet] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Message] nvarchar,
    [IsHungVoting] bit,
    [VotingAgendaItem_Id] int,
    [VotingResultOption_Id] int
);
CREATE TABLE [DatabaseOptionsSet] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [BadgeOption] int,
    [MaxBadgeNumber] int,
    [IsRequestSession] bit NOT NULL
);
CREATE TABLE [VotingWeightSet] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Count] int NOT NULL,
    [Weight] float NOT NULL,
    [VotingAgendaItemResult_Total_Id] int,
    [VotingAgendaItemResult_Voted_Id] int,
    [VotingAgendaItemResult_NotVoted_Id] int
);
CREATE TABLE [VotingOptionVoteDetailSet] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [VotingWeight_Id] int,
    [VotingOption_Id] int,
    [VotingAgendaItemResult_Id] int NOT NULL
);
CREATE TABLE [AuthorityAssignedSet] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Present] int NOT NULL,
    [voted] int NOT NULL,
    [Register] int NOT NULL,
    [VotingAgendaItemResult_Id] int
);
CREATE TABLE [ConferenceServiceSet] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Name] nvarchar NOT NULL,
    [IconResourceId] nvarchar,
    [IconData_Id] int
);
CREATE TABLE [DocumentSet] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Name] nvarchar,
    [Size] nvarchar,
    [MeetingId] int NOT NULL,
    [FileName] nvarchar,
    [Title] nvarchar,
    [Description] nvarchar,
    [Creator] nvarchar,
    [Interested] nvarchar,
    [Format] nvarchar,
    [Language_Id] int,
    [Meeting_Id] int NOT NULL
);
CREATE TABLE [TimeStampSet] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [StartTime] datetime NOT NULL,
    [EndTime] datetime,
    [State] nvarchar NOT NULL,
    [Meeting_Id] int
);
CREATE TABLE [OptionalFieldSet] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Index] int NOT NULL,
    [Key] nvarchar NOT NULL,
    [Value] nvarchar,
    [IsTemplate] bit NOT NULL,
    [User_Id] int
);
CREATE TABLE [UserBadgeBehaviorSet] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [UserId] int,
    [Action] nvarchar NOT NULL,
    [TimeStamp] datetime NOT NULL,
    [MeetingId] int
);
CREATE TABLE [RoomSynopticNodeSet] (
    [Id] uniqueidentifier NOT NULL,
    [X] float NOT NULL,
    [Y] float NOT NULL,
    [Z] float,
    [LabelLocation] nvarchar,
    [LabelFontSize] float,
    [LabelBackground] nvarchar,
    [SizeX] float NOT NULL,
    [SizeY] float NOT NULL,
    [RoomSynopticId] int NOT NULL,
    [RoomNodeId] uniqueidentifier NOT NULL,
    [NodeIdFontSize] int NOT NULL,
    [Label] nvarchar NOT NULL,
    PRIMARY KEY ([Id])
);
CREATE TABLE [NameplateBitmapSet] (
    [Id] uniqueidentifier NOT NULL,
    [Order] int NOT NULL,
    [BitmapPath] nvarchar NOT NULL,
    [UserId] int,
    [BitmapData_Id] int NOT NULL,
    PRIMARY KEY ([Id])
);
CREATE TABLE [AdvancedSpeechTimerTemplateSet] (
    [Id] uniqueidentifier NOT NULL,
    [Name] nvarchar NOT NULL,
    [RoomId] int NOT NULL,
    [IsDefault] bit NOT NULL,
    [IsInstant] bit,
    PRIMARY KEY ([Id])
);
CREATE TABLE [AdvancedSpeechTimerSettingsSet] (
    [Id] uniqueidentifier NOT NULL,
    [SpeechTime] bigint NOT NULL,
    [WarningTime] bigint NOT NULL,
    [AutoSwitchOff] bit NOT NULL,
    [IncludeChairman] bit NOT NULL,
    [CanGoNegative] bit NOT NULL,
    [CountDown] bit NOT NULL,
    PRIMARY KEY ([Id])
);
CREATE TABLE [AgendaSpeechTimerSet] (
    [Id] uniqueidentifier NOT NULL,
    [SpeechTime] bigint NOT NULL,
    [WarningTime] bigint NOT NULL,
    [AutoSwitchOff] bit NOT NULL,
    [IncludeChairman] bit NOT NULL,
    [CanGoNegative] bit NOT NULL,
    [CountDown] bit NOT NULL,
    [SpeechTimeUsed] bigint NOT NULL,
    [TotalSpeechTimeUsed] bigint NOT NULL,
    [IsRunning] bit NOT NULL,
    PRIMARY KEY ([Id])
);
CREATE TABLE [FingerprintDataSet] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Data] nvarchar,
    [Index] int NOT NULL,
    [UserId] int NOT NULL
);
CREATE TABLE [CustomButtonSet] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Text] nvarchar NOT NULL,
    [FontColorHex] nvarchar NOT NULL,
    [BackgroundColorHex] nvarchar NOT NULL,
    [State] bit NOT NULL,
    [RoomId] int NOT NULL,
    [Index] int NOT NULL
);
CREATE TABLE [CustomLabelSet] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Text] nvarchar NOT NULL,
    [FontColorHex] nvarchar NOT NULL,
    [RoomId] int NOT NULL,
    [Index] int NOT NULL
);
CREATE TABLE [VoteParticipantSet] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [VotingAgendaItemId] int NOT NULL,
    [SeatNumber] int,
    [IsPresent] bit NOT NULL,
    [IsQuorumPresent] bit NOT NULL,
    [MeetingUserId] int
);
CREATE TABLE [MeetingSeatDetailSet] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [SeatNumber] int NOT NULL,
    [MeetingId] int NOT NULL,
    [SensitivityOffset] int NOT NULL
);
CREATE TABLE [DelegateLoginBehaviorSet] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [TimeStamp] datetime NOT NULL,
    [MeetingUserId] int,
    [MeetingId] int NOT NULL,
    [SeatNumber] int,
    [Type] int NOT NULL
);
CREATE TABLE [DelegateLogoutBehaviorSet] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [TimeStamp] datetime NOT NULL,
    [MeetingUserId] int,
    [MeetingId] int NOT NULL,
    [SeatNumber] int,
    [Type] int NOT NULL
);
CREATE TABLE [AgendaItemSessionSet] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [StartTime] datetime NOT NULL,
    [EndTime] datetime,
    [AgendaItemId] int NOT NULL
);
CREATE TABLE [MicrophoneRequestSet] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [TimeStamp] datetime NOT NULL,
    [MeetingUserId] int,
    [MeetingId] int NOT NULL,
    [SeatNumber] int
);
CREATE TABLE [MicrophoneSpeakBehaviorSet] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [StartTime] datetime NOT NULL,
    [EndTime] datetime,
    [MeetingUserId] int,
    [SeatNumber] int,
    [MeetingId] int NOT NULL
);
CREATE TABLE [QuorumResultSet] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [IsReached] bit NOT NULL,
    [Total] int NOT NULL,
    [Presence] int NOT NULL
);
CREATE TABLE [AgendaSpeechTimerSet_AgendaGroupSpeechTimer] (
    [Id] uniqueidentifier NOT NULL,
    [MeetingGroupId] int NOT NULL,
    [CountForEverySpeaker] bit NOT NULL,
    [AgendaItemId] int NOT NULL,
    PRIMARY KEY ([Id])
);
CREATE TABLE [SpeechTimeSettingsSet_AgendaItemSpeechTimeSettings] (
    [Id] int NOT NULL,
    [IsGlobal] bit NOT NULL,
    [CountForEverySpeaker] bit NOT NULL,
    PRIMARY KEY ([Id])
);
CREATE TABLE [AdvancedSpeechTimerSettingsSet_AdvancedDelegateSpeechTimerSettings] (
    [Id] uniqueidentifier NOT NULL,
    [UserId] int NOT NULL,
    [TemplateId] uniqueidentifier NOT NULL,
    [ResetAfterTurnOff] bit NOT NULL,
    [IndicationOnWarning] bit NOT NULL,
    PRIMARY KEY ([Id])
);
CREATE TABLE [AdvancedSpeechTimerSettingsSet_AdvancedGroupSpeechTimerSettings] (
    [Id] uniqueidentifier NOT NULL,
    [GroupId] int NOT NULL,
    [CountForEverySpeaker] bit NOT NULL,
    [TemplateId] uniqueidentifier NOT NULL,
    PRIMARY KEY ([Id])
);
CREATE TABLE [AgendaSpeechTimerSet_AgendaDelegateSpeechTimer] (
    [Id] uniqueidentifier NOT NULL,
    [MeetingUserId] int NOT NULL,
    [AgendaItemId] int NOT NULL,
    [ResetAfterTurnOff] bit NOT NULL,
    [IndicationOnWarning] bit NOT NULL,
    PRIMARY KEY ([Id])
);
CREATE TABLE [UnitSet_CentreUnit] (
    [Id] uniqueidentifier NOT NULL,
    PRIMARY KEY ([Id])
);
CREATE TABLE [UnitSet_ChannelSelectorUnit] (
    [Id] uniqueidentifier NOT NULL,
    PRIMARY KEY ([Id])
);
CREATE TABLE [MeetingUserSet_AuthorityMeetingUser] (
    [Id] int NOT NULL,
    [AuthorityBadgeNum] nvarchar,
    [AuthoritiedUserId] int,
    [UseBadge] bit,
    PRIMARY KEY ([Id])
);
CREATE TABLE [UnitSet_VideoInBoxUnit] (
    [Id] uniqueidentifier NOT NULL,
    PRIMARY KEY ([Id])
);
CREATE TABLE [UnitSet_VideoOutBoxUnit] (
    [Id] uniqueidentifier NOT NULL,
    PRIMARY KEY ([Id])
);
CREATE TABLE [UnitSet_VoteUnit] (
    [Id] uniqueidentifier NOT NULL,
    PRIMARY KEY ([Id])
);
CREATE TABLE [SpeechTimeSettingsSet_GroupSpeechTimeSettings] (
    [Id] int NOT NULL,
    [IsGlobal] bit NOT NULL,
    [CountForEverySpeaker] bit NOT NULL,
    PRIMARY KEY ([Id])
);
CREATE TABLE [RoomNodeSet_IBooth] (
    [Id] uniqueidentifier NOT NULL,
    [Order] int NOT NULL,
    PRIMARY KEY ([Id])
);
CREATE TABLE [UnitSet_IDeskUnit] (
    [Id] uniqueidentifier NOT NULL,
    [Name] nvarchar,
    [Order] int NOT NULL,
    PRIMARY KEY ([Id])
);
CREATE TABLE [SpeechTimeSettingsSet_IndividualSpeechTimeSettings] (
    [Id] int NOT NULL,
    [IsGlobal] bit NOT NULL,
    [IsIndicateWarningOnMicrophone] bit NOT NULL,
    PRIMARY KEY ([Id])
);
CREATE TABLE [AgendaItemSet_LecturerAgendaItem] (
    [Id] int NOT NULL,
    PRIMARY KEY ([Id])
);
CREATE TABLE [SpeechTimeSettingsSet_MeetingSpeechTimeSettings] (
    [Id] int NOT NULL,
    [CountForEverySpeaker] bit NOT NULL,
    PRIMARY KEY ([Id])
);
CREATE TABLE [UnitSet_MicrophoneUnit] (
    [Id] uniqueidentifier NOT NULL,
    PRIMARY KEY ([Id])
);
CREATE TABLE [UnitSet_NetworkExtensionUnit] (
    [Id] uniqueidentifier NOT NULL,
    PRIMARY KEY ([Id])
);
CREATE TABLE [RoomNodeSet_Seat] (
    [Id] uniqueidentifier NOT NULL,
    [SpeakPriority] int NOT NULL,
    [Number] int,
    [SensitivityOffset] int NOT NULL,
    PRIMARY KEY ([Id])
);
CREATE TABLE [SpeechTimeSettingsSet_SeatSpeechTimeSettings] (
    [Id] int NOT NULL,
    [MeetingId] int NOT NULL,
    [IsIndicateWarningOnMicrophone] bit NOT NULL,
    [Seat_Id] uniqueidentifier NOT NULL,
    PRIMARY KEY ([Id])
);
CREATE TABLE [UnitSet_ScreenUnit] (
    [Id] uniqueidentifier NOT NULL,
    PRIMARY KEY ([Id])
);
CREATE TABLE [AgendaItemSet_VotingAgendaItem] (
    [Id] int NOT NULL,
    [NrOfVotingOption] int,
    [IsCorrection] bit,
    [IsOutcomeEnable] bit,
    [WithBadge] bit,
    [IsQuorumEnable] bit,
    [IsQuorumAbsolute] bit,
    [QuorumValue] decimal,
    [QuorumDeterminedBy] int,
    [IsMajorityEnable] bit,
    [IsMajorityAbsolute] bit,
    [MajorityValue] decimal,
    [HungVoteSetting] int,
    [BadgeOption] int,
    [VotingTemplateTitle] nvarchar,
    [IsPrint] bit,
    [SeeIndividualVoteResultOption] int,
    [SeeOverallVoteResultOption] int,
    [IsOperatorIndicate] bit,
    [IsSignageIndicate] bit,
    [VotePanelIndicateChoice] int,
    [AllocateAbstainOption] int,
    [AllocateAbstainVoteIndex] int,
    [VoteState] nvarchar,
    [IsVotingChoiceNumber] bit,
    [PassMsg] nvarchar,
    [HungMsg] nvarchar,
    [FailMsg] nvarchar,
    [IsEnableQuorumMsg] bit,
    [QuorumFailedMsg] nvarchar,
    [MajorityOption] int,
    [VotingStartTime] datetime,
    [VotingEndTime] datetime,
    [IsVotingWithPin] bit NOT NULL,
    [IsMajorityAchievedDetailsEnabled] bit NOT NULL,
    [IsIncludingVotingWeight] bit NOT NULL,
    [IsUnanimous] bit NOT NULL,
    [IsMultipleSelectionEnabled] bit NOT NULL,
    [MultipleSelectionNumber] int NOT NULL,
    [IsReLoginBeforeVote] bit NOT NULL,
    [VotingAgendaTimeSetting_Id] int,
    [QuorumResult_Id] int,
    PRIMARY KEY ([Id])
);
CREATE TABLE [SpeechTimeSettingsSet_VotingAgendaTimeSettings] (
    [Id] int NOT NULL,
    [VotingTemplate_Id] int,
    PRIMARY KEY ([Id])
);
CREATE TABLE [VotingOptionVotingAgendaItem] (
    [VotingOptions_Id] int NOT NULL,
    [VotingAgendaItems_Id] int NOT NULL,
    PRIMARY KEY ([VotingOptions_Id], [VotingAgendaItems_Id])
);
CREATE TABLE [UserLecturerAgendaItem] (
    [Users_Id] int NOT NULL,
    [LecturerAgendaItems_Id] int NOT NULL,
    PRIMARY KEY ([Users_Id], [LecturerAgendaItems_Id])
);
CREATE TABLE [UserGroup] (
    [Users_Id] int NOT NULL,
    [Groups_Id] int NOT NULL,
    PRIMARY KEY ([Users_Id], [Groups_Id])
);
CREATE TABLE [SeatUnit] (
    [Seats_Id] uniqueidentifier NOT NULL,
    [Units_Id] uniqueidentifier NOT NULL,
    PRIMARY KEY ([Seats_Id], [Units_Id])
);
CREATE TABLE [MeetingUserGroup] (
    [MeetingUsers_Id] int NOT NULL,
    [Groups_Id] int NOT NULL,
    PRIMARY KEY ([MeetingUsers_Id], [Groups_Id])
);
CREATE TABLE [MeetingUserMeetingGroup] (
    [MeetingUsers_Id] int NOT NULL,
    [MeetingGroups_Id] int NOT NULL,
    PRIMARY KEY ([MeetingUsers_Id], [MeetingGroups_Id])
);
CREATE TABLE [VotingTemplateVotingOption] (
    [VotingTemplate_Id] int NOT NULL,
    [VotingOptions_Id] int NOT NULL,
    PRIMARY KEY ([VotingTemplate_Id], [VotingOptions_Id])
);
CREATE TABLE [DocumentAgendaItem] (
    [Documents_Id] int NOT NULL,
    [AgendaItems_Id] int NOT NULL,
    PRIMARY KEY ([Documents_Id], [AgendaItems_Id])
);
CREATE TABLE [ServiceMeeting] (
    [Services_Id] int NOT NULL,
    [Meetings_Id] int NOT NULL,
    PRIMARY KEY ([Services_Id], [Meetings_Id])
);
CREATE TABLE [IBoothIDeskUnit] (
    [IBooths_Id] uniqueidentifier NOT NULL,
    [IDeskUnits_Id] uniqueidentifier NOT NULL,
    PRIMARY KEY ([IBooths_Id], [IDeskUnits_Id])
);
