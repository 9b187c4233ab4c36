/*
 * Declares the calls the processor sends down to the system router, and inherits the card-reader,
 * notification and plug-in members of ISetMultiCosControl and IPluginControl. Its own members
 * cover vote buttons and LEDs, microphone priority and delegate assignment, and meeting, agenda,
 * document, service and timer notifications named ...ToCd. They also cover MultiCos status,
 * screens and the startup screen, the REST API service, time sync, reboot and central unit
 * upgrade. Most of its own members return void; a few return a bool, a plug-in state, a unit list
 * or a ProcessorResult.
 */
using SolnoRia.DataAccess;
using SolnoRia;
using System.Collections.Generic;

namespace SolnoRia.Processor
{
    /// <summary>
    /// Processor to system router: SystemManager (040) implements it; the processor (020) calls it.
    /// </summary>
    public interface INotifyToSystem : ISetMultiCosControl, IPluginControl
    {
        void ChangeDelegateInfo(ServerShared.UniCosPlugin.UnicosDelegateData delegateData);
        void ClearVotingIndicationsForAllSeatsAndDelegates();
        /// <summary>
        /// buttonLedOption is optional, so callers that omit it pass VoteButtonLedOption.None.
        /// </summary>
        void ControlVoteButton(int panelNum, VoteButtonState buttonState, VoteButtonLedOption buttonLedOption = VoteButtonLedOption.None);
        void ControlVoteLed(int panelNum, VoteButtonLedOption buttonLedOption, VoteLedState ledState);
        bool ExternalConversationInitiated(ICollection<int> unitIds, bool isBeep);
        void ForceVideoStream(List<MicrophoneUnit> units, int streamId);
        bool GetRestApiServiceState();
        PluginState GetSystemPluginState();
        List<Unit> GetUnitsFromCu(bool isRoutedEvent);
        void NotifyAddGroupToCd(ServerShared.UniCosPlugin.UnicosGroupData group);
        void NotifyAddedDelegateToCd(ServerShared.UniCosPlugin.UnicosDelegateData delegateData);
        void NotifyAgendaItemStateToCd(List<AgendaItem> changedAgendaItems);
        void NotifyAgendaToCd(Agenda agenda);
        void NotifyAllDelegateInfoToCd(ICollection<ServerShared.UniCosPlugin.UnicosGroupData> groups, ICollection<ServerShared.UniCosPlugin.UnicosDelegateData> delegates, ICollection<ServerShared.UniCosPlugin.UnicosUnitData> units);
        void NotifyDocumentListToCd(List<Document> documents);
        void NotifyLanguagesToCd();
        void NotifyMeetingInfoToCd(string title, string description, int authenticationMod, int authenticationType, int loginAuthType);
        /// <summary>
        /// Two overloads exist; the longer one also carries an RFID card type and a list of data
        /// blocks, the same pair that EnableCardReader takes.
        /// </summary>
        void NotifyMeetingStatusToMulticos(int meetingId, MultiCosMeetingState meetingState);
        void NotifyMeetingStatusToMulticos(int meetingId, MultiCosMeetingState meetingState, RFIDCardType cardType, List<int> dataBlock);
        void NotifyMsgToAll(SolnoRia.Message message);
        void NotifyOperatorAddedToAll(List<ClientConnection> operators);
        void NotifyOperatorRemovedToAll(List<ClientConnection> operators);
        void NotifyOperatorToAll(List<ClientConnection> operators);
        void NotifyRemoveScreenLockToCd(int deskNumber);
        void NotifySelectAgendaItemToCd(int itemId, bool Lock, bool fullscreen);
        void NotifyServiceListToCd(List<ConferenceService> serviceList);
        void NotifySetScreenToCd(int deskNumber, bool isLocked, bool isGoto, bool isShow, CoConScreen screen, ScreenControlOptions options);
        /// <summary>
        /// One call carries the meeting timer plus separate lists of delegate, group, agenda item
        /// and voting item timers.
        /// </summary>
        void NotifyTimersChangedToCd(ServerShared.CoConTimer meetingTimer, List<ServerShared.CoConTimer> delegateTimers, List<ServerShared.CoConGroupTimer> groupTimer, List<ServerShared.CoConTimer> agendaItemTimers, List<ServerShared.CoConTimer> votingItemTimer);
        void NotifyUpdateDocumentToCd(List<Document> documents);
        void NotifyVoteStatusToMultiCos(int voteItemId, VotingStatusForCu status);
        bool RebootSystem();
        void ResetDelegateList(int votingRight);
        void ResetDisplay(int micId);
        void SendDelegateFingerprints(IEnumerable<ServerShared.DelegateFingerprint> delegateFingerprints);
        /// <summary>
        /// The delegate's details arrive as separate values: parties as a string array, and
        /// votingWeight as a double next to the int votingRight.
        /// </summary>
        void SetDelegateToMicrophone(int microphoneNumber, string name, string firstName, string[] parties, int votingRight, double votingWeight, string title);
        void SetMicrophonePriority(int unitId, MicrophonePriorityLevel level);
        void SetNextButtonLedStatus(int chairmanUnitId, string status);
        void SetPriorButtonLedStatus(int chairmanUnitId, string status);
        void SetSeatCoConService(int unitId, int coConServiceID, CoConServiceState serviceState);
        void SetUnicosInterfaceLanguage(int id);
        void SetUnicosStartupScreen(int backgrouondColor, int fontColor, int fontSize, string logoPosition, string logoPath);
        /// <summary>
        /// These mask-based calls take an int mask, whereas ControlVoteButton and ControlVoteLed
        /// address one panel number.
        /// </summary>
        void SetVoteButtonStatus(int mask, ServerShared.VotePanelSharedNs.VoteButtonStatus voteBtnStatus);
        void SetVoteLedStatus(int mask, ServerShared.VotePanelSharedNs.VoteLedStatus voteLedStatus);
        void SetVotingIndications(ICollection<ServerShared.UniCosPlugin.VotingControl.UnicosDelegateVotingIndications> votingIndications);
        void SetVotingIndicationsForDelegate(ServerShared.UniCosPlugin.VotingControl.UnicosDelegateVotingIndications delegateVotingIndications);
        void SetVotingRights(IEnumerable<ServerShared.UniCosPlugin.VotingControl.UnicosDelegateVotingRight> authorityVotingRights);
        void StartRestApiService();
        void SynchronizeDocumentWithIDC();
        void SynchronizeSystemTime();
        /// <summary>
        /// overwriteOldBackups defaults to false, so a call without it passes false; the outcome
        /// comes back as a ProcessorResult.
        /// </summary>
        ProcessorResult UpgradeCentralUnitVersion(bool overwriteOldBackups = false);
    }
}
