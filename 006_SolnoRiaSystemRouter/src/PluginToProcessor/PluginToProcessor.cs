using System.Collections.Generic;
using SolnoRia.DataAccess;
using ServerShared;
using ServerShared.MicStateSharedNs;

namespace SolnoRia.SystemRouter.PluginToProcessor
{
    /// <summary>
    /// Interface for behaviors associated with CoCoS.SystemRouter.PluginToprocessor.ICommPluginHostMicrophoneControl
    /// </summary>
    public interface ICommPluginHostMicrophoneControl
    {
        /// <summary>
        /// Updated from plugin to app, after plugin initiated squelch patch.
        ///
        /// Volume - volume 0-100
        /// </summary>
        /// <param name="unit"></param>
        void UnitUpdated(UnitDetail unit);


        /// <summary>
        /// Overload without a badge id, for events that carry no badge.
        /// </summary>
        void MicEventButtonEvent(int unitId, ButtonEvent buttonEvt, ButtonSource eventSource);
    
        /// <param name="unitId">SeatNr</param><param name="bid">BadgeId</param>
        /// <param name="buttonEvt">ButtonReq</param><param name="eventSource">Source (being always CU)</param>
        void MicEventButtonEvent(int unitId, int bid, ButtonEvent buttonEvt, ButtonSource eventSource);
    
        /// <summary>
        /// Determines if microphone for user is on
        /// </summary>
        /// <param name="meetingUserId"></param>
        /// <returns></returns>
        bool IsMicOn(int meetingUserId);


        /// <summary>Called when initial or updated state of a PlayerUnit is known.</summary>
        /// <param name="seatId">SeatNr of Seat being reported</param>
        /// <param name="state">Unit is OFF | ON | SPEAKERMODE</param>
        void MicStateChanged(int seatId, AudioInputState state);

        /// <summary>
        /// Reports the discussion operation mode after the plugin sees it change.
        /// </summary>
        void DiscussionSettingsChanged(OperationMode mode);
    }

    /// <summary>
    /// Interface for behaviors associated with CoCoS.SystemRouter.PluginToprocessor.ICommPluginHostConfigurationControl
    /// </summary>
    public interface ICommPluginHostConfigurationControl
    {
        /// <summary>
        /// This is a method used by the plugin to patch
        /// Seat Volumes in the Database. The Seat Volume is not part of a CUP or CMD SPC. 
        /// </summary>
        /// <param name="volume">Volume level to change.(Based 0-100)</param>
        void CurrentVolumeUpdated(int volume);


        /// <summary>Reflect ChairmanSeat state.</summary>
        /// <param name="seatNr">SeatNr of Seat.</param>
        /// <param name="isChairman">State of whether Seat is a ChairmanSeat.</param>
        void SeatPropertyChanged(int seatNr, bool isChairman);


        /// <summary>
        /// Update seat with StructureRole
        /// </summary>
        /// <param name="seatNr"></param>
        /// <param name="role"></param>
        void SeatRoleChanged(int seatNr, string role);
    }


    /// <summary>
    /// Interface for behaviors associated with CoCoS.SystemRouter.PluginToprocessor.ICommPluginHostVotingControl
    /// </summary>
    public interface ICommPluginHostVotingControl
    {
        #region Voting Event
        /// <summary>Relay event from plugin to app.
        /// Operator or CMD has observed that Voting started.</summary>
        void VotingStarted();


        /// <summary>Relay event from plugin to app.
        /// Operator or CMD has observed that Voting stopped.</summary>
        void VotingStopped();


        /// <summary>Relay event from plugin to app.
        /// Operator or CMD has observed that Voting paused.</summary>
        void VotingPaused();


        /// <summary>Relay event from plugin to app.
        /// Operator or CMD has observed that Voting resumed.</summary>
        void VotingResume();


        /// <summary>Relay event from plugin to app.
        /// Operator or CMD has observed that Voting was cleared.</summary>
        void VotingClear();


        /// <summary>Relay event from plugin to app.
        /// Operator or CU has observed that a Vote button was pushed.
        /// </summary>
        /// <param name="systemUnitId">UnitId</param>
        /// <param name="buttonNumber">ButtonNr</param>
        void VoteButtonPushDown(int systemUnitId, byte buttonNumber);


        /// <summary>Handles whom to vote for from plugin to app.
        /// Operator or CU has observed that a Vote button was pushed.
        /// </summary>
        /// <param name="systemUnitId">UnitId part of the event</param>
        /// <param name="buttonNumber">ButtonNr of button pressed</param>
        /// <param name="delegateId">RFID of the Seat
        ///         RFID of the delegate sitting at the Seat</param>
        /// <param name="voteForDelegateId">RFID of the intended candidate using the ButtonNr trick</param>
        void AuthorityVoted(int systemUnitId, int buttonNumber, int delegateId, int voteForDelegateId);


        /// <summary>Retrieves current Voting Status.</summary>
        VotingStatus GetVotingStatus(ICommPlugin sourcePlugin);
        #endregion Voting Event
    }


    /// <summary>
    /// Interface for behaviors associated with CoCoS.SystemRouter.PluginToprocessor.ICommPluginHostBadgeControl
    /// </summary>
    public interface ICommPluginHostBadgeControl
    {
        /// <summary>
        /// The plugin is telling the host that a badge has been scanned, so the host should log i the user i the Seat.
        /// </summary>
        /// <param name="unitId">SeatNr</param><param name="badgeId">BadgeID</param>
        void LoginInWithBadgeEvent(int unitId, string badgeId);

        /// <summary>
        /// Overload that also passes the data block read from the card with the badge.
        /// </summary>
        void LoginInWithBadgeEvent(int unitId, string badgeId, List<byte> dBlock);
    
        /// <summary>Patch database identification of who is logged on at a Seat. </summary>
        /// <param name="unitId">SeatNr</param>
        void LogOut(int unitId);


        /// <summary>
        /// Overload that names the badge being logged out as well as the seat.
        /// </summary>
        void LogOut(int unitId, string badgeId);
    }


    /// <summary>
    /// Interface for behaviors associated with CoCoS.SystemRouter.PluginToprocessor.ICommPluginHostAgendaControl
    /// </summary>
    public interface ICommPluginHostAgendaControl
    {
        /// <summary>
        /// The unit id identifies which seat requested the step forward.
        /// </summary>
        void NextAgendaItem(int unitId);

        /// <summary>
        /// The unit id identifies which seat requested the step back.
        /// </summary>
        void PreviousAgendaItem(int unitId);

        /// <summary>
        /// Selects the agenda item by its id, unlike the relative next and previous steps.
        /// </summary>
        void ChangeActiveAgendaItem(int agendaItemId);
    }


    /// <summary>
    /// Interface for behaviors associated with CoCoS.SystemRouter.PluginToprocessor.ICommPluginHostCameraControl
    /// </summary>
    public interface ICommPluginHostCameraControl
    {
        /// <summary>Transfers camera control settings to processor.</summary>
        /// <param name="sourcePlugin">Plugin from which request came.</param>
        /// <param name="settings">Plugin-defined camera control settings parsed into a .NET structure.</param>
        void CameraEventCameraControlSettingsLoad(ICommPlugin sourcePlugin, CameraControlSettings settings);

        /// <summary>
        /// Second camera settings format, sent separately from CameraControlSettings; it also names
        /// the source plugin.
        /// </summary>
        void CameraEventCamera2ControlSettingsLoad(ICommPlugin sourcePlugin, Camera2ControlSettings settings);
    }


    /// <summary>
    /// Interface for behaviors associated with CoCoS.SystemRouter.PluginToprocessor.ICommPluginHostDocumentControl
    /// </summary>
    public interface ICommPluginHostDocumentControl
    {
        /// <summary>Reports whether or not all SPC_UPLOAD_DOCUMENTS operations have completed.</summary>
        /// <param name="result">Status as to whether or not all SPC_UPLOAD_DOCUMENTS and SPC_DELETE_DOCUMENTS operations are presently complete.</param>
        void DocumentSyncStateChange(bool result);
    }


    /// <summary>
    /// Interface for behaviors associated with CoCoS.SystemRouter.PluginToprocessor.ICommPluginHostMeetingControl
    /// </summary>
    public interface ICommPluginHostMeetingControl
    {
        /// <summary>Called in response to a new room state being requested.</summary>
        /// <param name="meetingId">Meeting</param>
        /// <param name="requestStatus">Requested-state-to-achieve</param>
        void ChangeMeetingStatusRequest(int meetingId, MultiCosMeetingState requestStatus);
    }
}
