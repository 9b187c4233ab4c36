/*
 * Takes callbacks from the conference system through the interfaces this class implements and
 * hands each one to a manager reached through the DataDealer given to the constructor. Most
 * methods forward a single call. The ones with logic drop vote input while voting is stopped,
 * block agenda steps while voting is paused, and map a system unit id to a seat before building a
 * login or logout request. Each of those requests goes to an authentication object that
 * MeetingAuthenticationFactory creates for that call. Unit updates reach the timer and microphone
 * managers only for microphone-capable units, and then always reach the room cache.
 */
using System;
using System.Collections.Generic;
using SolnoRia.Processor.Meetings.Domain;
using SolnoRia.Processor.Processors.LoginProcessor.LoginAuthentications;
using SolnoRia.Processor.Processors.LoginProcessor.LoginAuthentications.Model;
using SolnoRia.Processor.SystemToProcessor;
using SolnoRia.Processor.InternalEventShared;
using SolnoRia.Processor.Caliburn.Micro;
using NLog;
using ServerShared;
using ServerShared.MicStateSharedNs;

namespace SolnoRia.Processor
{
    internal class EventsFromSystemRouter : ISystemToProcessor, IMicrophoneControlChanged, IVoteControlChanged,
        IAgendaControlEventsFromSystem, IVoteEventFromSystem, ICameraSettingsLoad, IAuthenticationControl, IDocumentControlEvent, IMeetingEventFromSystem
    {
        private ConferenceData Data;
        private DataDealer Dealer;
        private static Logger logger = LogManager.GetCurrentClassLogger();

        public EventsFromSystemRouter(DataDealer iNotify)
        {
            // Every event below is forwarded through this dealer, so it must be non-null before
            // the router is registered with the system.
            Dealer = iNotify;
            Data = ConferenceData.Instance;
        }

        public void SystemPluginState(PluginState state)
        {
            // Plugin connection state is passed on unchanged; SystemPluginCustomMsg below ignores
            // its arguments.
            Dealer.SystemConnectionStateChanged(state);
        }

        public void SystemPluginCustomMsg(Plugin plugin, string feedback)
        {
        }

        #region system 2 dataprocessor

        public void CurrentVolumeUpdated(int volume)
        {
            Dealer.NotifyToClients.CurrentVolumeUpdated(volume);
        }

        #region fault & warning

        /// <summary>
        /// Every fault from the system is stamped ConferenceSystem here, whatever type it arrived with, before
        /// the dealer handles it.
        /// </summary>
        public void FaultEvent(Fault f)
        {
            f.Type = FaultType.ConferenceSystem;
            Dealer.HandleFault(f);
        }

        public void FaultFixedEvent(Guid faultId)
        {
            Dealer.FixFault(faultId);
        }

        public void CentralUnitVersionTooLow(bool upgradePossible, string requiredVersion)
        {
            Dealer.CentralUnitVersionTooLow(upgradePossible, requiredVersion);
        }

        #endregion

        #region vote from remote authority

        public void VoteButtonPushDown(int systemUnitId, byte buttonNum)
        {
            // Presses that arrive while no vote is running are dropped here. Any other status,
            // including a paused vote, lets the press reach VotingManager.
            if (Dealer.VotingManager.VotingStatus == VotingStatus.VotingStopped)
            {
                return;
            }
            Dealer.VotingManager.VoteButtonPushDown(systemUnitId, buttonNum);
        }

        public void AuthorityVoted(int systemUnitId, int buttonNumber, int delegateId,
            int voteForDelegateId)
        {
            if (Dealer.VotingManager.VotingStatus == VotingStatus.VotingStopped)
            {
                return;
            }
            // Same guard as above. This overload also passes the voting delegate and the delegate
            // voted for, which the two-argument press above does not carry.
            Dealer.VotingManager.VoteButtonPushDown(systemUnitId, buttonNumber, delegateId,
                voteForDelegateId);
        }

        public void StartVoting()
        {
            Dealer.VotingManager.StartVotingByChairman();
        }

        public void StopVoting()
        {
            Dealer.VotingManager.StopVotingByChairman();
        }

        public void PauseVoting()
        {
            Dealer.VotingManager.PauseVotingByChairman();
        }

        public void ResumeVoting()
        {
            Dealer.VotingManager.ResumeVotingByChairman();
        }

        public void ClearVoting()
        {
            Dealer.VotingManager.ClearVotingByChairman();
        }

        #endregion

        public void SetSeatCoConService(int unitId, int coConServiceID, CoConServiceState serviceState)
        {
            Dealer.CoConServiceManagemer.SetSeatCoConService(unitId, coConServiceID, serviceState);
        }

        #region Agenda

        public void ActivateAgendaItem(string agendaitemId)
        {
            // The item is looked up inside the agenda currently marked active in the dealer's
            // data, not in an agenda chosen by the caller.
            Dealer.Data.Meetings.GoToAgendaItemById(Dealer.Data.ActiveAgendaId, agendaitemId);
        }

        public void NextAgendaItem(int unitId)
        {
            try
            {
                // Agenda navigation is blocked only while voting is paused; any
                // exception from the navigation is swallowed, so a failed step leaves the agenda
                // unchanged without reporting.
                if (Dealer.VotingManager.VotingStatus != VotingStatus.VotingPaused)
                {
                    // The requesting unit id is forwarded along with the active agenda id.
                    Dealer.Data.Meetings.GoToNextAgendaItem(Dealer.Data.ActiveAgendaId, unitId);

                }

            }
            catch (Exception)
            {
            }
        }

        public void PreviousAgendaItem(int unitId)
        {
            try
            {
                // Uses the same pause guard and silent catch as NextAgendaItem.
                if (Dealer.VotingManager.VotingStatus != VotingStatus.VotingPaused)
                {
                    Dealer.Data.Meetings.GoToPreviousAgendaItem(Dealer.Data.ActiveAgendaId, unitId);

                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        public VotingStatus GetVotingStatus()
        {
            // Falls back to VotingStopped on any exception, which makes callers treat a failed lookup as
            // "no voting running".
            try
            {
                return Dealer.VotingManager.VotingStatus;
            }
            catch (Exception)
            {
                return VotingStatus.VotingStopped;
            }
        }

        public void LoginInWithBadgeEvent(int systemUnitId, string badgeNumber)
        {
            // A system unit id that LoginData cannot resolve ends the call with no login attempt.
            // The request carries the seat number, not the system unit id.
            var unit  = Dealer.LoginData.FetchSeatBySystemUnitId(systemUnitId);
            if (unit == null)
            {
                return;
            }

            var request = new BadgeAuthenticationRequest(unit.Number, badgeNumber);
            // A new authentication object is built from the dealer on every login, so no
            // authentication state is kept in this router.
            var authentication =  MeetingAuthenticationFactory.CreateAuthentication(Dealer);
            authentication.Login(request);
           
        }

        public void LoginInWithBadgeEvent(int systemUnitId, string badgeNumber, List<byte> dblock)
        {
            // The badge data block is checked first. Because CheckBadgeInformation returns
            // nothing, the login below runs whatever the check found.
            CheckBadgeInformation(badgeNumber, dblock);

            LoginInWithBadgeEvent(systemUnitId, badgeNumber);
        }

        public void LogOut(int systemUnitId)
        {
            var unit = Dealer.LoginData.FetchSeatBySystemUnitId(systemUnitId);
            if (unit == null)
            {
                return;
            }

            // A plain logout carries only the seat number. The overload below also sends the badge
            // number in a BadgeLogoutRequest.
            var request = new LogoutRequest(unit.Number);
            var authentication = MeetingAuthenticationFactory.CreateAuthentication(Dealer);
            authentication.Logout(request);

        }


        public void LogOut(int systemUnitId, string badgeNumber)
        {
            var unit = Dealer.LoginData.FetchSeatBySystemUnitId(systemUnitId);
            if (unit == null)
            {
                return;
            }

            var request = new BadgeLogoutRequest(unit.Number, badgeNumber);
            var authentication = MeetingAuthenticationFactory.CreateAuthentication(Dealer);
            authentication.Logout(request);
            
        }

        #region message

        public void MessageEvent(Message msg)
        {
            Dealer.MessageManagement.SendMessage(msg);
        }

        #endregion

        private void CheckBadgeInformation(string badgeId, List<byte> dblock)
        {
            Dealer.BadgeManager.CheckBadgeInformation(badgeId, dblock);
        }

        #endregion

        #region SystemToProcessorCamera

        public void CameraEventCameraControlSettingsLoad(CameraControlSettings settings)
        {
            Dealer.CameraManager.LoadCameraControlSetting(settings);
        }

        /// <summary>
        /// 摄像机设置
        /// </summary>
        /// <param name="settings"></param>
        public void CameraEventCamera2ControlSettingsLoad(Camera2ControlSettings settings)
        {
            Dealer.CameraManager.LoadCamera2ControlSettings(settings);
        }

        #endregion

        #region SystemToProcessorDocument

        public void DocumentSyncStateChange(bool result)
        {
            Dealer.DocumentManager.DocumentSyncStateChange(result);
        }
        #endregion
        #region UnitStateChangeEvent
        public void UnitUpdated(UnitDetail unitDetail)
        {
            // Capability is read from the cached unit before the cache receives unitDetail. This
            // means a unit's existing cache entry decides whether the timer and microphone
            // managers hear about this update.
            if (Dealer.Data.Rooms.GetUnitFromCache(unitDetail.SystemUnitId).CanMicrophoneCapability)
            {
                Dealer.TimerManager.UnitStateUpdated(unitDetail);
                Dealer.MicrophoneManager.UnitStateChanged(unitDetail.SystemUnitId, unitDetail.Status);
            }
            // The room cache is updated for every unit, microphone-capable or not.
            Dealer.Data.Rooms.UnitStateUpdated(unitDetail);

        }
        #endregion

        #region system 2 dataprocessor documentNotExist

        public void DocumentNotExistFault(List<string> fileNames)
        {
            Dealer.DocumentManager.DocumentNotExistFault(fileNames);
        }

        #endregion
        #region MicrophoneControl
        public void MicEventButtonEvent(int unitId, ButtonEvent buttonEvt, ButtonSource eventSource)
        {
            // Button events with no button id are forwarded as button 0, so both overloads share
            // one handler.
            Dealer.MicrophoneManager.HandleUnitButtonEventFromCu(unitId, 0, buttonEvt, eventSource);
        }
        public void MicEventButtonEvent(int unitId, int bid, ButtonEvent buttonEvt, ButtonSource eventSource)
        {
            Dealer.MicrophoneManager.HandleUnitButtonEventFromCu(unitId, bid, buttonEvt, eventSource);
        }
        public void MicStateChanged(int seatId, AudioInputState state)
        {
            Dealer.MicrophoneManager.HandleMicrophoneStateChanged(seatId,state);
        }
        public void DiscussionSettingsChanged(OperationMode mode)
        {
            Dealer.MicrophoneManager.DiscussionSettingsChanged(mode);
        }
        #endregion
        #region system2processor - unit&&seats
        public void SeatPropertyChanged(int seatNr, bool isChairman)
        {
            Dealer.Data.Rooms.SeatPropertyChanged(seatNr, isChairman);
        }

        public void SeatRoleChanged(int seatNr, string role)
        {
            Dealer.Data.Rooms.SeatRoleChanged(seatNr, role);
        }
        public void UnitLoginEvent(int unitId)
        {
            // Unit login bypasses the dealer and is published as an EventUnitLogin with state
            // UnitLogIn, reaching any subscriber of the aggregator.
            EventAggregatorUtility.GetInstance().Publish(new EventUnitLogin(unitId, UnitLoginState.UnitLogIn));
        }
        #endregion

        public bool IsMicOn(int meetingUserId)
        {
            return Dealer.MicrophoneManager.IsMicOn(meetingUserId);
        }

        #region 认证

        public void DelegateAuthenticationRequest(int systemUnitId, LoginAuthenticationType authType, AuthenticationData authData)
        {

            // Any failure, including a failed cast of authData, is logged here and not returned to
            // the system.
            try
            {
                var unit = Dealer.LoginData.FetchSeatBySystemUnitId(systemUnitId);
                if (unit == null)
                {
                    return;
                }

                // Only Keypad and Fingerprint produce a login; any other type does nothing.
                // authData must be the subtype matching authType, or the cast throws
                // InvalidCastException, which the catch below logs.
                if (authType == LoginAuthenticationType.Keypad)
                {
                    var request = new KeypadAuthenticationRequest(unit.Number, (KeypadAuthenticationData) authData);
                    var authentication = MeetingAuthenticationFactory.CreateAuthentication(Dealer);
                    authentication.Login(request);
                }
                else if (authType == LoginAuthenticationType.Fingerprint)
                {
                    var request = new FingerprintAuthenticationRequest(unit.Number, (FingerprintAuthenticationData) authData);
                    var authentication = MeetingAuthenticationFactory.CreateAuthentication(Dealer);
                    authentication.Login(request);
                }
            }
            catch (Exception exception)
            {
                logger.Error(exception);
            }
        }

        #endregion

        #region MeetingEventFromSystem

        public void ChangeActiveAgendaItem(int agendaItemId)
        {
            // The system identifies the agenda item by an int here, unlike ActivateAgendaItem,
            // which takes a string id.
            Dealer.MeetingManager.HandleChangeActiveAgendaItemFromSystem(agendaItemId);
        }

        public void ChangeMeetingStatusRequest(int meetingId,MultiCosMeetingState requestStatus)
        {
            Dealer.MeetingManager.HandleChangeMeetingStatusRequestFromSystem(meetingId,requestStatus);
        }


        #endregion
    }
}
