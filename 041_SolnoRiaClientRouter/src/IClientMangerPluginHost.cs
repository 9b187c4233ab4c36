using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Dto.Meeting;
using SolnoRia.DataAccess.ErsRoomService;
using SolnoRia.Processor;
using SolnoRia.Processor.ClientsToProcessor;
using ServerShared;
using ServerShared.Configuration.Dto;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SolnoRia.ClientRouter
{
    /// <summary>
    /// All objects is implement this interface
    /// </summary>
    public interface IClientMangerPluginHost : IMicrophoneSet, IDataSet, IRoomSet, IMeetingSet, IVotingSet, IBadgeSet, ICameraSet, ITranslateSet, ICoConServiceSet, ICuIpSet, IDocumnetSet, IScreenControlSet, IMessage, IControlRoomSet, ITimerSet, ISetInteractive, IVotingTemplateSet, ICateringSet, IUnicosInterfaceLanguageSet
    {
        int GetServerRoom();

        /// <summary>
        /// Get server setting by name
        /// </summary>
        /// <param name="settingName"></param>
        /// <returns></returns>
        string GetServerSetting(string settingName);

        /// <summary>
        /// Reboot cocon system
        /// </summary>
        /// <returns></returns>
        bool RebootSystem();

        /// <summary>
        /// Get all units list return;
        /// </summary>
        /// <returns></returns>
        List<Unit> GetUnitsFromCu();

        /// <summary>
        /// Clien type check for connection connection clients to server
        /// </summary>
        /// <param name="clientType"></param>
        /// <returns></returns>
        bool ClientConnectionAllowed(string clientType);

        /// <summary>
        /// Client sent metadata. Server add to metadatalist
        /// </summary>
        /// <param name="added"></param>
        void ClientConnectionAdded(ClientConnection added);

        /// <summary>
        /// When client disconnected, server remove
        /// </summary>
        /// <param name="clientId"></param>
        void ClientConnectionRemoved(string clientId);

        /// <summary>
        /// Called with the same client id that ClientConnectionAdded registered and
        /// ClientConnectionRemoved removes.
        /// </summary>
        void ClientConnectionAlive(string clientId);

        /// <summary>
        /// Plugin of system-router get plugin settings
        /// </summary>
        /// <returns></returns>
        SystemRouterPluginParameters GetSystemRouterPluginParameters();
        /// <summary>
        /// Get list of plugin of system-router
        /// </summary>
        /// <returns></returns>
        List<Plugin> GetSystemRouterPlugins();
        /// <summary>
        /// Connect plugin of system-router 
        /// </summary>
        /// <param name="connect"></param>
        void ConnectSystemRouterPlugin(bool connect);

        ConnectionStates GetConnectionStates();

        DatabaseSettings GetDatabaseSettings();

        /// <summary>
        /// Replaces the database settings as a whole object; read them with GetDatabaseSettings
        /// first to keep fields that are not changed.
        /// </summary>
        void SetDatabaseSettings(DatabaseSettings settings);

        DatabaseServer[] GetDatabaseServers();

        #region Delegate and group

        /// <summary>
        /// Get delegate list with short-info.
        /// </summary>
        /// <returns></returns>
        List<User> GetAllDelegatesIgnoreActiveUntil();

        /// <summary>
        /// Get delegate list with detail-info.
        /// </summary>
        /// <returns></returns>
        List<User> GetAllDelegates();

        /// <summary>
        /// Get delegates with short-info
        /// </summary>
        /// <returns></returns>
        List<User> GetAllShortDelegates();

        /// <summary>
        /// Τake delegate existence controll
        /// Control about deleted or not not this delegate
        /// </summary>
        bool IsDelegateExist(int delegateId);

        /// <summary>
        /// Τake delegate details
        /// </summary>
        /// <param name="id">id of delegate</param>
        /// <returns></returns>
        User GetDelegateDetail(int id);

        /// <summary>
        /// This is the short-info counterpart of GetDelegateDetail.
        /// </summary>
        User GetShortDelegateDetail(int id);

        /// <summary>
        /// GetMeetingUsers
        /// </summary>
        /// <param name="meetingId"></param>
        /// <returns></returns>
        List<MeetingUser> GetMeetingUsers(int meetingId);

        /// <summary>
        /// Looks up one delegate in one meeting; both ids are needed.
        /// </summary>
        MeetingUser GetMeetingUser(int meetingId, int delegateId);

        /// <summary>
        /// This is the short-info counterpart of GetMeetingUser.
        /// </summary>
        MeetingUser GetShortMeetingUser(int meetingId, int delegateId);

        /// <summary>
        /// GetDefaultNFIQValue
        /// </summary>
        /// <returns></returns>
        int GetDefaultNFIQValue();

        /// <summary>
        /// add new delegate
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        User AddDelegate(User user);

        /// <summary>
        /// Reports only success as a bool, unlike AddDelegate, which returns the added User;
        /// callers that need the stored delegates must read them back.
        /// </summary>
        bool AddDelegates(IEnumerable<User> users);

        /// <summary>
        /// update delegate information of a delegate that with id
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        ProcessorResult EditDelegate(User user);

        /// <summary>
        /// The host reads the file at the given path, and the imported delegates come back as a
        /// list.
        /// </summary>
        List<User> ImportDelegatesFromFile(string filePath);

        /// <summary>
        /// Get Groups list
        /// </summary>
        /// <returns></returns>
        List<Group> GetAllGroups();

        /// <summary>
        /// Take group details
        /// </summary>
        /// <param name="id">group id</param>
        /// <returns></returns>
        Group GetGroup(int id);

        /// <summary>
        /// Get groups in selected meeting
        /// </summary>
        List<MeetingGroup> GetAllMeetingGroupsInMeeting(int meetingId);

        /// <summary>
        /// add new group
        /// </summary>
        /// <param name="group"></param>
        /// <returns></returns>
        Group AddGroup(Group group);

        /// <summary>
        /// update group information of a group that with id
        /// </summary>
        /// <param name="group"></param>
        /// <returns></returns>
        bool EditGroup(Group group);

        /// <summary>
        /// add selected delegates to a group
        /// </summary>
        /// <param name="users">selected delegates</param>
        /// <param name="groupId">group id</param>
        /// <returns></returns>
        bool AddUsersToGroup(List<User> users, int groupId);

        /// <summary>
        /// remove selected delegates from a group
        /// </summary>
        /// <param name="users">user ids in group</param>
        /// <param name="groupId">group id</param>
        /// <returns></returns>
        bool RemoveUsersFromGroup(List<int> users, int groupId);

        int ClearAllDelegatesAndGroups();


        /// <summary>
        /// Clear all meeting and delegate data.
        /// </summary>
        /// <param name="isIncludeService">if false calendar data(meeting and meeting agendaitem) will not be deleted</param>
        /// <returns></returns>
        int ClearAllMeetingAndDelegateData(bool isIncludeService);

        void ApplyDelegatesToSystem();

        /// <summary>
        /// The picture is looked up by delegate id and returned as BinaryData.
        /// </summary>
        BinaryData GetDelegatePicture(int delegateId);

        /// <summary>
        /// Get delegates that no group assigned
        /// </summary>
        /// <param name="groupId">-1 means delegates not assigned to any group</param>
        /// <returns></returns>
        List<User> GetUnassignedDelegates(int groupId);
        /// <summary>
        /// Takes delegate ids, while AddUsersToGroup takes User objects; the bool result does not
        /// say which ids were removed.
        /// </summary>
        bool RemoveDelegates(List<int> ids);
        /// <summary>
        /// Returns delegate ids which is not yet in database.
        /// </summary>
        List<int> DelegatesNotInDBMeeting(List<int> ids);
        /// <summary>
        /// This is a separate query from RemoveDelegates; nothing in this contract makes the check
        /// and the removal one step.
        /// </summary>
        bool AnyUserInActiveMeeting(List<int> userIds);
        bool CanEditDelegates();
        bool RemoveGroups(List<int> ids);
        /// <summary>
        /// This is a separate query from RemoveGroups, so the answer can be out of date by the time
        /// a removal runs.
        /// </summary>
        bool AnyGroupInActiveMeeting(List<int> groupIds);

        MeetingGroup GetMeetingGroup(int meetingId, int groupId);
        #endregion Delegate and group

        /// <summary>
        /// Returns a ProcessorResult, which carries more than UpdateMeetingTitle's bool.
        /// </summary>
        ProcessorResult DeleteMeeting(int meetingId);
        /// <summary>
        /// Takes a list of ids and returns a single ProcessorResult for the whole batch.
        /// </summary>
        ProcessorResult DeleteMeetings(List<int> meetingIds);
        /// <summary>
        /// The enable flag both sets and clears autostart for the given meeting.
        /// </summary>
        ProcessorResult SetTemplateMeetingAsAutostart(int meetingId, bool enable);

        bool UpdateMeetingTitle(int meetingId, string title);


        void GoToPreviousAgendaItem(int agendaId);

        void StartUpdate(string relativePath, string checkSum);

        void GoToNextAgendaItem(int agendaId);

        void ActivateSelectedItem(int agendaItemId);
        void MeetingSpeechTimePauseResume(bool pause);
        /// <summary>
        /// Sets the time left directly as a TimeSpan rather than adding to it.
        /// </summary>
        void MeetingSpeechTimeSetSpeechTimeLeft(TimeSpan timeLeft);
        /// <summary>
        /// The timer is addressed by the pair of SpeechTimeType and string id, so the same id under
        /// a different type names a different timer.
        /// </summary>
        void SpeechTimePauseResume(SpeechTimeType speechTimeType, string id, bool pause);
        /// <summary>
        /// The timer is addressed by the same type and id pair as SpeechTimePauseResume.
        /// </summary>
        void SpeechTimeRestart(SpeechTimeType speechTimeType, string id);
        /// <summary>
        /// Genel olarak devreye giren speech timer'ı disable etmek istiyorsak geribiriciyle tüm her şeyi off → opreatoryi enable yaptık.
        /// </summary>
        /// <param name="speechTimeTypeAndIdDic"></param>
        /// <param name="enable"></param>
        void SpeechTimeEnableDisable(Dictionary<SpeechTimeType, string> speechTimeTypeAndIdDic, bool enable);
        bool CommonLicenseModelState(string modelName);
        /// <summary>
        /// Looks the module up by name; the generic ProcessorResult wraps the LicenseModule.
        /// </summary>
        ProcessorResult<LicenseModule> GetLicenseModule(string moduleName);
        LicenseInfo GetLicense();
        /// <summary>
        /// The LED status is passed as a string; chairmanUnitId picks the chairman unit.
        /// </summary>
        void SetNextButtonLedStatus(int chairmanUnitId, string status);
        /// <summary>
        /// Uses the same unit and status form as SetNextButtonLedStatus.
        /// </summary>
        void SetPriorButtonLedStatus(int chairmanUnitId, string status);

        #region Room Synoptic

        RoomSynoptic AddSynoptic();

        #endregion Room Synoptic


        /// <summary>
        /// Each timer-state query returns one bool for its scope: all, meeting, agenda item, group
        /// or individual.
        /// </summary>
        bool GetAllTimersState();

        bool GetMeetingTimersState();

        bool GetAgendaItemTimersState();

        bool GetGroupTimersState();

        bool GetndividualTimersState();

        bool ShowVotingResultIn3Column();

        /// <summary>
        /// Ers room service durumumunu alır.
        /// </summary>
        /// <returns></returns>
        RoomServiceState GetRoomServiceState();


        #region Delegete Sitting

        /// <summary>
        /// Toplantıdaki koltukta oturan kullanıcıları getirir.
        /// </summary>
        /// <returns></returns>
        ICollection<MeetingUserOnSeat> GetMeetingUsersOnSeat();

        /// <summary>
        /// The active agenda item is returned as an int.
        /// </summary>
        int GetActiveAgendaItem();

        VotingAgendaItem GetActiveVotingAgendaItem();

        bool GetInitializaionListSyncState();

        void UpdateRoomCache();

        /// <summary>
        /// Returns the whole file as one byte array, so its full size is held in memory.
        /// </summary>
        byte[] GetFile(string fileName);

        PdfConfigurations GetPdfConfigurations();

        List<Seat> GetSeatsInCurrentRoom();

        /// <summary>
        /// Returns a task, so callers must await it rather than read a result at once; the seat is
        /// looked up by seat number, not by an id.
        /// </summary>
        Task<Seat> GetSeat(int seatNumber);

        /// <summary>
        /// Returns a task, so it must be awaited; the participants are scoped to both the meeting
        /// and the voting agenda item.
        /// </summary>
        Task<ICollection<VoteParticipant>> GetVoteParticipants(int meetingId, int voteAgendaItemId);
        #endregion Delegete Sitting 
    }
}
