using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.ServiceModel;
using SolnoRia.DataAccess;

using ServerShared.Dto;
using ServerShared.MicStateSharedNs;
using SolnoRia;

namespace SolnoRia.ClientRouter
{
    /// <summary>
    /// Callback half of the duplex contract: the service declares it as its CallbackContract, so
    /// every operation here is a server-to-client push. All are one-way, so the server gets no
    /// reply and no fault back from the client, and a change to any signature has to be made on
    /// both the server and every client.
    /// </summary>
    public interface ICoCoSEventPublisherClientCallback
    {
        /// <summary>
        /// Pushes a jagged array of Guid lists. The contract gives no meaning to the outer index,
        /// so sender and receiver must agree on the order of the lists.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void MicEvent(Guid[][] lists);
        [OperationContract(IsOneWay = true)]
        void SeatMicEvent(List<SeatMicStateDto> updatedSeats);
        [OperationContract(IsOneWay = true)]
        void MicUnitEvent(int systemId, MicrophoneState state);
        [OperationContract(IsOneWay = true)]
        void MicGlobalSettingsEvent(MicrophoneGlobalSettings settings);
        [OperationContract(IsOneWay = true)]
        void DBConnectionChanged(bool connected, GeneralResult result);
        [OperationContract(IsOneWay = true)]
        void SystemConnectionChanged(bool connected, GeneralResult result);

        /// <summary>
        /// Identifies the meeting by id so that clients showing other meetings can ignore the
        /// change.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void ConferenceStateChanged(int meetingId, ConferenceStatus state);

        [OperationContract(IsOneWay = true)]
        void UnitStateChanged(int systemUnitId, UnitState state);

        /// <summary>
        /// Used for units that are addressed by booth and desk as well as by unit id, unlike
        /// UnitStateChanged, which takes the system unit id alone.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void IDeskUnitStateChanged(int unitId, int boothId, int deskId, UnitState state);

        /// <summary>
        /// The timer is identified by a type plus a string id rather than an int, so the same id
        /// string may occur under different SpeechTimeType values.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SpeechTimeTimeRemainingEvent(SpeechTimeType type, string id, ServerShared.CoConTimer timer);
        [OperationContract(IsOneWay = true)]
        void SpeechGroupTimeTimeRemainingEvent(string id, ServerShared.CoConGroupTimer timer);
        [OperationContract(IsOneWay = true)]
        void SpeechTimeSettingsChanged(MicrophoneSpeechTimeSettings settings);

        [OperationContract(IsOneWay = true)]
        void FaultEvent(Fault fault);
        [OperationContract(IsOneWay = true)]
        void ClearFaultEvents();

        [OperationContract(IsOneWay = true)]
        void DecreaseSignageAgendaFontSizeEvent();
        [OperationContract(IsOneWay = true)]
        void IncreaseSignageAgendaFontSizeEvent();
        [OperationContract(IsOneWay = true)]
        void ResetSignageAgendaFontSizeEvent();

        [OperationContract(IsOneWay = true)]
        void ClearMessageOnSignageEvent();

        /// <summary>
        /// To enable the hide button on signage sites
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void ShowAgendaTypeEvent(string appMode);

        /// <summary>
        /// To enable the show button on signage sites
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void HideAgendaTypeEvent(string appMode);
        #region User, Group and Delegate events

        /// <summary>
        /// This is the only callback declared to return Task; as a one-way operation the server
        /// still waits for nothing, and the client implements it asynchronously.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        Task UsersInMeetingAdded(int meetingId, IEnumerable<SolnoRia.DataAccess.MeetingUser> meetingUser);

        [OperationContract(IsOneWay = true)]
        void UsersInMeetingRemoved(int meetingId, IEnumerable<int> meetingUserIds);

        [OperationContract(IsOneWay = true)]
        void GroupsInMeetingRemoved(int meetingId, List<MeetingGroup> meetingGroups);

        [OperationContract(IsOneWay = true)]
        void DelegateAdded(User user);

        [OperationContract(IsOneWay = true)]
        void DelegateListAdded(IEnumerable<User> users);

        [OperationContract(IsOneWay = true)]
        void DelegateEdited(User user, List<Group> groups);

        [OperationContract(IsOneWay = true)]
        void DelegatesRemoved(List<int> ids);

        /// <summary>
        /// Sends both delegate ids and the meeting users that were moved, so clients can remap
        /// their references without reloading.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void DelegateCopied(int oldDelegateId, int newDelegateId, int[] meetingUserIds);

        [OperationContract(IsOneWay = true)]
        void GroupAdded(int id);

        [OperationContract(IsOneWay = true)]
        void GroupEdited(int groupId);

        [OperationContract(IsOneWay = true)]
        void GroupsRemoved(List<int> ids);

        [OperationContract(IsOneWay = true)]
        void UsersAddedToGroup(List<SolnoRia.DataAccess.User> users, int groupId);

        [OperationContract(IsOneWay = true)]
        void UsersRemovedFromGroup(List<int> users, int groupId);

        [OperationContract(IsOneWay = true)]
        void AgendaItemSessionChanged(int agendaItemId, AgendaItemSession session);


        #endregion
        #region Voting events 

        /// <summary>
        /// The state is free text and the caller relies on the values "running" and "stopped" noted
        /// at the end of the line. Any other value is not handled by anything in this contract.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void VotingTimeChanged(int itemId, DateTime time, string state); // "running" / "stopped"

        [OperationContract(IsOneWay = true)]
        void GetVoteMaster(bool isused, string votemaster);

        [OperationContract(IsOneWay = true)]
        void RequestSessionMasterChanged(bool used, string reqMaster);

        [OperationContract(IsOneWay = true)]
        void RequestSessionTempMasterChanged(string temRequestMaster);

        // Speech time
        [OperationContract(IsOneWay = true)]
        void SpeechTimePauseResumed(SpeechTimeType type, string id, bool paused, ServerShared.CoConTimer timer);

        [OperationContract(IsOneWay = true)]
        void SpeechGroupTimePauseResumed(string id, bool paused, ServerShared.CoConGroupTimer timer);

        /// <summary>
        /// Enables or disables many timers in one call. The keys are timer types and the values are
        /// the ids within each type, matching the id scheme of SpeechTimeTimeRemainingEvent.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SpeechTimeEnabledDisabled(Dictionary<SpeechTimeType, List<string>> speechTimeTypeAndIds, bool enabled);

        [OperationContract(IsOneWay = true)]
        void SpeechTimeUpdate(SpeechTimeType speechTimeType, string seatid, int hostId, bool paused, TimeSpan speechTime, TimeSpan speechTimeUsed, SolnoRia.DataAccess.SpeechTimeSettings speechtimesettings);

        [OperationContract(IsOneWay = true)]
        void VotingStatusChanged(VotingStatus votingStatus);

        [OperationContract(IsOneWay = true)]
        void VotingStopped();

        /// <summary>
        /// A UserInfo is the dictionary key, so it must serialize and compare consistently for each
        /// voter to keep one entry per voter.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void FeedbackMultipleVoteStates(Dictionary<UserInfo, int[]> votingChoices);

        [OperationContract(IsOneWay = true)]
        void GetOperatorChoice(List<SolnoRia.DataAccess.VotingOption> votingOptions);

        [OperationContract(IsOneWay = true)]
        void RequestPresentCount();
        #endregion

        #region Microphone events
        [OperationContract(IsOneWay = true)]
        void MeetingDelegateSeated(int meetingId, int seatNumber, int meetingUserId);

        [OperationContract(IsOneWay = true)]
        void MeetingDelegateUnseated(int meetingId, int seatNumber);

        [OperationContract(IsOneWay = true)]
        void SeatingWrongCredential(int seatNumber);

        /// <summary>
        /// Each pair links one meeting user to one group. A list is used instead of a dictionary so
        /// that one user can appear with several groups.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void MeetingUserFromMeetingGroupRemoved(int meetingId, List<KeyValuePair<int, int>> usersGroups);
        #endregion

        #region Comm - Server Info Com
        //To reponse the client the microphone's badge information
        [OperationContract(IsOneWay = true)]
        void ReponseBadgeInformation(int microphoneNumber, BadgeInformation badgeInformation);

        //To reponse the client the microphone's badge write result
        [OperationContract(IsOneWay = true)]
        void ReponseWriteBadgeResult(WriteBadgeResult result);

        //To repsonse the microphone sinage badge indication changed
        [OperationContract(IsOneWay = true)]
        void SinageBadgeIndicationChanged(bool indication);
        #endregion

        #region Comm - Presence Checking
        //To repseonse the presence checking tick for the client
        [OperationContract(IsOneWay = true)]
        void PresenceCheckingCount(int count);

        //To reponse the result of presence checking
        [OperationContract(IsOneWay = true)]
        void PresentCheckingResult(bool isPass, int totalNum, int presenceNum, string strQuorum);
        #endregion

        #region Comm - CoCoS vote events
        [OperationContract(IsOneWay = true)]
        void VotingResultChanged(string outcomeMsg, SolnoRia.DataAccess.VotingOption votingOption);

        [OperationContract(IsOneWay = true)]
        void ReponseVoteUsers(List<UserInfo> users);

        [OperationContract(IsOneWay = true)]
        void ReponseTempVoteUser(UserInfo userInfo);

        [OperationContract(IsOneWay = true)]
        void RemoveVoteUser(UserInfo userInfo);

        [OperationContract(IsOneWay = true)]
        void ChangeTcastState(bool state);

        [OperationContract(IsOneWay = true)]
        void TcastLoginChanged();

        [OperationContract(IsOneWay = true)]
        void TcastStarted();
        #endregion
        #region Agenda and Voting Signals
        [OperationContract(IsOneWay = true)]
        void AgendaItemAdded(int agendaItemId);

        [OperationContract(IsOneWay = true)]
        void AgendaItemUpdated(int agendaItemId);

        [OperationContract(IsOneWay = true)]
        void AgendaItemDeleted(int Id);

        [OperationContract(IsOneWay = true)]
        void AllAgendaItemDeleted(int meetingId);

        #endregion

        #region Voting Template Signals
        [OperationContract(IsOneWay = true)]
        void VotingTemplateAdded(int votingTemplateId);

        [OperationContract(IsOneWay = true)]
        void VotingTemplateDeleted(int id);

        [OperationContract(IsOneWay = true)]
        void VotingTempCleared();

        /// <summary>
        /// Sent after an agenda item action. It maps an int key to a string and decimal pair, and
        /// the contract does not say what the key stands for.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void RelatedChangesByAgendaItemAction(Dictionary<int, KeyValuePair<string, decimal>> dictionary);

        [OperationContract(IsOneWay = true)]
        void AgendaItemLevelUpReturn(int id);

        [OperationContract(IsOneWay = true)]
        void AgendaItemLevelDownReturn(int id);

        [OperationContract(IsOneWay = true)]
        void AgendaItemMoveDownReturn(int id);

        [OperationContract(IsOneWay = true)]
        void AgendaItemMoveUpReturn(int id);
        #endregion

        #region Voting Results Signal 
        /// <summary>
        /// Report the deletion of a voting result to client
        /// </summary>
        /// <param name="votingAgendaItemId">the voting result id which has been deleted</param>
        [OperationContract(IsOneWay = true)]
        void VotingResultDeleted(int votingAgendaItemId);
        #endregion

        #region User
        //Sinal for telling the devices badge number has been changed
        [OperationContract(IsOneWay = true)]
        void BadgeNumberChanged(int userId, int BadgeNumber);

        [OperationContract(IsOneWay = true)]
        void MeetingTitleChanged(int meetingId, string title);
        #endregion

        #region HungVoting
        [OperationContract(IsOneWay = true)]
        void HungVotingStopped();
        
        [OperationContract(IsOneWay = true)]
        void HungVotingOccured();

        [OperationContract(IsOneWay = true)]
        void HungVotingOptionChanged(int newOption);

        [OperationContract(IsOneWay = true)]
        void FinishHungVotingEvent();

        [OperationContract(IsOneWay = true)]
        void NotifyVotingSummaryToClient(VotingAgendaItemResultEx resultSummary);

        [OperationContract(IsOneWay = true)]
        void AddMeetingUserToCurrentMeeting(List<SolnoRia.DataAccess.MeetingUser> auMeetingUsers);
        #endregion

        #region ConferenceService Events

        [OperationContract(IsOneWay = true)]
        void CoConServiceAdded(int conferenceServiceId);

        [OperationContract(IsOneWay = true)]
        void CoConServiceEdited(int conferenceServiceId);

        [OperationContract(IsOneWay = true)]
        void CoConServicesDeleted(List<int> coConServiceIDs); 

        [OperationContract(IsOneWay = true)]
        void CoConServiceSeatSeted(int unitId, int coConServiceID, CoConServiceState serviceState);

        #endregion

        #region Document Events

        [OperationContract(IsOneWay = true)]
        void DocumentAdded(SolnoRia.DataAccess.Document document);

        [OperationContract(IsOneWay = true)]
        void DocumentEdited(SolnoRia.DataAccess.Document document);

        [OperationContract(IsOneWay = true)]
        void DocumentDeleted(List<int> documentIDs);

        [OperationContract(IsOneWay = true)]
        void DocumentWithAgendaAdded(int id);

        /// <summary>
        /// To remove the document from the agenda item
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void DocumentRemoveFromAgenda(List<int> documentIDs, int agendaItemId);

        /// <summary>
        /// To add the document to the agenda item
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void DocumentAddedToAgenda(int documentId, int agendaItemId);
        #endregion

        [OperationContract(IsOneWay = true)]
        void MessageSent(Message msg);

        #region LocalMedia 
        [OperationContract(IsOneWay = true)]
        void SignageSynchronised(ServerShared.DocumentSyncOption option);

        [OperationContract(IsOneWay = true)]
        void SignageUnSynchronised();

        [OperationContract(IsOneWay = true)]
        void PdfScrollTopChanged(double scrollTop);


        /// <summary>
        /// Sends all screen-control flags together as one snapshot; ScreenLockRemoved clears a lock
        /// without resending them.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void DelegateScreenSet(bool isLocked, bool isGoto, bool isShow, CoConScreen screen, ScreenControlOptions options);

        [OperationContract(IsOneWay = true)]
        void ScreenLockRemoved();

        #endregion

        /// <summary>
        /// The password is sent as plain text in the message and goes to every subscriber that
        /// receives this callback.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void PasswordChanged(int delegateId, string password);

        [OperationContract(IsOneWay = true)]
        void DelegateOnSeatStatusChanged(int seatNumber, int meetingDelegateId, DelegateOnSeatStatus status);

        [OperationContract(IsOneWay = true)]
        void ResponseRequestState(bool state);

        /// <summary>
        /// Sends the request timer settings together with the time already used, so a client that
        /// reconnects can resume the countdown where it stopped.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void ResponseRequestSetting(TimeSpan totalTime, TimeSpan warningTime, bool countDown, TimeSpan usedTime);

        [OperationContract(IsOneWay = true)]
        void RequestTimeSettingChanged(TimeSpan totalTime, TimeSpan warningTime, bool countDown);

        /// <summary>
        /// Carries a TimeStamp from the data layer rather than a DateTime, so clients need the
        /// CoCoS.DataAccess types to deserialize it.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void MeetingPuausedTimeUpdated(int meetingId, SolnoRia.DataAccess.TimeStamp timeStamp);

        /// <summary>
        /// To IM with the microphone operator
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void MsgToOperatorSent(string msg);

        /// <summary>
        /// To inform corresponding changes of the amount of delegates and voting right
        /// in the meeting (just in the format of "count/count")
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void DelegateNumberWithVotingRight(int mu, int muWithVR);

        [OperationContract(IsOneWay = true)]
        void DefaultVolumeUpdated(int volume);

        [OperationContract(IsOneWay = true)]
        void CurrentVolumeUpdated(int volume);

        [OperationContract(IsOneWay = true)]
        void OperatorAppModeUpdated();

        [OperationContract(IsOneWay = true)]
        void DocumentSyncStateChange(DocumentSyncState state);

        [OperationContract(IsOneWay = true)]
        void DocumentNotExistFault(List<string> fileNames);

        [OperationContract(IsOneWay = true)]
        void IntroducedBadgeStarted();

        [OperationContract(IsOneWay = true)]
        void IntroducedBadgeStopped();

        /// <summary>
        /// Identifies the unit by its system id and gives the user whose badge was inserted, so
        /// clients can follow badge changes while a vote is open.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void BadgeInsertedDuringVoting(int systemUnitId, int userId);

        /// <summary>
        /// Gives only the unit id, because the badge has already been taken out when this is sent.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void BadgeRemovedDuringVoting(int systemUnitId);

        /// <summary>
        /// Both room service states are sent as strings, so their values are not checked by the
        /// contract.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void RoomServiceStateChanged(string state);
        
        [OperationContract(IsOneWay = true)]
        void RoomServiceErsConnectionChanged(string state);

        [OperationContract(IsOneWay = true)]
        void LectureUsersUpdated(int removedUserId, int addedUserId, int lectureId);

        /// <summary>
        /// Call when seat login states are updated
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SeatLoginStateUpdated(List<SeatLoginState> seatLoginStates);

        /// <summary>
        /// Call when onmeeting users are updated in the timer managment
		/// (move joined users from tempOnMeetingUsers to theirs meetings)
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void TimerOnMeetingUsersUpdated(List<MeetingUser> meetingUsers);
	    
	    /// <summary>
        /// Call when onmeeting groups are updated in the timer managment
		/// (move joined users from meeting to group)
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void TimerOnMeetingGroupsUpdated(List<MeetingGroup> meetingGroups);

        /// <summary>
        /// Call when a voting option description is changed
        /// </summary>
        /// <param name="agendaItemId">the ID of the agenda item</param>
        /// <param name="optionId">the ID of the voting option</param>
        /// <param name="description">the new description of the voting option</param>
        [OperationContract(IsOneWay = true)]
        void VotingOptionDescriptionChanged(int agendaItemId, int optionId, string description);

        /// <summary>
        /// Call when the Delegate Unit Synchronization is Change
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void DelegateUnitSynchronizationChanged(bool value);

        /// <summary>
        /// Call this method to notify meetings are updated
        /// which includes CRUD meetings
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void MeetingsUpdated();

        #region Request state sycn
        /// <summary>
        /// response client that new request management is active
        /// donot change the clien tsessionservice code with thid method
        /// it will remain unimplemented
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void ResponseRequestEnable(bool isEnable);

        #endregion Request state sycn

        /// <summary>
        /// To inform that the advanced speech timer template is updated
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void AdvancedSpeechTimerTemplateUpdated();

        /// <summary>
        /// To inform that the advanced delegate speech timers are updated
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void AdvancedDelegateSpeechTimersUpdated(ICollection<AgendaDelegateSpeechTimer> timers);

        /// <summary>
        /// To inform that the advanced group speech timers are updated
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void AdvancedGroupSpeechTimersUpdated(ICollection<AgendaGroupSpeechTimer> timers);

        /// <summary>
        /// To inform that the active agenda item is changed, this should se sen when the right click in the agendaitem window.
        /// all else is to auto send for a change, there i sauto logic  to handle that 
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void ActiveAgendaItemChanged(int agendaItemId);

        /// <summary>
        /// To inform that the active advanced speech timer agenda item is changed
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void ActiveAdvancedSpeechTimerChanged(int agendaItemId);

        /// <summary>
        /// To inform that the instant advanced speech timer is changed
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void MeetingInstantAdvancedSpeechTimerChanged(int meetingId, bool isInstant);

        #region Room
        /// <summary>
        /// To indicate that there is room updated
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void RoomUpdated();
        #endregion Room

        #region Meeting
        /// <summary>
        /// Indicate that meeting is deleted
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void MeetingDeleted(int id);

        /// <summary>
        /// To inform that a meeting progress is changed
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void MeetingProgressChanged(int meetingId, MeetingProgress progress);

        /// <summary>
        /// These four meeting-behaviour updates each send a single setting. The login and logout
        /// updates carry no meeting id, so they are not tied to one meeting.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void MeetingUserLoginBehaviorUpdated(DelegateLoginBehavior behavior);

        [OperationContract(IsOneWay = true)]
        void MeetingUserLogoutBehaviorUpdated(DelegateLogoutBehavior behavior);

        [OperationContract(IsOneWay = true)]
        void MeetingMicrophoneRequestUpdated(int meetingId, MicrophoneRequest request);

        [OperationContract(IsOneWay = true)]
        void MeetingMicrophoneSpeakBehaviorUpdated(int meetingId, MicrophoneSpeakBehavior behavior);
        #endregion Meeting
    }
}
