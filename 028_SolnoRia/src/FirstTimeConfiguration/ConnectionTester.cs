/*
 * Runs a one-off connection test of a communication plugin by acting as that plugin's host.
 * TestPlugin attaches this object as host and restarts the plugin's test connection. It then polls
 * the nullable connectionOK flag until NotifyPluginState reports Connected or stopTest sets the
 * flag false, unloads the plugin and returns a text result. Most host callbacks do nothing or
 * return fixed answers. CentralUnitVersionTooLow leads the user through a central unit version
 * upgrade with message boxes. connectionOK is shared by the callbacks, the polling loop and
 * stopTest.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using SolnoRia.SystemRouter;
using SolnoRia.SystemRouter.PluginToProcessor;
using ServerShared;

namespace SolnoRia.FirstTimeConfiguration
{
    class ConnectionTester : ICommPluginHost, ICommPluginHostMicrophoneControl, ICommPluginHostConfigurationControl, ICommPluginHostVotingControl, ICommPluginHostBadgeControl, ICommPluginHostAgendaControl, ICommPluginHostCameraControl, ICommPluginHostDocumentControl, ICommPluginHostMeetingControl
    {
        private CoCoSServer _CoCoSServer;
        /// <summary>
        /// The plugin under test. The constructor turns its automatic reconnect on, and
        /// closeConnection only suspends that setting during an unload.
        /// </summary>
        private readonly ICommPlugin plugin;
        /// <summary>
        /// Tri-state result: null while no result is known, true once the plugin reports Connected,
        /// and false after stopTest. It is never set back to null, so it keeps its value between
        /// TestPlugin calls.
        /// </summary>
        private bool? connectionOK;

        public ConnectionTester(ICommPlugin plugin, CoCoSServer server)
        {
            this.plugin = plugin;
            _CoCoSServer = server;
            // Reconnect is switched on here, and closeConnection saves and restores this value
            // around each unload.
            plugin.Parameters.AutomaticReconnect = true;
        }

        #region ICommPluginHostMicrophoneControl
        #region mic event handlers
        /// <summary>
        /// Answers false for any unit.
        /// </summary>
        public bool HookMicrophoneNextForSpecialDiscussion(int unitId)
        { return false; }
        public void MicEventAllowRequestCancellation(ICommPlugin sourcePlugin, bool allow)
        { }
        public void MicEventPriorityParameters(ICommPlugin sourcePlugin, uint attentiontoneSelection,
            bool cancelActiveMicrophones)
        { }
        public void MicEventActivationTimeout(ICommPlugin sourcePlugin, uint unitId, uint timeout)
        { }
        public void MicEventMuteMode(ICommPlugin sourcePlugin, bool muteOn, uint priorityLevel) { }
        public void MicEventMicrophoneOffMode(ICommPlugin sourcePlugin, bool micOffOn, uint priorityLevel) { }
        #endregion

        /// <summary>
        /// Unit discovery, loss and error reports are received and dropped. Only NotifyPluginState
        /// affects the test result.
        /// </summary>
        public void UnitFound(ICommPlugin sourcePlugin, int unitId, UnitProperties properties) { }
        public void UnitLost(ICommPlugin sourcePlugin, int unitId, UnitProperties properties) { }
        public void UnitError(ICommPlugin sourcePlugin, int unitId, UnitFault fault) { }

        /// <summary>
        /// Gain and speech-time updates are ignored as well.
        /// </summary>
        public void AudioGainChanged(PluginResourceId sourceId, uint gain) { }
        public void LimiterGainChanged(Dictionary<uint, string> gainvalues, uint gain) { }
        public void GainReductionChanged(Dictionary<uint, string> gainvalues, uint gain) { }

        public void SpeechTimeSettingsChanged(MicrophoneSpeechTimeSettings settings) { }
        public void SpeechTimeTimeRemaining(bool isGlobal, string microphoneId, int timeRemaining) { }
        #endregion

        #region ICommPluginHostConfigurationControl
        public void FaultEvent(Fault f) { }
        public void FaultFixedEvent(Guid faultId) { }

        public void NotifyHost(ICommPlugin sourcePlugin, string feedback) { }
        #endregion

        #region ICommPluginHostVotingControl
        public void MicUnitPropertiesChanged(Dictionary<uint, UnitProperties> micProperties)
        {
        }
        public void MicEventCurrentMicrophoneList(ICommPlugin sourcePlugin, List<uint> microphoneList,
            UnitProperties properties)
        {
        }
        public void VotingStarted()
        {
            throw new NotImplementedException();
        }

        public void VotingStopped()
        {
            throw new NotImplementedException();
        }

        public void VotingVoteReceived(ICommPlugin sourcePlugin, int unitId, int badgeId, int voteId)
        {
            throw new NotImplementedException();
        }

        public void VotingVoteWeightReceived(ICommPlugin sourcePlugin, int id, int votedId)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region ICommPluginHostBadgeControl
        public void BadgeIn(int unitId, int badgeId, string name, string firstname, string party,
            bool hasVotingRight, string street,
            string postalcode, string city, string district, DateTime birthdate, int delegateId)
        {
            throw new NotImplementedException();
        }


        public void BadgeOut(int parse)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region ICommPluginHostBase
        /// <summary>
        /// Only Connected sets connectionOK. Every other state, including a failed or lost
        /// connection, leaves the flag as it was, so a plugin that never connects keeps TestPlugin
        /// polling until stopTest is called.
        /// </summary>
        public void NotifyPluginState(PluginState state)
        {
            if (state.Equals(PluginState.Connected))
            {
                connectionOK = true;
            }
        }
        /// <summary>
        /// Called by the plugin when the central unit's version is below requiredVersion. If
        /// upgradePossible is false, it only shows the required version. Otherwise it asks the
        /// user, tries the upgrade and reports the outcome. Most of these dialogs pass
        /// DefaultDesktopOnly, which shows them on the active desktop. Nothing here changes
        /// connectionOK.
        /// </summary>
        public void CentralUnitVersionTooLow(bool upgradePossible, string requiredVersion)
        {
            {
                if (upgradePossible)
                {
                    if (MessageBox.Show(
                            "The required version of the CU is " + requiredVersion +
                            "\n" + "Would you like to update?", "Update", MessageBoxButton.YesNo,
                            MessageBoxImage.Question, MessageBoxResult.None, MessageBoxOptions.DefaultDesktopOnly) ==
                        MessageBoxResult.Yes)
                    {
                        // The first attempt passes false. The retry passes true, and it runs only
                        // after the user agrees to overwrite old backups.
                        ProcessorResult result = plugin.UpgradeCentralUnitVersion(false);

                        // Only ExecutionError results are reported; any other state, success
                        // included, ends the method without a dialog. The Id then picks the
                        // message: 1 asks about backups, 2 and 99 show fixed errors, and any other
                        // Id shows nothing.
                        if (result.State == ProcessorState.ExecutionError)
                        {
                            if (result.Id == 1)
                            {
                                switch(MessageBox.Show(
                                    "Update failed! There are too many backups on the central unit.\r\n You should consider cleaning it up. \r\n\r\nWould you like to overwrite old backups?",
                                    "Too many backups!", MessageBoxButton.YesNoCancel, MessageBoxImage.Question))
                                {
                                    case MessageBoxResult.Yes:
                                        // Retries with true. On Ok the method returns with no
                                        // further dialog; otherwise it shows the same error as
                                        // declining.
                                        if (plugin.UpgradeCentralUnitVersion(true).State ==
                                            ProcessorState.Ok)
                                        {
                                            return;
                                        }
                                        MessageBox.Show("CU failed to update. Connecting to the CU is not possible.", "Error", MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.None, MessageBoxOptions.DefaultDesktopOnly);
                                        break;

                                    // No and Cancel both end the upgrade with the error box.
                                    case MessageBoxResult.No:
                                    case MessageBoxResult.Cancel:
                                        MessageBox.Show("CU failed to update. Connecting to the CU is not possible.", "Error", MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.None, MessageBoxOptions.DefaultDesktopOnly);
                                        break;
                                }
                            }

                            // This runs after the Id 1 branch. Id holds a single value, so at most
                            // one of the three branches runs.
                            if (result.Id == 2)
                            {
                                MessageBox.Show(
                                    "CU failed to update. This can be for various reasons:\r\n     - The update file \"ce5532.exe\" could not be found in the installation folder of CoCon.\r\n     - There is a firewall or other security device blocking the FTP-connection between this machine and the CU.\r\n      - This machine has multiple IP-addresses. Only one IP-address should be active.\r\n\r\nThe CoCon Room Server cannot connect without the update\r\nAlternatively, you can manually copy the latest \"ce5532.exe\"  to the CU.",
                                    "Error", MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.None, MessageBoxOptions.DefaultDesktopOnly);
                            }
                            if (result.Id == 99)
                            {
                                MessageBox.Show("CU failed to update. Could not put the backup back. This is a serious error. Please contact your Dalvator support person to help put a backup back in place.", "Error", MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.None, MessageBoxOptions.DefaultDesktopOnly);
                            }
                        }
                    }
                    else
                    {
                        // The user declined the upgrade.
                        MessageBox.Show("CU failed to upgrade. Connecting to the CU is not possible.", "Error", MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.None, MessageBoxOptions.DefaultDesktopOnly);
                    }
                }
                else
                {
                    // An upgrade is not possible, so only the required version is shown and no
                    // upgrade is attempted.
                    MessageBox.Show(
                        "The required version of the central unit is " + requiredVersion,
                        "Upgrade", MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.None, MessageBoxOptions.DefaultDesktopOnly);
                }
            }
        }
        public void MessageEvent(Message msg)
        {

        }
        #endregion

        #region ICommPluginHostIdControl
        public void LoginInWithBadgeEvent(int unitId, string badgeId)
        {
            throw new NotImplementedException();
        }


        public void LoginInWithBadgeEvent(int unitId, string badgeId, List<byte> dblock)
        {
            throw new NotImplementedException();
        }


        public void LogOut(int unitId)
        {
            throw new NotImplementedException();
        }

        public void CurrentVolumeUpdated(int volume)
        {
        }

        public void VoteButtonPushDown(int systemUnitId, byte buttonNumber)
        {
            throw new NotImplementedException();
        }

        public void LogOut(int unitId, string badgeId)
        {
            throw new NotImplementedException();
        }

        public VotingStatus GetVotingStatus(ICommPlugin sourcePlugin)
        {
            // Reports voting as idle for any plugin.
            return VotingStatus.VotingIdle;
        }

        public void SetSeatService(ICommPlugin sourcePlugin, int unitId, int coConServiceID, CoConServiceState serviceState)
        {
            throw new NotImplementedException();
        }

        public void NextAgendaItem(int unitId)
        {
            throw new NotImplementedException();
        }

        public void PreviousAgendaItem(int unitId)
        {
            throw new NotImplementedException();
        }

        public void VotingPaused()
        {
            throw new NotImplementedException();
        }

        public void VotingResume()
        {
            throw new NotImplementedException();
        }

        public void VotingClear()
        {
            throw new NotImplementedException();
        }

        #endregion

        #region ICommPluginHostCameraControl

        public void CameraEventCameraControlSettingsLoad(ICommPlugin sourcePlugin, CameraControlSettings settings)
        {
            throw new NotImplementedException("MainWindow CameraEventCameraControlSettingsLoad Not Implemented");
        }

        #endregion

        #region ICommPluginHostCamera2Control
        public void CameraEventCamera2ControlSettingsLoad(ICommPlugin sourcePlugin, Camera2ControlSettings settings)
        {
        }
        #endregion

        #region ICommPluginHostDocumentControl
        public void DocumentSyncStateChange(bool result)
        {
        }
        #endregion

        #region ICommPluginHostMeetingControl
        public void UnitUpdated(UnitDetail unit)
        {
        }

        public void ActivateAgendaItem(string agendaitemId)
        {
            throw new NotImplementedException();
        }
        #endregion

        public void MicEventButtonEvent(int unitId, ButtonEvent buttonEvt, ButtonSource eventSource)
        {
        }

        public void MicEventButtonEvent(int unitID, int bid, ButtonEvent buttonEvt, ButtonSource eventSource)
        {
        }

		public MicActionHints CheckMicModeRule(MicrophonePriorityLevel unitPriority, MicrophoneState stateToBe, MicrophoneState stateCurrent, int speakerNumber, int requestNumber)
		{
            // Every microphone mode rule check passes with Ok, whatever priority, states or counts
            // are given.
            return MicActionHints.Ok;
		}

		public MicActionHints CheckMicModeRuleForButtonEvent(MicrophonePriorityLevel unitPriority, MicrophoneState stateCurrent,
		    ButtonEvent buttonEvent, int speakerNumber, int requestNumber)
		{
		    // Button-event rule checks also always pass with Ok.
		    return MicActionHints.Ok;
		}

		public void MicStateChanged(int seatId, ServerShared.MicStateSharedNs.AudioInputState states)
        {
        }

        public void DiscussionSettingsChanged(OperationMode mode)
        {
        }

        public void SeatPropertyChanged(int seatNr, bool isChairman)
        {
        }

        public void SeatRoleChanged(int seatNr, string role)
        {
        }

        public void CentreUnitFound(string serialNumber, string unitType)
        {
        }

        public void UnitFound(int unitId, UnitProperties properties)
        {
        }

        public void UnitDeleted(int unitId)
        {
        }

        public void AllowSwitchOffChanged(bool value)
        {
        }

        public void UnitLoginEvent(int unitId)
        {
        }

        public bool IsMicOn(int meetingUserId)
        {
            // Reports the microphone as on for any meeting user id.
            return true;
        }

        public void Connected() { }

        public SolnoRia.DataAccess.Unit CreateUnit(UnitProperties properties, int systemUnitId)
        {
            // Returns a new default Unit; properties and systemUnitId are not copied into it.
            return new SolnoRia.DataAccess.Unit();
        }

        public void DelegateAuthenticationRequest(int unitId, LoginAuthenticationType authType, AuthenticationData authData)
        {
        }

        public void ChangeMeetingStatusRequest(int meetingId, MultiCosMeetingState requestStatus)
        {
        }

        public void ChangeActiveAgendaItem(int agendaItemId)
        {
        }

        public void AuthorityVoted(int systemUnitId, int buttonNumber, int delegateId, int voteForDelegateId)
        {
        }

        #region public

        /// <summary>
        /// Runs one connection test and returns "Connection OK" or "Connection not OK". It blocks
        /// the calling thread: first a half-second pause after unloading, then one-second polls
        /// with no timeout until connectionOK has a value. A test that never connects ends only
        /// when stopTest is called from elsewhere, and it then gives "Connection not OK".
        /// </summary>
        public string TestPlugin()
        {
            // The tester is attached as host before anything else, so the plugin's state
            // notifications reach NotifyPluginState.
            plugin.PluginHoster = this;
            // The test starts from an unloaded plugin, with a 500 ms pause between the unload and
            // the new test connection.
            plugin.UnloadSystemPlugin();
            Thread.Sleep(500);
			plugin.TestConnection();

            bool l_loop = true;
			string l_sTestResult = "";

			while (l_loop)
			{
				// "is bool" is true only when the nullable holds a value, so null keeps the loop
				// waiting. For example, if stopTest sets false, the next poll ends the loop with
				// "Connection not OK".
				if (connectionOK is bool)
				{
					l_sTestResult = (bool)connectionOK ? "Connection OK" : "Connection not OK";
					l_loop = false;
				}
				else
				{
					Thread.Sleep(1000);
				}
			}

			// The plugin is unloaded again after every result, so it is not left running once the
			// test returns.
			closeConnection();
			return (l_sTestResult);
		}

		/// <summary>
		/// Unloads the plugin with automatic reconnect off, waits 500 ms, then restores the saved
		/// setting, so the caller's flag is the same afterwards.
		/// </summary>
		private void closeConnection()
        {
			// prevent immediate reconnect : there's still some weird "final" messages @ closing and they mess things up.
		    bool l_bAutomaticReconnect = (plugin.Parameters.AutomaticReconnect);
			plugin.Parameters.AutomaticReconnect = false;
            plugin.UnloadSystemPlugin();
            Thread.Sleep(500);
			plugin.Parameters.AutomaticReconnect = (l_bAutomaticReconnect);
		}
		/// <summary>
		/// Forces a negative result and unloads the plugin. A TestPlugin loop that is still waiting
		/// sees false within about a second and then calls closeConnection once more, so the plugin
		/// is unloaded twice.
		/// </summary>
		public void stopTest()
        {
                connectionOK = false;
                closeConnection();
            
        }
        #endregion
    }
}
