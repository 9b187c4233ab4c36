/*
 * Builds the operator main window and runs its start-up. The constructor shows a splash screen,
 * applies the saved culture and wires view-model events to window handlers. It then loops on a
 * login dialog until the login succeeds or a result ends the application. The XAML components,
 * printer list, PDF viewer server and room data are set up only after a successful login. After
 * the loop, the PDF font resolver is set and the window subscribes to the event aggregator. The
 * remaining methods marshal service callbacks onto the UI thread and keep the agenda, busy overlay
 * and list heights in step with the view model.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Printing;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Caliburn.Micro;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Event;
using SolnoRia.ClientFramework.Event.AdvancedTimer;
using SolnoRia.ClientFramework.Event.Document;
using SolnoRia.ClientFramework.Event.Health;
using SolnoRia.ClientFramework.Event.Meeting;
using SolnoRia.ClientFramework.Event.PreMeeting;
using SolnoRia.ClientFramework.Event.Room;
using SolnoRia.ClientFramework.Print;
using SolnoRia.ClientFramework.Service;
using SolnoRia.ClientFramework.Services.EventPublisher;
using SolnoRia.ClientFramework.ViewModel;
using SolnoRia.ClientControls;
using CoCoS.Pluginsystem;
using Fluent;
using QuasaVo.Biometrics;
using PdfSharp.Fonts;
using MessageBox = System.Windows.MessageBox;
using Window = System.Windows.Window;



using Result = SolnoRia.ClientFramework.ClientCoreResult.Result;
namespace SolnoRia.App.OperatorsTool
{
    using VotingStatus = SolnoRia.ClientFramework.Service.VotingStatus;
    /// <summary>
    ///     MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : INotifyPropertyChanged,
        IHandle<CentralUnitConnectionChanged>,
        IHandle<EventPublishServiceRecreated>,
        IHandle<DocumentConverting>, IHandle<DocumentConverted>, IHandle<DocumentReplaced>,
        IHandle<AdvancedSpeechTimerTemplateUpdated>, IHandle<AgendaItemActivated>,
        IHandle<AdvancedDelegateSpeechTimersUpdated>, IHandle<AdvancedGroupSpeechTimersUpdated>,
        IHandle<AdvancedSpeechTimerChanged>, IHandle<MeetingInstantSpeechTimerChanged>,
        IHandle<DelegatesRemovedFromGroup>, IHandle<CoconServiceConnectionChanged>,
        IHandle<RoomUpdated>, IHandle<MeetingDeleted>, IHandle<MeetingsUpdated>,   
        IHandle<DelegateNameplateGenerated>, IHandle<MeetingProgressChanged>, IHandle<MeetingStateChanged>,
        IHandle<SeatSensitivityOffsetChanged>
    {      
        #region 成员属性
        /// <summary>
        /// Speech timer templates shown by the window; it is an ObservableCollection, so bound
        /// controls see items added or removed. It starts empty.
        /// </summary>
        private ObservableCollection<AdvancedSpeechTimerTemplate> _AdvancedSpeechTimerTemplates = new ObservableCollection<AdvancedSpeechTimerTemplate>();


        private readonly object _rightWidthLocker = new object();

        private bool _isFirstTimeSp1 = true;
        private bool _isFirstTimeSp2 = true;
        #endregion

        #region constructor
        public MainWindow()
        {
            // Any exception during start-up lands in one of the two catch blocks at the end, which
            // close the splash screen, log the error as fatal and end the process.
            try
            {
                logger.Info("-----Starting Operator Application-----");

                splashScreen = new SplashScreen(true);
                splashScreen.Version = "v 6.9";
                // The constructor already runs on the window's dispatcher thread, so Invoke runs
                // the show synchronously before the rest of start-up continues.
                Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                {
                    splashScreen.Show();
                }));
                Closing += MainWindow_Closing;

                // The task's result is not awaited, so start-up goes on while the plugin manager
                // instance is created in the background.
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    return PluginManager.GetInstance(this);
                });

                // Uses the culture stored in the operator tool settings. When that setting is
                // missing, the UI falls back to "en-GB".
                string lang = SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).GetSetting("CurrentCulture");
                if (lang != null)
                {
                    this.ViewModel.SwitchCulture(lang);
                }
                else
                {
                    this.ViewModel.SwitchCulture("en-GB");
                }
			
                ViewModel.AppMod = ApplicationMode.OperatorApp;

                // Connection and login handlers are hooked before the login dialog opens, so
                // changes raised during login already reach the window.
                ViewModel.ConnectionLoginChanged += ViewModel_ConnectionLoginChanged; 
                ViewModel.DatabaseConnectionChanged += ViewModel_DatabaseConnectionChanged;
                ViewModel.SystemConnectionChanged += ViewModel_SystemConnectionChanged;

                //meeting
                ViewModel.MeetingData.AgendaItemChangeBegin += MeetingData_AgendaItemChangeBegin;
                ViewModel.MeetingData.AgendaItemChangeEnd += MeetingData_AgendaItemChangeEnd;
                ViewModel.MeetingData.MeetingFinished += MeetingData_MeetingFinished;
                ViewModel.MeetingData.UsersInMeetingUpdated += MeetingData_UsersInMeetingUpdated;
                ViewModel.Microphone.PropertyChanged += Microphone_PropertyChanged;
                ViewModel.Voting.VotingStatusChanged += Voting_VotingStatusChanged;
                ViewModel.Voting.VoteStopped += Voting_VoteStopped;
                ViewModel.Voting.GetOperatorChoice += Voting_GetOperatorChoice;
                ViewModel.Voting.PresenceCheckingResult += Voting_PresenceCheckingResult;
                ViewModel.Voting.VotingResultChanged += Voting_VotingResultChanged;
                ViewModel.Voting.RequestPresentCount += Voting_RequestPresentCount;
                ViewModel.Voting.PropertyChanged += VotingPropertyChanged;
                ViewModel.Voting.ProcessVotingStarted += ProcessVotingStarted;
                ViewModel.Voting.ProcessVotingFinished += ProcessVotingFinished;
                ViewModel.Voting.IntroduceBadgeNotice += Voting_IntroduceBadgeNotice;
                ViewModel.Document.SelectedDocumentChanged += Document_SelectedDocumentChanged;
                ViewModel.Document.SyncedSignageDocument += Document_SyncedSignageDocument;
                ViewModel.Document.UnSyncSignageDocument += Document_UnSyncSignageDocument;
                ViewModel.Document.DocumentDeleted += Document_DocumentDeleted;
                ViewModel.Document.DelegateUnitSynchronizationEvent += Document_DelegateUnitSynchronizationEvent;
                ViewModel.Voting.IntroduceBadgeOk += Voting_IntroduceBadgeOk;
                ViewModel.MeetingData.AgendaItemLevelDownReturn += MeetingData_AgendaItemLevelDownReturn;
                ViewModel.MeetingData.AgendaItemLevelUpReturn += MeetingData_AgendaItemLevelUpReturn;
                ViewModel.MeetingData.AgendaItemMoveDownReturn += MeetingData_AgendaItemMoveDownReturn;
                ViewModel.MeetingData.AgendaItemMoveUpReturn += MeetingData_AgendaItemMoveUpReturn;

                // A document with no language shows the "DefaultDocument" image resource.
                // FindResource throws if that key is absent, which would end start-up through the
                // catch block.
                ViewModel.Document.NoLanguage.Picture = (BitmapSource)FindResource("DefaultDocument");

                ViewModel.InitMessageBox(ShowMessage);

                // Deferred action bound to this window's dispatcher, so its queued work runs on
                // the UI thread.
                _currentVolumeChanged_delayed = new DeferredAction(0.6, Dispatcher);
                this.ViewModel.MeetingData.DocumentNotExistEvent += DocumentNotExistEventHandle;
                this.ViewModel.RoomData.GetSynopticFailed += GetSynopticFailed;

                // Busy-task events may be raised on any thread. Invoke marshals synchronously to
                // the UI thread, so the loading overlay has changed before the event handler
                // returns.
                this.ViewModel.BusyTaskHandler.PreviewBusyTask += (obj, args) =>
                {
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        this.ShowBusy(true);
                    }));
                };
                this.ViewModel.BusyTaskHandler.BusyTaskCompleted += (obj, args) =>
                {
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        this.ShowBusy(false);
                    }));
                };               

                // The splash screen is closed before the modal login dialog is shown.
                if (splashScreen != null)
                {
                    splashScreen.close();
                }

                // The loop ends once loginSuccess is true. The fatal login results below also set
                // it to true, only to stop retrying. A LoginFailed result or an unlisted result
                // leaves it false, and the dialog opens again.
                var loginSuccess = false;
                while (!loginSuccess)
                {
                    var dl = new SolnoRiaLoginDialog(ViewModel, "admin", "admin", SettingsHelper.CONFIGOPERATORSTOOL,
                                                        Environment.MachineName, false);
                    if (dl.loginControl != null)
                    {
                        dl.loginControl.ShowAdvanced = true;
                    }

                    // ShowDialog gives true for an accepted login, false for a rejected one and
                    // null when the dialog closed any other way; the three branches below follow
                    // these cases.
                    var r = dl.ShowDialog();
                    if (r.HasValue && r.Value)
                    {
                        ViewModel.IsServerDiscoveryEnabled = false;
                        loginSuccess = true;
                        CheckLicense(); 
                        // These meeting-state handlers are attached only after a successful login,
                        // so they are attached once, on the same pass that leaves the loop.
                        ViewModel.MeetingData.ConferenceInRoomStateChanged += MeetingData_ConferenceInRoomStateChanged;
                        ViewModel.MeetingData.OpenedMeetingStateChanged += MeetingData_OpenedMeetingStateChanged;

                        // Named controls used below and elsewhere, such as AgendaControl,
                        // PrintList and tiDelegate, exist only after InitializeComponent. Any code
                        // that touches them must stay after this call.
                        InitializeComponent();
                        ConnectLayoutEvents();

                        // Bindings in the XAML resolve against the window's own properties, such
                        // as Printers, IsLoading and the list heights.
                        this.DataContext = this;
                        AgendaControl.SelecteFileInList += AgendaItemSelecteDocument;
                        AgendaControl.SelectionChanged += AgendaControl_SelectedItemChanged;

                        try
                        {
                            // Index of the default print queue in Printers. For queues [A, B, C]
                            // with B as the default, B is added second, so Count - 1 = 1. If no
                            // queue matches the default, the first entry (0) is selected.
                            var currentIndex = 0;
                            if (Printers == null)
                            {
                                Printers = new ObservableCollection<string>();
                            }
                            // Lists both printers installed on this machine and connected network
                            // printers.
                            var queryAttributes = new[] { EnumeratedPrintQueueTypes.Local, EnumeratedPrintQueueTypes.Connections };
                            var myPrinters = new LocalPrintServer().GetPrintQueues(queryAttributes);
                            foreach (var p in myPrinters)
                            {
                                Printers.Add(p.Name);
                                if (p.Name == LocalPrintServer.GetDefaultPrintQueue().Name)
                                {
                                    currentIndex = Printers.Count - 1;
                                }
                            }
                            PrintList.SelectedIndex = currentIndex;
                            // A missing or non-boolean setting leaves the print-without-preview
                            // button disabled (false).
                            bool isWithoutPreviewPrinterEnabled;
                            //enable print button if the setting "Print without preview" is true
                            if (bool.TryParse(SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).GetSetting(
                                "IsWithoutPreviewPrinterEnabled"), out isWithoutPreviewPrinterEnabled))
                            {
                                IsWithoutPreviewPrinterEnabled = isWithoutPreviewPrinterEnabled;
                            }
                            else
                            {
                                IsWithoutPreviewPrinterEnabled = false;
                            }
                        }
                        catch (Exception ex)
                        {
                            // A printer failure is only logged; start-up continues with whatever
                            // printers were added before the exception.
                            logger.Error(ex, ex.Message);
                        }

                        //copy pdf.js to the pdf file folder
                        Task.Factory.StartNew(() =>
                        {
                            // Runs off the UI thread. It copies the PDFJS folder from the working
                            // directory next to the PDF files, then picks a port, starts the
                            // server and binds the PDF viewer.
                            CoCoSFileHelper.CopyFolder(Environment.CurrentDirectory + "\\PDFJS", CoCoSFileHelper.PdfFilePath + "\\PDFJS");
                            // Binding a UDP socket to port 0 lets the operating system choose a
                            // free port. The port number is read, the socket is closed, and the
                            // number is handed to StartServer.
                            var tmpClient = new UdpClient(0);
                            var portNum = ((IPEndPoint)tmpClient.Client.LocalEndPoint).Port;
                            tmpClient.Close();
                            StartServer(portNum);
                            BindPdfViewer();
                        });

                        LoadHomescreenPlugins();

                        Show();
                        // Without a synoptic the meeting can't be controlled, so the operator is
                        // warned and the application shuts down.
                        if (!ViewModel.RoomData.IsSynopticPresent())
                        {
                            CoCosMessageBox.Show(LocalTextHelper.GetLocText("NoSynopticCantControlMeeting"), "", MessageButtonOption.OK,
                                MessageType.Warning, Title);
                            ViewModel.ShutDown();
                            Application.Current.Shutdown();
                        }
                        // If another client is in edit mode, this switches to the delegate tab and
                        // shows a blocking busy message.
                        ProcessSynopticMode();

                        FetchRoom();

                    }
                    else if (r.HasValue && !r.Value) // not accepted during login
                    {
                        // The dialog's last result decides whether the login is retried, reported
                        // or ends the application.
                        var loginResult = dl.getLastResult();
                        logger.Info("Login failed: " + loginResult);
                        var message = "";
                        var title = "";
                        var isStopped = false;
                        switch (loginResult)
                        {
                            // Cancel and connection failure stop the application without a message
                            // box, because title stays empty.
                            case Result.LoginCancelled:
                            case Result.ConnectionFailed:
                                isStopped = loginSuccess = true;
                                break;
                            // Wrong credentials show an error and leave loginSuccess false, so the
                            // while loop shows the login dialog again.
                            case Result.LoginFailed:
                                message = LocalTextHelper.GetLocText("ValidationFailedDetail");
                                title = LocalTextHelper.GetLocText("ValidationFailed");
                                loginSuccess = false;
                                break;
                            case Result.NotAllowed:
                                message = LocalTextHelper.GetLocText("NotAllowedDetail");
                                title = LocalTextHelper.GetLocText("NotAllowed");
                                isStopped = loginSuccess = true;
                                break;
                            case Result.VersionNotCompatible:
                                message = LocalTextHelper.GetLocText("WrongVersionDetail");
                                title = LocalTextHelper.GetLocText("WrongVersion");
                                isStopped = loginSuccess = true;
                                break;
                            default:
                                break;
                        }

                        // Only the cases that set a title show an error box.
                        if (!(title.Equals("")))
                        {
                            CoCosMessageBox.Show(message, title, MessageButtonOption.OK, MessageType.Error, Title);
                        }
                        // isStopped is true for cancel, connection failure, not allowed and
                        // version mismatch. These shut down instead of retrying.
                        if (isStopped)
                        {
                            logger.Info("Login failed, shutting down.");
                            ViewModel.ShutDown();
                            Application.Current.Shutdown();
                        }
                    }
                    else
                    {

                        // 用户非正常关闭了登录对话框,也会来到这里
                        CoCosMessageBox.Show(LocalTextHelper.GetLocText("UnexpectedErrorDetail"),
                            LocalTextHelper.GetLocText("UnexpectedError"),
                            MessageButtonOption.OK, MessageType.Error, Title);
                        logger.Info("Login failed, shutting down. ");
                        ViewModel.ShutDown();
                        Application.Current.Shutdown();
                    }
                }
                
                #region fonts resolver
                // PdfSharp's font resolver is process-wide. Setting it here makes every later PDF
                // font lookup go through CustomFontResolver.
                GlobalFontSettings.FontResolver = new CustomFontResolver();
                #endregion

                ViewModel.Message.PropertyChanged += Message_PropertyChanged;
                GetAdvancedSpeechTimerTemplates();
                // Subscribing last means the IHandle messages listed on the class reach the window
                // only after start-up has finished.
                EventAggregatorUtility.GetInstance().Subscribe(this);
            }
            catch (ReflectionTypeLoadException ex)
            {
                // Gathers each loader exception's message into one fatal log entry, separated by
                // blank lines. For a missing assembly (FileNotFoundException), its fusion log is
                // added when present.
                var sb = new StringBuilder();
                foreach (var exSub in ex.LoaderExceptions)
                {
                    sb.AppendLine(exSub.Message);
                    if (exSub is FileNotFoundException)
                    {
                        var exFileNotFound = exSub as FileNotFoundException;
                        if (!string.IsNullOrEmpty(exFileNotFound.FusionLog))
                        {
                            sb.AppendLine("Fusion Log:");
                            sb.AppendLine(exFileNotFound.FusionLog);
                        }
                    }
                    sb.AppendLine();
                }
                var errorMessage = sb.ToString();
                if (splashScreen != null)
                {
                    splashScreen.close();
                }

                logger.Fatal("ReflectionTypeLoadException: " + errorMessage);
                Application.Current.Shutdown();
                // Kill ends the process at once after the shutdown request, so the constructor
                // never returns a partly built window.
                Process.GetCurrentProcess().Kill();
            }
            catch (Exception e)
            {
                // Any other start-up failure takes the same path without the loader details: close
                // the splash screen, log, shut down, kill.
                if (splashScreen != null)
                {
                    splashScreen.close();
                }

                logger.Fatal(e, e.Message);
                Application.Current.Shutdown();                
                Process.GetCurrentProcess().Kill();
            }
        }
        #endregion
        /// <summary>
        /// Shows or hides the loading overlay with the localized "PleaseWait" text; the busy-task
        /// events and the agenda handlers below call this.
        /// </summary>
        void ShowBusy(bool isBusy)
        {
            LoadingText = LocalTextHelper.GetLocText("PleaseWait");
            IsLoading = isBusy;
        }

        /// <summary>
        /// Same as the other overload but with caller-supplied text, as used for the edit-mode
        /// notice in ProcessSynopticMode.
        /// </summary>
        void ShowBusy(bool isBusy, string content)
        {
            LoadingText = content;
            IsLoading = isBusy;
        }
        /// <summary>
        /// Mirrors the view model's delegate-unit sync state into IsSyncWithDelegate, which
        /// Document_DocumentDeleted reads when the last document is gone.
        /// </summary>
        void Document_DelegateUnitSynchronizationEvent(bool value)
        {
            IsSyncWithDelegate = value;
        }

        /// <summary>
        /// Runs after a document is deleted. Only when no documents remain does it stop signage and
        /// delegate-unit syncing, so no screen keeps showing a document that no longer exists.
        /// </summary>
        private void Document_DocumentDeleted(object sender, EventArgs e)
        {
            if (ViewModel.Document.AllDocuments.Any() == false)
            {
                if (IsSyncWithSignage)
                {
                    ViewModel.Document.UnSyncDocumentWithSignage();
                }

                if (IsSyncWithDelegate)
                {
                    ViewModel.Document.SetDelegateUnitSynchronization(false);

                    // Leaves document full screen and executes the screen command with true, which
                    // pushes the changed screen option.
                    ViewModel.ScreenControl.ScreenOption.IsDocumentFullScreen = false;
                    ViewModel.ScreenControl.SetScreenCmd.Execute(true);
                }
            }
        }

        /// <summary>
        /// Copies label display settings into the opened meeting, and does nothing when no meeting
        /// is open. Defaults differ when a setting is missing: labels and seat IDs become false,
        /// while delegate and group names become true.
        /// </summary>
        void SetDefaultSetting()
        {
            var showLabel = SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).GetSetting("ShowLabel");
            var showSeatId = SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).GetSetting("ShowSeatId");
            var showDelegateNames = SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).GetSetting("ShowDelegateNames");
            var showGroupNames = SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).GetSetting("ShowGroupNames");
            if (ViewModel.MeetingData.OpenedMeeting != null)
            {
                // bool.Parse throws a FormatException for stored text other than "true" or "false"
                // (case-insensitive).
                ViewModel.MeetingData.ShowLabel = showLabel != null && bool.Parse(showLabel);
                ViewModel.MeetingData.ShowSeatId = showSeatId != null && bool.Parse(showSeatId);
                ViewModel.MeetingData.ShowDelegateNames = (showDelegateNames == null) || bool.Parse(showDelegateNames);
                ViewModel.MeetingData.ShowGroupNames = (showGroupNames == null) || bool.Parse(showGroupNames);
            }
        }

        /// <summary>
        /// Asks the view model which clients are in edit mode. If one is, selects the delegate tab
        /// and keeps the busy overlay up with the edit-mode message until something calls
        /// ShowBusy(false).
        /// </summary>
        void ProcessSynopticMode()
        {
            this.ViewModel.MeetingData.GetClientsInEditMode();
            if (this.ViewModel.MeetingData.IsClientInEditMode)
            {
                tiDelegate.IsSelected = true;
                this.ShowBusy(true, LocalTextHelper.GetLocText("OperatorInEditMode"));
            }
        }

        /// <summary>
        /// Raised from a service callback after the badge was introduced. BeginInvoke queues the
        /// close on the UI thread without blocking the caller, and the null check covers the case
        /// where no badge window is open.
        /// </summary>
        private void Voting_IntroduceBadgeOk()
        {
            logger.Info("=====>IntroduceBadgeFinishedEvent from service callback");
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (IntroduceBadgeWindow != null)
                {
                    IntroduceBadgeWindow.Close();
                }
            }));
        }

        /// <summary>
        /// Service reply after an agenda item was moved up. Work is queued to the UI thread because
        /// it updates controls. The item is looked up by id in the current agenda, and an id that
        /// no longer exists is logged and ignored.
        /// </summary>
        private void MeetingData_AgendaItemMoveUpReturn(int agendaId)
        {
            this.Dispatcher.BeginInvoke(new Action(delegate
            {
                var agendaItem = ViewModel.MeetingData.GetAllAgendaItems().FirstOrDefault(y => y.Id == agendaId);
                if (agendaItem == null)
                {
                    logger.Warn("agenda item move up, agenda item is null, id = " + agendaId);
                    return;
                }
                // The statistics viewer and the agenda control are both moved so they keep the
                // same order. The selection is then cleared and set again so the moved item stays
                // selected.
                StatisticsViewerControl.MoveAgendaItemUp(agendaItem);
                AgendaControl.MoveAgendaItemUp(agendaItem);
                AgendaControl.ClearAgendaSelection();
                AgendaControl.SelectAgendaItem(agendaItem.Id);

                Thread.Sleep(500);
                ShowBusy(false);
            }));
        }

        /// <summary>
        /// Mirror of MeetingData_AgendaItemMoveUpReturn for a move down: same lookup by id, same
        /// update of both views and the same reselection.
        /// </summary>
        private void MeetingData_AgendaItemMoveDownReturn(int agendaId)
        {
            this.Dispatcher.BeginInvoke(new Action(delegate
            {
                var agendaItem = ViewModel.MeetingData.GetAllAgendaItems().FirstOrDefault(y => y.Id == agendaId);
                if (agendaItem == null)
                {
                    logger.Warn("agenda item move down, agenda item is null, id = " + agendaId);
                    return;
                }
                StatisticsViewerControl.MoveAgendaItemDown(agendaItem);
                AgendaControl.MoveAgendaItemDown(agendaItem);
                AgendaControl.ClearAgendaSelection();
                AgendaControl.SelectAgendaItem(agendaItem.Id);

                Thread.Sleep(500);
                ShowBusy(false);
            }));
        }

        /// <summary>
        /// Service reply after an agenda item was raised one level. The view model restructures the
        /// tree, the control drops its expand entry for that id, the item is reselected, and its
        /// parent is expanded through ExpandParentItem.
        /// </summary>
        private void MeetingData_AgendaItemLevelUpReturn(int id)
        {
            this.Dispatcher.BeginInvoke(new Action(delegate
            {
                var agendaItem = ViewModel.MeetingData.GetAllAgendaItems().FirstOrDefault(y => y.Id == id);
                if (agendaItem == null)
                {
                    logger.Warn("agenda item level up, agenda item is null, id = " + id);
                    return;
                }

                ViewModel.MeetingData.LevelUpAgendaItem(agendaItem);
                AgendaControl.RemoveExpandItem(agendaItem.Id);
                AgendaControl.ClearAgendaSelection();
                AgendaControl.SelectAgendaItem(agendaItem.Id);
                ViewModel.MeetingData.ExpandParentItem(agendaItem);

                Thread.Sleep(500);
                ShowBusy(false);
            }));
        }

        /// <summary>
        /// Mirror of MeetingData_AgendaItemLevelUpReturn for lowering an item one level:
        /// restructure, drop the expand entry, reselect and expand the parent.
        /// </summary>
        private void MeetingData_AgendaItemLevelDownReturn(int id)
        {
            this.Dispatcher.BeginInvoke(new Action(delegate
            {
                var agendaItem = ViewModel.MeetingData.GetAllAgendaItems().FirstOrDefault(y => y.Id == id);
                if (agendaItem == null)
                {
                    logger.Warn("agenda item level down, agenda item is null, id = " + id);
                    return;
                }

                ViewModel.MeetingData.LevelDownAgendaItem(agendaItem);
                AgendaControl.RemoveExpandItem(agendaItem.Id);
                AgendaControl.ClearAgendaSelection();
                AgendaControl.SelectAgendaItem(agendaItem.Id);
                ViewModel.MeetingData.ExpandParentItem(agendaItem);
                

                Thread.Sleep(500);
                ShowBusy(false);
            }));
        }

        /// <summary>
        /// Runs on agenda selection change. Without an opened meeting it only logs a warning. For a
        /// meeting in state "Ended" whose voting is stopped, the shown voting result is cleared.
        /// </summary>
        private void AgendaControl_SelectedItemChanged()
        {
            if (ViewModel.MeetingData.OpenedMeeting == null)
            {
                logger.Warn("=======>ViewModel.MeetingData.OpenedMeeting is null");
                return;
            }
            //clear voting result while meeting is ended
            if (ViewModel.MeetingData.OpenedMeeting.State == "Ended" && ViewModel.Voting.VotingStatus == VotingStatus.VotingStopped)
                ViewModel.Voting.ClearVotingResult();
        }

        /// <summary>
        /// Reads four list heights from settings: reply, speaker, request and group. Each value
        /// goes through GridLengthConverter, so "2*" becomes two star units, "150" becomes 150
        /// pixels and "Auto" becomes auto size. A missing setting, a null result or any conversion
        /// exception falls back to one star (1*).
        /// </summary>
        private void GetSpeakRequestGroupListHeight()
        {
            try
            {
                logger.Info("======>GetSpeakRequestGroupListHeight");
                if (SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).GetSetting("ReplyListHeight") != null)
                {
                    GridLengthConverter converter = new GridLengthConverter();
                    object gridLength = converter.ConvertFromString(SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).GetSetting("ReplyListHeight"));
                    if (gridLength != null)
                    {
                        this.ReplyListHeight = (GridLength)gridLength;
                    }
                    else
                    {
                        this.ReplyListHeight = new GridLength(1, GridUnitType.Star);
                    }
                }
                else
                {
                    this.ReplyListHeight = new GridLength(1, GridUnitType.Star);
                }
            }
            catch
            {
                // Any exception while reading or converting the reply list height falls back to
                // one star.
                this.ReplyListHeight = new GridLength(1, GridUnitType.Star);
            }

            // Each height has its own try block, so one bad setting doesn't reset the others.
            try
            {
                if (SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).GetSetting("SpeakerlistHeight") != null)
                {
                    GridLengthConverter converter = new GridLengthConverter();
                    object gridLength = converter.ConvertFromString(SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).GetSetting("SpeakerlistHeight"));
                    if (gridLength != null)
                    {
                        this.SpeakerlistHeight = (GridLength)gridLength;
                    }
                    else
                    {
                        this.SpeakerlistHeight = new GridLength(1, GridUnitType.Star);
                    }
                }

                else
                {
                    this.SpeakerlistHeight = new GridLength(1, GridUnitType.Star);
                }
            }
            catch
            {
                this.SpeakerlistHeight = new GridLength(1, GridUnitType.Star);
            }


            // Same read-convert-fallback steps for the request list height.
            try
            {
                if (SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).GetSetting("RequestListHeight") != null)
                {
                    GridLengthConverter converter = new GridLengthConverter();
                    object gridLength = converter.ConvertFromString(SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).GetSetting("RequestListHeight"));
                    if (gridLength != null)
                    {
                        this.RequestListHeight = (GridLength)gridLength;
                    }
                    else
                    {
                        this.RequestListHeight = new GridLength(1, GridUnitType.Star);
                    }
                }

                else
                {
                    this.RequestListHeight = new GridLength(1, GridUnitType.Star);
                }
            }
            catch
            {
                this.RequestListHeight = new GridLength(1, GridUnitType.Star);
            }


            // Same read-convert-fallback steps for the group list height, the last of the four.
            try
            {
                if (SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).GetSetting("GroupListHeight") != null)
                {
                    GridLengthConverter converter = new GridLengthConverter();
                    object gridLength = converter.ConvertFromString(SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).GetSetting("GroupListHeight"));
                    if (gridLength != null)
                    {
                        this.GroupListHeight = (GridLength)gridLength;
                    }
                    else
                    {
                        this.GroupListHeight = new GridLength(1, GridUnitType.Star);
                    }
                }

                else
                {
                    this.GroupListHeight = new GridLength(1, GridUnitType.Star);
                }
            }
            catch
            {
                this.GroupListHeight = new GridLength(1, GridUnitType.Star);
            }
        }
    }
}
