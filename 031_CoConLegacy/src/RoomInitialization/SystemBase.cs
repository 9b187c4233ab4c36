/*
 * Base plugin host that answers the plugin-host callbacks it implements with defaults: empty
 * bodies, false, null or VotingIdle. The constructor registers this object as the plugin's
 * PluginHoster, so the plugin's callbacks arrive here. A subclass such as RoomInitializationSystem
 * overrides only the virtual callbacks it needs; it overrides UnitUpdated, CurrentVolumeUpdated
 * and Connected. Members declared without virtual keep their empty behaviour in every subclass
 * unless hidden with new. The unit of work and the log go to ApplicationServiceWithUnitOfWork
 * through the base constructor.
 */
using System;
using System.Collections.Generic;
using SolnoRia;
using BelroVik.Synoptic.Application;
using BelroVik.Synoptic.Domain;
using SolnoRia.SystemRouter;
using SolnoRia.SystemRouter.PluginToProcessor;
using SolnoRia.DataAccess;
using Newtonsoft.Json;
using CoCon.RoomManagement.Models;
using CoCon.Framework.Events.Application;
using CoCon.Framework.Connection;
using CoCon.RoomManagement.Events;
using UnitCapability = CoCon.RoomManagement.Models.UnitCapability;
using ConnectionStatus = CoCon.RoomManagement.Models.ConnectionStatus;
using Unit = SolnoRia.DataAccess.Unit;
using Seat = SolnoRia.DataAccess.Seat;
using Common.Logging;
using Autofac;

namespace CoCon.Legacy.RoomInitialization
{
  public abstract class SystemBase : ApplicationServiceWithUnitOfWork,
    ICommPluginHost,
    ICommPluginHostMicrophoneControl,
    ICommPluginHostConfigurationControl,
    ICommPluginHostVotingControl,
    ICommPluginHostBadgeControl,
    ICommPluginHostAgendaControl,
    ICommPluginHostCameraControl,
    ICommPluginHostDocumentControl,
    ICommPluginHostMeetingControl
  {
    /// <summary>
    /// The setter is public, but assigning another plugin later does not register this host with
    /// it; only the constructor sets PluginHoster.
    /// </summary>
    public ICommPlugin Plugin { get; set; }

    protected SystemBase(ICommPlugin plugin,
                         IUnitOfWork unitOfWork,
                         ILog log)
      : base(unitOfWork, log)
    {
      Plugin = plugin;
      // Runs before any subclass constructor body, so a callback made before that body finishes
      // sees the subclass fields unassigned; a null plugin throws here.
      Plugin.PluginHoster = this;
    }

    #region ICommPluginHostMicrophoneControl Members

    /// <summary>
    /// Returns false by default; the two special-discussion hooks below also return false unless
    /// overridden.
    /// </summary>
    public virtual bool HookMicrophoneEventForIntercom(int unitId)
    {
      return false;
    }

    public virtual bool HookMicrophoneNextForSpecialDiscussion(int unitId)
    {
      return false;
    }

    public virtual bool HookMicrophoneOnForSpecialDiscussion(int unitId)
    {
      return false;
    }

    public virtual void UnitSensitivityOffsetChanged(int unitId,
                                                     int offset)
    {
    }

    #endregion

    #region ICommPluginHostConfigurationControl Members
    /// <summary>
    /// Empty here; RoomInitializationSystem overrides it to publish UnitStateChanged.
    /// </summary>
    public virtual void UnitUpdated(UnitDetail unit)
    {
    }
    #endregion

    #region ICommPluginHostMicrophoneControl Members

    /// <summary>
    /// One of two MicEventButtonEvent overloads; the other, further down, also takes a button id,
    /// and both are empty.
    /// </summary>
    public virtual void MicEventButtonEvent(int unitId,
                                            ButtonEvent buttonEvt,
                                            ButtonSource eventSource)
    {
    }

    #endregion

    public virtual void MicStateChangedForErs(int seatId,
                                              MicrophoneState state)
    {
    }

    /// <summary>
    /// The override, max-mics, cancel-request and activation-type callbacks are empty defaults.
    /// </summary>
    public virtual void OverrideChanged(bool value)
    {
    }

    public virtual void MaxMicsChanged(int value)
    {
    }

    public virtual void CancelRequestChanged(bool value)
    {
    }

    public virtual void ActivationTypeChanged(ActivatedType value)
    {
    }

    /// <summary>
    /// RoomInitializationSystem overrides this to publish the new volume.
    /// </summary>
    public virtual void CurrentVolumeUpdated(int volume)
    {
    }

    #region ICommPluginHostVotingControl Members

    public virtual void SeatFound(List<Seat> seats)
    {
    }

    public virtual void SeatPropertyChanged(int seatNr,
                                            bool isChairman)
    {
    }

    /// <summary>
    /// Voting lifecycle notifications; none of them keeps voting state, so GetVotingStatus can only
    /// report VotingIdle by default.
    /// </summary>
    public virtual void VotingStarted()
    {
    }

    public virtual void VotingStopped()
    {
    }

    public virtual void VotingPaused()
    {
    }

    public virtual void VotingResume()
    {
    }

    public virtual void VotingClear()
    {
    }
    
    #endregion

    /// <summary>
    /// This overload takes the source plugin and panel number; a non-virtual overload keyed by
    /// system unit id is near the end.
    /// </summary>
    public virtual void VoteButtonPushDown(ICommPlugin sourcePlugin,
                                           int panelNumber,
                                           byte buttonNumber)
    {
    }

    #region ICommPluginHostVotingControl Members

    /// <summary>
    /// Reports VotingIdle to any plugin that asks, unless overridden.
    /// </summary>
    public virtual VotingStatus GetVotingStatus(ICommPlugin sourcePlugin)
    {
      return VotingStatus.VotingIdle;
    }

    #endregion

    #region ICommPluginHostBadgeControl Members

    public virtual void BadgeInEvent(ICommPlugin sourcePlugin,
                                     int microphoneNumber,
                                     BadgeInformation badgeInformation)
    {
    }

    public virtual void BadgeOutEvent(ICommPlugin sourcePlugin,
                                      int microphoneNumber)
    {
    }

    /// <summary>
    /// Two LoginInWithBadgeEvent overloads, with and without a data block, are both empty.
    /// </summary>
    public virtual void LoginInWithBadgeEvent(int unitId,
                                              string badgeId)
    {
    }

    public virtual void LoginInWithBadgeEvent(int unitId,
                                              string badgeId,
                                              List<byte> dBlock)
    {
    }

    #endregion

    #region ICommPluginHostAgendaControl Members

    /// <summary>
    /// Handles login by user name and password or by none; the empty default drops the credentials.
    /// </summary>
    public virtual void LoginInWithUserNamePassword(int unitId,
                                                    string userName,
                                                    string password)
    {
    }

    public virtual void LoginInWithNone(int unitId)
    {
    }

    public virtual void NextAgendaItem(int unitId)
    {
    }

    public virtual void PreviousAgendaItem(int unitId)
    {
    }

    #endregion

    #region ICommPluginHostMicrophoneControl Members

    /// <summary>
    /// Desk mute and button callbacks receive the source plugin and are empty by default.
    /// </summary>
    public virtual void IDeskMuteStatusChanged(ICommPlugin sourcePlugin,
                                               int systemUnitId,
                                               bool status)
    {
    }

    public virtual void IDeskUnitMicButtonEvent(ICommPlugin sourcePlugin,
                                                int systemUnitId,
                                                MicrophoneState state)
    {
    }

    public virtual void SpeakSlowerButtonEvent(ICommPlugin sourcePlugin,
                                               int systemUnitId)
    {
    }

    #endregion

    #region ICommPluginHostDiscussionControl Members

    public virtual void NextButtonPressed(int chairmanUnitId,
                                          bool isCancelled)
    {
    }

    public virtual void PriorButtonPressed(int chairmanUnitId,
                                           bool isCancelled)
    {
    }

    #endregion

    #region ICommPluginHostIntercomConversation Members

    public virtual void IntercomRequestConversation(int fromUid,
                                                    int toCid)
    {
    }

    public virtual void IntercomAcceptConversation(int fromUid,
                                                   int toCid)
    {
    }

    public virtual void IntercomEndConversation(int fromUid,
                                                int toCid)
    {
    }

    #endregion

    #region ICommPluginHostCameraControl Members

    /// <summary>
    /// Camera settings loads are empty by default, and the settings objects are not kept.
    /// </summary>
    public virtual void CameraEventCameraControlSettingsLoad(ICommPlugin sourcePlugin,
                                                             CameraControlSettings settings)
    {
    }

    public virtual void CameraEventCamera2ControlSettingsLoad(ICommPlugin sourcePlugin,
                                                              Camera2ControlSettings settings)
    {
    }

    #endregion

    #region ICommPluginHostDocumentControl Members

    /// <summary>
    /// Document sync results, missing files and deletions are ignored unless a subclass overrides
    /// them.
    /// </summary>
    public virtual void DocumentSyncStateChange(bool result)
    {
    }

    public virtual void DocumentNotExistFault(List<string> fileNames)
    {
    }

    public virtual void DocumentDelete(List<int> ids)
    {
    }

    #endregion

    #region ICommPluginHostEvents Members

    /// <summary>
    /// Faults and fault fixes are dropped by default; nothing here records them.
    /// </summary>
    public virtual void FaultEvent(Fault f)
    {
    }

    public virtual void FaultFixedEvent(Guid faultId)
    {
    }

    public virtual void NotifyPluginState(PluginState state)
    {
    }

    public virtual void NotifyHost(ICommPlugin sourcePlugin,
                                   string feedback)
    {
    }


    public virtual void MicPriorityLevelChanged(int unitId,
                                                MicrophonePriorityLevel level)
    {
    }

    /// <summary>
    /// Empty by default; the service state for the unit is not applied.
    /// </summary>
    public virtual void SetSeatService(ICommPlugin sourcePlugin,
                                       int unitId,
                                       int coConServiceID,
                                       CoConServiceState serviceState)
    {
    }

    public virtual void ActivateAgendaItem(string agendaitemId)
    {
    }

    public virtual void MessageEvent(Message msg)
    {
    }

    public virtual void CentralUnitVersionTooLow(bool upgradePossible,
                                                 string requiredVersion)
    {
    }

    

    #endregion

    #region ICommPluginHostMicrophoneControl Members

    public virtual void MicEventButtonEvent(int unitId,
                                            int bid,
                                            ButtonEvent buttonEvt,
                                            ButtonSource eventSource)
    {
    }

    public virtual void VideoRequestButtonEvent(int unitId)
    {
    }

    #endregion

    /// <summary>
    /// From here on most members lack virtual, except IsMicOn, Connected and UnitsCleared. A
    /// subclass can only hide them with new, and calls through a SystemBase reference still run the
    /// empty bodies.
    /// </summary>
    public void AllowSwitchOffChanged(bool value)
    {
    }

    public void MicStateChanged(int seatId,
                                MicrophoneState state)
    {
    }

    public void GetListenersPerChannelEvent(IList<int> listenerList)
    {
    }

    public void DiscussionSettingsChanged(OperationMode mode)
    {

    }

    public void UnitLoginEvent(int unitId)
    {
    }

    /// <summary>
    /// Second MicStateChanged overload, which differs only in the state type; neither overload is
    /// virtual.
    /// </summary>
    public void MicStateChanged(int seatId,
                                ServerShared.MicStateSharedNs.AudioInputState state)
    {

    }

    /// <summary>
    /// Returns false for every meeting user id.
    /// </summary>
    public virtual bool IsMicOn(int meetingUserId)
    {
      return false;
    }

    /// <summary>
    /// RoomInitializationSystem overrides this, where it starts or defers the room sync.
    /// </summary>
    public virtual void Connected()
    {
    }

    /// <summary>
    /// Returns null and is not virtual, so no subclass can supply units through it.
    /// </summary>
    public Unit CreateUnit(UnitProperties properties,
                                        int systemUnitId)
    {
      return null;
    }

    /// <summary>
    /// Virtual but empty; RoomInitializationSystem does not override it.
    /// </summary>
    public virtual void UnitsCleared()
    {
    }

    public void MicrophoneModeChanged(OperationMode micMode)
    {
    }

    public void LogOut(int unitId)
    {
    }

    /// <summary>
    /// LogOut has overloads with and without a badge id; both are empty and non-virtual.
    /// </summary>
    public void LogOut(int unitId, string badgeId)
    {
    }

    public void DelegateAuthenticationRequest(int unitId, LoginAuthenticationType authType, ServerShared.AuthenticationData authData)
    {
    }

    public void SeatRoleChanged(int seatNr, string role)
    {
    }

    public void ChangeActiveAgendaItem(int agendaItemId)
    {
    }

    public void ChangeMeetingStatusRequest(int meetingId, MultiCosMeetingState requestStatus)
    {
    }

    /// <summary>
    /// Non-virtual overload keyed by system unit id, separate from the virtual one that takes the
    /// source plugin.
    /// </summary>
    public void VoteButtonPushDown(int systemUnitId, byte buttonNumber)
    {
    }

    /// <summary>
    /// Empty, like the other meeting and delegation callbacks above it.
    /// </summary>
    public void AuthorityVoted(int systemUnitId, int buttonNumber, int delegateId, int voteForDelegateId)
    {
    }
  }
}
