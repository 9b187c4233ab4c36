/*
 * Declares the WCF service contract through which clients drive a conference server. It covers
 * meetings and agendas, delegates and groups, voting, speech timers, screens and signage,
 * documents, services, cameras, licensing and settings. Only signatures live here. Each marked
 * method becomes a message exchange whose default action is built from the contract namespace, the
 * contract name and the method name. Operations flagged one-way send their message and return
 * without waiting, while the rest, void ones included, block until the server replies. Every
 * parameter, return value and out value travels as serialized message content, not as a shared
 * object.
 */
using SolnoRia.DataAccess.Dto.Unicos;
using NLog;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace SolnoRia.ClientRouter
{
    /// <summary>
    /// Namespace and Name set the contract's identity on the wire regardless of the C# namespace or
    /// interface name. Both feed each operation's default action, so changing either, or renaming a
    /// method, breaks clients built against the current contract. WCF needs operation names to be
    /// unique within a contract, so an overload of an existing method would need its own Name on
    /// the attribute.
    /// </summary>
    [System.ServiceModel.ServiceContract(Namespace = "http://wcf.dalvator-conference.com/CoCoS/v1/",
                                   Name = "ICoCoSService")]
    public interface ICoCoSService
    {
        /// <summary>
        /// Takes no input and returns a DateTime. DataContractSerializer writes a DateTime with its
        /// Kind, so a Local value carries the server's offset and can arrive converted into the
        /// caller's time zone; allow for that when comparing it with a local clock.
        /// </summary>
        [System.ServiceModel.OperationContract]
        DateTime SyncDateTimeFromServer();

        [System.ServiceModel.OperationContract]
        List<DataAccess.Meeting> GetMeetingPickList(int roomId, MeetingFilter filter, DateTime fromDate, DateTime tillDate);
        /// <summary>
        /// MeetingOptions is serialized into the request next to the id. A member added to it on
        /// only one side is normally ignored by the other side's deserializer, so option changes
        /// need both ends rebuilt.
        /// </summary>
        [System.ServiceModel.OperationContract]
        DataAccess.Meeting GetMeeting(int meetingId, MeetingOptions options);
        [System.ServiceModel.OperationContract]
        DataAccess.Meeting GetMeetingFromCoconService(int id);
        [System.ServiceModel.OperationContract]
        List<DataAccess.VotingDetail> GetVotingDetails(int votingAgendaItemId);
        [System.ServiceModel.OperationContract]
        DataAccess.Agenda GetCurrentAgenda();
        [System.ServiceModel.OperationContract]
        DataAccess.AgendaItem GetAgendaItemById(int id);
        /// <summary>
        /// The meeting object is serialized into the request, so changes the server makes to it do
        /// not show up in the caller's instance. The caller learns the outcome only through the
        /// returned ProcessorResult.
        /// </summary>
        [System.ServiceModel.OperationContract]
        ProcessorResult LoadTemplateMeeting(int templateId, DataAccess.Meeting meeting);
        [System.ServiceModel.OperationContract]
        ProcessorResult SaveMeeting(DataAccess.Meeting meeting);
        [System.ServiceModel.OperationContract]
        ProcessorResult SaveMeetingViaXml(string xmlName, string type);
        /// <summary>
        /// The optional-field calls from here to ClearAllOptionFields report a bare Boolean rather
        /// than a ProcessorResult, so a caller gets no detail beyond that flag. Edit and remove
        /// send the whole OptionalField object, not an id.
        /// </summary>
        [System.ServiceModel.OperationContract]
        Boolean AddOptionalField(DataAccess.OptionalField optional);
        [System.ServiceModel.OperationContract]
        Boolean EditOptionField(DataAccess.OptionalField optional);
        [System.ServiceModel.OperationContract]
        Boolean RemoveOptionField(DataAccess.OptionalField optional);
        [System.ServiceModel.OperationContract]
        Boolean ClearAllOptionFields();
        [System.ServiceModel.OperationContract]
        List<DataAccess.OptionalField> GetOptionalFields();


        [System.ServiceModel.OperationContract]
        ProcessorResult UpdateVoteMaster(Boolean isused, string votemaster, int id);

        [System.ServiceModel.OperationContract]
        ProcessorResult UpdateRequestMaster(Boolean used, string reqMaster);

        /// <summary>
        /// Declared void but request-reply, not one-way: the caller blocks until the server has
        /// finished, yet no value comes back through this call. GetRequestSessionSetting,
        /// GetVotingResult and GetVotingResultSummary below follow the same pattern.
        /// </summary>
        [System.ServiceModel.OperationContract]
        void GetRequestMaster();

        [System.ServiceModel.OperationContract]
        bool IsRequestSessionModeEnable();

        /// <summary>
        /// Request-reply void: unlike the one-way operations, the caller waits for completion, and
        /// an exception thrown on the server reaches it as a fault.
        /// </summary>
        [System.ServiceModel.OperationContract]
        void SetScreenSetting(CoConScreen screen, Boolean isShow);
        /// <summary>
        /// The ObservableCollection is serialized as an ordinary collection, so its change
        /// notifications do not cross the wire. Later changes on the server are not reflected in
        /// the instance the caller receives.
        /// </summary>
        [System.ServiceModel.OperationContract]
        System.Collections.ObjectModel.ObservableCollection<ScreenControl> GetScreenCasheSetting();
        [System.ServiceModel.OperationContract]
        String GetScreenSetting(CoConScreen screen);
        [System.ServiceModel.OperationContract]
        bool IsRequestSessionModeSettingEnable();

        [System.ServiceModel.OperationContract]
        ProcessorResult DeleteMeeting(int meetingId);

        /// <summary>
        /// One ProcessorResult covers the whole id list, so the signature gives no per-id outcome
        /// when only some deletions succeed.
        /// </summary>
        [System.ServiceModel.OperationContract]
        ProcessorResult DeleteMeetings(List<int> meetingIds);

        [System.ServiceModel.OperationContract]
        ProcessorResult SetTemplateMeetingAsAutostart(int meetingId, bool enable);

        [System.ServiceModel.OperationContract]
        DataAccess.RoomSynoptic GetSynoptic(int roomId, int synopticId, SynopticOptions options);
        [System.ServiceModel.OperationContract]
        List<DataAccess.RoomSynoptic> GetAllSynoptics(int roomId);
        /// <summary>
        /// The whole byte array travels inside one reply message. Its size is therefore bounded by
        /// the binding's maximum received message size and reader quotas, array length among them.
        /// Large payloads need those limits raised where the message is received.
        /// </summary>
        [System.ServiceModel.OperationContract]
        Byte[] GetDataFromDatabase(string id);
        [System.ServiceModel.OperationContract]
        List<DataAccess.Room> GetAllRooms();
        [System.ServiceModel.OperationContract]
        DataAccess.Room GetRoom(int roomId);
        [System.ServiceModel.OperationContract]
        ProcessorResult SetDefaultNameplate(byte[] nameplateBitmap);
        [System.ServiceModel.OperationContract]
        ProcessorResult ResetUnitAssignment(int roomSynopticId);

        [System.ServiceModel.OperationContract]
        ProcessorResult SetCurrentVolume(int volume);
        [System.ServiceModel.OperationContract]
        ProcessorResult<int> GetCurrentVolume();

        [System.ServiceModel.OperationContract]
        ProcessorResult<int> GetDefaultVolume();

        [System.ServiceModel.OperationContract]
        List<DataAccess.Language> GetLanguages();

        [System.ServiceModel.OperationContract]
        DataAccess.DatabaseInfo GetDatabaseInfo();

        /// <summary>
        /// An enum crosses the wire by member name, and DataContractSerializer rejects a value that
        /// is not a defined member. For example, casting an arbitrary int to MeetingStatus makes
        /// the call fail while the request is being serialized on the client.
        /// </summary>
        [System.ServiceModel.OperationContract]
        ProcessorResult SetMeetingState(int meetingId, MeetingStatus state);

        /// <summary>
        /// This is the same System.ServiceModel attribute as the fully qualified form used
        /// elsewhere; the using directive makes both spellings equivalent.
        /// </summary>
        [OperationContract]
        ProcessorResult SendActiveMeetingInfoToCu();

        /// <summary>
        /// The meeting id comes back as a string, while the meeting operations in this contract
        /// take an int id, so callers have to parse it before passing it on.
        /// </summary>
        [OperationContract]
        string GetCurrentMeetingId();

        /// <summary>
        /// The Meeting returns through an out parameter in the same reply as the ConferenceStatus.
        /// An operation with out parameters needs a reply, so this one cannot be made one-way.
        /// </summary>
        [System.ServiceModel.OperationContract]
        ConferenceStatus GetConferenceState(out DataAccess.Meeting meeting);

        [System.ServiceModel.OperationContract]
        Boolean CheckIfCpuSimulation();

        [System.ServiceModel.OperationContract]
        Boolean SaveVotingTemplate(DataAccess.VotingTemplate item);
        [System.ServiceModel.OperationContract]
        string GetVoteTitle();
        [System.ServiceModel.OperationContract]
        void SetVoteTitle(string newtitle);
        [System.ServiceModel.OperationContract]
        Boolean DeleteVotingTemplate(int templateId);
        [System.ServiceModel.OperationContract]
        Boolean DeleteAllVotingTemplates();
        [System.ServiceModel.OperationContract]
        List<DataAccess.VotingTemplate> GetVotingAgendaTemplates();

        /// <summary>
        /// One-way: the caller returns once the message is handed to the channel, gets no result
        /// and does not see exceptions thrown by the server. WCF allows this only on void methods
        /// without out or ref parameters. The caller cannot tell when, or whether, the change was
        /// applied.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void ChangeSeatMicrophonePriority(Guid seatId, MicrophonePriorityLevel priority);

        [OperationContract(IsOneWay = true)]
        void ClearMicrophoneList(MicrophoneListType type, MicrophonePriorityLevel upperLevelToClear);

        [OperationContract(IsOneWay = true)]
        void SetMicrophoneGlobalSettings(MicrophoneGlobalSettings settings);

        [OperationContract(IsOneWay = true)]
        void FinishHungVoting();
        
        [System.ServiceModel.OperationContract]
        SystemRouterPluginParameters GetSystemRouterPluginParameters();
        [OperationContract]
        List<Plugin> GetSystemRouterPlugins();
        [OperationContract(IsOneWay = true)]
        void ConnectSystemRouterPlugin(Boolean connect);
        [System.ServiceModel.OperationContract]
        DatabaseSettings GetDatabaseSettings();

        /// <summary>
        /// This setter is one-way while GetDatabaseSettings is request-reply. Nothing in the
        /// contract guarantees that a GetDatabaseSettings sent right after this call already sees
        /// the new values.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SetDatabaseSettings(DatabaseSettings settings);
        [OperationContract]
        ConnectionStates GetConnectionStates();

        /// <summary>
        /// These four timer updates are request-reply voids keyed by meetingId plus a settings
        /// object. The UpdateSpecific calls below are one-way and address their targets through id
        /// collections instead.
        /// </summary>
        [OperationContract]
        void UpdateMeetingSpeechTimer(int meetingId, DataAccess.MeetingSpeechTimeSettings speechTimeSettings);
        [OperationContract]
        void UpdateAgendaItemSpeechTimerOfMeeting(int meetingId, DataAccess.AgendaItemSpeechTimeSettings speechTimeSettings);
        [OperationContract]
        void UpdateGroupSpeechTimerOfMeeting(int meetingId, DataAccess.GroupSpeechTimeSettings speechTimeSettings);
        [OperationContract]
        void UpdateIndividualSpeechTimerOfMeeting(int meetingId, global::SolnoRia.DataAccess.IndividualSpeechTimeSettings speechTimeSettings);
        /// <summary>
        /// One settings object accompanies the whole id list, so every listed id is sent the same
        /// values. Giving different ids different values takes separate calls.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void UpdateSpecificDelegateSpeechTime(List<int> meetingUserIds, DataAccess.IndividualSpeechTimeSettings speechTimeSettings);
        [OperationContract(IsOneWay = true)]
        void UpdateSpecificMeetingGroupSpeechTime(System.Collections.Generic.ICollection<int> mGroupIds, DataAccess.GroupSpeechTimeSettings settings);
        [OperationContract(IsOneWay = true)]
        void UpdateAgendaItemTimer(int agendaItemId, int settingId, DataAccess.SpeechTimeSettings settings);
        /// <summary>
        /// global:: starts name lookup at the root namespace, so SpeechTimeType resolves to
        /// SolnoRia.SpeechTimeType from inside SolnoRia.ClientRouter. The id is a string for every
        /// speech time type, so numeric ids must be formatted as text by the caller.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SpeechTimePauseResume(global::SolnoRia.SpeechTimeType speechTimeType, string id, bool pause);
        [OperationContract(IsOneWay = true)]
        void SpeechTimeSetSpeechTimeLeft(global::SolnoRia.SpeechTimeType speechTimeType, string id, TimeSpan timeLeft);
        [OperationContract(IsOneWay = true)]
        void SpeechTimeRestart(global::SolnoRia.SpeechTimeType speechTimeType, string id);
        /// <summary>
        /// Dictionary keys are unique, so one call names at most one id per SpeechTimeType. For
        /// example, assigning ids "7" and then "9" to the same type through the indexer leaves only
        /// "9" in the message, and Add would throw on the second. Two ids of one type need two
        /// calls.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SpeechTimeEnableDisable(Dictionary<SpeechTimeType, string> speechTimeTypeAndIdDic, bool enable);
        /// <summary>
        /// Seats are identified here, as in ChangeSeatMicrophonePriority, by Guid. Seat allocation
        /// and sensitivity calls elsewhere use int seat ids or seat numbers, and the two forms are
        /// not interchangeable at the type level.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void UpdateSeatSpeechTimeSettings(List<Guid> seatIds, global::SolnoRia.DataAccess.SeatSpeechTimeSettings speechtimesettings);
        [OperationContract]
        List<Fault> GetAllFaults();
        [OperationContract]
        bool AreAllSignageScreensBlanked();

        [OperationContract(IsOneWay = true)]
        void DecreaseSignageAgendaFontSize();
        [OperationContract(IsOneWay = true)]
        void IncreaseSignageAgendaFontSize();
        [OperationContract(IsOneWay = true)]
        void ResetSignageAgendaFontSize();
        [OperationContract(IsOneWay = true)]
        void ClearQuorumMessage();
        /// <summary>
        /// appMode is a free-form string rather than an enum, so the contract does not restrict the
        /// accepted values. HideAgendaType takes the same kind of argument.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void ShowAgendaType(string appMode);
        [OperationContract(IsOneWay = true)]
        void HideAgendaType(string appMode);


        [System.ServiceModel.OperationContract]
        List<DataAccess.User> GetAllDelegates();
        [System.ServiceModel.OperationContract]
        List<DataAccess.User> GetAllShortDelegates();

        [System.ServiceModel.OperationContract]
        DataAccess.User GetDelegateDetail(int id);
        [System.ServiceModel.OperationContract]
        DataAccess.User GetShortDelegateDetail(int id);

        [System.ServiceModel.OperationContract]
        List<DataAccess.User> GetAllDelegatesIgnoreActiveUntil();
        [System.ServiceModel.OperationContract]
        List<DataAccess.User> GetUnassignedDelegates(int groupId);
        [System.ServiceModel.OperationContract]
        DataAccess.BinaryData GetDelegatePicture(int delegateId);
        /// <summary>
        /// The reply carries its own User instance. Anything the server sets on the new delegate is
        /// visible only in the returned object, not in the one the caller passed.
        /// </summary>
        [System.ServiceModel.OperationContract]
        DataAccess.User AddDelegate(DataAccess.User user);

        [System.ServiceModel.OperationContract]
        int GetDefaultNFIQValue();


        /// <summary>
        /// Interface-typed parameter: the client serializer enumerates the sequence while building
        /// the message, so a lazily evaluated query runs at send time. The server receives a
        /// concrete collection created by its own deserializer.
        /// </summary>
        [System.ServiceModel.OperationContract]
        Boolean AddDelegates(IEnumerable<DataAccess.User> users);
        [System.ServiceModel.OperationContract]
        ProcessorResult EditDelegate(DataAccess.User user);
        [System.ServiceModel.OperationContract]
        Boolean RemoveDelegates(List<int> ids);
        [System.ServiceModel.OperationContract]
        List<int> DelegatesNotInDBMeeting(List<int> ids);
        /// <summary>
        /// This check is a separate request from any later change, so another client can alter
        /// meeting state between the answer and a call that acts on it. AnyGroupInActiveMeeting has
        /// the same gap.
        /// </summary>
        [System.ServiceModel.OperationContract]
        Boolean AnyUserInActiveMeeting(List<int> userIds);
        [System.ServiceModel.OperationContract]
        Boolean CanEditDelegates();

        [System.ServiceModel.OperationContract]
        List<DataAccess.Group> GetAllGroups();
        [System.ServiceModel.OperationContract]
        DataAccess.Group GetGroup(int id);

        [System.ServiceModel.OperationContract]
        DataAccess.Group AddGroup(DataAccess.Group group);

        [System.ServiceModel.OperationContract]
        Boolean EditGroup(DataAccess.Group group);
        [System.ServiceModel.OperationContract]
        Boolean RemoveGroups(List<int> ids);
        [System.ServiceModel.OperationContract]
        Boolean AnyGroupInActiveMeeting(List<int> groupIds);

        [System.ServiceModel.OperationContract]
        DataAccess.MeetingGroup GetMeetingGroup(int meetingId, int groupId);

        [System.ServiceModel.OperationContract]
        Boolean AddUsersToGroup(List<DataAccess.User> users, int groupId);
        [System.ServiceModel.OperationContract]
        Boolean RemoveUsersFromGroup(List<int> users, int groupId);

        [System.ServiceModel.OperationContract]
        Boolean ChangeDelegatePassword(int delegateId, string password);

        [System.ServiceModel.OperationContract]
        Boolean UpdateMeetingTitle(int meetingId, string title);

        [System.ServiceModel.OperationContract]
        ProcessorResult AddUsersToMeeting(int meetingId, List<int> userIds);
        [System.ServiceModel.OperationContract]
        ProcessorResult AddUsersToWebMeeting(int meetingId, List<int> userIds);

        /// <summary>
        /// Each KeyValuePair couples two ints in one list entry. The parameter name reads them as a
        /// meeting user id and a meeting group id. Key and Value are both plain ints, so the
        /// compiler cannot catch them being swapped.
        /// </summary>
        [System.ServiceModel.OperationContract]
        ProcessorResult RemoveMeetingUserFromMeetingGroup(int meetingId, List<KeyValuePair<int, int>> meetingUserMeetingGroupIds);

        [System.ServiceModel.OperationContract]
        ProcessorResult RemoveUsersFromMeeting(int meetingId, List<int> userIds);

        [System.ServiceModel.OperationContract]
        ProcessorResult RemoveGroupsFromMeeting(int meetingId, List<int> groupIds);
        /// <summary>
        /// Three int ids sit in a row. Swapping delegateId and seatId still compiles and is sent as
        /// given, so the compiler cannot catch a mix-up.
        /// </summary>
        [System.ServiceModel.OperationContract]
        ProcessorResult AllocateMeetingUserToSeat(int meetingId, int delegateId, int seatId);
        [System.ServiceModel.OperationContract]
        ProcessorResult RemoveMeetingUserFromSeat(int meetingId, int seatId);

        /// <summary>
        /// Agenda navigation returns nothing, so a caller needing the newly active item has to ask
        /// separately, for example through GetActiveAgendaItem.
        /// </summary>
        [System.ServiceModel.OperationContract]
        void GoToPreviousAgendaItem(int agendaId);
        [System.ServiceModel.OperationContract]
        void GoToNextAgendaItem(int agendaId);
        [System.ServiceModel.OperationContract]
        void ActivateSelectedItem(int agendaItemId);
        /// <summary>
        /// Unlike UpdateAgendaItem, which returns nothing, this call hands back an int. Placement
        /// is given by an existing item's id together with the isChild flag, and the meeting by
        /// OpenedMeetingId.
        /// </summary>
        [System.ServiceModel.OperationContract]
        int SaveAddedAgendaItem(DataAccess.AgendaItem item, int relatedItemId, bool isChild, int OpenedMeetingId);
        [System.ServiceModel.OperationContract]
        void UpdateAgendaItem(int itemId, DataAccess.AgendaItem item);
        [System.ServiceModel.OperationContract]
        void RemoveAgendaItem(int Id);
        [System.ServiceModel.OperationContract]
        void RemoveAllAgendaItems(int Id);
        [System.ServiceModel.OperationContract]
        Boolean LevelUpAgendaItem(int id);
        [System.ServiceModel.OperationContract]
        Boolean LevelDownAgendaItem(int id);
        [System.ServiceModel.OperationContract]
        Boolean MoveAgendaItemUp(int id);
        [System.ServiceModel.OperationContract]
        Boolean MoveAgendaItemDown(int id);
        [System.ServiceModel.OperationContract]
        Boolean CommonLicenseModelState(String modelName);
        [System.ServiceModel.OperationContract]
        ProcessorResult<ServerShared.LicenseModule> GetLicenseModule(String moduelName);
        [System.ServiceModel.OperationContract]
        ServerShared.LicenseInfo GetLicense();

        [System.ServiceModel.OperationContract]
        void StartVoting();
        [System.ServiceModel.OperationContract]
        void StopPresenceDetection();
        [System.ServiceModel.OperationContract]
        void PauseVoting();
        [System.ServiceModel.OperationContract]
        void ResumeVoting();
        /// <summary>
        /// The default for isResultNeceessary is compiled into callers that use this interface
        /// directly, such as through ChannelFactory. It is not part of the service metadata, so a
        /// proxy generated from metadata must pass the argument explicitly.
        /// </summary>
        [System.ServiceModel.OperationContract]
        void StopVoting(bool isResultNeceessary = true);
        [System.ServiceModel.OperationContract]
        void RestartVoting();
        [System.ServiceModel.OperationContract]
        VotingStatus GetVotingStatus();
        [System.ServiceModel.OperationContract]
        List<SolnoRia.UserInfo> GetVoteUsers();
        [System.ServiceModel.OperationContract]
        void ClearVotingResult();
        [System.ServiceModel.OperationContract]
        void GetVotingResultSummary(int agendaId);

        [System.ServiceModel.OperationContract]
        void HoldOnVotingTimer();
        [System.ServiceModel.OperationContract]
        void ResumeVotingTimer();
        [System.ServiceModel.OperationContract]
        void ResetVotingTimer();

        [System.ServiceModel.OperationContract]
        void ReponseOperatorChoice(int optionId);
        [System.ServiceModel.OperationContract]
        void SetPresenceCount(int count);
        [System.ServiceModel.OperationContract]
        int GetPresenceCheckingCount();
        /// <summary>
        /// Settings are looked up by a free-form name and returned as a String. The caller has to
        /// parse the value, and a mistyped name is not caught by the type system.
        /// </summary>
        [System.ServiceModel.OperationContract]
        String GetServerSetting(String settingName);

        /// <summary>
        /// A dictionary keyed by UserInfo is serialized as a list of key/value entries, and each
        /// key arrives as a new UserInfo instance. Looking an entry up with another instance works
        /// only if UserInfo overrides Equals and GetHashCode.
        /// </summary>
        [System.ServiceModel.OperationContract]
        Dictionary<UserInfo, int[]> GetVotingChoiceInfo();
        [System.ServiceModel.OperationContract]
        void GetVotingResult();

        [System.ServiceModel.OperationContract]
        int GetMaxVotingButtonNumber();
        [System.ServiceModel.OperationContract]
        DataAccess.VotingAgendaItemResult GetResultSummary();



        [System.ServiceModel.OperationContract]
        void RetrieveVotingResult();

        [System.ServiceModel.OperationContract]
        void UnRetrieveVotingResult();

        [OperationContract]
        void GenerateBadgeInformation(int badgeReaderNumber);

        [OperationContract]
        void ChangeSinageBadgeIndication(bool indication);

        [System.ServiceModel.OperationContract]
        List<DataAccess.Language> GetAllLanguages();

        [OperationContract]
        void StartUpdate(string relativePath, string checkSum);

  
        [System.ServiceModel.OperationContract]
        List<DataAccess.ConferenceService> GetAllCoConService();
        [System.ServiceModel.OperationContract]
        DataAccess.ConferenceService GetCoConService(int id);
        [System.ServiceModel.OperationContract]
        Boolean AddCoConService(DataAccess.ConferenceService coConService);

        [System.ServiceModel.OperationContract]
        Boolean EditCoConService(DataAccess.ConferenceService coConService);
        [System.ServiceModel.OperationContract]
        Boolean DeleteCoConServices(List<int> coConServiceIDs);

        [System.ServiceModel.OperationContract]
        void SetSeatService(int unitId, int coConServiceID, CoConServiceState serviceState);

        [System.ServiceModel.OperationContract]
        List<DataAccess.Document> GetAllDocuments();

        [System.ServiceModel.OperationContract]
        int AddDocument(DataAccess.Document document);

        /// <summary>
        /// AddDocuments answers a whole list with a single int, unlike AddDocument, so this
        /// signature does not return ids for the individual documents.
        /// </summary>
        [System.ServiceModel.OperationContract]
        int AddDocuments(List<DataAccess.Document> document);

        [System.ServiceModel.OperationContract]
        Boolean EditDocument(DataAccess.Document document);

        [System.ServiceModel.OperationContract]
        Boolean DeleteDocuments(List<int> documentIDs);

        [System.ServiceModel.OperationContract]
        Boolean RemoveDocumentFromAgenda(List<int> documentIDs, int agendaItemId);

        [System.ServiceModel.OperationContract]
        Boolean AddDocumentToAgenda(int documentId, int agendaItemId);

        [System.ServiceModel.OperationContract]
        DataAccess.Document GetDocument(int id);


        /// <summary>
        /// Three Booleans lead the argument list and are matched by position only, so swapping
        /// isLocked, isGoto or isShow still compiles.
        /// </summary>
        [System.ServiceModel.OperationContract]
        void SetScreen(Boolean isLocked, Boolean isGoto, Boolean isShow, CoConScreen screen, ScreenControlOptions options);
        [System.ServiceModel.OperationContract]
        void ShowHideScreen(CoConScreen screen, Boolean isShow);
        [System.ServiceModel.OperationContract]
        Boolean RemoveScreenLock();
        /// <summary>
        /// The blanked flag rides back as an out parameter in the same reply as the screen list.
        /// GetSignageSyncOption below uses the same pattern for isSynced.
        /// </summary>
        [System.ServiceModel.OperationContract]
        System.Collections.ObjectModel.ObservableCollection<ScreenControl> GetScreenParameters(out Boolean isAllScreenBlanked);

        [OperationContract(IsOneWay = true)]
        void ResetDisplay(int micId);

        [System.ServiceModel.OperationContract]
        System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientConnection> GetOperators();

        [OperationContract]
        Boolean SendMessage(SolnoRia.Message msg);

        [System.ServiceModel.OperationContract]
        void SyncDocumentWithSignage(ServerShared.DocumentSyncOption option);

        [System.ServiceModel.OperationContract]
        void UnSyncDocumentWithSignage();


        [System.ServiceModel.OperationContract]
        ServerShared.DocumentSyncOption GetSignageSyncOption(out Boolean isSynced);

        [System.ServiceModel.OperationContract]
        string GetSyncDocumentScale();

        [System.ServiceModel.OperationContract]
        double GetSyncDocumentScrollTop();

        /// <summary>
        /// Request-reply, so each scroll position sent costs a full round trip and blocks the
        /// caller until the server answers. Sending one per scroll event queues those waits on the
        /// caller.
        /// </summary>
        [System.ServiceModel.OperationContract]
        void SyncPdfScrollTopWithSignage(double scrollTop);






        [System.ServiceModel.OperationContract]
        void EnableRequestSessionMode();
        [System.ServiceModel.OperationContract]
        void DisableRequestSessionMode();
        /// <summary>
        /// Session length and warning length are independent TimeSpans, so the contract does not
        /// ensure that warningTime is shorter than sessionTime. ChangeRequestTimeSetting takes the
        /// same three timing values without a host name.
        /// </summary>
        [System.ServiceModel.OperationContract]
        void StartRequestSession(string hostName, TimeSpan sessionTime, TimeSpan warningTime, bool countDown);
        [System.ServiceModel.OperationContract]
        void StopRequestSession();
        [System.ServiceModel.OperationContract]
        Boolean GetRequestSessionState();

        [System.ServiceModel.OperationContract]
        Boolean ShowVotingResultIn3Column();

        [System.ServiceModel.OperationContract]
        void GetRequestSessionSetting();

        [System.ServiceModel.OperationContract]
        void ChangeRequestTimeSetting(TimeSpan totalTime, TimeSpan warningTime, bool countDown);

        /// <summary>
        /// Keys are unique, so the reply holds at most one DateTime per Guid. The Boolean argument
        /// is the only input selecting which list is read.
        /// </summary>
        [System.ServiceModel.OperationContract]
        Dictionary<Guid, DateTime> GetRequestList(bool isRequestSessionList);

        /// <summary>
        /// The room and meeting variants take the same seat number and offset and differ only in
        /// whether a roomId or a meetingId is sent. The seat here is an int number, not a Guid.
        /// </summary>
        [System.ServiceModel.OperationContract]
        void RoomSetSeatSensitivityOffset(int roomId, int seatNumber, int sensitivityOffset);
        [System.ServiceModel.OperationContract]
        void MeetingSetSeatSensitivityOffset(int meetingId, int seatNumber, int sensitivityOffset);

        [OperationContract]
        void CloseOperatorPopup();


        [System.ServiceModel.OperationContract]
        List<DataAccess.UserBadgeBehavior> GetUserBadgeBehaviors(int meetingId);

        [System.ServiceModel.OperationContract]
        Boolean CheckClientLicense(string clientType);

        [System.ServiceModel.OperationContract]
        CameraControlSettings GetCameraControlSettings();

        [System.ServiceModel.OperationContract]
        Camera2ControlSettings GetCamera2ControlSettings();

        [OperationContract]
        void SetDelegatesToMicrophones(int meetingId);

        /// <summary>
        /// needToRestart is sent as a separate flag beside the settings. The camera 2 variant below
        /// takes the same pair with its own settings type.
        /// </summary>
        [OperationContract]
        void SetCameraControlSettings(CameraControlSettings settings, bool needToRestart);

        [OperationContract]
        void SetCamera2ControlSettings(Camera2ControlSettings settings, bool needToRestart);

        [OperationContract]
        void ActivateCameraProtocol(CameraControlSettings settings);

        /// <summary>
        /// The client id is a caller-supplied string, so the contract does not tie it to the
        /// channel or session the request arrived on. DisableEditMode takes the same kind of id.
        /// </summary>
        [OperationContract]
        void EnableEditMode(string clientId);

        [OperationContract]
        void DisableEditMode(string clientId);

        [System.ServiceModel.OperationContract]
        System.Collections.Generic.ICollection<string> GetClientsInEditMode();


        /// <summary>
        /// Reading every timer state takes five separate round trips, and the states can change
        /// between them.
        /// </summary>
        [System.ServiceModel.OperationContract]
        bool GetAllTimersState();

        [System.ServiceModel.OperationContract]
        bool GetMeetingTimersState();

        [System.ServiceModel.OperationContract]
        bool GetAgendaItemTimersState();

        [System.ServiceModel.OperationContract]
        bool GetGroupTimersState();

        [System.ServiceModel.OperationContract]
        bool GetndividualTimersState();

        [System.ServiceModel.OperationContract]
        ProcessorResult CreateMeeting(DataAccess.Meeting meeting);

        #region Ers room service
        [OperationContract]
        DataAccess.ErsRoomService.RoomServiceState GetRoomServiceState();
        #endregion

        #region Meetings

        [OperationContract]
        void SyncDocumentsToCentralUnit(int meetingId);

        [OperationContract]
        ICollection<DataAccess.Dto.Meeting.MeetingUserOnSeat> GetMeetingUsersOnSeat();

        [OperationContract]
        int GetActiveAgendaItem();

        [OperationContract]
        bool GetInitializaionListSyncState();

        [OperationContract]
        ICollection<DataAccess.VotingAgendaItem> GetNonVotedVotingAgendaItems(int agendaId);

        #endregion

        #region Voting

        /// <summary>
        /// One source id is paired with a collection of target ids. The ICollection&lt;int&gt; is
        /// interface-typed, so the server gets whatever concrete collection its deserializer
        /// builds.
        /// </summary>
        [OperationContract]
        ProcessorResult BundingVotingItems(int srcVotingItemId, ICollection<int> tarVotingItemIds);

        #endregion

        #region Unicos

        /// <summary>
        /// Colors and font size travel as plain ints and the logo position as free text, so the
        /// contract checks neither ranges nor allowed positions.
        /// </summary>
        [OperationContract]
        void SetUnicosStartupScreen(int backgrouondColor, int fontColor, int fontSize, String logoPosition, String logoPath);

        [OperationContract]
        ProcessorResult UpdateMeetingNameplateLayout(int meetingId, string nameplateLayoutId);

        [OperationContract]
        ProcessorResult UpdateDelegateNameplateLayout(int meetingId, int delegateId, string nameplateLayoutId);

        [OperationContract]
        ProcessorResult ResetDelegateNameplateLayout(int meetingId, int delegateId);

        /// <summary>
        /// Both images go in one request message, so their combined size must fit the server
        /// binding's maximum received message size.
        /// </summary>
        [OperationContract]
        ProcessorResult UpdateDelegateNameplateImages(int delegateId, byte[] frontImage, byte[] backImage);

        [OperationContract]
        ProcessorResult UpdateUserNameplateLayout(int delegateId, string nameplateLayoutId);

        [OperationContract]
        ProcessorResult PublishDelegateNameplateImages(int delegateId);

        #endregion

        #region Timer

        [OperationContract]
        ServerShared.CoConTimer GetMeetingTimer();

        [OperationContract]
        ServerShared.CoConTimer GetActiveAgendaTimer();

        [OperationContract]
        ServerShared.CoConTimer GetVotingTimer();

        /// <summary>
        /// These timer maps are keyed by int, so a reply holds at most one timer per key. Group
        /// timers use their own CoConGroupTimer type.
        /// </summary>
        [OperationContract]
        Dictionary<int, ServerShared.CoConTimer> GetSeatsTimer();

        [OperationContract]
        Dictionary<int, ServerShared.CoConTimer> GetDelegatesTimer();

        [OperationContract]
        Dictionary<int, ServerShared.CoConGroupTimer> GetGroupsTimer();

        /// <summary>
        /// UpdateRoom sits among the timer getters but takes and returns nothing. The caller still
        /// waits for the reply.
        /// </summary>
        [OperationContract]
        void UpdateRoom();

        #endregion

        #region Catering

        /// <summary>
        /// Catering calls reuse DataAccess.ConferenceService, the type used by the CoConService
        /// operations above. AddCatering returns a ProcessorResult, while the update and remove
        /// calls return a Boolean.
        /// </summary>
        [OperationContract]
        List<DataAccess.ConferenceService> GetCaterings();

        [OperationContract]
        ProcessorResult AddCatering(DataAccess.ConferenceService catering);

        [OperationContract]
        Boolean UpdateCatering(DataAccess.ConferenceService catering);

        [OperationContract]
        DataAccess.ConferenceService GetCatering(int id);

        [OperationContract]
        Boolean RemoveCatering(int id);

        [OperationContract]
        Boolean EnableCateringItemForMeeting(int meetingId, int cateringItemId);

        [OperationContract]
        Boolean DisableCateringItemForMeeting(int meetingId, int cateringItemId);

        #endregion

        #region Fingerprint

        /// <summary>
        /// These getters return enums. If the server sends a member missing from the client's copy
        /// of the enum, deserialization fails on the client, so new members must reach both sides
        /// together.
        /// </summary>
        [OperationContract]
        MeetingAuthenticationMode GetDefaultMeetingAuthenticationMode();

        [OperationContract]
        CoconAuthenticationMethod GetDefaultCoconAuthenticationMethod();

        [OperationContract]
        MeetingAuthenticationType GetDefaultMeetingAuthenticationType();

        [OperationContract]
        LoginAuthenticationType GetDefaultLoginAuthenticationType();

        #endregion

        #region Unanimous

        [OperationContract]
        ProcessorResult DoUnanimousVoting(int votingAgendaId, int votingOptionId);

        #endregion

        #region Delegate to Unit assignment
        [OperationContract]
        ICollection<ServerShared.Dto.SeatAuthenticationStatus> GetAllDelegateOnSeatStatus();

        /// <summary>
        /// The list is wrapped in ProcessorResult&lt;List&lt;SeatLoginState&gt;&gt;, while
        /// GetAllSeatBadgeState returns a bare list. Only the login call can report an outcome
        /// alongside its data.
        /// </summary>
        [OperationContract]
        ProcessorResult<List<SeatLoginState>> GetAllSeatLoginState();

        [OperationContract]
        List<SeatBadgeState> GetAllSeatBadgeState();
        #endregion

        #region Speech time
        [OperationContract]
        DataAccess.GroupSpeechTimeSettings GetGroupSpeechTimeSettings(int meetingId);

        [OperationContract]
        DataAccess.MeetingSpeechTimeSettings GetMeetingSpeechTimeSettings(int meetingId);

        [OperationContract]
        DataAccess.AgendaItemSpeechTimeSettings GetAgendaItemSpeechTimeSettings(int meetingId);

        [OperationContract]
        DataAccess.VotingAgendaTimeSettings GetVotingAgendaTimeSettings(int meetingId);

        [OperationContract]
        DataAccess.IndividualSpeechTimeSettings GetIndividualSpeechTimeSettings(int meetingId);

        [OperationContract]
        DataAccess.SeatSpeechTimeSettings GetMeetingSeatSpeechTimeSettings(int meetingId, int seatNumber);

        #endregion

        #region Agenda

        [OperationContract]
        DataAccess.AgendaItem GetAgendaItem(int meetingId, int agendaItemId);

        [OperationContract]
        DataAccess.IndividualSpeechTimeSettings GetMeetingUserSpeechTimeSettings(int meetingId, int userId);

        [OperationContract]
        DataAccess.GroupSpeechTimeSettings GetMeetingGroupSpeechTimeSettings(int meetingId, int groupId);

        #endregion

        #region Delegates

        /// <summary>
        /// All picture data for the meeting's delegates comes back in one reply, so its size is
        /// governed by the client's received-message quotas.
        /// </summary>
        [OperationContract]
        List<DataAccess.MeetingUser> GetMeetingDelegatesPictureData(int meetingId);

        #endregion

        #region Misc

        [OperationContract]
        byte[] GetFile(string fileName);

        #endregion

        #region Unit screen

        /// <summary>
        /// Seat states come back as a jagged Guid array, which DataContractSerializer supports. It
        /// does not support a rectangular Guid[,] array, so the shape cannot be changed that way.
        /// </summary>
        [OperationContract]
        Guid[][] GetErsSeatStates();

        #endregion

        [OperationContract]
        ICollection<UnicosInterfaceLanguage> GetUnicosInterfaceLanguages();

        [OperationContract]
        UnicosInterfaceLanguage GetUnicosInterfaceLanguage();

        [OperationContract]
        void SetUnicosInterfaceLanguage(int id);

        #region CoConService

        [OperationContract]
        List<ServiceRequest> GetServiceRequests();

        #endregion

        #region Timer

        [OperationContract]
        void SetMeetingUserTimerOnMeeting(int meetingId, DataAccess.IndividualSpeechTimeSettings timerSetting);

        [OperationContract]
        void SetMeetingGroupTimerOnMeeting(int meetingId, DataAccess.GroupSpeechTimeSettings timerSetting);

        #endregion

        #region Tab configuration
        [OperationContract]
        ICollection<CoConTabConfiguration> GetTabConfigurations();

        [OperationContract]
        void SetTabConfiguration(CoConTabConfiguration config);

        [OperationContract]
        void SetDelegateUnitSynchronization(bool isSync);

        [OperationContract]
        bool GetDelegateUnitSynchronization();
        #endregion

        [OperationContract]
        ServerShared.Configuration.Dto.PdfConfigurations GetPdfConfigurations();

        #region Delegates
        [OperationContract]
        List<SolnoRia.DataAccess.Seat> GetSeatsInCurrentRoom();
        #endregion

        #region Advanced speech timers
        /// <summary>
        /// Templates are addressed by Guid, while rooms, meetings and agendas keep int ids. The
        /// default and instant settings take the room id alongside the template Guid.
        /// </summary>
        [OperationContract]
        ICollection<DataAccess.AdvancedSpeechTimerTemplate> GetAdvancedSpeechTimerTemplates(int roomId);

        [OperationContract]
        DataAccess.AdvancedSpeechTimerTemplate GetAdvancedSpeechTimerTemplate(Guid id);

        [OperationContract]
        bool AddAdvancedSpeechTimerTemplate(DataAccess.AdvancedSpeechTimerTemplate template);

        [OperationContract]
        bool UpdateAdvancedSpeechTimerTemplate(DataAccess.AdvancedSpeechTimerTemplate template);

        [OperationContract]
        bool DeleteAdvancedSpeechTimerTemplate(Guid id);

        [OperationContract]
        bool RenameAdvancedSpeechTimerTemplate(Guid id, string name);

        [OperationContract]
        bool SetDefaultAdvancedSpeechTimerTemplate(int roomId, Guid id);

        /// <summary>
        /// The Can queries are separate requests from any later change, so their answer can be out
        /// of date by the time the caller acts on it.
        /// </summary>
        [OperationContract]
        bool CanRenameAdvancedSpeechTimerTemplate(int roomId, string name);

        /// <summary>
        /// This call takes no id, so its answer cannot depend on a template chosen by the caller.
        /// </summary>
        [OperationContract]
        bool CanDeleteAdvancedSpeechTimerTemplate();

        [OperationContract]
        bool CanEditAdvancedSpeechTimerTemplate(Guid id);

        [OperationContract]
        DataAccess.AgendaItem GetAgendaSpeechTimers(int id);

        [OperationContract]
        ICollection<DataAccess.AgendaDelegateSpeechTimer> GetDelegateAdvancedSpeechTimers(int agendaId);

        [OperationContract]
        ICollection<DataAccess.AgendaGroupSpeechTimer> GetGroupAdvancedSpeechTimers(int agendaId);

        /// <summary>
        /// The whole timer collection is sent and one Boolean comes back, so a partial outcome is
        /// not visible from the reply.
        /// </summary>
        [OperationContract]
        bool UpdateAdvancedDelegateSpeechTimers(ICollection<DataAccess.AgendaDelegateSpeechTimer> timers);

        [OperationContract]
        bool UpdateAdvancedGroupSpeechTimers(ICollection<DataAccess.AgendaGroupSpeechTimer> timers);

        [OperationContract]
        bool SetInstantAdvancedSpeechTimerTemplate(int roomId, Guid id, bool isInstant);

        [OperationContract]
        bool SetInstantAdvancedSpeechTimerOnMeeting(int roomId, int meetingId, bool isInstant);
        #endregion

        #region Delegates
        [OperationContract]
        DataAccess.MeetingUser GetMeetingUser(int meetingId, int delegateId);
        #endregion

        #region IU/IT
        [OperationContract]
        void RaiseOperatorCustomButtonEvent(int customButtonId);

        [OperationContract]
        ICollection<DataAccess.VoteParticipant> GetVoteParticipants(int meetingId, int voteAgendaItemId);

        #endregion

        #region Delegate To Unit
        [OperationContract]
        bool CanSeatDiscussionCapability(int seatNumber);

        [OperationContract]
        void ChangeSeatDiscussionCapability(int seatNumber, bool enabled);

        /// <summary>
        /// Fetches a result for one voting agenda item by id, unlike GetResultSummary, which takes
        /// no argument.
        /// </summary>
        [OperationContract]
        DataAccess.VotingAgendaItemResult GetVotingAgendaItemResult(int voteAgendaItemId);
        #endregion
    }
}
