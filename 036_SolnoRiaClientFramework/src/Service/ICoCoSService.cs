namespace SolnoRia.ClientFramework.Service
{
    using ServerShared;
    using ServerShared.Configuration.Dto;
    using ServerShared.Dto;
    using SolnoRia.DataAccess;
    using SolnoRia.DataAccess.Dto.Meeting;
    using SolnoRia.DataAccess.Dto.Unicos;
    using SolnoRia.DataAccess.ErsRoomService;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ServiceModel;
    using System.Threading.Tasks;

    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(Namespace = "http://wcf.dalvator-conference.com/CoCoS/v1/", ConfigurationName = "Service.ICoCoSService")]          // CoCoS namespace
    public interface ICoCoSService
    {
        #region Hall Display

        [OperationContract]
        ObservableCollection<ObservableCollection<Guid>> GetErsSeatStates();

        [OperationContract]
        Task<ObservableCollection<ObservableCollection<Guid>>> GetErsSeatStatesAsync();

        #endregion

        [OperationContract]
        ObservableCollection<UnicosInterfaceLanguage> GetUnicosInterfaceLanguages();

        [OperationContract]
        Task<ObservableCollection<UnicosInterfaceLanguage>> GetUnicosInterfaceLanguagesAsync();

        [OperationContract]
        UnicosInterfaceLanguage GetUnicosInterfaceLanguage();

        [OperationContract]
        Task<UnicosInterfaceLanguage> GetUnicosInterfaceLanguageAsync();

        [OperationContract]
        void SetUnicosInterfaceLanguage(int id);

        [OperationContract]
        Task SetUnicosInterfaceLanguageAsync(int id);

        [OperationContract]
        ObservableCollection<ServiceRequest> GetServiceRequests();

        [OperationContract]
        Task<ObservableCollection<ServiceRequest>> GetServiceRequestsAsync();

        [OperationContract]
        void SetMeetingUserTimerOnMeeting(int meetingId, IndividualSpeechTimeSettings timerSetting);

        [OperationContract]
        Task SetMeetingUserTimerOnMeetingAsync(int meetingId, IndividualSpeechTimeSettings timerSetting);

        [OperationContract]
        void SetMeetingGroupTimerOnMeeting(int meetingId, GroupSpeechTimeSettings timerSetting);

        [OperationContract]
        Task SetMeetingGroupTimerOnMeetingAsync(int meetingId, GroupSpeechTimeSettings timerSetting);

        [OperationContract]
        ObservableCollection<CoConTabConfiguration> GetTabConfigurations();

        [OperationContract]
        Task<ObservableCollection<CoConTabConfiguration>> GetTabConfigurationsAsync();


        [OperationContract]
        void SetTabConfiguration(CoConTabConfiguration config);

        [OperationContract]
        Task SetTabConfigurationAsync(CoConTabConfiguration config);

        #region Signage

        [OperationContract]
        void SetDelegateUnitSynchronization(bool isSync);

        [OperationContract]
        Task SetDelegateUnitSynchronizationAsync(bool isSync);

        [OperationContract]
        bool GetDelegateUnitSynchronization();

        [OperationContract]
        Task<bool> GetDelegateUnitSynchronizationAsync();

        [OperationContract]
        PdfConfigurations GetPdfConfigurations();
        [OperationContract]
        Task<PdfConfigurations> GetPdfConfigurationsAsync();
        [OperationContract]
        ObservableCollection<Seat> GetSeatsInCurrentRoom();
        [OperationContract]
        Task<ObservableCollection<Seat>> GetSeatsInCurrentRoomAsync();

        #endregion

        #region Speech Timer

        [OperationContract]
        ObservableCollection<AdvancedSpeechTimerTemplate> GetAdvancedSpeechTimerTemplates(int roomId);

        [OperationContract]
        Task<ObservableCollection<AdvancedSpeechTimerTemplate>> GetAdvancedSpeechTimerTemplatesAsync(int roomId);

        [OperationContract]
        AdvancedSpeechTimerTemplate GetAdvancedSpeechTimerTemplate(Guid id);

        [OperationContract]
        Task<AdvancedSpeechTimerTemplate> GetAdvancedSpeechTimerTemplateAsync(Guid id);

        [OperationContract]
        bool AddAdvancedSpeechTimerTemplate(AdvancedSpeechTimerTemplate template);

        [OperationContract]
        Task<bool> AddAdvancedSpeechTimerTemplateAsync(AdvancedSpeechTimerTemplate template);

        [OperationContract]
        bool UpdateAdvancedSpeechTimerTemplate(AdvancedSpeechTimerTemplate template);

        [OperationContract]
        Task<bool> UpdateAdvancedSpeechTimerTemplateAsync(AdvancedSpeechTimerTemplate template);

        [OperationContract]
        bool DeleteAdvancedSpeechTimerTemplate(Guid id);

        [OperationContract]
        Task<bool> DeleteAdvancedSpeechTimerTemplateAsync(Guid id);

        [OperationContract]
        bool RenameAdvancedSpeechTimerTemplate(Guid id, string name);

        [OperationContract]
        Task<bool> RenameAdvancedSpeechTimerTemplateAsync(Guid id, string name);

        [OperationContract]
        bool SetDefaultAdvancedSpeechTimerTemplate(int roomId, Guid id);

        [OperationContract]
        Task<bool> SetDefaultAdvancedSpeechTimerTemplateAsync(int roomId, Guid id);

        [OperationContract]
        bool CanRenameAdvancedSpeechTimerTemplate(int roomId, string name);

        [OperationContract]
        Task<bool> CanRenameAdvancedSpeechTimerTemplateAsync(int roomId, string name);

        [OperationContract]
        bool CanDeleteAdvancedSpeechTimerTemplate();

        [OperationContract]
        Task<bool> CanDeleteAdvancedSpeechTimerTemplateAsync();

        [OperationContract]
        bool CanEditAdvancedSpeechTimerTemplate(Guid id);

        [OperationContract]
        Task<bool> CanEditAdvancedSpeechTimerTemplateAsync(Guid id);

        #endregion Speech Timer

        #region Agenda Speech Timer

        [OperationContract]
        AgendaItem GetAgendaSpeechTimers(int id);

        [OperationContract]
        Task<AgendaItem> GetAgendaSpeechTimersAsync(int id);

        [OperationContract]
        ObservableCollection<AgendaDelegateSpeechTimer> GetDelegateAdvancedSpeechTimers(int agendaId);

        [OperationContract]
        Task<ObservableCollection<AgendaDelegateSpeechTimer>> GetDelegateAdvancedSpeechTimersAsync(int agendaId);

        [OperationContract]
        ObservableCollection<AgendaGroupSpeechTimer> GetGroupAdvancedSpeechTimers(int agendaId);

        [OperationContract]
        Task<ObservableCollection<AgendaGroupSpeechTimer>> GetGroupAdvancedSpeechTimersAsync(int agendaId);

        [OperationContract]
        bool UpdateAdvancedDelegateSpeechTimers(ObservableCollection<AgendaDelegateSpeechTimer> timers);

        [OperationContract]
        Task<bool> UpdateAdvancedDelegateSpeechTimersAsync(ObservableCollection<AgendaDelegateSpeechTimer> timers);

        [OperationContract]
        bool UpdateAdvancedGroupSpeechTimers(ObservableCollection<AgendaGroupSpeechTimer> timers);

        [OperationContract]
        Task<bool> UpdateAdvancedGroupSpeechTimersAsync(ObservableCollection<AgendaGroupSpeechTimer> timers);

        [OperationContract]
        bool SetInstantAdvancedSpeechTimerTemplate(int roomId, Guid id, bool isInstant);

        [OperationContract]
        Task<bool> SetInstantAdvancedSpeechTimerTemplateAsync(int roomId, Guid id, bool isInstant);

        [OperationContract]
        bool SetInstantAdvancedSpeechTimerOnMeeting(int roomId, int meetingId, bool isInstant);

        [OperationContract]
        Task<bool> SetInstantAdvancedSpeechTimerOnMeetingAsync(int roomId, int meetingId, bool isInstant);

        #endregion Agenda Speech Timer

        #region Delegate

        [OperationContract]
        MeetingUser GetMeetingUser(int meetingId, int delegateId);

        [OperationContract]
        Task<MeetingUser> GetMeetingUserAsync(int meetingId, int delegateId);
        #endregion

        #region custom buttons
        [OperationContract]
        void RaiseOperatorCustomButtonEvent(int customButtonId);

        [OperationContract]
        Task RaiseOperatorCustomButtonEventAsync(int customButtonId);

        #endregion

        #region voting

        [OperationContract]
        ObservableCollection<VoteParticipant> GetVoteParticipants(int meetingId, int voteAgendaItemId);

        [OperationContract]
        Task<ObservableCollection<VoteParticipant>> GetVoteParticipantsAsync(int meetingId, int voteAgendaItemId);

        [OperationContract]
        bool CanSeatDiscussionCapability(int seatNumber);

        [OperationContract]
        Task<bool> CanSeatDiscussionCapabilityAsync(int seatNumber);

        [OperationContract]
        void ChangeSeatDiscussionCapability(int seatNumber, bool enabled);

        [OperationContract]
        Task ChangeSeatDiscussionCapabilityAsync(int seatNumber, bool enabled);

        #endregion voting

        [OperationContract]
        VotingAgendaItemResult GetVotingAgendaItemResult(int voteAgendaItemId);

        [OperationContract]
        Task<VotingAgendaItemResult> GetVotingAgendaItemResultAsync(int voteAgendaItemId);

        [OperationContract(IsOneWay = true)]
        void ResetDisplay(int micId);

        [OperationContract(IsOneWay = true)]
        Task ResetDisplayAsync(int micId);

        #region operator
        [OperationContract]
        ObservableCollection<ClientConnection> GetOperators();

        [OperationContract]
        Task<ObservableCollection<ClientConnection>> GetOperatorsAsync();

        [OperationContract]
        bool SendMessage(Message msg);

        [OperationContract]
        Task<bool> SendMessageAsync(Message msg);
        #endregion

        #region Signage
        [OperationContract]
        void SyncDocumentWithSignage(DocumentSyncOption option);

        [OperationContract]
        Task SyncDocumentWithSignageAsync(DocumentSyncOption option);

        [OperationContract]
        void UnSyncDocumentWithSignage();

        [OperationContract]
        Task UnSyncDocumentWithSignageAsync();

        [OperationContract]
        GetSignageSyncOptionResponse GetSignageSyncOption(GetSignageSyncOptionRequest request);

        [OperationContract]
        Task<GetSignageSyncOptionResponse> GetSignageSyncOptionAsync(GetSignageSyncOptionRequest request);

        [OperationContract]
        string GetSyncDocumentScale();

        [OperationContract]
        Task<string> GetSyncDocumentScaleAsync();

        [OperationContract]
        double GetSyncDocumentScrollTop();

        [OperationContract]
        Task<double> GetSyncDocumentScrollTopAsync();
        /// <summary>
        ///  Send document scroll offset to CU
        /// </summary>
        [OperationContract]
        void SyncPdfScrollTopWithSignage(double scrollTop);

        [OperationContract]
        Task SyncPdfScrollTopWithSignageAsync(double scrollTop);
        #endregion

        #region Request
        [OperationContract]
        void EnableRequestSessionMode();

        [OperationContract]
        Task EnableRequestSessionModeAsync();
        
        [OperationContract]
        void DisableRequestSessionMode();

        [OperationContract]
        Task DisableRequestSessionModeAsync();

        [OperationContract]
        void StartRequestSession(string hostName, TimeSpan sessionTime, TimeSpan warningTime, bool countDown);

        [OperationContract]
        Task StartRequestSessionAsync(string hostName, TimeSpan sessionTime, TimeSpan warningTime, bool countDown);

        [OperationContract]
        void StopRequestSession();

        [OperationContract]
        Task StopRequestSessionAsync();

        [OperationContract]
        bool GetRequestSessionState();

        [OperationContract]
        Task<bool> GetRequestSessionStateAsync();

        [OperationContract]
        bool ShowVotingResultIn3Column();

        [OperationContract]
        Task<bool> ShowVotingResultIn3ColumnAsync();
        
        [OperationContract]
        void GetRequestSessionSetting();

        [OperationContract]
        Task GetRequestSessionSettingAsync();

        [OperationContract]
        void ChangeRequestTimeSetting(TimeSpan totalTime, TimeSpan warningTime, bool countDown);

        [OperationContract]
        Task ChangeRequestTimeSettingAsync(TimeSpan totalTime, TimeSpan warningTime, bool countDown);

        [OperationContract]
        Dictionary<Guid, DateTime> GetRequestList(bool isRequestSessionList);

        [OperationContract]
        Task<Dictionary<Guid, DateTime>> GetRequestListAsync(bool isRequestSessionList);

        #endregion

        #region sensitivity offset
        [OperationContract]
        void RoomSetSeatSensitivityOffset(int roomId, int seatNumber, int sensitivityOffset);

        [OperationContract]
        Task RoomSetSeatSensitivityOffsetAsync(int roomId, int seatNumber, int sensitivityOffset);

        [OperationContract]
        void MeetingSetSeatSensitivityOffset(int meetingId, int seatNumber, int sensitivityOffset);

        [OperationContract]
        Task MeetingSetSeatSensitivityOffsetAsync(int meetingId, int seatNumber, int sensitivityOffset);
        #endregion

        /// <summary>
        /// Send message to CU to close operator popup.
        /// </summary>
        [OperationContract]
        void CloseOperatorPopup();

        [OperationContract]
        Task CloseOperatorPopupAsync();

        /// <summary>
        /// call CU interface to get badge behavior
        /// </summary>
        [OperationContract]
        ObservableCollection<UserBadgeBehavior> GetUserBadgeBehaviors(int meetingId);

        [OperationContract]
        Task<ObservableCollection<UserBadgeBehavior>> GetUserBadgeBehaviorsAsync(int meetingId);

        #region License
        [OperationContract]
        bool CheckClientLicense(string clientType);

        [OperationContract]
        Task<bool> CheckClientLicenseAsync(string clientType);

        #endregion

        #region Camera 

        /// <summary>
        /// Retrieve camera control settings from CU
        /// </summary>
        /// <returns>CameraControlSettings which stores the camera settings</returns>
        [OperationContract]
        CameraControlSettings GetCameraControlSettings();

        [OperationContract]
        Task<CameraControlSettings> GetCameraControlSettingsAsync();

        /// <summary>
        /// Retrieve camera 2 control settings from CU
        /// </summary>
        /// <returns>Camera2ControlSettings which stores the camera settings</returns>
        [OperationContract]
        Camera2ControlSettings GetCamera2ControlSettings();

        [OperationContract]
        Task<Camera2ControlSettings> GetCamera2ControlSettingsAsync();

        [OperationContract]
        void SetDelegatesToMicrophones(int meetingId);

        [OperationContract]
        Task SetDelegatesToMicrophonesAsync(int meetingId);

        [OperationContract]
        void SetCameraControlSettings(CameraControlSettings settings, bool needToRestart);

        [OperationContract]
        Task SetCameraControlSettingsAsync(CameraControlSettings settings, bool needToRestart);

        [OperationContract]
        void SetCamera2ControlSettings(Camera2ControlSettings settings, bool needToRestart);

        [OperationContract]
        Task SetCamera2ControlSettingsAsync(Camera2ControlSettings settings, bool needToRestart);

        [OperationContract]
        void ActivateCameraProtocol(CameraControlSettings settings);

        [OperationContract]
        Task ActivateCameraProtocolAsync(CameraControlSettings settings);
        #endregion

        #region edit System (For Unicos behaviour)

        [OperationContract]
        void EnableEditMode(string clientId);

        [OperationContract]
        Task EnableEditModeAsync(string clientId);

        [OperationContract]
        void DisableEditMode(string clientId);

        [OperationContract]
        Task DisableEditModeAsync(string clientId);

        [OperationContract]
        ObservableCollection<string> GetClientsInEditMode();

        [OperationContract]
        Task<ObservableCollection<string>> GetClientsInEditModeAsync();

        [OperationContract]
        bool GetAllTimersState();

        [OperationContract]
        Task<bool> GetAllTimersStateAsync();

        [OperationContract]
        bool GetMeetingTimersState();

        [OperationContract]
        Task<bool> GetMeetingTimersStateAsync();

        [OperationContract]
        bool GetAgendaItemTimersState();

        [OperationContract]
        Task<bool> GetAgendaItemTimersStateAsync();

        [OperationContract]
        bool GetGroupTimersState();

        [OperationContract]
        Task<bool> GetGroupTimersStateAsync();

        [OperationContract]
        bool GetndividualTimersState();

        [OperationContract]
        Task<bool> GetndividualTimersStateAsync();


        [OperationContract]
        ProcessorResult CreateMeeting(Meeting meeting);

        [OperationContract]
        Task<ProcessorResult> CreateMeetingAsync(Meeting meeting);

        [OperationContract]
        RoomServiceState GetRoomServiceState();

        [OperationContract]
        Task<RoomServiceState> GetRoomServiceStateAsync();


        [OperationContract]
        void SyncDocumentsToCentralUnit(int meetingId);

        [OperationContract]
        Task SyncDocumentsToCentralUnitAsync(int meetingId);

        [OperationContract]
        ObservableCollection<MeetingUserOnSeat> GetMeetingUsersOnSeat();

        [OperationContract]
        Task<ObservableCollection<MeetingUserOnSeat>> GetMeetingUsersOnSeatAsync();

        [OperationContract]
        int GetActiveAgendaItem();

        [OperationContract]
        Task<int> GetActiveAgendaItemAsync();

        #endregion

        #region voting service
        [OperationContract]
        bool GetInitializaionListSyncState();

        [OperationContract]
        Task<bool> GetInitializaionListSyncStateAsync();

        [OperationContract]
        ObservableCollection<VotingAgendaItem> GetNonVotedVotingAgendaItems(int agendaId);

        [OperationContract]
        Task<ObservableCollection<VotingAgendaItem>> GetNonVotedVotingAgendaItemsAsync(int agendaId);

        [OperationContract]
        ProcessorResult BundingVotingItems(int srcVotingItemId, ObservableCollection<int> tarVotingItemIds);

        [OperationContract]
        Task<ProcessorResult> BundingVotingItemsAsync(int srcVotingItemId, ObservableCollection<int> tarVotingItemIds);
        #endregion

        #region UnicosStartupScreen
        [OperationContract]
        void SetUnicosStartupScreen(int backgrouondColor, int fontColor, int fontSize, string logoPosition, string logoPath);

        [OperationContract]
        Task SetUnicosStartupScreenAsync(int backgrouondColor, int fontColor, int fontSize, string logoPosition, string logoPath);
        #endregion

        #region NameplateLayout

        [OperationContract]
        ProcessorResult UpdateMeetingNameplateLayout(int meetingId, string nameplateLayoutId);

        [OperationContract]
        Task<ProcessorResult> UpdateMeetingNameplateLayoutAsync(int meetingId, string nameplateLayoutId);

        [OperationContract]
        ProcessorResult UpdateDelegateNameplateLayout(int meetingId, int delegateId, string nameplateLayoutId);

        [OperationContract]
        Task<ProcessorResult> UpdateDelegateNameplateLayoutAsync(int meetingId, int delegateId, string nameplateLayoutId);

        [OperationContract]
        ProcessorResult ResetDelegateNameplateLayout(int meetingId, int delegateId);

        [OperationContract]
        Task<ProcessorResult> ResetDelegateNameplateLayoutAsync(int meetingId, int delegateId);

        [OperationContract]
        ProcessorResult UpdateDelegateNameplateImages(int delegateId, byte[] frontImage, byte[] backImage);

        [OperationContract]
        Task<ProcessorResult> UpdateDelegateNameplateImagesAsync(int delegateId, byte[] frontImage, byte[] backImage);

        [OperationContract]
        ProcessorResult UpdateUserNameplateLayout(int delegateId, string nameplateLayoutId);

        [OperationContract]
        Task<ProcessorResult> UpdateUserNameplateLayoutAsync(int delegateId, string nameplateLayoutId);

        [OperationContract]
        ProcessorResult PublishDelegateNameplateImages(int delegateId);

        [OperationContract]
        Task<ProcessorResult> PublishDelegateNameplateImagesAsync(int delegateId);
        #endregion

        #region Timer

        [OperationContract]
        CoConTimer GetMeetingTimer();

        [OperationContract]
        Task<CoConTimer> GetMeetingTimerAsync();

        [OperationContract]
        CoConTimer GetActiveAgendaTimer();

        [OperationContract]
        Task<CoConTimer> GetActiveAgendaTimerAsync();

        [OperationContract]
        CoConTimer GetVotingTimer();

        [OperationContract]
        Task<CoConTimer> GetVotingTimerAsync();
       
        [OperationContract]
        Dictionary<int, CoConTimer> GetSeatsTimer();

        [OperationContract]
        Task<Dictionary<int, CoConTimer>> GetSeatsTimerAsync();

        [OperationContract]
        Dictionary<int, CoConTimer> GetDelegatesTimer();

        [OperationContract]
        Task<Dictionary<int, CoConTimer>> GetDelegatesTimerAsync();

        [OperationContract]
        Dictionary<int, CoConGroupTimer> GetGroupsTimer();

        [OperationContract]
        Task<Dictionary<int, CoConGroupTimer>> GetGroupsTimerAsync();

        #endregion Timer
        #region Event
        [OperationContract]
        void UpdateRoom();

        [OperationContract]
        Task UpdateRoomAsync();
        #endregion

        /// <summary>
        /// Gets the catering list.
        /// </summary>
        [OperationContract]
        ObservableCollection<ConferenceService> GetCaterings();

        [OperationContract]
        Task<ObservableCollection<ConferenceService>> GetCateringsAsync();

        /// <summary>
        /// Uploads the new catering.
        /// </summary>
        [OperationContract]
        ProcessorResult AddCatering(ConferenceService catering);

        [OperationContract]
        Task<ProcessorResult> AddCateringAsync(ConferenceService catering);

        [OperationContract]
        bool UpdateCatering(ConferenceService catering);

        [OperationContract]
        Task<bool> UpdateCateringAsync(ConferenceService catering);

        [OperationContract]
        ConferenceService GetCatering(int id);

        [OperationContract]
        Task<ConferenceService> GetCateringAsync(int id);

        [OperationContract]
        bool RemoveCatering(int id);

        [OperationContract]
        Task<bool> RemoveCateringAsync(int id);

        [OperationContract]
        bool EnableCateringItemForMeeting(int meetingId, int cateringItemId);

        [OperationContract]
        Task<bool> EnableCateringItemForMeetingAsync(int meetingId, int cateringItemId);

        [OperationContract]
        bool DisableCateringItemForMeeting(int meetingId, int cateringItemId);

        [OperationContract]
        Task<bool> DisableCateringItemForMeetingAsync(int meetingId, int cateringItemId);

        #region Authentication

        [OperationContract]
        MeetingAuthenticationMode GetDefaultMeetingAuthenticationMode();

        [OperationContract]
        Task<MeetingAuthenticationMode> GetDefaultMeetingAuthenticationModeAsync();

        [OperationContract]
        CoconAuthenticationMethod GetDefaultCoconAuthenticationMethod();

        [OperationContract]
        Task<CoconAuthenticationMethod> GetDefaultCoconAuthenticationMethodAsync();

        [OperationContract]
        MeetingAuthenticationType GetDefaultMeetingAuthenticationType();

        [OperationContract]
        Task<MeetingAuthenticationType> GetDefaultMeetingAuthenticationTypeAsync();

        [OperationContract]
        LoginAuthenticationType GetDefaultLoginAuthenticationType();

        [OperationContract]
        Task<LoginAuthenticationType> GetDefaultLoginAuthenticationTypeAsync();
        #endregion

        #region Voting
        [OperationContract]
        ProcessorResult DoUnanimousVoting(int votingAgendaId, int votingOptionId);

        [OperationContract]
        Task<ProcessorResult> DoUnanimousVotingAsync(int votingAgendaId, int votingOptionId);
        #endregion Voting

        #region Meeting

        [OperationContract]
        ObservableCollection<SeatAuthenticationStatus> GetAllDelegateOnSeatStatus();

        [OperationContract]
        Task<ObservableCollection<SeatAuthenticationStatus>> GetAllDelegateOnSeatStatusAsync();

        [OperationContract]
        ProcessorResult<List<SeatLoginState>> GetAllSeatLoginState();

        [OperationContract]
        Task<ProcessorResult<List<SeatLoginState>>> GetAllSeatLoginStateAsync();

        [OperationContract]
        ObservableCollection<SeatBadgeState> GetAllSeatBadgeState();

        [OperationContract]
        Task<ObservableCollection<SeatBadgeState>> GetAllSeatBadgeStateAsync();
        #endregion

        #region SpeechTime

        [OperationContract]
        GroupSpeechTimeSettings GetGroupSpeechTimeSettings(int meetingId);

        [OperationContract]
        Task<GroupSpeechTimeSettings> GetGroupSpeechTimeSettingsAsync(int meetingId);

        [OperationContract]
        MeetingSpeechTimeSettings GetMeetingSpeechTimeSettings(int meetingId);

        [OperationContract]
        Task<MeetingSpeechTimeSettings> GetMeetingSpeechTimeSettingsAsync(int meetingId);

        [OperationContract]
        AgendaItemSpeechTimeSettings GetAgendaItemSpeechTimeSettings(int meetingId);

        [OperationContract]
        Task<AgendaItemSpeechTimeSettings> GetAgendaItemSpeechTimeSettingsAsync(int meetingId);

        [OperationContract]
        VotingAgendaTimeSettings GetVotingAgendaTimeSettings(int meetingId);

        [OperationContract]
        Task<VotingAgendaTimeSettings> GetVotingAgendaTimeSettingsAsync(int meetingId);

        [OperationContract]
        IndividualSpeechTimeSettings GetIndividualSpeechTimeSettings(int meetingId);

        [OperationContract]
        Task<IndividualSpeechTimeSettings> GetIndividualSpeechTimeSettingsAsync(int meetingId);

        [OperationContract]
        SeatSpeechTimeSettings GetMeetingSeatSpeechTimeSettings(int meetingId, int seatNumber);

        [OperationContract]
        Task<SeatSpeechTimeSettings> GetMeetingSeatSpeechTimeSettingsAsync(int meetingId, int seatNumber);

        [OperationContract]
        AgendaItem GetAgendaItem(int meetingId, int agendaItemId);

        [OperationContract]
        Task<AgendaItem> GetAgendaItemAsync(int meetingId, int agendaItemId);

        [OperationContract]
        IndividualSpeechTimeSettings GetMeetingUserSpeechTimeSettings(int meetingId, int userId);

        [OperationContract]
        Task<IndividualSpeechTimeSettings> GetMeetingUserSpeechTimeSettingsAsync(int meetingId, int userId);

        [OperationContract]
        GroupSpeechTimeSettings GetMeetingGroupSpeechTimeSettings(int meetingId, int groupId);

        [OperationContract]
        Task<GroupSpeechTimeSettings> GetMeetingGroupSpeechTimeSettingsAsync(int meetingId, int groupId);

        [OperationContract]
        ObservableCollection<MeetingUser> GetMeetingDelegatesPictureData(int meetingId);

        [OperationContract]
        Task<ObservableCollection<MeetingUser>> GetMeetingDelegatesPictureDataAsync(int meetingId);
        #endregion

        #region Delegate

        [OperationContract]
        byte[] GetFile(string fileName);

        [OperationContract]
        Task<byte[]> GetFileAsync(string fileName);

        [OperationContract]   
        User AddDelegate(User user);

        [OperationContract]
        Task<User> AddDelegateAsync(User user);

        [OperationContract]
        int GetDefaultNFIQValue();

        [OperationContract]
        Task<int> GetDefaultNFIQValueAsync();

        [OperationContract]  
        bool AddDelegates(ObservableCollection<User> users);

        [OperationContract]
        Task<bool> AddDelegatesAsync(ObservableCollection<User> users);

        [OperationContract]
        ProcessorResult EditDelegate(User user);

        [OperationContract]
        Task<ProcessorResult> EditDelegateAsync(User user);

        [OperationContract]   
        bool RemoveDelegates(ObservableCollection<int> ids);

        [OperationContract]
        Task<bool> RemoveDelegatesAsync(ObservableCollection<int> ids);

        [OperationContract]   
        ObservableCollection<int> DelegatesNotInDBMeeting(ObservableCollection<int> ids);

        [OperationContract]
        Task<ObservableCollection<int>> DelegatesNotInDBMeetingAsync(ObservableCollection<int> ids);

        [OperationContract]
        bool AnyUserInActiveMeeting(ObservableCollection<int> userIds);

        [OperationContract]
        Task<bool> AnyUserInActiveMeetingAsync(ObservableCollection<int> userIds);

        [OperationContract]
        bool CanEditDelegates();

        [OperationContract]
        Task<bool> CanEditDelegatesAsync();
        #endregion //#Delegate

        #region Group

        [OperationContract]
        ObservableCollection<Group> GetAllGroups();

        [OperationContract]
        Task<ObservableCollection<Group>> GetAllGroupsAsync();

        [OperationContract]
        Group GetGroup(int id);

        [OperationContract]
        Task<Group> GetGroupAsync(int id);

        [OperationContract]   
        Group AddGroup(Group group);

        [OperationContract]
        Task<Group> AddGroupAsync(Group group);
        
        [OperationContract]
        bool EditGroup(Group group);

        [OperationContract]
        Task<bool> EditGroupAsync(Group group);

        [OperationContract]
        bool RemoveGroups(ObservableCollection<int> ids);

        [OperationContract]
        Task<bool> RemoveGroupsAsync(ObservableCollection<int> ids);

        [OperationContract]
        bool AnyGroupInActiveMeeting(ObservableCollection<int> groupIds);

        [OperationContract]
        Task<bool> AnyGroupInActiveMeetingAsync(ObservableCollection<int> groupIds);
        #endregion //#Group

        #region MeetingGroup
        [OperationContract]
        MeetingGroup GetMeetingGroup(int meetingId, int groupId);

        [OperationContract]
        Task<MeetingGroup> GetMeetingGroupAsync(int meetingId, int groupId);

        [OperationContract]
        bool AddUsersToGroup(ObservableCollection<User> users, int groupId);

        [OperationContract]
        Task<bool> AddUsersToGroupAsync(ObservableCollection<User> users, int groupId);

        [OperationContract]
        bool RemoveUsersFromGroup(ObservableCollection<int> users, int groupId);

        [OperationContract]
        Task<bool> RemoveUsersFromGroupAsync(ObservableCollection<int> users, int groupId);

        #endregion //#MeetingGroup

        [OperationContract]
        bool ChangeDelegatePassword(int delegateId, string password);

        [OperationContract]
        Task<bool> ChangeDelegatePasswordAsync(int delegateId, string password);

        [OperationContract]
        bool UpdateMeetingTitle(int meetingId, string title);

        [OperationContract]
        Task<bool> UpdateMeetingTitleAsync(int meetingId, string title);

        [OperationContract]
        ProcessorResult AddUsersToMeeting(int meetingId, ObservableCollection<int> userIds);
        [OperationContract]
        Task<ProcessorResult> AddUsersToMeetingAsync(int meetingId, ObservableCollection<int> userIds);
        [OperationContract]
        ProcessorResult AddUsersToWebMeeting(int meetingId, ObservableCollection<int> userIds);
        [OperationContract]
        Task<ProcessorResult> AddUsersToWebMeetingAsync(int meetingId, ObservableCollection<int> userIds);

        [OperationContract]
        ProcessorResult RemoveMeetingUserFromMeetingGroup(int meetingId, ObservableCollection<KeyValuePair<int, int>> meetingUserMeetingGroupIds);

        [OperationContract]
        Task<ProcessorResult> RemoveMeetingUserFromMeetingGroupAsync(int meetingId, ObservableCollection<KeyValuePair<int, int>> meetingUserMeetingGroupIds);

        [OperationContract]
        ProcessorResult RemoveUsersFromMeeting(int meetingId, ObservableCollection<int> userIds);

        [OperationContract]
        Task<ProcessorResult> RemoveUsersFromMeetingAsync(int meetingId, ObservableCollection<int> userIds);

        [OperationContract]
        ProcessorResult RemoveGroupsFromMeeting(int meetingId, ObservableCollection<int> groupIds);

        [OperationContract]
        Task<ProcessorResult> RemoveGroupsFromMeetingAsync(int meetingId, ObservableCollection<int> groupIds);

        [OperationContract]
        ProcessorResult AllocateMeetingUserToSeat(int meetingId, int delegateId, int seatId);

        [OperationContract]
        Task<ProcessorResult> AllocateMeetingUserToSeatAsync(int meetingId, int delegateId, int seatId);

        [OperationContract]
        ProcessorResult RemoveMeetingUserFromSeat(int meetingId, int seatId);

        [OperationContract]
        Task<ProcessorResult> RemoveMeetingUserFromSeatAsync(int meetingId, int seatId);

        #region Agenda
        [OperationContract]
        void GoToPreviousAgendaItem(int agendaId);

        [OperationContract]
        Task GoToPreviousAgendaItemAsync(int agendaId);

        [OperationContract]
        void GoToNextAgendaItem(int agendaId);

        [OperationContract]
        Task GoToNextAgendaItemAsync(int agendaId);

        [OperationContract]
        void ActivateSelectedItem(int agendaItemId);

        [OperationContract]
        Task ActivateSelectedItemAsync(int agendaItemId);

        [OperationContract]
        int SaveAddedAgendaItem(AgendaItem item, int relatedItemId, bool isChild, int OpenedMeetingId);

        [OperationContract]
        Task<int> SaveAddedAgendaItemAsync(AgendaItem item, int relatedItemId, bool isChild, int OpenedMeetingId);

        [OperationContract]
        void UpdateAgendaItem(int itemId, AgendaItem item);

        [OperationContract]
        Task UpdateAgendaItemAsync(int itemId, AgendaItem item);

        [OperationContract]
        void RemoveAgendaItem(int Id);

        [OperationContract]
        Task RemoveAgendaItemAsync(int Id);

        [OperationContract]
        void RemoveAllAgendaItems (int Id);

        [OperationContract]
        Task RemoveAllAgendaItemsAsync(int Id);

        [OperationContract]
        bool LevelUpAgendaItem(int id);

        [OperationContract]
        Task<bool> LevelUpAgendaItemAsync(int id);

        [OperationContract]
        bool LevelDownAgendaItem(int id);

        [OperationContract]
        Task<bool> LevelDownAgendaItemAsync(int id);

        [OperationContract]
        bool MoveAgendaItemUp(int id);

        [OperationContract]
        Task<bool> MoveAgendaItemUpAsync(int id);

        [OperationContract]
        bool MoveAgendaItemDown(int id);

        [OperationContract]
        Task<bool> MoveAgendaItemDownAsync(int id);
        #endregion

        #region License
        [OperationContract]
        bool CommonLicenseModelState(string modelName);
        [OperationContract]
        Task<bool> CommonLicenseModelStateAsync(string modelName);
        [OperationContract]
        ProcessorResult<LicenseModule> GetLicenseModule(string moduelName);
        [OperationContract]
        Task<ProcessorResult<LicenseModule>> GetLicenseModuleAsync(string moduelName);
        [OperationContract]
        LicenseInfo GetLicense();
        [OperationContract]
        Task<LicenseInfo> GetLicenseAsync();
        #endregion

        #region Voting

        [OperationContract]
        void StartVoting();

        [OperationContract]
        Task StartVotingAsync();

        [OperationContract]
        void StopPresenceDetection();

        [OperationContract]
        Task StopPresenceDetectionAsync();

        [OperationContract]
        void PauseVoting();

        [OperationContract]
        Task PauseVotingAsync();

        [OperationContract]
        void ResumeVoting();

        [OperationContract]
        Task ResumeVotingAsync();

        [OperationContract]
        void StopVoting(bool isResultNeceessary);

        [OperationContract]
        Task StopVotingAsync(bool isResultNeceessary);

        [OperationContract]
        void RestartVoting();

        [OperationContract]
        Task RestartVotingAsync();

        [OperationContract]
        VotingStatus GetVotingStatus();

        [OperationContract]
        Task<VotingStatus> GetVotingStatusAsync();

        [OperationContract]
        ObservableCollection<UserInfo> GetVoteUsers();

        [OperationContract]
        Task<ObservableCollection<UserInfo>> GetVoteUsersAsync();

        [OperationContract]
        void ClearVotingResult();

        [OperationContract]
        Task ClearVotingResultAsync();

        [OperationContract]        
        void GetVotingResultSummary(int agendaId);

        [OperationContract]
        Task GetVotingResultSummaryAsync(int agendaId);

        [OperationContract]
        void HoldOnVotingTimer();

        [OperationContract]
        Task HoldOnVotingTimerAsync();

        [OperationContract]
        void ResumeVotingTimer();

        [OperationContract]
        Task ResumeVotingTimerAsync();

        [OperationContract]
        void ResetVotingTimer();

        [OperationContract]
        Task ResetVotingTimerAsync();

        [OperationContract]
        void ReponseOperatorChoice(int optionId);

        [OperationContract]
        Task ReponseOperatorChoiceAsync(int optionId);

        [OperationContract]
        void SetPresenceCount(int count);

        [OperationContract]
        Task SetPresenceCountAsync(int count);

        [OperationContract]
        int GetPresenceCheckingCount();

        [OperationContract]
        Task<int> GetPresenceCheckingCountAsync();

        [OperationContract]
        string GetServerSetting(string settingName);

        [OperationContract]
        Task<string> GetServerSettingAsync(string settingName);

        [OperationContract]
        Dictionary<UserInfo, ObservableCollection<int>> GetVotingChoiceInfo();

        [OperationContract]
        Task<Dictionary<UserInfo, ObservableCollection<int>>> GetVotingChoiceInfoAsync();

        [OperationContract]
        void GetVotingResult();

        [OperationContract]
        Task GetVotingResultAsync();

        [OperationContract]
        int GetMaxVotingButtonNumber();

        [OperationContract]
        Task<int> GetMaxVotingButtonNumberAsync();

        [OperationContract]
        VotingAgendaItemResult GetResultSummary();

        [OperationContract]
        Task<VotingAgendaItemResult> GetResultSummaryAsync();

        [OperationContract]
        void RetrieveVotingResult();

        [OperationContract]
        Task RetrieveVotingResultAsync();

        [OperationContract]
        void UnRetrieveVotingResult();

        [OperationContract]
        Task UnRetrieveVotingResultAsync();
        #endregion Voting

        #region Badge Information
        [OperationContract]
        void GenerateBadgeInformation(int badgeReaderNumber);

        [OperationContract]
        Task GenerateBadgeInformationAsync(int badgeReaderNumber);

        #endregion

        [OperationContract]
        void ChangeSinageBadgeIndication(bool indication);

        [OperationContract]
        Task ChangeSinageBadgeIndicationAsync(bool indication);

        /// <summary>
        /// Returns all supported languages.
        /// </summary>
        [OperationContract]
        ObservableCollection<Language> GetAllLanguages();

        [OperationContract]
        Task<ObservableCollection<Language>> GetAllLanguagesAsync();

        #region update 
        [OperationContract]
        void StartUpdate(string relativePath, string checkSum);

        [OperationContract]
        Task StartUpdateAsync(string relativePath, string checkSum);
        #endregion


        #region CoConService
        [OperationContract]
        ObservableCollection<ConferenceService> GetAllCoConService();

        [OperationContract]
        Task<ObservableCollection<ConferenceService>> GetAllCoConServiceAsync();

        [OperationContract]
        ConferenceService GetCoConService(int id);

        [OperationContract]
        Task<ConferenceService> GetCoConServiceAsync(int id);

        [OperationContract]
        bool AddCoConService(ConferenceService coConService);

        [OperationContract]
        Task<bool> AddCoConServiceAsync(ConferenceService coConService);

        [OperationContract]
        bool EditCoConService(ConferenceService coConService);

        [OperationContract]
        Task<bool> EditCoConServiceAsync(ConferenceService coConService);

        [OperationContract]
        bool DeleteCoConServices(ObservableCollection<int> coConServiceIDs);

        [OperationContract]
        Task<bool> DeleteCoConServicesAsync(ObservableCollection<int> coConServiceIDs);

        [OperationContract]
        void SetSeatService(int unitId, int coConServiceID, CoConServiceState serviceState);

        [OperationContract]
        Task SetSeatServiceAsync(int unitId, int coConServiceID, CoConServiceState serviceState);
        #endregion CoConService

        #region document
        [OperationContract]
        ObservableCollection<Document> GetAllDocuments();

        [OperationContract]
        Task<ObservableCollection<Document>> GetAllDocumentsAsync();

        [OperationContract]
        int AddDocument(Document document);

        [OperationContract]
        Task<int> AddDocumentAsync(Document document);

        [OperationContract]
        int AddDocuments(ObservableCollection<Document> document);

        [OperationContract]
        Task<int> AddDocumentsAsync(ObservableCollection<Document> document);

        [OperationContract]
        bool EditDocument(Document document);

        [OperationContract]
        Task<bool> EditDocumentAsync(Document document);

        [OperationContract]
        bool DeleteDocuments(ObservableCollection<int> documentIDs);

        [OperationContract]
        Task<bool> DeleteDocumentsAsync(ObservableCollection<int> documentIDs);

        [OperationContract]
        bool RemoveDocumentFromAgenda(ObservableCollection<int> documentIDs, int agendaItemId);

        [OperationContract]
        Task<bool> RemoveDocumentFromAgendaAsync(ObservableCollection<int> documentIDs, int agendaItemId);

        [OperationContract]
        bool AddDocumentToAgenda(int documentId, int agendaItemId);

        [OperationContract]
        Task<bool> AddDocumentToAgendaAsync(int documentId, int agendaItemId);

        [OperationContract]
        Document GetDocument(int id);

        [OperationContract]
        Task<Document> GetDocumentAsync(int id);

        #endregion


        #region Screen

        [OperationContract]
        void SetScreen(bool isLocked, bool isGoto, bool isShow, CoConScreen screen, ScreenControlOptions options);
        [OperationContract]
        Task SetScreenAsync(bool isLocked, bool isGoto, bool isShow, CoConScreen screen, ScreenControlOptions options);
        [OperationContract]
        void ShowHideScreen(CoConScreen screen, bool isShow);        
        [OperationContract]
        Task ShowHideScreenAsync(CoConScreen screen, bool isShow);
        [OperationContract]
        bool RemoveScreenLock();
        [OperationContract]
        Task<bool> RemoveScreenLockAsync();

        [OperationContract]
        GetScreenParametersResponse GetScreenParameters(GetScreenParametersRequest request);

        [OperationContract]
        Task<GetScreenParametersResponse> GetScreenParametersAsync(GetScreenParametersRequest request);
        #endregion
        #region Timer

        /// <summary>
        /// Used to retrieve the server date time, when the client needs to get fully synchronize  
        /// </summary>
        [OperationContract]
        DateTime SyncDateTimeFromServer();

        [OperationContract]
        Task<DateTime> SyncDateTimeFromServerAsync();
        #endregion

        #region Meeting
        [OperationContract]
        ObservableCollection<Meeting> GetMeetingPickList(int roomId, MeetingFilter filter, DateTime fromDate, DateTime tillDate);
        [OperationContract]
        Task<ObservableCollection<Meeting>> GetMeetingPickListAsync(int roomId, MeetingFilter filter, DateTime fromDate, DateTime tillDate);
        [OperationContract]
        Meeting GetMeeting(int meetingId, MeetingOptions options);

        [OperationContract]
        Task<Meeting> GetMeetingAsync(int meetingId, MeetingOptions options);

        [OperationContract]
        Meeting GetMeetingFromCoconService(int id);

        [OperationContract]
        Task<Meeting> GetMeetingFromCoconServiceAsync(int id);

        [OperationContract]
        ObservableCollection<VotingDetail> GetVotingDetails(int votingAgendaItemId);

        [OperationContract]
        Task<ObservableCollection<VotingDetail>> GetVotingDetailsAsync(int votingAgendaItemId);

        [OperationContract]
        Agenda GetCurrentAgenda();

        [OperationContract]
        Task<Agenda> GetCurrentAgendaAsync();

        [OperationContract]
        AgendaItem GetAgendaItemById(int id);

        [OperationContract]
        Task<AgendaItem> GetAgendaItemByIdAsync(int id);

        [OperationContract]
        ProcessorResult LoadTemplateMeeting(int templateId, Meeting meeting);

        [OperationContract]
        Task<ProcessorResult> LoadTemplateMeetingAsync(int templateId, Meeting meeting);

        [OperationContract]
        ProcessorResult SaveMeeting(Meeting meeting);

        [OperationContract]
        Task<ProcessorResult> SaveMeetingAsync(Meeting meeting);

        [OperationContract]
        ProcessorResult SaveMeetingViaXml(string xmlName, string type);

        [OperationContract]
        Task<ProcessorResult> SaveMeetingViaXmlAsync(string xmlName, string type);

        [OperationContract]
        bool AddOptionalField(OptionalField optional);

        [OperationContract]
        Task<bool> AddOptionalFieldAsync(OptionalField optional);

        [OperationContract]
        bool EditOptionField(OptionalField optional);

        [OperationContract]
        Task<bool> EditOptionFieldAsync(OptionalField optional);

        [OperationContract]
        bool RemoveOptionField(OptionalField optional);

        [OperationContract]
        Task<bool> RemoveOptionFieldAsync(OptionalField optional);

        [OperationContract]
        bool ClearAllOptionFields();

        [OperationContract]
        Task<bool> ClearAllOptionFieldsAsync();

        [OperationContract]
        ObservableCollection<OptionalField> GetOptionalFields();

        [OperationContract]
        Task<ObservableCollection<OptionalField>> GetOptionalFieldsAsync();

        [OperationContract]
        ProcessorResult UpdateVoteMaster(bool isused, string votemaster, int id);

        [OperationContract]
        Task<ProcessorResult> UpdateVoteMasterAsync(bool isused, string votemaster, int id);

        [OperationContract]
        ProcessorResult UpdateRequestMaster(bool used, string reqMaster);
        [OperationContract]
        Task<ProcessorResult> UpdateRequestMasterAsync(bool used, string reqMaster);
        [OperationContract]
        void GetRequestMaster();
        [OperationContract]
        Task GetRequestMasterAsync();

        [OperationContract]
        bool IsRequestSessionModeEnable();

        [OperationContract]
        Task<bool> IsRequestSessionModeEnableAsync();

        [OperationContract]
        void SetScreenSetting(CoConScreen screen, bool isShow);

        [OperationContract]
        Task SetScreenSettingAsync(CoConScreen screen, bool isShow);

        [OperationContract]
        ObservableCollection<ScreenControl> GetScreenCasheSetting();

        [OperationContract]
        Task<ObservableCollection<ScreenControl>> GetScreenCasheSettingAsync();

        [OperationContract]
        string GetScreenSetting(CoConScreen screen);

        [OperationContract]
        Task<string> GetScreenSettingAsync(CoConScreen screen);

        [OperationContract]
        bool IsRequestSessionModeSettingEnable();

        [OperationContract]
        Task<bool> IsRequestSessionModeSettingEnableAsync();

        [OperationContract]
        ProcessorResult DeleteMeeting(int meetingId);

        [OperationContract]
        Task<ProcessorResult> DeleteMeetingAsync(int meetingId);

        [OperationContract]
        ProcessorResult DeleteMeetings(ObservableCollection<int> meetingIds);

        [OperationContract]
        Task<ProcessorResult> DeleteMeetingsAsync(ObservableCollection<int> meetingIds);

        [OperationContract]
        ProcessorResult SetTemplateMeetingAsAutostart(int meetingId, bool enable);

        [OperationContract]
        Task<ProcessorResult> SetTemplateMeetingAsAutostartAsync(int meetingId, bool enable);

        [OperationContract]
        RoomSynoptic GetSynoptic(int roomId, int synopticId, SynopticOptions options);

        [OperationContract]
        Task<RoomSynoptic> GetSynopticAsync(int roomId, int synopticId, SynopticOptions options);

        [OperationContract]
        ObservableCollection<RoomSynoptic> GetAllSynoptics(int roomId);

        [OperationContract]
        Task<ObservableCollection<RoomSynoptic>> GetAllSynopticsAsync(int roomId);

        [OperationContract]
        byte[] GetDataFromDatabase(string id);

        [OperationContract]
        Task<byte[]> GetDataFromDatabaseAsync(string id);
        #endregion

        #region Room

        [OperationContract]
        ObservableCollection<Room> GetAllRooms();

        [OperationContract]
        Task<ObservableCollection<Room>> GetAllRoomsAsync();

        [OperationContract]
        Room GetRoom(int roomId);

        [OperationContract]
        Task<Room> GetRoomAsync(int roomId);

        [OperationContract]
        ProcessorResult SetDefaultNameplate(byte[] nameplateBitmap);

        [OperationContract]
        Task<ProcessorResult> SetDefaultNameplateAsync(byte[] nameplateBitmap);
        #endregion

        #region Seat
        [OperationContract]
        ProcessorResult ResetUnitAssignment(int roomSynopticId);

        [OperationContract]
        Task<ProcessorResult> ResetUnitAssignmentAsync(int roomSynopticId);
        #endregion

        #region Unit
        [OperationContract]
        ProcessorResult SetCurrentVolume(int volume);

        [OperationContract]
        Task<ProcessorResult> SetCurrentVolumeAsync(int volume);

        [OperationContract]
        ProcessorResult<int> GetCurrentVolume();

        [OperationContract]
        Task<ProcessorResult<int>> GetCurrentVolumeAsync();

        [OperationContract]
        ProcessorResult<int> GetDefaultVolume();

        [OperationContract]
        Task<ProcessorResult<int>> GetDefaultVolumeAsync();
        #endregion

        #region Language
        /// <summary>
        /// Returns the languages supported by the room.
        /// </summary>
        [OperationContract]
        ObservableCollection<Language> GetLanguages();

        [OperationContract]
        Task<ObservableCollection<Language>> GetLanguagesAsync();
        #endregion

        [OperationContract]
        DatabaseInfo GetDatabaseInfo();

        [OperationContract]
        Task<DatabaseInfo> GetDatabaseInfoAsync();

        #region DataProcessor
 
        [OperationContract]
        ProcessorResult SetMeetingState(int meetingId, MeetingStatus state);

        [OperationContract]
        Task<ProcessorResult> SetMeetingStateAsync(int meetingId, MeetingStatus state);

        [OperationContract]
        ProcessorResult SendActiveMeetingInfoToCu();

        [OperationContract]
        Task<ProcessorResult> SendActiveMeetingInfoToCuAsync();

        [OperationContract]
        string GetCurrentMeetingId();

        [OperationContract]
        GetConferenceStateResponse GetConferenceState(GetConferenceStateRequest request);

        [OperationContract]
        Task<GetConferenceStateResponse> GetConferenceStateAsync(GetConferenceStateRequest request);

        [OperationContract]
        bool CheckIfCpuSimulation();

        [OperationContract]
        Task<bool> CheckIfCpuSimulationAsync();

        [OperationContract]
        bool SaveVotingTemplate(VotingTemplate item);

        [OperationContract]
        Task<bool> SaveVotingTemplateAsync(VotingTemplate item);

        [OperationContract]
        String GetVoteTitle();

        [OperationContract]
        Task<string> GetVoteTitleAsync();

        [OperationContract]
        void SetVoteTitle(string newtitle);

        [OperationContract]
        Task SetVoteTitleAsync(string newtitle);

        [OperationContract]
        bool DeleteVotingTemplate(int templateId);

        [OperationContract]
        Task<bool> DeleteVotingTemplateAsync(int templateId);

        [OperationContract]
        bool DeleteAllVotingTemplates();

        [OperationContract]
        Task<bool> DeleteAllVotingTemplatesAsync();

        [OperationContract]
        ObservableCollection<VotingTemplate> GetVotingAgendaTemplates();

        [OperationContract]
        Task<ObservableCollection<VotingTemplate>> GetVotingAgendaTemplatesAsync();

        [OperationContract(IsOneWay = true)]
        void ChangeSeatMicrophonePriority(Guid seatId, MicrophonePriorityLevel priority);

        [OperationContract(IsOneWay = true)]
        Task ChangeSeatMicrophonePriorityAsync(Guid seatId, MicrophonePriorityLevel priority);

        [OperationContract(IsOneWay = true)]
        void ClearMicrophoneList(MicrophoneListType type, MicrophonePriorityLevel upperLevelToClear);

        [OperationContract(IsOneWay = true)]
        Task ClearMicrophoneListAsync(MicrophoneListType type, MicrophonePriorityLevel upperLevelToClear);

        [OperationContract(IsOneWay = true)]
        void SetMicrophoneGlobalSettings(MicrophoneGlobalSettings settings);

        [OperationContract(IsOneWay = true)]
        Task SetMicrophoneGlobalSettingsAsync(MicrophoneGlobalSettings settings);

        [OperationContract(IsOneWay = true)]
        void FinishHungVoting();

        [OperationContract(IsOneWay = true)]
        Task FinishHungVotingAsync();

        [OperationContract]
        SystemRouterPluginParameters GetSystemRouterPluginParameters();

        [OperationContract]
        Task<SystemRouterPluginParameters> GetSystemRouterPluginParametersAsync();

        [OperationContract]
        ObservableCollection<Plugin> GetSystemRouterPlugins();

        [OperationContract]
        Task<ObservableCollection<Plugin>> GetSystemRouterPluginsAsync();

        [OperationContract(IsOneWay = true)]
        void ConnectSystemRouterPlugin(bool connect);

        [OperationContract(IsOneWay = true)]
        Task ConnectSystemRouterPluginAsync(bool connect);

        [OperationContract]
        DatabaseSettings GetDatabaseSettings();

        [OperationContract]
        Task<DatabaseSettings> GetDatabaseSettingsAsync();

        [OperationContract(IsOneWay = true)]
        void SetDatabaseSettings(DatabaseSettings settings);

        [OperationContract(IsOneWay = true)]
        Task SetDatabaseSettingsAsync(DatabaseSettings settings);

        [OperationContract]
        ConnectionStates GetConnectionStates();

        [OperationContract]
        Task<ConnectionStates> GetConnectionStatesAsync();

        #endregion DataProcessor

        #region SpeechTime
        [OperationContract]
        void UpdateMeetingSpeechTimer(int meetingId, MeetingSpeechTimeSettings speechTimeSettings);

        [OperationContract]
        Task UpdateMeetingSpeechTimerAsync(int meetingId, MeetingSpeechTimeSettings speechTimeSettings);

        [OperationContract]
        void UpdateAgendaItemSpeechTimerOfMeeting(int meetingId, AgendaItemSpeechTimeSettings speechTimeSettings);

        [OperationContract]
        Task UpdateAgendaItemSpeechTimerOfMeetingAsync(int meetingId, AgendaItemSpeechTimeSettings speechTimeSettings);

        [OperationContract]
        void UpdateGroupSpeechTimerOfMeeting(int meetingId, GroupSpeechTimeSettings speechTimeSettings);

        [OperationContract]
        Task UpdateGroupSpeechTimerOfMeetingAsync(int meetingId, GroupSpeechTimeSettings speechTimeSettings);

        [OperationContract]
        void UpdateIndividualSpeechTimerOfMeeting(int meetingId, IndividualSpeechTimeSettings speechTimeSettings);

        [OperationContract]
        Task UpdateIndividualSpeechTimerOfMeetingAsync(int meetingId, IndividualSpeechTimeSettings speechTimeSettings);

        [OperationContract(IsOneWay = true)]
        void UpdateSpecificDelegateSpeechTime(ObservableCollection<int> meetingUserIds, IndividualSpeechTimeSettings speechTimeSettings);

        [OperationContract(IsOneWay = true)]
        Task UpdateSpecificDelegateSpeechTimeAsync(ObservableCollection<int> meetingUserIds, IndividualSpeechTimeSettings speechTimeSettings);

        [OperationContract(IsOneWay = true)]
        void UpdateSpecificMeetingGroupSpeechTime(ObservableCollection<int> mGroupIds, GroupSpeechTimeSettings settings);

        [OperationContract(IsOneWay = true)]
        Task UpdateSpecificMeetingGroupSpeechTimeAsync(ObservableCollection<int> mGroupIds, GroupSpeechTimeSettings settings);

        [OperationContract(IsOneWay = true)]
        void UpdateAgendaItemTimer(int agendaItemId, int settingId, SpeechTimeSettings settings);

        [OperationContract(IsOneWay = true)]
        Task UpdateAgendaItemTimerAsync(int agendaItemId, int settingId, SpeechTimeSettings settings);

        [OperationContract(IsOneWay = true)]
        void SpeechTimePauseResume(SpeechTimeType speechTimeType, string id, bool pause);

        [OperationContract(IsOneWay = true)]
        Task SpeechTimePauseResumeAsync(SpeechTimeType speechTimeType, string id, bool pause);

        [OperationContract(IsOneWay = true)]
        void SpeechTimeSetSpeechTimeLeft(SpeechTimeType speechTimeType, string id, TimeSpan timeLeft);

        [OperationContract(IsOneWay = true)]
        Task SpeechTimeSetSpeechTimeLeftAsync(SpeechTimeType speechTimeType, string id, TimeSpan timeLeft);

        [OperationContract(IsOneWay = true)]
        void SpeechTimeRestart(SpeechTimeType speechTimeType, string id);

        [OperationContract(IsOneWay = true)]
        Task SpeechTimeRestartAsync(SpeechTimeType speechTimeType, string id);

        [OperationContract(IsOneWay = true)]
        void SpeechTimeEnableDisable(Dictionary<SpeechTimeType, string> speechTimeTypeAndIdDic, bool enable);

        [OperationContract(IsOneWay = true)]
        Task SpeechTimeEnableDisableAsync(Dictionary<SpeechTimeType, string> speechTimeTypeAndIdDic, bool enable);

        [OperationContract(IsOneWay = true)]
        void UpdateSeatSpeechTimeSettings(ObservableCollection<Guid> seatIds, SeatSpeechTimeSettings speechtimesettings);

        [OperationContract(IsOneWay = true)]
        Task UpdateSeatSpeechTimeSettingsAsync(ObservableCollection<Guid> seatIds, SeatSpeechTimeSettings speechtimesettings);
        #endregion

        [OperationContract]
        ObservableCollection<Fault> GetAllFaults();

        [OperationContract]
        Task<ObservableCollection<Fault>> GetAllFaultsAsync();

        #region Signage
        [OperationContract]
        bool AreAllSignageScreensBlanked();

        [OperationContract]
        Task<bool> AreAllSignageScreensBlankedAsync();

        [OperationContract(IsOneWay = true)]
        void DecreaseSignageAgendaFontSize();

        [OperationContract(IsOneWay = true)]
        Task DecreaseSignageAgendaFontSizeAsync();

        [OperationContract(IsOneWay = true)]
        void IncreaseSignageAgendaFontSize();

        [OperationContract(IsOneWay = true)]
        Task IncreaseSignageAgendaFontSizeAsync();

        [OperationContract(IsOneWay = true)]
        void ResetSignageAgendaFontSize();

        [OperationContract(IsOneWay = true)]
        Task ResetSignageAgendaFontSizeAsync();
        #endregion

        [OperationContract(IsOneWay = true)]
        void ClearQuorumMessage();

        [OperationContract(IsOneWay = true)]
        Task ClearQuorumMessageAsync();

        [OperationContract(IsOneWay = true)]
        void ShowAgendaType(string appMode);

        [OperationContract(IsOneWay = true)]
        Task ShowAgendaTypeAsync(string appMode);

        [OperationContract(IsOneWay = true)]
        void HideAgendaType(string appMode);

        [OperationContract(IsOneWay = true)]
        Task HideAgendaTypeAsync(string appMode);

        #region User

        [OperationContract]
        ObservableCollection<User> GetAllDelegates();

        [OperationContract]
        Task<ObservableCollection<User>> GetAllDelegatesAsync();

        [OperationContract]
        ObservableCollection<User> GetAllShortDelegates ();

        [OperationContract]
        Task<ObservableCollection<User>> GetAllShortDelegatesAsync();

        [OperationContract]
        User GetDelegateDetail(int id);

        [OperationContract]
        Task<User> GetDelegateDetailAsync(int id);

        [OperationContract]
        User GetShortDelegateDetail(int id);

        [OperationContract]
        Task<User> GetShortDelegateDetailAsync(int id);

        [OperationContract]
        ObservableCollection<User> GetAllDelegatesIgnoreActiveUntil();

        [OperationContract]
        Task<ObservableCollection<User>> GetAllDelegatesIgnoreActiveUntilAsync();

        [OperationContract]
        ObservableCollection<User> GetUnassignedDelegates(int groupId);

        [OperationContract]
        Task<ObservableCollection<User>> GetUnassignedDelegatesAsync(int groupId);

        [OperationContract]
        BinaryData GetDelegatePicture(int delegateId);

        [OperationContract]
        Task<BinaryData> GetDelegatePictureAsync(int delegateId);

        #endregion User
    }
}
