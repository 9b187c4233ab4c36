/*
 * Contracts between the system router host and its communication plugins. ICommPlugin joins
 * lifecycle, connection and settings members with every processor-to-plugin interface declared
 * here and in ICommPluginNameplateControl, so one implementing class receives all commands from
 * the host. The plugin reaches back through PluginHoster, typed as ICommPluginHost, which joins
 * the host-side callbacks for faults, state, seats and authentication with the PluginToProcessor
 * interfaces. Only signatures are declared here, so any call order or threading rule lives in the
 * implementations.
 */
using System;
using System.Collections.Generic;
using SolnoRia.DataAccess;
using SolnoRia.SystemRouter.PluginToProcessor;
using SolnoRia.SystemRouter.ProcessorToPlugin;
using ServerShared;
using ServerShared.MicStateSharedNs;
using ServerShared.UniCosPlugin;
using ServerShared.UniCosPlugin.VotingControl;
using ServerShared.VotePanelSharedNs;
using prideren.src.Data;

namespace SolnoRia.SystemRouter
{
    /// <summary>
    /// An implementer must supply every member of all seven base interfaces as well as the members
    /// below.
    /// </summary>
    public interface ICommPlugin : ICommPluginConfigurationControl, ICommPluginVotingControl, ICommPluginMultiCosControl, ICommPluginChairmanService, ICommPluginIntercomService, ICommPluginInteractive, ICommPluginNameplateControl
    {
        /// <summary>
        /// The plugin's handle on the host; callbacks such as FaultEvent, NotifyPluginState and
        /// Connected are reached through this reference.
        /// </summary>
        ICommPluginHost PluginHoster { get; set; }


        string PluginName { get; }

        string Description { get; }
        
        string Version { get; }

        /// <summary>
        /// Load and unload hand back a PluginResult the caller can inspect, unlike Connect and
        /// TestConnection, which return nothing.
        /// </summary>
        PluginResult LoadSystemPlugin();

        PluginResult UnloadSystemPlugin();


        /// <summary>
        /// Both return void, so their outcome can only surface through PluginState or through host
        /// callbacks such as NotifyPluginState and Connected.
        /// </summary>
        void TestConnection();

        void Connect();

        /// <summary>
        /// Read-only to callers; the host can also learn of changes through
        /// ICommPluginHost.NotifyPluginState.
        /// </summary>
        PluginState PluginState { get; }

        SystemRouterPluginParameters Parameters { get; set; }

        void SetMicrophonePriority(int unitId, MicrophonePriorityLevel level);

        void GUIShowUserControlInWindow();

        void SaveSettings();

        /// <summary>
        /// The flag is passed through unchanged; success or failure comes back as a
        /// ProcessorResult. The host side's CentralUnitVersionTooLow reports whether an upgrade is
        /// possible.
        /// </summary>
        ProcessorResult UpgradeCentralUnitVersion(bool overwriteOldBackups);

        /// <summary>
        /// Called when plugin is connected
        /// </summary>
        void HandleStuffAfterConnected();

        void InitPlugin();
    }

    public interface ICommPluginConfigurationControl
    {
        /// <summary>
        /// Exposed separately so a caller can check it before invoking Reboot.
        /// </summary>
        bool IsRebootable { get; }

        string GetMACAddress();

        void SynchronizeSystemTime();

        void Reboot();

        /// <summary>
        /// Returns data-access Unit records; the isRoutedEvent flag lets the implementation tell
        /// routed requests from direct ones.
        /// </summary>
        List<DataAccess.Unit> GetUnitsFromCu(bool isRoutedEvent);

        void RestartErs();

        /// <summary>
        /// Returns UnitDetail objects, the same type the host receives in
        /// ICommPluginHostMicrophoneControl.UnitUpdated.
        /// </summary>
        List<UnitDetail> GetUnits();

        bool GetRestApiServiceState();

        void StartRestApiService();
    }

    /// <summary>
    /// The host has to implement these functions that the CommPlugin can activate
    /// </summary>
    public interface ICommPluginHost : ICommPluginHostMicrophoneControl, ICommPluginHostConfigurationControl,
        ICommPluginHostVotingControl, ICommPluginHostBadgeControl, ICommPluginHostAgendaControl,
        ICommPluginHostCameraControl, ICommPluginHostDocumentControl, ICommPluginHostMeetingControl
    {
        /// <summary>
        /// A fault is reported with the full Fault object, but clearing it through FaultFixedEvent
        /// is keyed only by a Guid.
        /// </summary>
        void FaultEvent(Fault f);


        void FaultFixedEvent(Guid faultId);


        void NotifyPluginState(PluginState state);


        /// <summary>
        /// The sourcePlugin argument tells the host which plugin is calling, as it does in
        /// SetSeatService and GetVotingStatus.
        /// </summary>
        void NotifyHost(ICommPlugin sourcePlugin, string feedback);


        void SetSeatService(ICommPlugin sourcePlugin, int unitId, int coConServiceID, CoConServiceState serviceState);


        void ActivateAgendaItem(string agendaitemId);


        void MessageEvent(Message msg);


        /// <summary>
        /// Carries the version the plugin requires and whether UpgradeCentralUnitVersion could be
        /// used to reach it.
        /// </summary>
        void CentralUnitVersionTooLow(bool upgradePossible, string requiredVersion);

        void UnitLoginEvent(int unitId);


        /// <summary>
        /// Called when plugin is connected
        /// </summary>
        void Connected();


        /// <summary>
        /// Hands a seat login attempt to the host along with the authentication type and data read
        /// at the unit.
        /// </summary>
        void DelegateAuthenticationRequest(int unitId, LoginAuthenticationType authType, AuthenticationData authData);

    }

    /// <summary>
    /// Each setter returns a bool the caller can check; only DisableDelegateScreen returns nothing.
    /// Every element type has a unit-level and a room-level variant.
    /// </summary>
    public interface ICommPluginInteractive
    {
        bool SetCustomButtonOnUnit(int unitId, UnicosCustomButton customButton);

        bool SetCustomButtonOnRoom(UnicosCustomButton customButton);

        bool SetCustomLabelOnUnit(int unitId, UnicosCustomLabel customLabel);

        bool SetCustomLabelOnRoom(UnicosCustomLabel customLabel);

        bool SetCustomScreenOnRoom(CustomScreen customScreen);

        bool SetCustomScreenOnUnit(int unitId, CustomScreen customScreen);

        void DisableDelegateScreen(bool isDisabled);
    }

    /// <summary>
    /// LED status is passed as a plain string, not an enum, so the accepted values are defined by
    /// the implementation.
    /// </summary>
    public interface ICommPluginChairmanService
    {
        void SetNextButtonLedStatus(int chairmanUnitId, string status);

        void SetPriorButtonLedStatus(int chairmanUnitId, string staus);
    }

    public interface ICommPluginIntercomService
    {
        /// <summary>
        /// Addresses several units in one call; isBeep is a flag for that conversation.
        /// </summary>
        bool ExternalConversationInitiated(ICollection<int> unitIds, bool isBeep);
    }

    /// <summary>
    /// Pushes meeting, agenda, delegate, timer, vote, screen, stream, document, service and reader
    /// data to the units. Most members return nothing, and GetVolumeFromCu is the only one that
    /// reads a value back.
    /// </summary>
    public interface ICommPluginMultiCosControl
    {
        void NotifyMeetingStatusToCu(int meetingId, int meetingState);

        /// <summary>
        /// This overload also carries the RFID card type and the data block numbers, matching the
        /// arguments of EnableCardReader.
        /// </summary>
        void NotifyMeetingStatusToCu(int meetingId, int meetingState, RFIDCardType cardType, List<int> dataBlock);


        void NotifyMeetingInfoToCd(
            string title,
            string description,
            int authenticationMod,
            int authenticationType,
            int loginAuthType);

        
        void NotifyLanguagesToCd();


        void PatchAgendaItem(int id, string title, string description);

        
        void NotifyAgendaToCd(Agenda agenda);


        void NotifyAgendaItemStateToCd(List<AgendaItem> changedAgendaItems);


        void NotifySelectAgendaItemToCd(int itemId, bool Lock, bool fullscreen);


        void NotifyMicStateChangedToCd(int unitId, int state);


        /// <summary>
        /// The reply parameter defaults to null, so callers reporting only speakers and requests
        /// may omit it.
        /// </summary>
        void NotifyMicStatesChanged(List<int> speakers, List<int> requests, List<int> reply = null);


        void NotifyAllDelegateInfo(
            ICollection<UnicosGroupData> groups,
            ICollection<UnicosDelegateData> delegates,
            ICollection<UnicosUnitData> units);


        void NotifyAddedDelegateToCd(UnicosDelegateData delegateData);


        void NotifyAddGroupToCd(UnicosGroupData group);


        void NotifyUpdateGroupToCd(UnicosGroupData group);


        void NotifyEditedDelegateToCd(int delegateId, string password, int uid);


        /// <summary>
        /// securityLevel is optional and nullable, so callers without a level pass nothing.
        /// </summary>
        void NotifyDelegateOnSeatStatusToCd(int unitId, SeatStatus status, LoginAuthenticationType authenticationType, int badgeId, string metaData, int? securityLevel = null);


        /// <summary>
        /// Passes every timer category in one call rather than one method for each kind.
        /// </summary>
        void TimersChanged(
            CoConTimer meetingTimer,
            List<CoConTimer> delegateTimers,
            List<CoConGroupTimer> groupTimer,
            List<CoConTimer> agendaItemTimers,
            List<CoConTimer> votingItemTimer);


        void NotifyVoteStatusToCd(int voteItemId, VotingStatusForCu status);

        
        /// <summary>
        /// Per-option counts arrive in the dictionary, while the not-voted and total figures are
        /// passed separately as doubles.
        /// </summary>
        void NotifyVoteResultsToCd(Dictionary<int, int> result, int votingAgendaItemId, double notvoted, double total);


        void NotifySetScreenToCd(
            int deskNumber,
            bool isLocked,
            bool isGoto,
            bool isShow,
            CoConScreen screen,
            ScreenControlOptions options);

        
        void NotifyRemoveScreenLockToCd(int deskNumber);


        void ResetDisplay(int micId);


        void AddStreamToCd(StreamData stream);


        void EditStreamToCd(StreamData stream);


        void RemoveStreamToCd(int streamId);


        void NotifyStreamPreviewChangedToCd(int streamId, string pictureUrl);


        void NotifySelectStreamToCd(int streamId, bool fullscreen, bool Lock);


        void NotifyMsgToAll(Message message);


        void NotifyOperatorToAll(List<ClientConnection> operators);


        void NotifyOperatorAddedToAll(List<ClientConnection> operators);


        void NotifyOperatorRemovedToAll(List<ClientConnection> operators);


        void NotifyDocumentListToCd(List<Document> documents);


        void NotifyAddDocumentToCd(Document document);


        void NotifyUpdateDocumentToCd(List<Document> documents);


        void NotifyDeleteDocumentToCd(List<int> docId);


        void NotifySelectDocumentToCd(int documentId, bool Lock, bool fullscreen);


        void SynchronizeDocumentWithIDC();


        /// <summary>Sends all ConferenceService to Cd.</summary>
        /// <param name="serviceList">List of ConferenceService to be sent to CD</param>
        /// <remarks>Use to synchronize all ConferenceService at once.</remarks>
        void NotifyServiceListToCd(List<ConferenceService> serviceList);


        /// <summary>Send new State of one ConferenceService to Cd.</summary>
        /// <param name="unitId">UnitId of Seat for which to report service state.</param>
        /// <param name="serviceId">ConferenceServiceId</param>
        /// <param name="state">New state</param>
        void NotifyServiceStateToCd(int unitId, int serviceId, CoConServiceState state);


        void NotifyNotificationToCd(NotificationToCuType type, string msg, List<int> uids, bool isAllowed);


        void TemplatePropertyChanged(string name, string value);


        void NotificationReceived(string unitId, string type, string message);


        void NotifyEchoFrameToCd(int delegateId, int counter, string CoTime);


        void NotifyCurrentVolumeToCd(int volume);


        int GetVolumeFromCu();


        /// <summary>
        /// Paired with DisableCardReader; the arguments have the same shape as the
        /// NotifyMeetingStatusToCu overload.
        /// </summary>
        void EnableCardReader(RFIDCardType cardType, List<int> dataBlocks);


        void DisableCardReader();


        void SetUnicosInterfaceLanguage(int id);


        void ChangeDelegateInfo(UnicosDelegateData delegateData);


        void SetUnicosStartupScreen(int backgrouondColor, int fontColor, int fontSize, string logoPosition, string logoPath);


        void ForceVideoStream(List<MicrophoneUnit> units, int streamId);


        void SendDelegateFingerprints(IEnumerable<DelegateFingerprint> delegateFingerprints);
    }

    public interface ICommPluginVotingControl
    {
        /// <summary>
        /// If buttonLedOption is omitted, the call affects the button alone (ButtonOnly).
        /// </summary>
        void ControlVoteButton(int panelNum, VoteButtonState buttonState, VoteButtonLedOption buttonLedOption = VoteButtonLedOption.ButtonOnly);

        void ControlVoteLed(int panelNum, VoteButtonLedOption buttonLedOption, VoteLedState ledState);

        void ControlVoteButtonsAndLeds(int panelNum, VotingButtonLedSpecifier[] buttonLedSpecifier);
        
        /// <summary>
        /// These two take an int mask instead of the single panel number used by the methods above.
        /// </summary>
        void SetVoteLedStatus(int mask, VoteLedStatus voteLedStatus);
        
        void SetVoteButtonStatus(int mask, VoteButtonStatus voteLedStatus);


        /// <summary>
        /// Sets the voting rights.
        /// </summary>
        /// <param name="authorityVotingRights">All the Voting Rights to set.</param>
        void SetVotingRights(IEnumerable<UnicosDelegateVotingRight> authorityVotingRights);


        
        /// <summary>
        /// Clear-all, set-all and single-delegate variants exist, so callers can reset or patch
        /// voting indications at either scope.
        /// </summary>
        void ClearVotingIndicationsForAllSeatsAndDelegates();


        /// <summary>
        /// Sets all the voting indications for everyone.
        /// </summary>
        /// <param name="votingIndications">All the voting indications to set.</param>
        void SetVotingIndications(ICollection<UnicosDelegateVotingIndications> votingIndications);


        void SetVotingIndicationsForDelegate(UnicosDelegateVotingIndications delegateVotingIndications);
    }
}
