/*
 * Opens, loads and closes meetings in the operator main window, and switches the microphone
 * conference mode. An open request from the backstage goes through IsContinued, which can ask to
 * unload a prepared or running meeting. OpenWindow then shows the busy indicator and LoadMeeting
 * moves the work to a thread-pool task. That task loads the master synoptic and then the meeting
 * data, and MeetingLoaded updates the seats and queues the UI refresh in MeetingWasLoaded, which
 * clears the busy indicator again. Closing, exiting and restarting all go through
 * ConfirmClosingApplication, which decides whether the meeting is stopped and then tears down the
 * server connection, the view model and the devices before the caller ends the process.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.ErsViewModel;
using SolnoRia.ClientFramework.Event;
using SolnoRia.ClientFramework.Event.AdvancedTimer;
using SolnoRia.ClientFramework.Event.Document;
using SolnoRia.ClientFramework.Service;
using SolnoRia.ClientFramework.Services;
using SolnoRia.ClientFramework.Services.EventPublisher;
using SolnoRia.ClientFramework.Services.RoomConfiguration;
using SolnoRia.ClientFramework.ViewModel;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;
using System.Windows.Controls.Primitives;
using Fluent;
using MenuItem = System.Windows.Controls.MenuItem;
using SolnoRia.ClientFramework.Event.Meeting;
using SolnoRia.ClientFramework.Event.PreMeeting;
using SolnoRia.ClientFramework.Event.Health;
using SolnoRia.ClientFramework.Event.Room;
using SolnoRia.ClientFramework.Services.Discussion;
using SolnoRia.ClientFramework.Services.Meeting;
using Application = System.Windows.Application;
using ComboBox = Fluent.ComboBox;
using DataGrid = System.Windows.Controls.DataGrid;
using Point = System.Windows.Point;
using TabItem = System.Windows.Controls.TabItem;
using SolnoRia.ClientControls;

namespace SolnoRia.App.OperatorsTool
{
    using VotingStatus = SolnoRia.ClientFramework.Service.VotingStatus;
    using MeetingStatus = SolnoRia.ClientFramework.Service.MeetingStatus;
    using ConferenceSettings = SolnoRia.DataAccess.ConferenceSettings;
    using Room = SolnoRia.ClientFramework.Services.RoomConfiguration.Room;
    using Seat = SolnoRia.ClientFramework.Service.Seat;
    using MiniHttpd.Aspx;
    using System.Diagnostics;

    public partial class MainWindow 
        : IHandle<CentralUnitConnectionChanged>,
          IHandle<EventPublishServiceRecreated>,
          IHandle<DocumentConverting>,
          IHandle<DocumentConverted>,
          IHandle<DocumentReplaced>,
          IHandle<AdvancedSpeechTimerTemplateUpdated>,
          IHandle<AgendaItemActivated>,
          IHandle<AdvancedDelegateSpeechTimersUpdated>,
          IHandle<AdvancedGroupSpeechTimersUpdated>,
          IHandle<AdvancedSpeechTimerChanged>,
          IHandle<MeetingInstantSpeechTimerChanged>,
          IHandle<DelegatesRemovedFromGroup>,
          IHandle<CoconServiceConnectionChanged>, 
          IHandle<RoomUpdated>,
          IHandle<MeetingDeleted>,
          IHandle<MeetingsUpdated>,
          IHandle<DelegateNameplateGenerated>,
          IHandle<MeetingProgressChanged>,
          IHandle<MeetingStateChanged>,
          IHandle<SeatSensitivityOffsetChanged>,
          INotifyPropertyChanged
    {
        /// <summary>
        /// Runs on a thread-pool task started from MeetingWasLoaded. When the request session
        /// setting is not used, the request management UI is hidden and the mode is turned off.
        /// Otherwise the microphone is asked to enable request session mode, and the flag read
        /// right after that call chooses between the enabled path and the fallback path below.
        /// </summary>
        private void CheckRequestSession()
        {
            if (!ViewModel.IsRequestSessionModeSettingUsed)
            {
                ViewModel.IsRequestMgmtShow = false;
                ViewModel.Microphone.IsRequestSessionModeEnable = false;
                return;
            }
            // IsRequestSessionModeEnable is read only after this call, so the branch below depends
            // on what this call leaves in that flag.
            ViewModel.Microphone.ReqeustSessionModeEnable();
            if (ViewModel.Microphone.IsRequestSessionModeEnable)
            {
                ViewModel.GetRequestSessionMaster();
                //Local mode. request session history isn't stored in database so the state is lost when the application was shut down
                //so we have to set the state in background manually and get the request time setting from db.
                //In central mode, the state can be fetched from database and request time setting can be got together.

                if (ViewModel.Microphone.GetRequestSessionState())
                    ViewModel.Microphone.GetRequestTimeSetting();
                else
                {
                    // GetRequestSessionState returned false here, so the state is cleared before
                    // the time setting is read.
                    ViewModel.Microphone.RequestSessionState = false;
                    ViewModel.Microphone.GetRequestTimeSetting();
                }

                // requestMaster is a UI element and this method runs off the UI thread, so the
                // check goes through the dispatcher. The box is checked only when the request
                // master feature is used and the stored master equals this machine's name. It is
                // never unchecked here.
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (ViewModel.IsRequestSessionMasterUsed && ViewModel.RequestSessionMaster == Environment.MachineName)
                    {
                        requestMaster.IsChecked = true;
                    }
                }));

                return;
            }

            // Fallback when request session mode is still not enabled after the call above: the
            // time setting is read, the state is cleared, and the same machine-name rule decides
            // the request master check box.
            ViewModel.Microphone.GetRequestTimeSetting();
            ViewModel.Microphone.RequestSessionState = false;

            Dispatcher.BeginInvoke(new Action(() =>
            {
                if (ViewModel.IsRequestSessionMasterUsed && ViewModel.RequestSessionMaster == Environment.MachineName)
                {
                    requestMaster.IsChecked = true;
                }
            }));

            ViewModel.Microphone.GetRequestTimeSetting();
            ViewModel.Microphone.RequestSessionState = false;
        }

        //CSYSM-9802: The "Vote" tab should be invisible at the first time of logining to the seat, after clicking "Start meeting".
        private void CheckVoteTabVisibility()
        {
            // Precondition: OpenedMeeting and its Agenda are non-null, because both are
            // dereferenced without a check. The header is visible only while a voting agenda item
            // is active.
            if (ViewModel.MeetingData.OpenedMeeting.Agenda.ActiveVotingAgendaItem == null)
                VoteTabHeaderVisibility = Visibility.Collapsed;
            else
                VoteTabHeaderVisibility = Visibility.Visible;
        }

        /// <summary>
        /// Queues the post-load UI work at Background priority, so it runs after pending
        /// higher-priority dispatcher work. The whole block is wrapped in one try, so an exception
        /// anywhere in it is logged and the rest of the block is skipped. ShowBusy(false) at the
        /// end still runs after that.
        /// </summary>
        private void MeetingWasLoaded()
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    SetSliderScaleFromConfigFile();

                    if (ViewModel.MeetingData.OpenedMeeting != null)
                    {
                        // The vote master check box compares against the Windows user name. The
                        // request master check in CheckRequestSession compares against the machine
                        // name.
                        if (ViewModel.MeetingData.OpenedMeeting.IsVoteMasterUsed == true &&
                            ViewModel.MeetingData.OpenedMeeting.VoteMaster == Environment.UserName)
                        {
                            votemaster.IsChecked = true;
                        }

                        // Badge lookup runs on the thread pool so it does not hold up the queued
                        // UI block.
                        Task.Factory.StartNew(() =>
                        {
                            ViewModel.Badge.GetInsertedBadges();
                        });
                        // Starts CheckRequestSession on a worker thread, which is why that method
                        // marshals its check box update back to the dispatcher.
                        Task.Factory.StartNew(CheckRequestSession);

                        
                        logger.Info("========>MeetingWasLoaded");
                        Task.Factory.StartNew(() =>
                        {
                            // do not remove again, this is a workaround for communication problems
                            Thread.Sleep(2000);
                            // IsSyncWithDelegate is read later by ConfirmClosingApplication to
                            // decide whether delegate unit synchronization must be switched off on
                            // close.
                            IsSyncWithDelegate = ViewModel.Document.GetDelegateUnitSynchronization();
                            ViewModel.Document.GetSyncDocumentOption();
                        });
                    }
                    //make the 'Home' tab be selected automatically after the meeting was loaded when the meeting was in stoped state
                    if (ViewModel.MeetingData.OpenedMeeting.StateParsed == MeetingStatus.Ended)
                    {
                        home.IsSelected = true;
                    }

                    // Authority and voting-detail corrections run before the agenda type and Vote
                    // tab visibility are derived, so those later steps see the corrected meeting.
                    ViewModel.MeetingData.InitialMeetingUserAuthority(ViewModel.MeetingData.OpenedMeeting);
                    ViewModel.MeetingData.CorrectVotingDetailInVotingAgenda();
                    // init agenda type
                    UpdateAgendaType();
                    CheckVoteTabVisibility();
                    if (btnStartPause == null || ViewModel.MeetingData.OpenedMeeting == null)
                        return;

                    string header;
                    // Any state other than Running, for example Ended or a meeting not yet
                    // started, gives the "Start" header.
                    if (ViewModel.MeetingData.OpenedMeeting.StateParsed == MeetingStatus.Running)
                        header = LocalTextHelper.GetLocText("Pause");
                    else
                        header = LocalTextHelper.GetLocText("Start");

                    btnStartPause.Header = header;
                }
                catch (Exception ex)
                {
                    logger.Error(ex, ex.Message);
                }

                // Sits after the catch so the busy indicator shown by OpenWindow is cleared
                // whether or not the block above threw.
                ShowBusy(false);

            }),
            System.Windows.Threading.DispatcherPriority.Background);

            // This runs on the UI thread right away, before the queued dispatcher block above has
            // run.
            Dispatcher.Invoke(new Action(() =>
                SynopticEditor.BackgroundImagePath = ViewModel.RoomData.CurrentRoomSynoptic.BackgroundImage));
        }

        /// <summary>
        /// Reads the ZoomScale setting and uses it as the synoptic zoom value. For example "150"
        /// gives ZoomToFit(150). A missing, empty or unparsable value such as "abc" falls back to
        /// ZoomToFit() with no argument. double.TryParse uses the current culture, so the decimal
        /// separator in the setting must match it. Any exception is logged with its message only.
        /// </summary>
        private void SetSliderScaleFromConfigFile()
        {
            try
            {
                if (SynopticEditor != null)
                {
                    double scale = 100;
                    string configData = SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).GetSetting("ZoomScale");

                    if (!string.IsNullOrEmpty(configData) && double.TryParse(configData, out scale))
                        SynopticEditor.ZoomToFit(scale);
                    else
                        SynopticEditor.ZoomToFit();
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Called from LoadMeetingData on the loading worker after the meeting is loaded by id. The
        /// seat-list selection refresh is queued to the UI thread. Seat capabilities and priorities
        /// are updated on the calling thread before MeetingWasLoaded queues its UI block. Memory
        /// flush and default settings come last.
        /// </summary>
        private void MeetingLoaded()
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                DelegateSeatListOnSelectionChanged();

            }));

            UpdateSeatCapabilities();
            UpdateSeatPrioritiesInMeeting();

            MeetingWasLoaded();

            ViewModel.MeetingData.FlushMemory();
            SetDefaultSetting();
        }

        /// <summary>
        /// On confirmation the WPF application is shut down and the process is then killed
        /// outright. If the user declines, the close event is cancelled and the window stays open.
        /// </summary>
        private void MainWindow_Closing(object sender, CancelEventArgs e)
        {
            if (ConfirmClosingApplication())
            {
                Application.Current.Shutdown();
                Process.GetCurrentProcess().Kill();
            }
            else
                e.Cancel = true;
        }

        /// <summary>
        /// Starts a new instance of the same executable with the argument "restart" and then kills
        /// this process. If the user declines, nothing happens.
        /// </summary>
        private void zalrorenStatusBar_RestartEvent(object sender, EventArgs e)
        {
            if (ConfirmClosingApplication())
            {
                logger.Trace("Logout, restart application");
                Process.Start(Application.ResourceAssembly.Location, "restart");
                Process.GetCurrentProcess().Kill();
            }
        }

        /// <summary>
        /// Asks the user only when a meeting is open and Running. Yes releases vote master and
        /// turns off auto relogin; this branch does not call StopMeetingWithoutAsking. No also
        /// undoes signage and delegate-unit synchronization and stops the meeting. Cancel returns
        /// false before any teardown. Every path that returns true runs the server disconnect, view
        /// model shutdown and device termination. Callers must then end the process themselves.
        /// </summary>
        private bool ConfirmClosingApplication()
        {
            logger.Info("========>Main window closing");

            //Sometimes the group list can’t displays complete items.
            //Save the height manually to resolve this issue.
            SaveSpeakRequestGroupListHeight();

            if (ViewModel.MeetingData.OpenedMeeting != null && ViewModel.MeetingData.OpenedMeeting.StateParsed == MeetingStatus.Running)
            {
                // While logging out only Yes and No are offered, so Cancel can be returned only
                // when the user is not logging out.
                MessageBoxResult result = CoCosMessageBox.Show(
                    LocalTextHelper.GetLocText("FinishMeeting"),
                    string.Empty,
                    zalrorenStatusBar.LoggingOut
                        ? MessageButtonOption.YesNo
                        : MessageButtonOption.YesNoCancel,
                    MessageType.Question,
                    this.Title);

                // Vote master is released only when this client's vote master check box is
                // checked.
                if (result == MessageBoxResult.Yes)
                {
                    if (votemaster.IsChecked != null && votemaster.IsChecked.Value)
                    {
                        ViewModel.MeetingData.UpdateVoteMaster(false);
                    }
                    ViewModel.AutoRelogin = false;
                }
                else
                {
                    if (result == MessageBoxResult.Cancel)
                        return false;
                    if (result == MessageBoxResult.No)
                    {
                        if (votemaster.IsChecked != null && votemaster.IsChecked.Value)
                        {
                            ViewModel.MeetingData.UpdateVoteMaster(false);
                        }
                        if (IsSyncWithSignage == true)
                        {
                            ViewModel.Document.UnSyncDocumentWithSignage();
                        }
                        if (IsSyncWithDelegate == true)
                        {
                            ViewModel.Document.SetDelegateUnitSynchronization(false);
                        }

                        ViewModel.MeetingData.StopMeetingWithoutAsking();
                        ViewModel.AutoRelogin = false;
                    }
                }
                // The HTTP server is stopped and disposed only on this running-meeting path, after
                // a Yes or No answer.
                if(null != httpServer)
                {
                    logger.Info("====>Stop httpServer when main window closing");
                    httpServer.Stop();
                    httpServer.Dispose();
                }
            }

            // Teardown order: log out from the server first, then shut down the view model, then
            // terminate the devices.
            DisconnectFromServer();
            ViewModel.ShutDown();
            QuasaVo.Devices.NBDevices.Terminate();
            return true;
        }

        //disconnect the connection from CoconSrv to CUSrv
        private void DisconnectFromServer()
        {
            // Logout errors are logged and swallowed so that ConfirmClosingApplication still
            // reaches ViewModel.ShutDown and device termination.
            try
            {
                logger.Info("=========>Start disconnect from server by main window closing");
                ViewModel.LogoutFromServer();
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Each mode handler sets the mode, and for most modes the activated type, on the
        /// microphone settings. It then replaces the opened meeting's ConferenceSettings with a new
        /// object: Mode is the enum name as a string, ActivationType is the integer value of Voice,
        /// and NumberOfSpeakers is copied from MaximumAllowedActive. Any exception, such as no
        /// opened meeting, is only logged.
        /// </summary>
        private void OperatorMode_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ViewModel.Microphone.Settings.ConferenceMode.Mode = MicMode.Operator;
                ViewModel.Microphone.Settings.ConferenceMode.ActivatedType = ActivatedType.Voice;
                ViewModel.MeetingData.OpenedMeeting.ConferenceSettings = new ConferenceSettings
                {
                    Mode = MicMode.Operator.ToString(),
                    ActivationType = (int)ActivatedType.Voice,
                    AllowOverride = false,
                    NumberOfSpeakers = ViewModel.Microphone.Settings.ConferenceMode.MaximumAllowedActive
                };  
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Same pattern as operator mode, with the Request mode name.
        /// </summary>
        private void AutoRequestMode_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ViewModel.Microphone.Settings.ConferenceMode.Mode = MicMode.Request;
                ViewModel.Microphone.Settings.ConferenceMode.ActivatedType = ActivatedType.Voice;
                ViewModel.MeetingData.OpenedMeeting.ConferenceSettings = new ConferenceSettings
                {
                    Mode = MicMode.Request.ToString(),
                    ActivationType = (int)ActivatedType.Voice,
                    AllowOverride = false,
                    NumberOfSpeakers = ViewModel.Microphone.Settings.ConferenceMode.MaximumAllowedActive

                };
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// AllowOverride is not assigned in this object, unlike the operator and request handlers.
        /// </summary>
        private void DirectSpeakMode_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ViewModel.Microphone.Settings.ConferenceMode.Mode = MicMode.DirectSpeak;
                ViewModel.Microphone.Settings.ConferenceMode.ActivatedType = ActivatedType.Voice;

                ViewModel.MeetingData.OpenedMeeting.ConferenceSettings = new ConferenceSettings
                {
                    Mode = MicMode.DirectSpeak.ToString(),
                    ActivationType = (int)ActivatedType.Voice,
                    NumberOfSpeakers = ViewModel.Microphone.Settings.ConferenceMode.MaximumAllowedActive
                };
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// As with DirectSpeak, AllowOverride is not assigned, while ActivationType is still set to
        /// Voice in the meeting settings.
        /// </summary>
        private void VoxMode_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ViewModel.Microphone.Settings.ConferenceMode.Mode = MicMode.Vox;

                // Vox alone does not set ActivatedType on the microphone settings.
                ViewModel.MeetingData.OpenedMeeting.ConferenceSettings = new ConferenceSettings
                {
                    Mode = MicMode.Vox.ToString(),
                    ActivationType = (int)ActivatedType.Voice,
                    NumberOfSpeakers = ViewModel.Microphone.Settings.ConferenceMode.MaximumAllowedActive
                };
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }
        
        /// <summary>
        /// The only mode handler that sets AllowCancelRequest, which it sets to true.
        /// </summary>
        private void OnlyRequestMode_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ViewModel.Microphone.Settings.ConferenceMode.Mode = MicMode.OnlyRequest;
                ViewModel.Microphone.Settings.ConferenceMode.ActivatedType = ActivatedType.Voice;

                ViewModel.MeetingData.OpenedMeeting.ConferenceSettings = new ConferenceSettings
                {
                    Mode = MicMode.OnlyRequest.ToString(),
                    ActivationType = (int)ActivatedType.Voice,
                    AllowCancelRequest = true,
                    AllowOverride = false,
                    NumberOfSpeakers = ViewModel.Microphone.Settings.ConferenceMode.MaximumAllowedActive
                };
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        private void OnLauncherButtonClick(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Opening from the backstage never auto-starts the meeting.
        /// </summary>
        private void MeetingBackstage_OpenMeetingRequest(int templateId, Meeting meeting)
        {
            OpenMeetingRequest(templateId, meeting, false);
        }

        /// <summary>
        /// meeting must be non-null because the log line reads its Title. If IsContinued refuses,
        /// the method returns before the busy indicator is shown. Otherwise messages are cleared,
        /// the room synoptic is separated and OpenWindow shows the busy indicator. The meeting is
        /// then loaded by its own id when templateId is -1, or by the id of a newly created meeting
        /// otherwise.
        /// </summary>
        private void OpenMeetingRequest(int templateId, Meeting meeting, bool autoStart)
        {
            logger.Debug($"request to open meeting, templateId = {templateId}, meeting title = {meeting.Title}, autostart = {autoStart}");
            if (!IsContinued(meeting)) return;

            ViewModel.Message.ClearAllCmd.Execute(true);
            ViewModel.RoomData.SeparateMeetingWithSynoptic();

            OpenWindow();

            // templateId default value is -1, if this value is not changed by user, it should open the meeting template directly
            if (templateId == -1)
            {
                // Reopening the meeting that is already open does not reload it. The busy
                // indicator is cleared and nothing else changes.
                if (ViewModel.MeetingData.OpenedMeeting != null && ViewModel.MeetingData.OpenedMeeting.Id == meeting.Id)
                {
                    ShowBusy(false);
                    return;
                }

                LoadMeeting(meeting.Id, autoStart);
            }
            else
            {
                ProcessorResult result = ViewModel.MeetingData.CreateMeeting(meeting);
                // If creation fails, the busy indicator set by OpenWindow is cleared and the
                // backstage is opened again.
                if (result.State == ProcessorState.Ok)
                {
                    LoadMeeting(result.Id, autoStart);
                }
                else
                {
                    BackToFileWindow();
                }
            }
        }

        /// <summary>
        /// Returns whether opening may go ahead. Meetings in Editing state are refused with a
        /// message. A normal unload is tried first, and its result decides what to ask. Prepared
        /// asks to close the prepared meeting and, on Yes, forces the unload. If the forced unload
        /// still reports Running, a second confirmation follows. Running asks directly, None lets
        /// opening continue, and any other value throws ArgumentOutOfRangeException.
        /// </summary>
        private bool IsContinued(Meeting meeting)
        {
            if (meeting.StateParsed == MeetingStatus.Editing)
            {
                CoCosMessageBox.Show(LocalTextHelper.GetLocText("EditMeetingCannotOpen"), this.Title);
                return false;
            }

            switch (ViewModel.UnloadPreparedMeeting(ClientViewModel.UnloadMode.Normal))
            {
                case ClientViewModel.OpenedMeetingState.Prepared:
                    if (CoCosMessageBox.Show(
                            LocalTextHelper.GetLocText("MeetingOpened_ClosingMessage") + "\n\"" +
                            ViewModel.MeetingData.OpenedMeeting.Title + "\"",
                            LocalTextHelper.GetLocText("CloseRunningMeeting"),
                            MessageButtonOption.YesNo,
                            MessageType.Question, this.Title) == MessageBoxResult.Yes)
                    {
                        ViewModel.Voting.ChangeVotingStatus(VotingStatus.VotingIdle);
                        if (ViewModel.UnloadPreparedMeeting(ClientViewModel.UnloadMode.Force) != ClientViewModel.OpenedMeetingState.Running)
                            return true;

                        return ConfirmUnloadRunningMeeting();
                    }
                    else
                    {
                        return false;
                    }

                case ClientViewModel.OpenedMeetingState.Running:
                    return ConfirmUnloadRunningMeeting();

                case ClientViewModel.OpenedMeetingState.None:
                    return true;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// On Yes, voting is set to idle before the forced unload, and the unload result is
        /// ignored. On No, false is returned and the meeting stays loaded.
        /// </summary>
        private bool ConfirmUnloadRunningMeeting()
        {
            if (CoCosMessageBox.Show(
                    LocalTextHelper.GetLocText("MeetingRunning_ClosingMessage") + "\n\"" +
                    ViewModel.MeetingData.OpenedMeeting.Title + "\"",
                    LocalTextHelper.GetLocText("CloseRunningMeeting"),
                    MessageButtonOption.YesNo,
                    MessageType.Question, this.Title) == MessageBoxResult.Yes)
            {
                ViewModel.Voting.ChangeVotingStatus(VotingStatus.VotingIdle);
                ViewModel.UnloadPreparedMeeting(ClientViewModel.UnloadMode.Force);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Shows the busy indicator, unlocks the backstage before closing it, and selects the
        /// synoptic tab. The indicator is cleared later by MeetingWasLoaded, by the same-meeting
        /// return in OpenMeetingRequest, or by BackToFileWindow.
        /// </summary>
        private void OpenWindow()
        {
            ShowBusy(true);
            BackStageWindow.IsLocked = false;
            BackStageWindow.IsOpen = false;
            tiSynoptic.IsSelected = true;
        }

        /// <summary>
        /// Returns to the caller at once. On a thread-pool task, the master synoptic is loaded
        /// first, including its 500 ms sleep, and only then the meeting data. ConfigureAwait(false)
        /// keeps the continuation off the UI context.
        /// </summary>
        private void LoadMeeting(int meetingId, bool autoStart)
        {
            Task.Run(async () =>
            {
                LoadMasterSynopticWithDelay();
                await LoadMeetingData(meetingId, autoStart).ConfigureAwait(false);
            });
        }

        /// <summary>
        /// The 500 ms sleep blocks the calling thread. From LoadMeeting this is the thread-pool
        /// worker, not the UI thread.
        /// </summary>
        private void LoadMasterSynopticWithDelay()
        {
            Thread.Sleep(500);
            ViewModel.RoomData.LoadMasterRoomSynoptic();
        }

        /// <summary>
        /// Copies capabilities from the fetched room's nodes onto synoptic seats whose Number
        /// equals the node Id. For example, node Id 12 updates seat Number 12. Nodes without a
        /// matching seat are skipped, and nothing happens when the synoptic nodes or the room are
        /// null. SingleOrDefault throws InvalidOperationException if two seats share a Number.
        /// </summary>
        private void UpdateSeatCapabilities()
        {
            if (ViewModel.RoomData.CurrentRoomSynopticNodes == null) { return; }

            Room room = ViewModel.RoomData.FetchRoom();
            if (room == null) { return; }

            var sourceSeats = ViewModel
                .RoomData
                .CurrentRoomSynopticNodes
                .Where(o => o.RoomNode != null)
                .Select(o => o.RoomNode)
                .OfType<Seat>()
                .ToList();

            foreach (Node node in room.Nodes)
            {
                Seat seat = sourceSeats.SingleOrDefault(o => o.Number == node.Id);
                if (seat == null) { continue; }
                seat.Capabilities = node.Capabilities;
            }
        }


        /// <summary>
        /// Runs only for an ERS connection. OfType&lt;Seat&gt; drops null room nodes and non-seat
        /// nodes. Each fetched priority state is matched to a seat by SeatId. The seat takes the
        /// Role as its SeatPriority and gets SpeakPriority 10 if it is a chairman seat, else 1.
        /// Unmatched states are skipped, and duplicate seat numbers make SingleOrDefault throw.
        /// </summary>
        private void UpdateSeatPrioritiesInMeeting()
        {
            if (!ViewModel.IsErsConnection) return;

            var sourceSeats = ViewModel
                .RoomData
                .CurrentRoomSynopticNodes
                .Select(o => o.RoomNode)
                .OfType<Seat>()
                .ToList();

            foreach (var seatPriority in ViewModel.MeetingData.FetchSeatPriorityStates())
            {
                var seat = sourceSeats.SingleOrDefault(o => o.Number == seatPriority.SeatId);
                if (seat == null) { continue; }
                seat.SeatPriority = seatPriority.Role;
                seat.SpeakPriority = seat.IsChairman ? 10 : 1;
            }
        }

        /// <summary>
        /// Order matters: the voting result is cleared before the new meeting is loaded, and the
        /// microphones are refreshed before MeetingLoaded reads the meeting. StartMeeting is
        /// awaited only when autoStart is set, and only after MeetingLoaded has queued the UI
        /// refresh.
        /// </summary>
        private async Task LoadMeetingData(int meetingId, bool autoStart)
        {
            ViewModel.Voting.ClearVotingResultFirst();
            ViewModel.MeetingData.LoadMeetingById(meetingId);
            ViewModel.Microphone.RefreshData();

            MeetingLoaded();

            if (autoStart) await StartMeeting();
        }


        /// <summary>
        /// Reuses the current dialog only when it already shows the audio configuration; otherwise
        /// a new one is built for that view model. The Closed handler clears the field so that the
        /// next request after closing creates a fresh window. ShowDialog blocks until the dialog
        /// closes. The method always returns true.
        /// </summary>
        private bool MeetingBackstage_ChangeAudioConfigurationRequest()
        {
            if (configurationsSelectWindow == null ||
                configurationsSelectWindow.ViewModel.CurrentConfiguration != ConfigurationType.Audio)
            {
                configurationsSelectWindow = new ConfigurationsSelectWindow(_mClientCore, AudioViewModel);
                configurationsSelectWindow.Closed += ConfigurationsSelectWindow_Closed;
            }

            configurationsSelectWindow.ShowDialog();

            return true;
        }

        /// <summary>
        /// Same reuse rule as the audio request, for the interpreter configuration.
        /// </summary>
        private bool MeetingBackstage_ChangeInterpreterConfigurationRequest()
        {
            if (configurationsSelectWindow == null ||
                configurationsSelectWindow.ViewModel.CurrentConfiguration != ConfigurationType.Interpreter)
            {
                configurationsSelectWindow = new ConfigurationsSelectWindow(_mClientCore, InterpretationViewModel);
                configurationsSelectWindow.Closed += ConfigurationsSelectWindow_Closed;
            }

            configurationsSelectWindow.ShowDialog();

            return true;
        }

        /// <summary>
        /// Same reuse rule as the audio request, for the video configuration.
        /// </summary>
        private bool MeetingBackstage_ChangeVideoConfigurationRequest()
        {
            if (configurationsSelectWindow == null ||
                configurationsSelectWindow.ViewModel.CurrentConfiguration != ConfigurationType.Video)
            {
                configurationsSelectWindow = new ConfigurationsSelectWindow(_mClientCore, VideoViewModel);
                configurationsSelectWindow.Closed += ConfigurationsSelectWindow_Closed;
            }

            configurationsSelectWindow.ShowDialog();

            return true;
        }

        private void ConfigurationsSelectWindow_Closed(object sender, EventArgs e)
        {
            // Clearing the field makes the next configuration request create a new window instead
            // of showing a closed one.
            configurationsSelectWindow = null;
        }

        /// <summary>
        /// Same confirmation and shutdown as closing the window. When the user declines, the click
        /// is only marked handled.
        /// </summary>
        private void ExitApp_Click(object sender, RoutedEventArgs e)
        {
            logger.Info("Exit app clicked");
            if (ConfirmClosingApplication())
            {
                Application.Current.Shutdown();
                Process.GetCurrentProcess().Kill();
            }
            else
                e.Handled = true;
        }

        private void NbrSpeakersComboBox_Loaded(object sender, RoutedEventArgs e)
        {
            if (NbrSpeakersComboBox != null && NbrSpeakersComboBox.Header != null && ViewModel.MeetingData.OpenedMeeting != null &&
                    ViewModel.MeetingData.OpenedMeeting.MeetingRooms != null && ViewModel.MeetingData.OpenedMeeting.MeetingRooms.Count > 0 &&
                    ViewModel.MeetingData.OpenedMeeting.MeetingRooms[0] != null && ViewModel.MeetingData.OpenedMeeting.MeetingRooms[0].DefaultSynoptic != null)
            {
                // Shows "Microphones" when the first meeting room's default synoptic contains mic
                // couples, else "Speakers". The header is left unchanged when any link in that
                // chain is null or there are no meeting rooms.
                NbrSpeakersComboBox.Header = ViewModel.MeetingData.OpenedMeeting.MeetingRooms[0].DefaultSynoptic.ContainsMicCouples ? LocalTextHelper.GetLocText("Microphones") : LocalTextHelper.GetLocText("Speakers");
            }
        }

        private void btnEnableDisableTimers_Clicked(object sender, RoutedEventArgs e)
        {
            if (BtnEnableDisableTimers == null) return;

            // The only effect here is to show the busy indicator for about one second and then
            // clear it through the dispatcher.
            ShowBusy(true);
            Task.Factory.StartNew(() =>
            {
                Thread.Sleep(1000);
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    ShowBusy(false);
                }));
            });
        }

        private void BtnDelegateSpeechtime_Checked(object sender, RoutedEventArgs e)
        {
            if (BtnDelegateSpeechtime == null) return;
            // An unchecked or indeterminate (null) state counts as false and gives the
            // "SpeechTimerOn" text. A checked state gives "SpeechTimerOff".
            BtnDelegateSpeechtime.Header = BtnDelegateSpeechtime.IsChecked.GetValueOrDefault() ? LocalTextHelper.GetLocText("SpeechTimerOff") : LocalTextHelper.GetLocText("SpeechTimerOn");
        }

        private void BtnOverallSpeechtime_Checked(object sender, RoutedEventArgs e)
        {
            if (BtnOverallSpeechtime == null) return;
            // Same header rule as the delegate speech timer button.
            BtnOverallSpeechtime.Header = BtnOverallSpeechtime.IsChecked.GetValueOrDefault() ? LocalTextHelper.GetLocText("SpeechTimerOff") : LocalTextHelper.GetLocText("SpeechTimerOn");
        }

        private void BtnGroupSpeechtime_Checked(object sender, RoutedEventArgs e)
        {
            if (BtnGroupSpeechtime == null) return;
            // Same header rule as the delegate speech timer button.
            BtnGroupSpeechtime.Header = BtnGroupSpeechtime.IsChecked.GetValueOrDefault() ? LocalTextHelper.GetLocText("SpeechTimerOff") : LocalTextHelper.GetLocText("SpeechTimerOn");
        }


        private void spiRequestDuration_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The first ValueChanged notification is ignored and clears the flag. Only later
            // changes write the request time setting.
            if (_isFirstTimeSp1)
            {
                _isFirstTimeSp1 = false;
                return;
            }

            logger.Debug("change request session duraion to " + spRequestTime.Value.ToString());
            ViewModel.Microphone.UpdateRequestTimeSetting();
        }

        private void spiRequestWarningtime_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Uses its own flag, so the first notification from this control is skipped
            // independently of the duration control.
            if (_isFirstTimeSp2)
            {
                _isFirstTimeSp2 = false;
                return;
            }

            logger.Debug("change request session warning time to " + spRequestWarningTime.Value.ToString());
            ViewModel.Microphone.UpdateRequestTimeSetting();
        }
    }
}
