using ServerShared;
using ServerShared.Dto;
using ServerShared.MicStateSharedNs;
using SolnoRia.DataAccess;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;

namespace SolnoRia.ClientFramework.EventPublisher {
    
    
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface ICoCoSEventPublisherServiceCallback {
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/CoConServiceEdited")]
        void CoConServiceEdited(int conferenceServiceId);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/CoConServicesDeleted")]
        void CoConServicesDeleted(ObservableCollection<int> coConServiceIDs);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/CoConServiceSeatSeted")]
        void CoConServiceSeatSeted(int unitId, int coConServiceID, CoConServiceState serviceState);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/DocumentAdded")]
        void DocumentAdded(Document document);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/DocumentEdited")]
        void DocumentEdited(Document document);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/DocumentDeleted")]
        void DocumentDeleted(ObservableCollection<int> documentIDs);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/DocumentWithAgendaAdded")]
        void DocumentWithAgendaAdded(int id);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/DocumentRemoveFromAgenda")]
        void DocumentRemoveFromAgenda(ObservableCollection<int> documentIDs, int agendaItemId);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/DocumentAddedToAgenda")]
        void DocumentAddedToAgenda(int documentId, int agendaItemId);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/MessageSent")]
        void MessageSent(Message msg);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/SignageSynchronised")]
        void SignageSynchronised(DocumentSyncOption option);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/SignageUnSynchronised")]
        void SignageUnSynchronised();
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/PdfScrollTopChanged")]
        void PdfScrollTopChanged(double scrollTop);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/DelegateScreenSet")]
        void DelegateScreenSet(bool isLocked, bool isGoto, bool isShow, CoConScreen screen, ScreenControlOptions options);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/ScreenLockRemoved")]
        void ScreenLockRemoved();
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/PasswordChanged")]
        void PasswordChanged(int delegateId, string password);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/DelegateOnSeatStatusChanged")]
        void DelegateOnSeatStatusChanged(int seatNumber, int meetingDelegateId, DelegateOnSeatStatus status);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/ResponseRequestState")]
        void ResponseRequestState(bool state);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/ResponseRequestSetting")]
        void ResponseRequestSetting(TimeSpan totalTime, TimeSpan warningTime, bool countDown, TimeSpan usedTime);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/RequestTimeSettingChanged")]
        void RequestTimeSettingChanged(TimeSpan totalTime, TimeSpan warningTime, bool countDown);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/MeetingPuausedTimeUpdated")]
        void MeetingPuausedTimeUpdated(int meetingId, TimeStamp timeStamp);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/MsgToOperatorSent")]
        void MsgToOperatorSent(string msg);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/DelegateNumberWithVotingRight")]
        void DelegateNumberWithVotingRight(int mu, int muWithVR);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/DefaultVolumeUpdated")]
        void DefaultVolumeUpdated(int volume);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/CurrentVolumeUpdated")]
        void CurrentVolumeUpdated(int volume);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/OperatorAppModeUpdated")]
        void OperatorAppModeUpdated();
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/DocumentSyncStateChange")]
        void DocumentSyncStateChange(DocumentSyncState state);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/DocumentNotExistFault")]
        void DocumentNotExistFault(ObservableCollection<string> fileNames);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/IntroducedBadgeStarted")]
        void IntroducedBadgeStarted();
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/IntroducedBadgeStopped")]
        void IntroducedBadgeStopped();
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/BadgeInsertedDuringVoting")]
        void BadgeInsertedDuringVoting(int systemUnitId, int userId);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/BadgeRemovedDuringVoting")]
        void BadgeRemovedDuringVoting(int systemUnitId);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/RoomServiceStateChanged")]
        void RoomServiceStateChanged(string state);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/RoomServiceErsConnectionChanged")]
        void RoomServiceErsConnectionChanged(string state);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/LectureUsersUpdated")]
        void LectureUsersUpdated(int removedUserId, int addedUserId, int lectureId);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/SeatLoginStateUpdated")]
        void SeatLoginStateUpdated(ObservableCollection<SeatLoginState> seatLoginStates);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/TimerOnMeetingUsersUpdated")]
        void TimerOnMeetingUsersUpdated(ObservableCollection<MeetingUser> meetingUsers);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/TimerOnMeetingGroupsUpdated")]
        void TimerOnMeetingGroupsUpdated(ObservableCollection<MeetingGroup> meetingGroups);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/VotingOptionDescriptionChanged")]
        void VotingOptionDescriptionChanged(int agendaItemId, int optionId, string description);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/DelegateUnitSynchronizationChanged")]
        void DelegateUnitSynchronizationChanged(bool value);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/MeetingsUpdated")]
        void MeetingsUpdated();
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/ResponseRequestEnable")]
        void ResponseRequestEnable(bool isEnable);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/AdvancedSpeechTimerTemplateUpdated")]
        void AdvancedSpeechTimerTemplateUpdated();
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/AdvancedDelegateSpeechTimersUpdated")]
        void AdvancedDelegateSpeechTimersUpdated(ObservableCollection<AgendaDelegateSpeechTimer> timers);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/AdvancedGroupSpeechTimersUpdated")]
        void AdvancedGroupSpeechTimersUpdated(ObservableCollection<AgendaGroupSpeechTimer> timers);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/ActiveAgendaItemChanged")]
        void ActiveAgendaItemChanged(int agendaItemId);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/ActiveAdvancedSpeechTimerChanged")]
        void ActiveAdvancedSpeechTimerChanged(int agendaItemId);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/MeetingInstantAdvancedSpeechTimerChanged")]
        void MeetingInstantAdvancedSpeechTimerChanged(int meetingId, bool isInstant);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/RoomUpdated")]
        void RoomUpdated();
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/MeetingDeleted")]
        void MeetingDeleted(int id);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/MeetingProgressChanged")]
        void MeetingProgressChanged(int meetingId, MeetingProgress progress);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/MeetingUserLoginBehaviorUpdated")]
        void MeetingUserLoginBehaviorUpdated(DelegateLoginBehavior behavior);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/MeetingUserLogoutBehaviorUpdated")]
        void MeetingUserLogoutBehaviorUpdated(DelegateLogoutBehavior behavior);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/MeetingMicrophoneRequestUpdated")]
        void MeetingMicrophoneRequestUpdated(int meetingId, MicrophoneRequest request);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/MeetingMicrophoneSpeakBehaviorUpdated")]
        void MeetingMicrophoneSpeakBehaviorUpdated(int meetingId, MicrophoneSpeakBehavior behavior);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/MicEvent")]
        void MicEvent(ObservableCollection<ObservableCollection<Guid>> lists);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/SeatMicEvent")]
        void SeatMicEvent(ObservableCollection<SeatMicStateDto> updatedSeats);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/MicUnitEvent")]
        void MicUnitEvent(int systemId, MicrophoneState state);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/MicGlobalSettingsEvent")]
        void MicGlobalSettingsEvent(MicrophoneGlobalSettings settings);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/DBConnectionChanged")]
        void DBConnectionChanged(bool connected, GeneralResult result);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/SystemConnectionChanged")]
        void SystemConnectionChanged(bool connected, GeneralResult result);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/ConferenceStateChanged")]
        void ConferenceStateChanged(int meetingId, ConferenceStatus state);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/UnitStateChanged")]
        void UnitStateChanged(int systemUnitId, UnitState state);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/IDeskUnitStateChanged")]
        void IDeskUnitStateChanged(int unitId, int boothId, int deskId, UnitState state);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/SpeechTimeTimeRemainingEvent")]
        void SpeechTimeTimeRemainingEvent(SpeechTimeType type, string id, CoConTimer timer);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/SpeechGroupTimeTimeRemainingEvent")]
        void SpeechGroupTimeTimeRemainingEvent(string id, CoConGroupTimer timer);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/SpeechTimeSettingsChanged")]
        void SpeechTimeSettingsChanged(MicrophoneSpeechTimeSettings settings);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/FaultEvent")]
        void FaultEvent(Fault fault);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/ClearFaultEvents")]
        void ClearFaultEvents();
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/DecreaseSignageAgendaFontSizeEvent")]
        void DecreaseSignageAgendaFontSizeEvent();
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/IncreaseSignageAgendaFontSizeEvent")]
        void IncreaseSignageAgendaFontSizeEvent();
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/ResetSignageAgendaFontSizeEvent")]
        void ResetSignageAgendaFontSizeEvent();
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/ClearMessageOnSignageEvent")]
        void ClearMessageOnSignageEvent();
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/ShowAgendaTypeEvent")]
        void ShowAgendaTypeEvent(string appMode);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/HideAgendaTypeEvent")]
        void HideAgendaTypeEvent(string appMode);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/UsersInMeetingAdded")]
        void UsersInMeetingAdded(int meetingId, ObservableCollection<MeetingUser> meetingUser);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/UsersInMeetingRemoved")]
        void UsersInMeetingRemoved(int meetingId, ObservableCollection<int> meetingUserIds);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/GroupsInMeetingRemoved")]
        void GroupsInMeetingRemoved(int meetingId, ObservableCollection<MeetingGroup> meetingGroups);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/DelegateAdded")]
        void DelegateAdded(User user);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/DelegateListAdded")]
        void DelegateListAdded(ObservableCollection<User> users);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/DelegateEdited")]
        void DelegateEdited(User user, ObservableCollection<Group> groups);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/DelegatesRemoved")]
        void DelegatesRemoved(ObservableCollection<int> ids);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/DelegateCopied")]
        void DelegateCopied(int oldDelegateId, int newDelegateId, ObservableCollection<int> meetingUserIds);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/GroupAdded")]
        void GroupAdded(int id);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/GroupEdited")]
        void GroupEdited(int groupId);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/GroupsRemoved")]
        void GroupsRemoved(ObservableCollection<int> ids);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/UsersAddedToGroup")]
        void UsersAddedToGroup(ObservableCollection<User> users, int groupId);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/UsersRemovedFromGroup")]
        void UsersRemovedFromGroup(ObservableCollection<int> users, int groupId);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/AgendaItemSessionChanged")]
        void AgendaItemSessionChanged(int agendaItemId, AgendaItemSession session);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/VotingTimeChanged")]
        void VotingTimeChanged(int itemId, System.DateTime time, string state);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/GetVoteMaster")]
        void GetVoteMaster(bool isused, string votemaster);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/RequestSessionMasterChanged")]
        void RequestSessionMasterChanged(bool used, string reqMaster);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/RequestSessionTempMasterChanged")]
        void RequestSessionTempMasterChanged(string temRequestMaster);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/SpeechTimePauseResumed")]
        void SpeechTimePauseResumed(SpeechTimeType type, string id, bool paused, CoConTimer timer);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/SpeechGroupTimePauseResumed")]
        void SpeechGroupTimePauseResumed(string id, bool paused, CoConGroupTimer timer);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/SpeechTimeEnabledDisabled")]
        void SpeechTimeEnabledDisabled(Dictionary<SpeechTimeType, ObservableCollection<string>> speechTimeTypeAndIds, bool enabled);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/SpeechTimeUpdate")]
        void SpeechTimeUpdate(SpeechTimeType speechTimeType, string seatid, int hostId, bool paused, TimeSpan speechTime, TimeSpan speechTimeUsed, SpeechTimeSettings speechtimesettings);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/VotingStatusChanged")]
        void VotingStatusChanged(VotingStatus votingStatus);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/VotingStopped")]
        void VotingStopped();
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/FeedbackMultipleVoteStates")]
        void FeedbackMultipleVoteStates(Dictionary<UserInfo, ObservableCollection<int>> votingChoices);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/GetOperatorChoice")]
        void GetOperatorChoice(ObservableCollection<VotingOption> votingOptions);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/RequestPresentCount")]
        void RequestPresentCount();
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/MeetingDelegateSeated")]
        void MeetingDelegateSeated(int meetingId, int seatNumber, int meetingUserId);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/MeetingDelegateUnseated")]
        void MeetingDelegateUnseated(int meetingId, int seatNumber);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/SeatingWrongCredential")]
        void SeatingWrongCredential(int seatNumber);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/MeetingUserFromMeetingGroupRemoved")]
        void MeetingUserFromMeetingGroupRemoved(int meetingId, ObservableCollection<KeyValuePair<int, int>> usersGroups);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/ReponseBadgeInformation")]
        void ReponseBadgeInformation(int microphoneNumber, BadgeInformation badgeInformation);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/ReponseWriteBadgeResult")]
        void ReponseWriteBadgeResult(WriteBadgeResult result);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/SinageBadgeIndicationChanged")]
        void SinageBadgeIndicationChanged(bool indication);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/PresenceCheckingCount")]
        void PresenceCheckingCount(int count);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/PresentCheckingResult")]
        void PresentCheckingResult(bool isPass, int totalNum, int presenceNum, string strQuorum);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/VotingResultChanged")]
        void VotingResultChanged(string outcomeMsg, VotingOption votingOption);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/ReponseVoteUsers")]
        void ReponseVoteUsers(ObservableCollection<UserInfo> users);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/ReponseTempVoteUser")]
        void ReponseTempVoteUser(UserInfo userInfo);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/RemoveVoteUser")]
        void RemoveVoteUser(UserInfo userInfo);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/ChangeTcastState")]
        void ChangeTcastState(bool state);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/TcastLoginChanged")]
        void TcastLoginChanged();
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/TcastStarted")]
        void TcastStarted();
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/AgendaItemAdded")]
        void AgendaItemAdded(int agendaItemId);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/AgendaItemUpdated")]
        void AgendaItemUpdated(int agendaItemId);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/AgendaItemDeleted")]
        void AgendaItemDeleted(int Id);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/AllAgendaItemDeleted")]
        void AllAgendaItemDeleted(int meetingId);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/VotingTemplateAdded")]
        void VotingTemplateAdded(int votingTemplateId);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/VotingTemplateDeleted")]
        void VotingTemplateDeleted(int id);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/VotingTempCleared")]
        void VotingTempCleared();
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/RelatedChangesByAgendaItemAction")]
        void RelatedChangesByAgendaItemAction(Dictionary<int, KeyValuePair<string, decimal>> dictionary);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/AgendaItemLevelUpReturn")]
        void AgendaItemLevelUpReturn(int id);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/AgendaItemLevelDownReturn")]
        void AgendaItemLevelDownReturn(int id);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/AgendaItemMoveDownReturn")]
        void AgendaItemMoveDownReturn(int id);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/AgendaItemMoveUpReturn")]
        void AgendaItemMoveUpReturn(int id);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/VotingResultDeleted")]
        void VotingResultDeleted(int votingAgendaItemId);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/BadgeNumberChanged")]
        void BadgeNumberChanged(int userId, int BadgeNumber);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/MeetingTitleChanged")]
        void MeetingTitleChanged(int meetingId, string title);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/HungVotingStopped")]
        void HungVotingStopped();
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/HungVotingOccured")]
        void HungVotingOccured();
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/HungVotingOptionChanged")]
        void HungVotingOptionChanged(int newOption);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/FinishHungVotingEvent")]
        void FinishHungVotingEvent();
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/NotifyVotingSummaryToClient")]
        void NotifyVotingSummaryToClient(VotingAgendaItemResultEx resultSummary);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ICoCoSEventPublisherService/AddMeetingUserToCurrentMeeting")]
        void AddMeetingUserToCurrentMeeting(ObservableCollection<MeetingUser> auMeetingUsers);

        [OperationContractAttribute(IsOneWay = true, Action = "http://tempuri.org/ICoCoSEventPublisherService/CoConServiceAdded")]
        void CoConServiceAdded(int conferenceServiceId);
    }
}
