/*
 * Hosts a SignalR endpoint inside the server process as a plugin that MEF discovers through its
 * export attribute. Initialize starts a self-hosted OWIN web app, with the pipeline built by
 * Startup, on port 8891 for every host name. It keeps the returned handle, and Close disposes that
 * handle to stop listening. The class also implements a long set of event interfaces so the host
 * can deliver microphone, voting, badge, document, meeting, room and authentication notifications
 * to it. In the shown code every one of those handlers has an empty body, so events are accepted
 * and nothing is pushed to connected clients.
 */
using SolnoRia;
using SolnoRia.ClientRouter;
using SolnoRia.DataAccess;
using SolnoRia.Processor;
using Microsoft.Owin.Hosting;
using NLog;
using ServerShared;
using ServerShared.Dto;
using ServerShared.MicStateSharedNs;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;

namespace CoConSignalRPlugin
{
    /// <summary>
    /// MEF registers the class under the contract name "ClientManagerPlugin" with contract type
    /// IClientManagerPlugin, so a container importing that contract can create it without a
    /// compile-time reference to this assembly.
    /// </summary>
    [Export("ClientManagerPlugin", typeof(IClientManagerPlugin))]
    public class SignalRPlugin : IClientManagerPlugin, INotifyToClients, 
        IMicrophoneEvents, IVotingEvents, IBadgeEvents, ICoConServiceEvents, IDocumentEvents, IMessageEvents, IScreenEvents,
        ITimeRecordEvents, IMeetingEvents, IControlRoomEvents, IRoomEvents, IAuthenticationEvents
    {
        /// <summary>
        /// GetCurrentClassLogger names the logger after this class; being static, one logger is
        /// shared by every instance.
        /// </summary>
        private static readonly NLog.Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Getter-only with an initializer, so the port is fixed at 8891 for the object's lifetime
        /// and _url is therefore constant too.
        /// </summary>
        public int Port { get; } = 8891;
        /// <summary>
        /// Handle returned by WebApp.Start; disposing it shuts the listener down. It stays null
        /// until a start succeeds.
        /// </summary>
        private IDisposable _signalRServer;
        private string _url => $"http://+:{Port}";

        /// <summary>
        /// Public setter lets the loading code hand the host object to the plugin; the shown
        /// methods only store it.
        /// </summary>
        public IClientMangerPluginHost PluginHost { get; set; }

        /// <summary>
        /// Fixed display name, independent of the name passed to Initialize.
        /// </summary>
        public string ThisName => "CoCon SignalR Plugin";

        /// <summary>
        /// Starts the server and logs the bound URL. Any exception, for example when the port is
        /// already taken, is logged and swallowed, so plugin loading continues and _signalRServer
        /// remains null.
        /// </summary>
        public void Initialize(string name)
        {
            try
            {
                // WebApp.Start calls Startup.Configuration to build the pipeline and begins
                // listening before it returns, so the info log below is written only after a
                // successful bind.
                _signalRServer = WebApp.Start<Startup>(_url);
                _logger.Info($"SignalR Server running at {_url}");
            }
            catch (Exception e)
            {
                // Logging instead of rethrowing keeps a failed start from stopping the host; a
                // later Close then finds null and does nothing.
                _logger.Error(e);
            }
        }

        /// <summary>
        /// Performs the same start as Initialize but without the try/catch, so a failure to bind
        /// reaches the caller as an exception; on success the field holds the new handle.
        /// </summary>
        public void Test()
        {
            _signalRServer = WebApp.Start<Startup>(_url);
        }

        /// <summary>
        /// The null-conditional makes this a no-op when no start has succeeded; otherwise disposing
        /// the handle stops the HTTP listener and its SignalR endpoint.
        /// </summary>
        public void Close()
        {
            _signalRServer?.Dispose();
        }

        /// <summary>
        /// From here on, each event handler required by the implemented interfaces has an empty
        /// body, so the host may call any of them at any time and the call returns immediately with
        /// no client notification.
        /// </summary>
        public void ActiveAdvancedSpeechTimerChanged(int agendaItemId)
        {
        }

        public void ActiveAgendaItemChanged(int agendaItemId, string agendaItemSequenceNumber)
        {
        }

        public void AddMeetingUserToCurrentMeeting(List<MeetingUser> auMeetingUsers)
        {
        }

        public void AdvancedDelegateSpeechTimersUpdated(ICollection<AgendaDelegateSpeechTimer> timers)
        {
        }

        public void AdvancedGroupSpeechTimersUpdated(ICollection<AgendaGroupSpeechTimer> timers)
        {
        }

        public void AdvancedSpeechTimerTemplateUpdated()
        {
        }

        public void AgendaItemAdded(int id)
        {
        }

        public void AgendaItemDeleted(int Id)
        {
        }

        public void AgendaItemLevelDownReturn(int id)
        {
        }

        public void AgendaItemLevelUpReturn(int id)
        {
        }

        public void AgendaItemMoveDownReturn(int id)
        {
        }

        public void AgendaItemMoveUpReturn(int id)
        {
        }

        public void AgendaItemsStateChanged(int meetingId, IList<AgendaItem> agendaItems)
        {
        }

        public void AgendaItemSessionChanged(int agendaItemId, AgendaItemSession session)
        {
        }

        public void AgendaItemUpdated(AgendaItem item)
        {
        }

        public void AllAgendaItemDeleted(int meetingId)
        {
        }

        /// <summary>
        /// badgeId is optional, so callers may omit it and the default is used; the body ignores
        /// all arguments either way.
        /// </summary>
        public void BadgeEventForCoConAPI(int seatNr, SolnoRia.DataAccess.User @delegate, bool isInserted, string badgeId = "")
        {
        }

        public void BadgeInsertedDuringVoting(int systemUnitId, int userId)
        {
        }

        public void BadgeNumberChanged(int userId, int BadgeNumber)
        {
        }

        public void BadgeRemovedDuringVoting(int systemUnitId)
        {
        }

        public void BadgeStateUpdated(SeatBadgeState seatBadgeStates)
        {
        }

        public void ChangeTcastState(bool state)
        {
        }

        public void ClearFaultEvents()
        {
        }

        public void ClearMessageOnSignageEvent()
        {
        }

        public void CoConApiFeedBackMeetingUserInMeeting(List<MeetingUser> meetingUsers)
        {
        }

        public void CoConApiMicStateChangedInRunningMeeting(MeetingUser mu, Seat seat, MicrophoneState state)
        {
        }

        public void CoConServiceAdded(int coConServiceId)
        {
        }

        public void CoConServiceEdited(int coConServiceId)
        {
        }

        public void CoConServicesDeleted(List<int> coConServiceIDs)
        {
        }

        public void CoConServiceSeatSeted(int unitId, int coConServiceID, CoConServiceState serviceState)
        {
        }

        public void ConferenceStateChanged(int meetingId, Meeting meeting, ConferenceStatus state)
        {
        }
     

        public void CurrentVolumeUpdated(int volume)
        {
        }

        public void CustomButtonEvent(int seatNr, int bid, ButtonEvent buttonEvent)
        {
        }

        public void DBConnectionChanged(bool connected, SolnoRia.GeneralResult result)
        {
        }

        public void DecreaseSignageAgendaFontSizeEvent()
        {
        }

        public void DefaultMicrophoneModeUpdate(OperationMode mode)
        {
        }

        public void DefaultVolumeUpdated(int volume)
        {
        }

        public void DelegateAdded(SolnoRia.DataAccess.User user)
        {
        }

        public void DelegateCopied(int oldDelegateId, int newDelegateId, int[] meetingUserIds)
        {
        }

        public void DelegateEdited(SolnoRia.DataAccess.User user, List<Group> groups)
        {
        }

        public void DelegateListAdded(IEnumerable<SolnoRia.DataAccess.User> users)
        {
        }

        public void DelegateNumberWithVotingRight(int mu, int muWithVR)
        {
        }

        /// <summary>
        /// badgeNumber is optional, so the host may call this with four arguments.
        /// </summary>
        public void DelegateOnSeatStatusChanged(int seatNumber, LoginAuthenticationType type, MeetingUser meetingDelegate, DelegateOnSeatStatus status, string badgeNumber = "")
        {
        }

        public void DelegateScreenSet(bool isLocked, bool isGoto, bool isShow, CoConScreen screen, ScreenControlOptions options)
        {
        }

        public void DelegateSeatingUpdated(int delegateId, int seatId)
        {
        }

        public void DelegatesRemoved(List<int> ids)
        {
        }

        public void DelegateUnitSynchronizationChanged(bool value)
        {
        }

        public void DocumentAdded(SolnoRia.DataAccess.Document document)
        {
        }

        public void DocumentAddedToAgenda(int documentId, int agendaItemId)
        {
        }

        public void DocumentDeleted(List<int> documentIDs)
        {
        }

        public void DocumentEdited(SolnoRia.DataAccess.Document document)
        {
        }

        public void DocumentNotExistFault(List<string> fileNames)
        {
        }

        public void DocumentRemoveFromAgenda(List<int> documentIDs, int agendaItemId)
        {
        }

        public void DocumentsUpdated(int meetingId, List<SolnoRia.DataAccess.Document> documents)
        {
        }

        public void DocumentSyncStateChange(DocumentSyncState state)
        {
        }

        public void DocumentWithAgendaAdded(int id)
        {
        }

        public void FaultEvent(Fault fault)
        {
        }

        public void FeedbackMultipleVoteStates(Dictionary<UserInfo, int[]> votingChoices, SeeVotingIndividualResults seeVotingIndividualResults, ICollection<VotingOption> votingOptions)
        {
        }

        public void FingerprintEvent(int seatNumber, string fingerprintData, int delegateId)
        {
        }

        public void FinishHungVotingEvent()
        {
        }

        /// <summary>
        /// Builds a new empty collection on each call, so callers always see zero connections and
        /// anything they add to it is not kept by the plugin.
        /// </summary>
        public ObservableCollection<ClientConnection> GetClients()
        {
            return new ObservableCollection<ClientConnection>();
        }

        public void GetOperatorChoice(List<VotingOption> votingOptions)
        {
        }

        public void GetVoteMaster(bool isused, string votemaster)
        {
        }

        public void GroupAdded(int id)
        {
        }

        public void GroupEdited(int groupId)
        {
        }

        public void GroupsInMeetingRemoved(int meetingId, List<MeetingGroup> meetingGroups)
        {
        }

        public void GroupsRemoved(List<int> ids)
        {
        }

        public void HideAgendaTypeEvent(string appMode)
        {
        }

        public void HungVotingOccured()
        {
        }

        public void HungVotingOptionChanged(int newOption)
        {
        }

        public void HungVotingStopped()
        {
        }

        public void IDeskUnitStateChanged(int unitId, int boothId, int deskId, SolnoRia.UnitState state)
        {
        }

        public void IncreaseSignageAgendaFontSizeEvent()
        {
        }

        public void IntroducedBadgeStarted()
        {
        }

        public void IntroducedBadgeStopped()
        {
        }

        /// <summary>
        /// Two KeypadLogInEvent overloads exist, one without and one with a delegate id, so both
        /// interface shapes are satisfied; neither does anything.
        /// </summary>
        public void KeypadLogInEvent(int seatNumber, string code)
        {
        }

        public void KeypadLogInEvent(int seatNumber, string code, int delegateId)
        {
        }

        public void LectureUsersUpdated(int removedUserId, int addedUserId, int lectureId)
        {
        }

        public void MeetingAgendaChanged(int meetingId)
        {
        }

        /// <summary>
        /// badgeNumber is optional here as well, matching the seating handler above.
        /// </summary>
        public void MeetingDelegateSeated(int meetingId, int seatNumber, LoginAuthenticationType type, MeetingUser meetingDelegate, string badgeNumber = "")
        {
        }

        public void MeetingDelegateUnseated(int meetingId, int seatNumber)
        {
        }

        public void MeetingDeleted(int id)
        {
        }

        public void MeetingInstantAdvancedSpeechTimerChanged(int meetingId, bool isInstant)
        {
        }

        public void MeetingProgressChanged(int meetingId, MeetingProgress progress)
        {
        }

        public void MeetingPuausedTimeUpdated(int meetingId, TimeStamp timeStamp)
        {
        }

        public void MeetingsUpdated()
        {
        }

        public void MeetingTitleChanged(int meetingId, string title)
        {
        }

        public void MeetingUserFromMeetingGroupRemoved(int meetingId, List<KeyValuePair<int, int>> usersGroups)
        {
        }

        public void MessageSent(Message msg)
        {
        }

        public void MicButtonEvent(int seatNr, ButtonEvent buttonEvt)
        {
        }

        /// <summary>
        /// Takes two jagged arrays, presumably parallel lists of ids and seat numbers; the empty
        /// body reads neither.
        /// </summary>
        public void MicEvent(Guid[][] lists, int[][] seatNrList)
        {
        }

        public void MicGlobalSettingsEvent(MicrophoneGlobalSettings settings)
        {
        }

        public void MicUnitEvent(int systemId, MicrophoneState state)
        {
        }

        public void MsgToOperatorSent(string msg)
        {
        }

        public void NotifyDeletedAuthorityToClient(int auId)
        {
        }

        public void NotifyNewAuthorityToClient(Authority authority)
        {
        }

        public void NotifyVotingSummaryToClient(VotingAgendaItemResult resultSummary, SeeVotingOverallResults seeResults)
        {
        }

        public void OperatorAppModeUpdated()
        {
        }

        public void OperatorCustomButtonRaised(int index, string text)
        {
        }

        public void OperatorPopupClosed()
        {
        }

        public void PasswordChanged(int delegateId, string password)
        {
        }

        public void PdfScrollTopChanged(double scrollTop)
        {
        }

        public void PresenceCheckingCount(int count)
        {
        }

        public void PresentCheckingResult(bool isReached, int totalNum, int presenceNum, string strQuorum)
        {
        }

        public void QuorumVotingOccured()
        {
        }

        public void RelatedChangesByAgendaItemAction(Dictionary<int, KeyValuePair<string, decimal>> dictionary)
        {
        }

        public void RemoveVoteUser(UserInfo user)
        {
        }

        public void ReponseBadgeInformation(int microphoneNumber, BadgeInformation badgeInformation)
        {
        }

        public void ReponsePresentNr(int presentNr)
        {
        }

        public void ReponseTempVoteUser(UserInfo user)
        {
        }

        public void ReponseVoteUsers(List<UserInfo> users)
        {
        }

        public void ReponseWriteBadgeResult(WriteBadgeResult result)
        {
        }

        public void RequestPresentCount()
        {
        }

        public void RequestSessionMasterChanged(bool used, string reqMaster)
        {
        }

        public void RequestSessionTempMasterChanged(string temRequestMaster)
        {
        }

        public void RequestTimeSettingChanged(TimeSpan totalTime, TimeSpan warningTime, bool countDown)
        {
        }

        public void ResetSignageAgendaFontSizeEvent()
        {
        }

        public void ResponseRequestEnable(bool isEnable)
        {
        }

        public void ResponseRequestSetting(TimeSpan totalTime, TimeSpan warningTime, bool countDown, TimeSpan usedTime)
        {
        }

        public void ResponseRequestState(bool state)
        {
        }

        public void RoomServiceErsConnectionChanged(string state)
        {
        }

        public void RoomServiceStateChanged(string state)
        {
        }

        public void RoomUpdated()
        {
        }

        public void ScreenLockRemoved()
        {
        }

        /// <summary>
        /// The optional badgeNumber lets callers report a failed seating without a badge.
        /// </summary>
        public void SeatingWrongCredential(int seatNumber, LoginAuthenticationType type, string badgeNumber = "")
        {
        }

        public void SeatLoginStateUpdated(List<SeatLoginState> seatLoginStates)
        {
        }

        public void SeatMicEvent(List<SeatMicStateDto> updatedSeats)
        {
        }

        public void ShowAgendaTypeEvent(string appMode)
        {
        }

        public void SignageSynchronised(DocumentSyncOption option)
        {
        }

        public void SignageUnSynchronised()
        {
        }

        public void SinageBadgeIndicationChanged(bool indication)
        {
        }

        public void SpeechTimeEnabledDisabled(Dictionary<SpeechTimeType, List<string>> speechTimeTypeAndIdsDic, bool enable)
        {
        }

        public void SpeechTimePauseResumed(SpeechTimeType type, string id, bool paused, CoConTimer timer)
        {
        }

        public void SpeechGroupTimePauseResumed(string id, bool paused, CoConGroupTimer groupTimer)
        {
        }
        /// <summary>
        /// Placed directly after the group pause handler; like the rest, it accepts the settings
        /// object and discards it.
        /// </summary>
        public void SpeechTimeSettingsChanged(MicrophoneSpeechTimeSettings settings)
        {
        }

        public void SpeechTimeTimeRemainingEvent(SpeechTimeType type, string id, CoConTimer timer)
        {
        }

        public void SpeechGroupTimeTimeRemainingEvent(string id, CoConGroupTimer groupTimer)
        {
        }

        public void SpeechTimeUpdated(SpeechTimeType speechTimeType, string seatid, int hostId, bool paused, TimeSpan speechTime, TimeSpan speechTimeUsed, SpeechTimeSettings speechtimesettings)
        {
        }

        public void SystemConnectionChanged(bool connected, SolnoRia.GeneralResult result)
        {
        }

        public void TcastLoginChanged()
        {
        }

        public void TcastStarted()
        {
        }

        public void TimerOnMeetingGroupsUpdated(List<MeetingGroup> meetingGroups)
        {
        }

        public void TimerOnMeetingUsersUpdated(List<MeetingUser> meetingUsers)
        {
        }

        /// <summary>
        /// batteryState, snr and packetLoss default to 0 when omitted, so callers without wireless
        /// data can pass just the unit and its state.
        /// </summary>
        public void UnitStateChanged(Unit unit, UnitState state, int batteryState = 0, int snr = 0, int packetLoss = 0)
        {
        }

        public void UsersAddedToGroup(List<SolnoRia.DataAccess.User> users, int groupId)
        {
        }

        public void UsersInMeetingAdded(int meetingId, IEnumerable<MeetingUser> meetingUsers)
        {
        }

        public void UsersInMeetingRemoved(int meetingId, IEnumerable<int> meetingUserIds)
        {
        }

        public void UsersRemovedFromGroup(List<int> users, int groupId)
        {
        }

        public void VotingOptionDescriptionChanged(int agendaItemId, int optionId, string description)
        {
        }

        public void VotingResultChanged(string outcomeMsg, VotingOption votingOption)
        {
        }

        public void VotingResultDeleted(int votingAgendaItemId)
        {
        }

        public void VotingStatusChanged(VotingStatus votingStatus, string votingTemplateString)
        {
        }

        public void VotingStopped()
        {
        }

        public void VotingTempCleared()
        {
        }

        public void VotingTemplateAdded(VotingTemplate item)
        {
        }

        public void VotingTemplateDeleted(int id)
        {
        }

        public void VotingTimeChanged(int itemId, DateTime time, string state)
        {
        }

        public void MeetingUserLoginBehaviorUpdated(DelegateLoginBehavior behavior)
        {
        }

        public void MeetingMicrophoneRequestUpdated(int meetingId, MicrophoneRequest request)
        {
        }

        public void MeetingMicrophoneSpeakBehaviorUpdated(int meetingId, MicrophoneSpeakBehavior behavior)
        {
        }
        public void MeetingUserLogoutBehaviorUpdated(DelegateLogoutBehavior behavior)
        {
        }

        /// <summary>
        /// The last handler; a logout request for a seat reaches the plugin and is dropped like
        /// every other event.
        /// </summary>
        public void LogoutRequestEvent(int seatNumber)
        {
        }
    }
}
