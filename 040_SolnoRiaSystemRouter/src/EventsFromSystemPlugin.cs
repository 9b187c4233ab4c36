/*
 * Receives callbacks from a system plugin and forwards them to the processor reached through
 * systemManager.SystemToProcessor, casting it to the narrower interface each event belongs to.
 * Most events are wrapped in a closure and handed to a private dispatcher in QueueOnSingleThread
 * mode. Those events reach the processor one at a time, in arrival order, on one worker thread,
 * and the plugin's call returns at once. Calls that return a value, plus VoteButtonPushDown,
 * DelegateAuthenticationRequest and the meeting-control methods, call the processor directly on
 * the plugin's thread. Those direct calls can therefore run before events still waiting in the
 * queue. The finalizer disposes the dispatcher, which stops its worker.
 */
using System;
using System.Collections.Generic;
using SolnoRia.Processor.SystemToProcessor;
using SolnoRia.SystemRouter.PluginToProcessor;
using NLog;
using ServerShared;
using ServerShared.MicStateSharedNs;

namespace SolnoRia.SystemRouter
{
    internal class EventsFromSystemPlugin : 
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
        private static Logger logger = LogManager.GetCurrentClassLogger();

        private SystemManager systemManager;
        /// <summary>
        /// Each instance owns its own dispatcher and worker thread, and all events queued by this
        /// instance share that one thread and its ordering.
        /// </summary>
        private EventDispatcher dispatcher = new EventDispatcher(DispatchMode.QueueOnSingleThread);

        public EventsFromSystemPlugin(SystemManager systemManager)
        {
            this.systemManager = systemManager;
        }

        ~EventsFromSystemPlugin()
        {
            // Disposing raises the stop flag and completes the queue, so events the worker has not
            // yet taken are not delivered.
            this.dispatcher.Dispose();
        }

        #region ICommPluginHost

        public void FaultEvent(Fault f)
        {
            dispatcher.DispatchEvent(s =>
            {
                // SystemToProcessor is read when the closure runs on the worker, not when the
                // event arrives.
                this.systemManager.SystemToProcessor.FaultEvent(f);
            });
        }

        public void FaultFixedEvent(Guid faultId)
        {
            dispatcher.DispatchEvent(s =>
            {
                this.systemManager.SystemToProcessor.FaultFixedEvent(faultId);
            });
        }

        public void NotifyPluginState(PluginState state)
        {
            dispatcher.DispatchEvent(f =>
            {
                // Unlike the other events, this goes to SystemManager itself rather than its
                // processor link, but it still keeps queue order.
                this.systemManager.SystemPluginStateChanged(state);
            });
        }

        public void NotifyHost(ICommPlugin sourcePlugin, String feedback)
        {
            dispatcher.DispatchEvent(f =>
            {
                // ToPlugin(sourcePlugin) is also evaluated on the worker thread, as part of the
                // queued step.
                systemManager.SystemToProcessor.SystemPluginCustomMsg(systemManager.ToPlugin(sourcePlugin), feedback);
            });
        }
        #endregion

        #region ICommPluginHostVotingControl

        public void VotingStarted()
        {
            // If SystemToProcessor does not implement the cast interface, the InvalidCastException
            // is thrown on the worker, where the dispatcher logs it and the next event still runs;
            // the plugin never sees it. The same holds for every cast inside a queued closure
            // here.
            dispatcher.DispatchEvent(f =>
            {
                ((IVoteEventFromSystem)systemManager.SystemToProcessor).StartVoting();
            });

        }

        public void VotingStopped()
        {
            dispatcher.DispatchEvent(f =>
            {
                ((IVoteEventFromSystem) systemManager.SystemToProcessor).StopVoting();
            });
        }

        public void VotingPaused()
        {
            dispatcher.DispatchEvent(f =>
            {
                ((IVoteEventFromSystem) systemManager.SystemToProcessor).PauseVoting();
            });
        }

        public void VotingResume()
        {
            dispatcher.DispatchEvent(f =>
            {
                ((IVoteEventFromSystem) systemManager.SystemToProcessor).ResumeVoting();
            });
        }

        public void VotingClear()
        {
            dispatcher.DispatchEvent(f =>
            {
                ((IVoteEventFromSystem) systemManager.SystemToProcessor).ClearVoting();
            });
        }

        public void CurrentVolumeUpdated(Int32 volume)
        {
            dispatcher.DispatchEvent(f =>
            {
                systemManager.SystemToProcessor.CurrentVolumeUpdated(volume);
            });
            // Logged as soon as the event is queued, so this entry can come before the processor
            // has handled the new volume.
            logger.Info("SystemRouter: CurrentVolume " + volume + " Updated");
        }

        /// <summary>
        /// The value -1 marks the counter as inactive, and this class increments it only once it
        /// holds zero or more.
        /// </summary>
        private int _autoTestVotingCounter = -1;
        /// <summary>
        /// Forwarded synchronously on the calling thread rather than through the queue, so a button
        /// press can reach the processor ahead of earlier voting events still queued.
        /// </summary>
        public void VoteButtonPushDown(int systemUnitId, byte buttonNumber)
        {
            ((IVoteControlChanged)systemManager.SystemToProcessor).VoteButtonPushDown(systemUnitId, buttonNumber);
            if (this._autoTestVotingCounter >= 0)
            {
                _autoTestVotingCounter++;
            }
        }

        #endregion

        #region ICommPluginHostBadgeControl

        public void LoginInWithBadgeEvent(Int32 unitId, String badgeId)
        {
            // The try covers only the queuing step; an exception inside the closure is thrown
            // later on the worker thread and handled by the dispatcher, not here.
            try
            {
                dispatcher.DispatchEvent(f =>
                {
                    ((IAuthenticationControl)systemManager.SystemToProcessor).LoginInWithBadgeEvent(unitId, badgeId);
                });
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
            }
        }

        public void LoginInWithBadgeEvent(Int32 unitId, String badgeId, List<byte> dblock)
        {
            try
            {
                // The list is captured by reference, so changes the caller makes to dblock before
                // the worker runs are visible to the processor.
                dispatcher.DispatchEvent(f =>
                {
                    ((IAuthenticationControl)systemManager.SystemToProcessor).LoginInWithBadgeEvent(unitId, badgeId, dblock);
                });
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
            }
        }
        public void LogOut(Int32 unitId)
        {
            dispatcher.DispatchEvent(f =>
            {
                ((IAuthenticationControl)systemManager.SystemToProcessor).LogOut(unitId);
            });
        }

        public void LogOut(Int32 unitId, String badgeId)
        {
            dispatcher.DispatchEvent(f =>
            {
                ((IAuthenticationControl)systemManager.SystemToProcessor).LogOut(unitId, badgeId);
            });
        }

        public void CentralUnitVersionTooLow(bool upgradePossible, string requiredVersion)
        {
            dispatcher.DispatchEvent(f =>
            {
                systemManager.SystemToProcessor.CentralUnitVersionTooLow(upgradePossible, requiredVersion);
            });
        }

        public void UnitLoginEvent(Int32 unitId)
        {
            dispatcher.DispatchEvent(f =>
            {
                systemManager.SystemToProcessor.UnitLoginEvent(unitId);
            });
        }

        #endregion


        /// <summary>
        /// Reads processor state directly and synchronously, without waiting for queued voting
        /// events to be applied first.
        /// </summary>
        public VotingStatus GetVotingStatus(ICommPlugin sourcePlugin)
        {
            return ((IVoteControlChanged) systemManager.SystemToProcessor).GetVotingStatus();
        }

        #region ICommPluginHostConfigurationControl

        public void SetSeatService(ICommPlugin sourcePlugin, int unitId, int coConServiceID, CoConServiceState serviceState)
        {
            dispatcher.DispatchEvent(state =>
            {
                systemManager.SystemToProcessor.SetSeatCoConService(unitId, coConServiceID, serviceState);
            });
        }

        #endregion

        #region ICommPluginHostAgendaControl

        public void ActivateAgendaItem(string agendaitemId)
        {
            dispatcher.DispatchEvent(state =>
            {
                systemManager.SystemToProcessor.ActivateAgendaItem(agendaitemId);
            });
        }

        /// <summary>
        /// unitId is captured by value, so the queued step forwards the id as it was when the event
        /// arrived.
        /// </summary>
        public void NextAgendaItem(Int32 unitId)
        {
            dispatcher.DispatchEvent(f =>
            {
                ((IAgendaControlEventsFromSystem)systemManager.SystemToProcessor).NextAgendaItem(unitId);
            });
        }

        public void PreviousAgendaItem(Int32 unitId)
        {
            dispatcher.DispatchEvent(f =>
            {
                ((IAgendaControlEventsFromSystem)systemManager.SystemToProcessor).PreviousAgendaItem(unitId);
            });
        }

        #endregion

        #region ICommPluginHostMessageControl

        public void MessageEvent(Message msg)
        {
            dispatcher.DispatchEvent(s =>
            {
                this.systemManager.SystemToProcessor.MessageEvent(msg);
            });
        }

        #endregion
        #region ICommPluginHostCameraControl

        public void CameraEventCameraControlSettingsLoad(ICommPlugin sourcePlugin, CameraControlSettings settings)
        {
            dispatcher.DispatchEvent(f =>
            {
                ((ICameraSettingsLoad)systemManager.SystemToProcessor).CameraEventCameraControlSettingsLoad(settings);
            });
        }

        public void CameraEventCamera2ControlSettingsLoad(ICommPlugin sourcePlugin, Camera2ControlSettings settings)
        {
            dispatcher.DispatchEvent(f =>
            {
                ((ICameraSettingsLoad)systemManager.SystemToProcessor).CameraEventCamera2ControlSettingsLoad(settings);
            });
        }

        #endregion

        #region ICommPluginHostDocumentControl

        public void DocumentSyncStateChange(bool result)
        {
            dispatcher.DispatchEvent(s =>
            {
                ((IDocumentControlEvent)systemManager.SystemToProcessor)
                    .DocumentSyncStateChange(result);
            });
        }

        #endregion

        #region ICommPluginHostMicrophoneControl

        public void UnitUpdated(UnitDetail unit)
        {
            dispatcher.DispatchEvent(
                s => ((IMicrophoneControlChanged) systemManager.SystemToProcessor).UnitUpdated(unit));
        }

        public void MicEventButtonEvent(int unitId, ButtonEvent buttonEvt, ButtonSource eventSource)
        {
            dispatcher.DispatchEvent(
                s =>
                    ((IMicrophoneControlChanged) systemManager.SystemToProcessor).MicEventButtonEvent(unitId,
                        buttonEvt,
                        eventSource));
        }

        /// <summary>
        /// This overload differs from the one above only by the extra bid argument, and both keep
        /// their order relative to the other queued microphone events.
        /// </summary>
        public void MicEventButtonEvent(int unitId, int bid, ButtonEvent buttonEve, ButtonSource eventSource)
        {
            dispatcher.DispatchEvent(
                s =>
                    ((IMicrophoneControlChanged) systemManager.SystemToProcessor).MicEventButtonEvent(unitId,
                        bid,
                        buttonEve,
                        eventSource));
        }

        public void MicStateChanged(int seatId, AudioInputState state)
        {
            dispatcher.DispatchEvent(
                s =>
                    ((IMicrophoneControlChanged) systemManager.SystemToProcessor).MicStateChanged(seatId, state));
        }

        public void DiscussionSettingsChanged(OperationMode mode)
        {
            dispatcher.DispatchEvent(
                o =>
                    ((IMicrophoneControlChanged) systemManager.SystemToProcessor).DiscussionSettingsChanged(mode));
        }

        public void SeatPropertyChanged(int seatNr, bool isChairman)
        {
            dispatcher.DispatchEvent(f =>
            {
                systemManager.SystemToProcessor.SeatPropertyChanged(seatNr, isChairman);
            });
        }

        public void SeatRoleChanged(int seatNr, string role)
        {
            dispatcher.DispatchEvent(f =>
            {
                systemManager.SystemToProcessor.SeatRoleChanged(seatNr, role);
            });
        }

        /// <summary>
        /// Answered synchronously, so a MicStateChanged event still waiting in the queue is not yet
        /// reflected in the result.
        /// </summary>
        public bool IsMicOn(int meetingUserId)
        {
            return ((IMicrophoneControlChanged)systemManager.SystemToProcessor).IsMicOn(meetingUserId);
        }

        #endregion

        public void Connected()
        {
        }

        public void DelegateAuthenticationRequest(int unitId, LoginAuthenticationType authType, AuthenticationData authData)
        {
            // Called directly rather than queued, so it runs on the plugin's thread and can
            // overlap with the dispatcher worker handling other events.
            systemManager.SystemToProcessor.DelegateAuthenticationRequest(unitId, authType, authData);
        }

        #region ICommPluginHostMeetingControl
        /// <summary>
        /// This call and the two below bypass the dispatcher, so a failed cast or a processor
        /// exception reaches the plugin as a thrown exception.
        /// </summary>
        public void ChangeMeetingStatusRequest(int meetingId, MultiCosMeetingState requestStatus)
        {
            ((IMeetingEventFromSystem)systemManager.SystemToProcessor).ChangeMeetingStatusRequest(meetingId, requestStatus);
        }

        public void ChangeActiveAgendaItem(int agendaItemId)
        {
            ((IAgendaControlEventsFromSystem)systemManager.SystemToProcessor).ChangeActiveAgendaItem(agendaItemId);
        }

        public void AuthorityVoted(int systemUnitId, int buttonNumber, int delegateId, int voteForDelegateId)
        {
            ((IVoteControlChanged)systemManager.SystemToProcessor).AuthorityVoted(systemUnitId, buttonNumber, delegateId, voteForDelegateId);
        }

        #endregion

    }
}
