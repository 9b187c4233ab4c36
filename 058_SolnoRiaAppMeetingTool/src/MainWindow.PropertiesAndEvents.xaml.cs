/*
 * Partial class of the main ribbon window. It holds the window's bindable state, the conference
 * microphone-mode handlers, the switch to offline mode, plugin discovery and the shutdown path.
 * Properties notify bindings through RaisePropertyChanged, and most of them skip the event when
 * the value has not changed. Mode buttons write a preset into the opened meeting's
 * ConferenceSettings and then call ApplyConferenceMode. Losing the database or the server login
 * runs GoOfflineMode on the UI thread, which makes views read-only, reloads delegates from file
 * and builds a local seat list. Closing goes through ConfirmClosingApplication, which may ask to
 * save via SaveAndClose, then stores delegates, logs out and shuts down before the process is
 * killed.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using ClientPluginRouter;
using ClientPluginShared;
using SolnoRia.ClientFramework.Service;
using SolnoRia.ClientControls;
using SolnoRia.ClientFramework;
using CoCoS.Pluginsystem;
using WPFLocalizeExtension.Extensions;

namespace SolnoRia.App.MeetingTool
{
    public partial class MainWindow : Fluent.RibbonWindow, System.ComponentModel.INotifyPropertyChanged, Caliburn.Micro.IHandle<SolnoRia.ClientFramework.Services.EventPublisher.SeatPriorityChanged>, Caliburn.Micro.IHandle, Caliburn.Micro.IHandle<SolnoRia.ClientFramework.Event.Document.DocumentConverting>, Caliburn.Micro.IHandle<SolnoRia.ClientFramework.Event.Document.DocumentConverted>, Caliburn.Micro.IHandle<SolnoRia.ClientFramework.Event.Document.DocumentReplaced>, Caliburn.Micro.IHandle<SolnoRia.ClientFramework.Event.AdvancedTimer.AdvancedSpeechTimerTemplateUpdated>, Caliburn.Micro.IHandle<SolnoRia.ClientFramework.Event.PreMeeting.DelegatesRemovedFromGroup>, Caliburn.Micro.IHandle<SolnoRia.ClientFramework.Event.Health.CoconServiceConnectionChanged>, Caliburn.Micro.IHandle<SolnoRia.ClientFramework.Event.Meeting.MeetingStateChanged>
    {

        /// <summary>
        /// Re-applies localized text after a language switch. It calls the speech-time and
        /// meeting-timer button handlers with null sender and arguments, so those handlers must not
        /// use either parameter. It then refreshes the meeting title and the agenda type text, and
        /// may reset the default voting messages.
        /// </summary>
        private void ChangeCurrentLanguageStringsExplicitly()
        {
            btnGroupSpeechtime_Loaded(null, null);
            btnDelegateSpeechtime_Loaded(null, null);
            btnGroupSpeechtimeOverride_Loaded(null, null);
            btnDelegateSpeechtimeOverride_Loaded(null, null);
            btnOverallGroupSpeechtime_Checked(null, null);
            btnOverallDelegateSpeechtime_Checked(null, null);
            btnMeetingTimerEnabled_Checked(null, null);
            ViewModel.MeetingData.TranslateStandardMeetingTitleIfNecessary();
            UpdateAgendaType();
            // The pass, fail, hung and quorum messages are overwritten with localized defaults
            // only when the voting template list is null or empty. With one or more templates, the
            // agenda item template keeps whatever messages it already has.
            if (ViewModel.Voting.VotingTemplates == null || ViewModel.Voting.VotingTemplates.Count == 0)
            {
                ViewModel.Voting.AgendaItemTemplate.PassMsg = LocalTextHelper.GetLocText("MajorityAchieved");
                ViewModel.Voting.AgendaItemTemplate.FailMsg = LocalTextHelper.GetLocText("MajorityNotAchieved");
                ViewModel.Voting.AgendaItemTemplate.HungMsg = LocalTextHelper.GetLocText("HungVoting");
                ViewModel.Voting.AgendaItemTemplate.QuorumFailedMsg = LocalTextHelper.GetLocText("QuorumNotOK");
            }
        }

        /// <summary>
        /// Makes every agenda item of the opened meeting raise its type-changed notification, so
        /// bound views re-read the type text. With no opened meeting it does nothing. Any exception
        /// is logged and swallowed, so a language switch never fails here.
        /// </summary>
        private void UpdateAgendaType()
        {
            try
            {
                if (ViewModel.MeetingData.OpenedMeeting != null)
                {
                    foreach (var item in ViewModel.MeetingData.GetAllAgendaItems((Meeting)null))
                    {
                        item.RaiseTypeChanged();
                    }
                }
            }
            catch (Exception exc)
            {
                _logger.Error(exc, exc.Message);
            }
        }

        /// <summary>
        /// Created lazily on first access and reused afterwards, with the window's ViewModel.
        /// Reading this property, even just to check IsVisible, constructs the window if it does
        /// not exist yet.
        /// </summary>
        public DelegateManagementWindow DelegateManagement
        {
            get
            {
                return _delegateManagement ??
                       (_delegateManagement = new DelegateManagementWindow(ViewModel));
            }
        }

        /// <summary>
        /// Offline counterpart of DelegateManagement, also created on first access and then reused
        /// for the rest of the session.
        /// </summary>
        public OfflineDelegateManagementWindow OfflineDelegateManagement
        {
            get
            {
                return _offlineDelegateManagement ??
                       (_offlineDelegateManagement = new OfflineDelegateManagementWindow(ViewModel));
            }
        }

        #region Binding proterties

        /// <summary>
        /// Property Changed Event Handler
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raise PropertyChanged Event Handler
        /// </summary>
        protected void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // The event is copied to a local first, so a handler removed between the null check
            // and the call cannot cause a null reference.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Like most flags below, the setter returns early on an equal value, so bindings are
        /// notified only on a real change.
        /// </summary>
        public bool IsLoading
        {
            get => _IsLoading; set
            {
                if (_IsLoading == value)
                {
                    return;
                }

                _IsLoading = value;
                RaisePropertyChanged("IsLoading");
            }
        }

        /// <summary>
        /// True while ConfirmClosingApplication runs. ViewModel_ConnectionLoginChanged reads it so
        /// a disconnect caused by logging out during shutdown does not start offline mode.
        /// </summary>
        public bool IsClosing
        {
            get => _IsClosing; set
            {
                if (_IsClosing == value)
                {
                    return;
                }

                _IsClosing = value;
                RaisePropertyChanged("IsClosing");
            }
        }

        /// <summary>
        /// Decides between the online and offline paths in DelegateManagement_Click,
        /// ConfirmClosingApplication and SaveAndClose. GoOfflineMode sets it to false.
        /// </summary>
        public bool IsConnectedToServer
        {
            get => _IsConnectedToServer;
            set
            {
                if (_IsConnectedToServer == value)
                {
                    return;
                }

                _IsConnectedToServer = value;
                RaisePropertyChanged("IsConnectedToServer");
            }
        }

        /// <summary>
        /// observer
        /// </summary>
        public DateTime MeetingSelectionFromDate
        {
            get => _MeetingSelectionFromDate;
            set
            {
                if (_MeetingSelectionFromDate == value)
                {
                    return;
                }

                _MeetingSelectionFromDate = value;
                RaisePropertyChanged("MeetingSelectionFromDate");
                // The busy indicator is set and cleared around a refresh that runs synchronously
                // on the calling thread, using the current From and Until dates. Changing both
                // dates therefore refreshes the meeting list twice.
                SolnoRiaBussyIndicator_prepared.IsBusy = true;
                ViewModel.MeetingData.RefreshAllMeetings(MeetingSelectionFromDate, MeetingSelectionUntilDate);
                SolnoRiaBussyIndicator_prepared.IsBusy = false;
            }
        }

        /// <summary>
        /// observer
        /// </summary>
        public DateTime MeetingSelectionUntilDate
        {
            get => _MeetingSelectionUntilDate;
            set
            {
                if (_MeetingSelectionUntilDate == value)
                {
                    return;
                }

                _MeetingSelectionUntilDate = value;
                RaisePropertyChanged("MeetingSelectionUntilDate");
                SolnoRiaBussyIndicator_prepared.IsBusy = true;
                // Same refresh as the From date setter, so either bound date picker reloads the
                // list with the other date left as it is.
                ViewModel.MeetingData.RefreshAllMeetings(MeetingSelectionFromDate, MeetingSelectionUntilDate);
                SolnoRiaBussyIndicator_prepared.IsBusy = false;
            }
        }

        /// <summary>
        /// observer
        /// </summary>
        public bool IsBusy
        {
            get => _IsBusy;
            set
            {
                if (_IsBusy == value)
                {
                    return;
                }

                _IsBusy = value;
                RaisePropertyChanged("IsBusy");
            }
        }

        /// <summary>
        /// Unlike the guarded flags, this setter and DocumentConvertingStatus raise PropertyChanged
        /// on every assignment, even when the value is the same.
        /// </summary>
        public bool IsDocumentConverting
        {
            get { return _IsDocumentConverting; }
            set
            {
                _IsDocumentConverting = value;
                RaisePropertyChanged("IsDocumentConverting");
            }
        }

        public string DocumentConvertingStatus
        {
            get { return _DocumentConvertingStatus; }
            set
            {
                _DocumentConvertingStatus = value;
                RaisePropertyChanged("DocumentConvertingStatus");
            }
        }
        #endregion

        /// <summary>
        /// Holds the numbers 1 through N offered by MaxSpeakerCombo. SetMaxSpeakerList changes N in
        /// place, so the bound ComboBox sees the additions and removals.
        /// </summary>
        public ObservableCollection<int> MaxSpeakerListEntries { get; set; }

        public bool RequestFieldEnabled
        {
            get => _RequestFieldEnabled; set
            {
                if (_RequestFieldEnabled == value)
                {
                    return;
                }

                _RequestFieldEnabled = value;
                RaisePropertyChanged("RequestFieldEnabled");
            }
        }

        public bool AllowDelegatesToRequestEnabled
        {
            get => _AllowDelegatesToRequestEnabled; set
            {
                if (_AllowDelegatesToRequestEnabled == value)
                {
                    return;
                }

                _AllowDelegatesToRequestEnabled = value;
                RaisePropertyChanged("AllowDelegatesToRequestEnabled");
            }
        }

        public bool AllowDelegatesToCancelRequestEnabled
        {
            get => _AllowDelegatesToCancelRequestEnabled; set
            {
                if (_AllowDelegatesToCancelRequestEnabled == value)
                {
                    return;
                }

                _AllowDelegatesToCancelRequestEnabled = value;
                RaisePropertyChanged("AllowDelegatesToCancelRequestEnabled");
            }
        }

        public bool DelegateOverridesAnotherEnabled
        {
            get => _DelegateOverridesAnotherEnabled; set
            {
                if (_DelegateOverridesAnotherEnabled == value)
                {
                    return;
                }

                _DelegateOverridesAnotherEnabled = value;
                RaisePropertyChanged("DelegateOverridesAnotherEnabled");
            }
        }

        public bool AllowDelegateToSwitchOffMicEnabled
        {
            get => _AllowDelegateToSwitchOffMicEnabled; set
            {
                if (_AllowDelegateToSwitchOffMicEnabled == value)
                {
                    return;
                }

                _AllowDelegateToSwitchOffMicEnabled = value;
                RaisePropertyChanged("AllowDelegateToSwitchOffMicEnabled");
            }
        }

        /// <summary>
        /// Brings the entries to exactly 1..maxSpeakers by adding or removing only the difference
        /// from the current maximum. For example, entries 1..4 with maxSpeakers 25 add 5..25, and
        /// going from 25 back to 4 removes 5..25. The early return compares the ComboBox item
        /// count, which equals the entry count once the collection is bound at the end of this
        /// method.
        /// </summary>
        private void SetMaxSpeakerList(int maxSpeakers)
        {
            if (MaxSpeakerCombo.Items.Count == maxSpeakers)
            {
                return;
            }

            // Max throws on an empty sequence, so an empty list is treated as a maximum of 0 and
            // gets filled from 1 upward.
            var oldMaxSpeaker = 0;
            if (MaxSpeakerListEntries.Count > 0)
            {
                oldMaxSpeaker = MaxSpeakerListEntries.Max();
            }

            // When the old maximum already equals maxSpeakers, the else loop runs zero times and
            // nothing is removed.
            if (oldMaxSpeaker < maxSpeakers)
            {
                for (var i = oldMaxSpeaker; i < maxSpeakers; i++)
                {
                    MaxSpeakerListEntries.Add(i + 1);
                }
            }
            else
            {
                for (var i = maxSpeakers; i < oldMaxSpeaker; i++)
                {
                    MaxSpeakerListEntries.Remove(i + 1);
                }
            }

            MaxSpeakerCombo.ItemsSource = MaxSpeakerListEntries;
        }

        /// <summary>
        /// Gives an opened meeting that has no settings a default of direct speak, activation type
        /// 1, four speakers, override and mic switch-off allowed and request cancelling not
        /// allowed. Settings that already exist are kept. ApplyConferenceMode runs even when no
        /// meeting is open.
        /// </summary>
        private void UseConferenceSettings_Checked(object sender, RoutedEventArgs e)
        {
            if (ViewModel.MeetingData.OpenedMeeting != null && ViewModel.MeetingData.OpenedMeeting.ConferenceSettings == null)
            {
                ViewModel.MeetingData.OpenedMeeting.ConferenceSettings = new DataAccess.ConferenceSettings()
                {
                    AllowCancelRequest = false,
                    AllowOverride = true,
                    NumberOfSpeakers = 4,
                    ActivationType = 1,
                    Mode = MicMode.DirectSpeak.ToString(),
                    AllowSwitchOffMic = true
                };
            }

            ApplyConferenceMode();
        }

        /// <summary>
        /// Clearing the settings also disables the four permission toggles. When no meeting is
        /// open, or its settings are already null, nothing changes.
        /// </summary>
        private void UseConferenceSettings_Unchecked(object sender, RoutedEventArgs e)
        {
            if (ViewModel.MeetingData.OpenedMeeting != null && ViewModel.MeetingData.OpenedMeeting.ConferenceSettings != null)
            {
                ViewModel.MeetingData.OpenedMeeting.ConferenceSettings = null;
                AllowDelegatesToRequestEnabled = false;
                AllowDelegatesToCancelRequestEnabled = false;
                DelegateOverridesAnotherEnabled = false;
                AllowDelegateToSwitchOffMicEnabled = false;
            }
        }

        /// <summary>
        /// Each mode handler dereferences OpenedMeeting.ConferenceSettings directly, so a meeting
        /// with settings must exist. It stores the mode name as a string, an activation type and
        /// three permission flags, then calls ApplyConferenceMode. Operator mode uses activation 0,
        /// a 25-entry speaker list and an enabled request field, and turns off override, cancel and
        /// switch-off.
        /// </summary>
        private void OperatorMode_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.MeetingData.OpenedMeeting.ConferenceSettings.Mode = MicMode.Operator.ToString();
            ViewModel.MeetingData.OpenedMeeting.ConferenceSettings.ActivationType = 0;
            SetMaxSpeakerList(25);
            RequestFieldEnabled = true;
            ViewModel.MeetingData.OpenedMeeting.ConferenceSettings.AllowOverride = false;
            ViewModel.MeetingData.OpenedMeeting.ConferenceSettings.AllowCancelRequest = false;
            ViewModel.MeetingData.OpenedMeeting.ConferenceSettings.AllowSwitchOffMic = false;

            ApplyConferenceMode();
        }

        /// <summary>
        /// Request mode uses activation 1 and a 25-entry speaker list with the request field
        /// enabled. Delegates may cancel requests and switch off their mic, but may not override
        /// another speaker.
        /// </summary>
        private void AutoRequestMode_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.MeetingData.OpenedMeeting.ConferenceSettings.Mode = MicMode.Request.ToString();
            ViewModel.MeetingData.OpenedMeeting.ConferenceSettings.ActivationType = 1;
            SetMaxSpeakerList(25);
            RequestFieldEnabled = true;
            ViewModel.MeetingData.OpenedMeeting.ConferenceSettings.AllowOverride = false;
            ViewModel.MeetingData.OpenedMeeting.ConferenceSettings.AllowCancelRequest = true;
            ViewModel.MeetingData.OpenedMeeting.ConferenceSettings.AllowSwitchOffMic = true;

            ApplyConferenceMode();
        }

        /// <summary>
        /// Direct speak disables the request field. Override and mic switch-off are allowed, and
        /// request cancelling is not.
        /// </summary>
        private void DirectSpeakMode_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.MeetingData.OpenedMeeting.ConferenceSettings.Mode = MicMode.DirectSpeak.ToString();
            ViewModel.MeetingData.OpenedMeeting.ConferenceSettings.ActivationType = 1;
            SetMaxSpeakerList(25);
            RequestFieldEnabled = false;
            ViewModel.MeetingData.OpenedMeeting.ConferenceSettings.AllowCancelRequest = false;
            ViewModel.MeetingData.OpenedMeeting.ConferenceSettings.AllowOverride = true;
            ViewModel.MeetingData.OpenedMeeting.ConferenceSettings.AllowSwitchOffMic = true;

            ApplyConferenceMode();
        }

        /// <summary>
        /// Vox and OnlyRequest do not call SetMaxSpeakerList or touch RequestFieldEnabled, so both
        /// keep the values left by the previous mode. Vox uses activation 0 with all three
        /// permissions off.
        /// </summary>
        private void VoxMode_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.MeetingData.OpenedMeeting.ConferenceSettings.Mode = MicMode.Vox.ToString();
            ViewModel.MeetingData.OpenedMeeting.ConferenceSettings.ActivationType = 0;
            ViewModel.MeetingData.OpenedMeeting.ConferenceSettings.AllowCancelRequest = false;
            ViewModel.MeetingData.OpenedMeeting.ConferenceSettings.AllowOverride = false;
            ViewModel.MeetingData.OpenedMeeting.ConferenceSettings.AllowSwitchOffMic = false;

            ApplyConferenceMode();
        }

        /// <summary>
        /// OnlyRequest uses activation 1, allows cancelling requests and switching off the mic, and
        /// forbids override.
        /// </summary>
        private void OnlyRequestMode_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.MeetingData.OpenedMeeting.ConferenceSettings.Mode = MicMode.OnlyRequest.ToString();
            ViewModel.MeetingData.OpenedMeeting.ConferenceSettings.ActivationType = 1;
            ViewModel.MeetingData.OpenedMeeting.ConferenceSettings.AllowCancelRequest = true;
            ViewModel.MeetingData.OpenedMeeting.ConferenceSettings.AllowOverride = false;
            ViewModel.MeetingData.OpenedMeeting.ConferenceSettings.AllowSwitchOffMic = true;

            ApplyConferenceMode();
        }

        public bool IsLanguageDetailShow
        {
            get => _IsLanguageDetailShow; set
            {
                if (_IsLanguageDetailShow == value)
                {
                    return;
                }

                _IsLanguageDetailShow = value;
                RaisePropertyChanged("IsLanguageDetailShow");
            }
        }

        /// <summary>
        /// Equals on an ObservableCollection compares references, so assigning a different
        /// collection with the same seats still notifies. While the stored collection is null, any
        /// assignment notifies, null included.
        /// </summary>
        public ObservableCollection<Seat> OfflineSeatCollection
        {
            get { return _OfflineSeatCollection; }
            set
            {
                if (_OfflineSeatCollection != null && _OfflineSeatCollection.Equals(value))
                {
                    return;
                }

                _OfflineSeatCollection = value;
                RaisePropertyChanged("OfflineSeatCollection");
            }
        }

        public Orientation OfflineSeatSynopticOrientation
        {
            get { return _OfflineSeatSynopticOrientation; }
            set
            {
                if (_OfflineSeatSynopticOrientation == value)
                {
                    return;
                }

                _OfflineSeatSynopticOrientation = value;
                RaisePropertyChanged("OfflineSeatSynopticOrientation");
            }
        }

        /// <summary>
        /// Both imports are filled by _container.ComposeParts(this) in LoadHomescreenPlugins. They
        /// stay unset until that composition succeeds.
        /// </summary>
        [Import("MeetingPluginRouter")]
        public MeetingPluginManager MeetingPluginRouter { get; set; }

        [ImportMany("ImportExportClientApplicationPlugin", typeof(IClientApplicationPlugin))]
        public ObservableCollection<IClientApplicationPlugin> ClientApplicationPlugins { get; set; }

        /// <summary>
        /// Filtered, de-duplicated and ordered view of ClientApplicationPlugins.
        /// LoadHomescreenPlugins replaces it as a whole from a background task.
        /// </summary>
        public ObservableCollection<IClientApplicationPlugin> ClientApplications
        {
            get => _ClientApplications; set
            {
                _ClientApplications = value;
                RaisePropertyChanged("ClientApplications");
            }
        }

        public ObservableCollection<string> FromDayTimes { get; set; }

        public bool IsAgendaCollapsbarShowDocumentsList
        {
            get { return _IsAgendaCollapsbarShowDocumentsList; }
            set
            {
                _IsAgendaCollapsbarShowDocumentsList = value;
                RaisePropertyChanged("IsAgendaCollapsbarShowDocumentsList");
            }
        }

        #region Main Window Events

        /// <summary>
        /// Reacts only to transitions. _databaseWasDisconnected makes a lost connection trigger
        /// GoOfflineMode once. When the connection returns, the flag is cleared but offline mode is
        /// not undone.
        /// </summary>
        private void ViewModel_DatabaseConnectionChanged()
        {
            if (ViewModel.IsDatabaseConnected && _databaseWasDisconnected)
            {
                _databaseWasDisconnected = false;
            }
            else if (!ViewModel.IsDatabaseConnected && !_databaseWasDisconnected)
            {
                _logger.Warn("MeetingManager database connection lost.");
                _databaseWasDisconnected = true;
                GoOfflineMode();
            }
        }

        /// <summary>
        /// Wrapped in Dispatcher.Invoke, so it can be called from background connection callbacks.
        /// The caller is blocked until the UI work, including the modal message box, has finished.
        /// </summary>
        private void GoOfflineMode()
        {
            Dispatcher.Invoke(() =>
            {
                string txt;
                new LocTextExtension("Localization:Clients:DatabaseConnectionLost").ResolveLocalizedValue(out txt);
                var ext = new LocTextExtension("Localization:Clients:DatabaseConnectionLostOffline");
                ext.ResolveLocalizedValue(out string message);
                CoCosMessageBox.Show(message, txt, MessageButtonOption.Ok, MessageType.Warning, this.Title);
                if (DelegateManagement.IsVisible)
                {
                    DelegateManagement.Close();
                }

                // Only the first selected tab in this chain is checked. A server-dependent tab is
                // replaced by the meeting tab, and the backstage open page is swapped for the new
                // page.
                if (tiDelegatesList.IsSelected)
                {
                    tiDelegatesList.IsSelected = false;
                    tiMeeting.IsSelected = true;
                }
                else if (tiSpeechtime.IsSelected)
                {
                    tiSpeechtime.IsSelected = false;
                    tiMeeting.IsSelected = true;
                }
                else if (tiSynoptic.IsSelected)
                {
                    tiSynoptic.IsSelected = false;
                    tiMeeting.IsSelected = true;
                }
                else if (tiDocuments.IsSelected)
                {
                    tiDocuments.IsSelected = false;
                    tiMeeting.IsSelected = true;
                }
                else if (tiServices.IsSelected)
                {
                    tiServices.IsSelected = false;
                    tiMeeting.IsSelected = true;
                }
                if (BackstageTabOpen.IsSelected)
                {
                    BackstageTabOpen.IsSelected = false;
                    BackstageTabNew.IsSelected = true;
                }

                // Marks the session disconnected and puts the document and service view models
                // into read-only mode before the delegate dump and reload.
                IsConnectedToServer = false;
                ViewModel.Document.IsReadOnlyMode = true;
                ViewModel.CoConService.IsReadOnlyMode = true;

                //Store all delegates to file
                OfflineDelegateManager.GetInstance(ViewModel).StoreDelegatesOffline();
                //Retrieve delegates from file
                OfflineDelegateManager.GetInstance(ViewModel).RetreiveOfflineDelegates();
                // Runs after the delegates are written to file and read back, so the offline seats
                // built from the current synoptic can hold the reloaded meeting users.
                CreateOfflineSeatCollectionBasedOnSynoptic();
                // Import and export configuration is treated as unlicensed for the rest of the
                // offline session.
                ViewModel.ExportStatistic.IsConfigureableImportExportLicensed = false;
            });
        }

        /// <summary>
        /// Builds new Seat objects copying only the number and name, iterating over a snapshot of
        /// the synoptic seats. Only the first meeting user of each seat is carried over. That user
        /// object is re-pointed at the new seat and its SeatId is cleared. Errors are logged and
        /// leave whatever part of the collection was built so far.
        /// </summary>
        private void CreateOfflineSeatCollectionBasedOnSynoptic()
        {
            try
            {
                if (ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic != null)
                {
                    var roomSeatsCopy = ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic.ToList();
                    OfflineSeatCollection = new ObservableCollection<Seat>();
                    foreach (var seat in roomSeatsCopy)
                    {
                        var newOfflineSeat = new Seat
                        {
                            Number = seat.Number
                        };
                        newOfflineSeat.Name = seat.Name;
                        OfflineSeatCollection.Add(newOfflineSeat);
                        //Check if there is a meeting user regarding the seat
                        if (seat.MeetingUsers != null && seat.MeetingUsers.Count > 0)
                        {
                            var meetingUser = seat.MeetingUsers[0];
                            meetingUser.Seat = newOfflineSeat;
                            newOfflineSeat.MeetingUsers = new ObservableCollection<MeetingUser> { meetingUser };
                            meetingUser.SeatId = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// _closeSilently is read by ConfirmClosingApplication to skip the save prompt. Here the
        /// view model is shut down and the process is killed directly, which ends it without the
        /// normal window closing sequence.
        /// </summary>
        private void ForceShutdown()
        {
            _closeSilently = true;
            ViewModel.ShutDown();
            var currProcess = Process.GetCurrentProcess();
            currProcess.Kill();
        }

        private void LoadHomescreenPlugins()
        {
            // The whole load runs on a worker task. Only the busy indicator changes are marshalled
            // to the UI thread, and the indicator is null-checked in case the element does not
            // exist.
            Task.Factory.StartNew(() =>
            {
                this.Dispatcher.Invoke(() =>
                {
                    if (zalrorenHomescreenBusyIndicator != null)
                    {
                        zalrorenHomescreenBusyIndicator.IsBusy = true;
                    }
                });

                try
                {
                    _logger.Debug("Pluginsystem: PluginManager will start to find parts");
                    var catalog = new AggregateCatalog();
                    // The catalog combines the executing assembly's directory with a recursive
                    // scan of *.exe files. The scan starts at the parent directory that
                    // RelativeDirectory reaches after Up.
                    var dllLocation = PluginManager.DirectoryOfExecutingAssembly;

                    //Create a catalog based on this directory
                    var startDir = new RelativeDirectory(dllLocation);
                    startDir.Up();
                    var dirInfo = startDir.DirInfo;

                    catalog.Catalogs.Add(new SafeDirectoryCatalog(dllLocation));
                    //add catalogs from subdirs
                    RecursivePluginSearch(dirInfo, catalog);

                    _container = new CompositionContainer(catalog);

                    // A composition failure is logged as fatal without being rethrown. The outer
                    // catch swallows any other failure, so the task always continues to build the
                    // application list.
                    try
                    {
                        //fill the imports of this object
                        _container.ComposeParts(this);
                    }
                    catch (CompositionException compositionException)
                    {
                        _logger.Fatal(compositionException, "Pluginsystem: FATAL ERROR, PluginManager failed to compose parts");
                    }
                    _logger.Info("Pluginsystem: PluginManager succeeded in loading parts");
                }
                catch
                {
                    _logger.Error("Pluginsystem: PluginManager find parts failed!");
                }

                // Builds the list by keeping the first plugin for each ApplicationName and
                // excluding "Meeting Manager", then sorting by OrderNumber. A null import gives an
                // empty list. For example, A(order 2), B(order 1) and a second A result in B, then
                // A.
                var tempCollection = new ObservableCollection<IClientApplicationPlugin>();
                foreach (var plugin in ClientApplicationPlugins ?? new ObservableCollection<IClientApplicationPlugin>())
                {
                    if (tempCollection.FirstOrDefault(x => x.ApplicationName.Equals(plugin.ApplicationName)) == null && !plugin.ApplicationName.Equals("Meeting Manager"))
                    {
                        tempCollection.Add(plugin);
                    }

                }

                var result = tempCollection.OrderBy(x => x.OrderNumber).ToList();
                var sortedCollection = new ObservableCollection<IClientApplicationPlugin>();
                foreach (var item in result)
                    sortedCollection.Add(item);

                // Assigned from the worker thread, so PropertyChanged is raised off the UI thread.
                ClientApplications = sortedCollection;

                this.Dispatcher.Invoke(() =>
                {
                    if (zalrorenHomescreenBusyIndicator != null)
                    {
                        zalrorenHomescreenBusyIndicator.IsBusy = false;
                    }
                });
            });
        }

        /// <summary>
        /// Adds a catalog of *.exe files for the given directory and then each subdirectory, depth
        /// first, with no depth limit. An exception from GetDirectories ends the whole search and
        /// reaches LoadHomescreenPlugins' outer catch.
        /// </summary>
        private void RecursivePluginSearch(DirectoryInfo dirInfo, AggregateCatalog catalog)
        {
            catalog.Catalogs.Add(new SafeDirectoryCatalog(dirInfo.FullName, "*.exe"));
            //recursive search subdirs
            var subDirs = dirInfo.GetDirectories();
            if (subDirs.Length > 0)
            {
                foreach (var subDir in subDirs)
                {
                    RecursivePluginSearch(subDir, catalog);
                }
            }

        }

        /// <summary>
        /// Creates a new meeting, choose the selected synoptic as seating and builds global structures
        /// </summary>
        /// <param name="asTemplate">true if meeting is a template meeting</param>
        private void CreateNewMeeting(bool asTemplate)
        {
            // Prepare everything for a new meeting
            ViewModel.RoomData.SeparateMeetingWithSynoptic();
            // Runs after the room data is separated from the synoptic and before
            // UpdateSeatProperties, so seat properties are updated for the newly created meeting.
            ViewModel.MeetingData.CreateNewMeeting(asTemplate);
            UpdateSeatProperties();
            // The tab may not exist yet, in which case the switch to the meeting tab is skipped.
            if (tiMeeting != null)
            {
                // switch to meeting tab
                tiMeeting.IsSelected = true;
            }
        }

        /// <summary>
        /// The loads are awaited one after another, so each starts only after the previous one
        /// finished. The synoptic update runs between loading services and loading voting
        /// templates. Any exception ends the sequence and propagates to the caller.
        /// </summary>
        private async Task FetchPreMeetingData()
        {
            await ViewModel.Document.LoadPdfConfigurationsAsync();

            await ViewModel.Delegate.GetAllDelegatesAsync();
            await ViewModel.Delegate.GetAllGroupsAsync();
            await ViewModel.Translate.GetAllLanguagesAsync();
            await ViewModel.CoConService.GetAllServicesAsync();

            ViewModel.RoomData.UpdateCurrentChoosenSynoptic();

            await ViewModel.Voting.GetVotingTemplatesAsync();
        }

        /// <summary>
        /// On connect, it stops the application if the initialization list is not in sync, clears
        /// faults, records the voting licence and creates a delegate dump if none exists. On
        /// disconnect, it goes offline only when the window is not closing and a login had
        /// succeeded. The final log line runs in both cases.
        /// </summary>
        private void ViewModel_ConnectionLoginChanged(bool connected)
        {
            if (connected)
            {
                _logger.Info("Meeting Manager logged in OK");
                if (!ViewModel.IsInitializationListSync)
                {
                    CoCosMessageBox.Show(LocalTextHelper.GetLocText("IsInitializationListSynced"),
                                        MessageButtonOption.Ok, MessageType.Information, this.Title);
                    // ForceShutdown kills the process, so the steps after it in this branch are
                    // not reached.
                    ForceShutdown();
                }
                ViewModel.ClearFaults();

                //Store how voting is configured to a solnoriaSettings
                if (!bool.TryParse(_settingsHelper.GetSetting("isVotingLicensed"), out bool oldIsVotingLicensed) ||
                    ViewModel.Voting.IsVotingLicensed != oldIsVotingLicensed)
                {
                    // Rewritten when the stored value is missing, unparsable or different from the
                    // current licence. For example, a stored "False" with the licence now true is
                    // rewritten as "True".
                    _settingsHelper.ChangeSetting("isVotingLicensed", ViewModel.Voting.IsVotingLicensed.ToString());
                }
                //Save dalegates if no delegate dump is present
                if (!OfflineDelegateManager.GetInstance(ViewModel).IsDelegateDumpPresent())
                {
                    // The dump is written only when none exists, so an existing file is not
                    // replaced on each login.
                    OfflineDelegateManager.GetInstance(ViewModel).StoreDelegatesOffline();
                }
            }
            else if (!this.IsClosing && ViewModel.LoginSucceed)
            {
                _logger.Warn("Meeting Manager lost connection!");
                GoOfflineMode();
            }
            _logger.Info("Meeting Manager logged in Ok, Load data finished");
        }

        /// <summary>
        /// Online, it prepares the delegate window and its three viewers and shows it modally.
        /// Offline, it uses the offline window, which has no unassigned list. In both cases the
        /// main viewer's field types are re-read after the dialog closes. Exceptions are logged.
        /// </summary>
        private void DelegateManagement_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (IsConnectedToServer)
                {
                    DelegateManagement.CheckMiFareRunning();
                    DelegateManagement.GetDelegateOptionalsField();
                    DelegateManagement.AllDelegatesViewer.GetFieldsTypes(ViewModel);
                    DelegateManagement.DelegatesInGroup.GetFieldsTypes(ViewModel);
                    DelegateManagement.UnassignedDelegates.GetFieldsTypes(ViewModel);
                    DelegateManagement.ShowDialog();
                    AllDelegatesViewer.GetFieldsTypes(ViewModel);

                }
                else
                {
                    OfflineDelegateManagement.AllDelegatesViewer.GetFieldsTypes(ViewModel);
                    OfflineDelegateManagement.DelegatesInGroup.GetFieldsTypes(ViewModel);
                    OfflineDelegateManagement.ShowDialog();
                    AllDelegatesViewer.GetFieldsTypes(ViewModel);
                }
            }
            catch (Exception exc)
            {
                _logger.Error(exc, exc.Message);
            }
        }

        /// <summary>
        /// After a confirmed close, it starts a new instance of the same executable with the
        /// "restart" argument and kills the current process.
        /// </summary>
        private void zalrorenStatusBar_RestartEvent(object sender, EventArgs e)
        {
            if (ConfirmClosingApplication())
            {
                Process.Start(Application.ResourceAssembly.Location, "restart");
                Process.GetCurrentProcess().Kill();
            }
        }

        /// <summary>
        /// A confirmed close kills the process instead of letting the window finish closing. A
        /// declined close cancels the event and keeps the window open.
        /// </summary>
        private void MainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (ConfirmClosingApplication())
            {
                var currProcess = Process.GetCurrentProcess();
                currProcess.Kill();
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Returns false only when the save prompt is cancelled. In that case IsClosing is reset
        /// and nothing is shut down. The prompt appears only when not closing silently and an
        /// opened meeting is unsaved.
        /// </summary>
        private bool ConfirmClosingApplication()
        {
            IsClosing = true;

            if (!_closeSilently)
            {
                // check if meeting is already saved
                if (ViewModel.MeetingData.OpenedMeeting != null && !ViewModel.MeetingData.OpenedMeeting.HasBeenSaved)
                {
                    // ask if user want to save meeting
                    if (!SaveAndClose())
                    {
                        IsClosing = false;
                        return false;
                    }
                }
            }


            // Offline Delegates
            if (IsConnectedToServer && ViewModel.IsDatabaseConnected)
            {
                OfflineDelegateManager.GetInstance(ViewModel).StoreDelegatesOffline();
            }
            else
            {
                OfflineDelegateManager.GetInstance(ViewModel).StoreOfflineDelegatesOffline();
            }

            ViewModel.MeetingData.MarkOpenedMeetingAsNew();
            // Auto relogin is switched off before logging out. Shutdown and device termination
            // follow, and IsClosing is reset before the HTTP server is released.
            ViewModel.AutoRelogin = false;
            ViewModel.LogoutFromServer();
            ViewModel.ShutDown();
            QuasaVo.Devices.NBDevices.Terminate();
            IsClosing = false;

            //Close http server if is opened
            if (_httpServer != null)
            {
                _httpServer.Dispose();
                _httpServer.Stop();
            }
            return true;
        }

        /// <summary>
        /// Returns false only for Cancel. Yes saves the meeting or template while online and offers
        /// Save As while offline. No, None and OK continue closing without saving.
        /// </summary>
        private bool SaveAndClose()
        {
            string message;
            var caption = LocalTextHelper.GetLocText("Save");
            if (ViewModel.MeetingData.OpenedMeeting != null && ViewModel.MeetingData.OpenedMeeting.IsTemplateMeeting)
            {
                message = LocalTextHelper.GetLocText("SaveAsTemplateMeetingQ");
            }
            else
            {
                message = LocalTextHelper.GetLocText("SaveMeetingQ");
            }

            // The Cancel button, and so the only way to stop closing, is offered only while the
            // status bar is logging out. Otherwise the user can choose only Yes or No.
            var msgButtons = zalrorenStatusBar.LoggingOut ? MessageButtonOption.YesNoCancel : MessageButtonOption.YesNo;

            switch (CoCosMessageBox.Show(message, caption, msgButtons, MessageType.Question, this.Title))
            {
                //Cancel Closing
                case MessageBoxResult.Cancel:
                    return false;
                case MessageBoxResult.Yes:
                    if (IsConnectedToServer)
                    {
                        if (ViewModel.MeetingData.OpenedMeeting != null && ViewModel.MeetingData.OpenedMeeting
                                .IsTemplateMeeting)
                        {
                            SaveAsTemplate(false);
                        }
                        else
                        {
                            SaveMeeting(false);
                        }
                    }
                    else
                    {
                        SaveMeetingAs();
                    }
                    break;
                case MessageBoxResult.No:
                case MessageBoxResult.None:
                case MessageBoxResult.OK:
                    break;
            }
            return true;
        }

        #endregion
    }
}
