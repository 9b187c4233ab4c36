/*
 * Hosts the main window of a meeting management client. The constructor shows a splash screen,
 * applies the saved culture and wires view model events. It then repeats a login dialog until the
 * user goes offline, logs in to a server, or gets a login result that shuts the application down.
 * Each successful branch calls InitializeComponent before it touches named controls, then attaches
 * the agenda handlers and sets the meeting date range and speaker list limits. Afterwards a
 * background task copies the PDFJS folder and starts a local HTTP server, and the window
 * subscribes to the event aggregator for the events it handles. Culture changes are saved to the
 * settings and then applied to the thread and the ribbon through the dispatcher.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.Composition.Hosting;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using SolnoRia.ClientControls;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Event.AdvancedTimer;
using SolnoRia.ClientFramework.Event.Document;
using SolnoRia.ClientFramework.Event.Health;
using SolnoRia.ClientFramework.Event.Meeting;
using SolnoRia.ClientFramework.Event.PreMeeting;
using SolnoRia.ClientFramework.Services;
using SolnoRia.ClientFramework.Service;
using SolnoRia.ClientFramework.Services.EventPublisher;
using SolnoRia.ClientFramework.ViewModel;
using NLog;
using MiniHttpd.Aspx;
using CoCoS.Pluginsystem;
using ClientPluginShared;
using Caliburn.Micro;
using Fluent;
using static CoCoS.Pluginsystem.PluginManager;
using System.Web;
using System.ComponentModel.Design;
using WPFLocalizeExtension.Extensions;

namespace SolnoRia.App.MeetingTool
{
    public partial class MainWindow : RibbonWindow, INotifyPropertyChanged, IHandle<SeatPriorityChanged>, IHandle<DocumentConverting>,
        IHandle<DocumentConverted>, IHandle<DocumentReplaced>, IHandle<AdvancedSpeechTimerTemplateUpdated>,
        IHandle<DelegatesRemovedFromGroup>, IHandle<CoconServiceConnectionChanged>, IHandle<MeetingStateChanged>
    {
        /// <summary>
        /// Settings store for the meeting manager configuration. SetDefaultSetting reads the
        /// display flags from it.
        /// </summary>
        private readonly SettingsHelper _settingsHelper = SettingsHelper.GetInstance(SettingsHelper.CONFIGMEETINGMANAGER);
        private readonly Logger _logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Marked volatile, so a write from one thread is seen by reads on other threads without a
        /// lock.
        /// </summary>
        private volatile bool _closeSilently;
        private DelegateManagementWindow _delegateManagement;
        private OfflineDelegateManagementWindow _offlineDelegateManagement;
        private CompositionContainer _container;
        /// <summary>
        /// GetAdvancedSpeechTimerTemplates replaces this field with a new collection instead of
        /// filling it, so anything holding the first instance never sees the loaded templates.
        /// </summary>
        private ObservableCollection<AdvancedSpeechTimerTemplate> _advancedSpeechTimerTemplates = new ObservableCollection<AdvancedSpeechTimerTemplate>();

        private bool _databaseWasDisconnected;
        private bool _ignoreAgendaItemTypeEvent;
        private AspxWebServer _httpServer;
        private SolnoRia.ClientFramework.Service.Language _tempLanguage;
        private bool _IsLoading;
        private bool _IsClosing;
        private bool _IsConnectedToServer;
        private DateTime _MeetingSelectionFromDate;
        private DateTime _MeetingSelectionUntilDate;
        private bool _IsBusy;
        private bool _IsDocumentConverting;
        private string _DocumentConvertingStatus;
        private bool _RequestFieldEnabled;
        private bool _AllowDelegatesToRequestEnabled;
        private bool _AllowDelegatesToCancelRequestEnabled;
        private bool _DelegateOverridesAnotherEnabled;
        private bool _AllowDelegateToSwitchOffMicEnabled;
        private bool _IsLanguageDetailShow;
        private ObservableCollection<Seat> _OfflineSeatCollection;
        private Orientation _OfflineSeatSynopticOrientation;
        private ObservableCollection<IClientApplicationPlugin> _ClientApplications;
        private bool _IsAgendaCollapsbarShowDocumentsList;
        private RelayCommand _OnlineAllocateAllCmd;
        private RelayCommand _ClearSelectedRoomNodeCmd;
        private RelayCommand _OfflineAllocateAllCmd;
        private RelayCommand _OfflineClearSelectedCmd;
        private bool _ignoreMeetinggroupSpeechtimeChanges;
        private bool _ignoreMeetinguserSpeechtimeChanges;
        private ConferenceService _TempService;
        private Document _tempDocument;
        private RelayCommand _OfflineSeatRemoveAllCmd;

        public SplashScreen splashScreen { get; set; }

        /// <summary>
        /// Created lazily on first access. The first use of ViewModel in the constructor creates
        /// the core and subscribes the culture handler, and this happens before the constructor
        /// calls SwitchCulture.
        /// </summary>
        private ClientCore _clientCore;
        public ClientCore ClientCore
        {
            get
            {
                if (_clientCore == null)
                {
                    _clientCore = new ClientCore(this);
                    _clientCore.ViewModel.CultureChanged += ViewModel_CultureChanged;
                }
                return _clientCore;
            }
        }

        /// <summary>
        /// Shortcut to the view model owned by ClientCore. Reading it can create the core as a side
        /// effect.
        /// </summary>
        public ClientViewModel ViewModel
        {
            get
            {
                return ClientCore.ViewModel;
            }
        }

        /// <summary>
        /// The order matters: splash screen, culture, view model handlers, login loop, then the
        /// steps that need named controls, the HTTP server task and finally the event aggregator
        /// subscription.
        /// </summary>
        public MainWindow()
        {
            try
            {
                _logger.Info("-----Starting Meeting Manager-----");

                //Load the plugin manager on a separate thread
                Task.Factory.StartNew(() =>
                {
                    return PluginManager.GetInstance(this);
                });

                splashScreen = new SplashScreen(true) { Version = "v 6.9" };
                // Called from the UI thread, so Dispatcher.Invoke runs the Show call at once,
                // before the constructor goes on.
                Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, (Action)(() =>
                {
                    splashScreen.Show();
                }));

                //Assigning a closing eventhandler
                Closing += MainWindow_Closing;

                //Changing the culture
                var culture = SettingsHelper.GetInstance(SettingsHelper.CONFIGMEETINGMANAGER).GetSetting("CurrentCulture") ?? "en-GB";
                ViewModel.SwitchCulture(culture);

                //setting the applicationmode
                ViewModel.AppMod = ApplicationMode.COCON_TOOLS;

                //assigning VM events to handler
                ViewModel.ConnectionLoginChanged += ViewModel_ConnectionLoginChanged;
                ViewModel.DatabaseConnectionChanged += ViewModel_DatabaseConnectionChanged;

                //Listen for changes in the voting
                ViewModel.Voting.PropertyChanged += VotingPropertyChanged;


                //adding the delegate for the messageboxes to the messagehandler-> causes all messages to be shown with a MessageBox
                ViewModel.InitMessageBox(ShowMessage);


                //Create a list for start times for meetings
                Task.Factory.StartNew(() =>
                    {
                        FromDayTimes = new ObservableCollection<string>();
                        var t = new TimeSpan(0, 0, 0);

                        for (var i = 0; i < 24 * 4; i++)
                        {

                            var time = DateTime.Parse("00:00:00") + t;
                            FromDayTimes.Add(time.ToShortTimeString());
                            t += new TimeSpan(0, 15, 0);
                        }
                    });

                // The splash screen is closed before the modal login dialog appears, so the two
                // never overlap.
                splashScreen?.close();
                bool loggedIn = false;
                // The loop goes round again only when the dialog returned false and the result set
                // no shutdown. That covers VALIDATION_FAILED and any result the switch does not
                // list.
                while (!loggedIn)
                {
                    var loginDlg = new SolnoRiaLoginDialog(ViewModel, "admin", "admin", SettingsHelper.CONFIGMEETINGMANAGER, Environment.MachineName, true);
                    if (loginDlg.loginControl != null)
                    {
                        loginDlg.loginControl.ShowAdvanced = true;
                    }
                    var result = loginDlg.ShowDialog();

                    // Offline mode is checked first, so any dialog result that has a value leads
                    // to offline mode when OfflineChosen is set, even if that value is false.
                    if ((result.HasValue) && (loginDlg.OfflineChosen))
                    {
                        loggedIn = true;
                        IsConnectedToServer = false;

                        OfflineSeatCollection = new ObservableCollection<Seat>();
                        OfflineSeatSynopticOrientation = Orientation.Vertical;
                        bool isVotingLicensed;
                        // The offline voting license comes from the local settings. A missing or
                        // unparsable value counts as not licensed.
                        if (bool.TryParse(SettingsHelper.GetInstance(SettingsHelper.CONFIGMEETINGMANAGER).GetSetting("isVotingLicensed"), out isVotingLicensed))
                        {
                            ViewModel.Voting.IsVotingLicensed = isVotingLicensed;
                        }
                        else
                        {
                            ViewModel.Voting.IsVotingLicensed = false;
                        }
                        // InitializeComponent has to run before PanelAgenda, VotingCollapse and
                        // AgendaControl are used below, because those named controls exist only
                        // after it.
                        InitializeComponent();
                        OfflineDelegateManager.GetInstance(ViewModel).RetreiveOfflineDelegates();
                        LoadHomescreenPlugins();
                        Show();
                        //Collapse the Agenda and votingpane on first load
                        PanelAgenda.IsExpanded = false;
                        VotingCollapse.IsExpanded = false;
                        AgendaControl.SelectionChanged += AgendaControl_SelectionChanged;
                        AgendaControl.SelecteFileInList += AgendaItemSelecteDocument;
                        AgendaControl.UnSelecteFileInList += UnAgendaItemSelecteDocument;

                        MeetingSelectionFromDate = DateTime.Today;
                        // Covers today up to three days from the current moment. Opened at 14:00
                        // on the 10th, the range runs from midnight on the 10th to 14:00 on the
                        // 13th.
                        MeetingSelectionUntilDate = DateTime.Now + new TimeSpan(3, 0, 0, 0);
                        // The collection is created empty just before SetMaxSpeakerList is called
                        // with 25. The online branch repeats this step.
                        MaxSpeakerListEntries = new ObservableCollection<int>();
                        SetMaxSpeakerList(25);
                    }
                    else if ((result.HasValue) && (result == true))
                    {
                        // Runs before the window is built. Without a discussion license it shows a
                        // warning and asks the application to shut down.
                        CheckLicense();
                        ViewModel.RoomData.GetSynopticFailed += GetSynopticFailed;


                        ViewModel.IsServerDiscoveryEnabled = false;
                        loggedIn = true;
                        IsConnectedToServer = true;
                        // The default document picture comes from the "DefaultDocument" resource.
                        // FindResource throws if that key cannot be found.
                        ViewModel.Document.NoLanguage.Picture =
                            (BitmapSource)FindResource("DefaultDocument");
                        InitializeComponent();
                        LoadHomescreenPlugins();

                        // A missing synoptic only produces an error message. Login still completes
                        // and the window carries on loading.
                        if (!ViewModel.RoomData.IsSynopticPresent())
                        {
                            CoCosMessageBox.Show(LocalTextHelper.GetLocText("NoSynopticCantSaveMeeting"), "", MessageButtonOption.Ok, MessageType.Error, Title);
                        }

                        //Collapse the Agenda on first load
                        PanelAgenda.IsExpanded = false;

                        // Only the online path watches MeetingData, so the temp document and PDF
                        // viewer rebinding react to opened meetings only when connected.
                        ViewModel.MeetingData.PropertyChanged += MeetingData_PropertyChanged;


                        AgendaControl.SelectionChanged += AgendaControl_SelectionChanged;
                        AgendaControl.SelecteFileInList += AgendaItemSelecteDocument;
                        AgendaControl.UnSelecteFileInList += UnAgendaItemSelecteDocument;


                        MeetingSelectionFromDate = DateTime.Today;
                        MeetingSelectionUntilDate = DateTime.Now + new TimeSpan(3, 0, 0, 0);
                        MaxSpeakerListEntries = new ObservableCollection<int>();
                        SetMaxSpeakerList(25);
                        // Client data is loaded last, after the meeting and agenda handlers are
                        // attached, so changes it causes reach those handlers.
                        ViewModel.InitializeClientData();
                    }
                    else if ((result.HasValue) && (result == false))
                    {
                        IsConnectedToServer = false;
                        var LoginResult = loginDlg.getLastResult();
                        _logger.Info("Login failed: " + LoginResult.ToString());
                        string detailText = "";
                        string titleText = "";
                        var shutDown = false;
                        // Outcomes: OK and AUTH_FAILED shut down with no message.
                        // VALIDATION_FAILED shows a message and reopens the dialog. NOT_ALLOWED
                        // and WRONG_VERSION show a message and then shut down. Any other value
                        // shows nothing and reopens the dialog.
                        switch (LoginResult)
                        {
                            // OK and AUTH_FAILED shut down without a message, because titleText stays
                            // empty for them.
                            case ClientCoreResult.Result.OK:
                            case ClientCoreResult.Result.AUTH_FAILED:
                                {
                                    shutDown = loggedIn = true;
                                }
                                break;
                            case ClientCoreResult.Result.VALIDATION_FAILED:
                                {
                                    new LocTextExtension("Localization:Clients:ValidationFailed").ResolveLocalizedValue(out titleText);
                                    new LocTextExtension("Localization:Clients:ValidationFailedDetail").ResolveLocalizedValue(out detailText);
                                    loggedIn = false;
                                }
                                break;
                            case ClientCoreResult.Result.NOT_ALLOWED:
                                {
                                    new LocTextExtension("Localization:Clients:NotAllowed").ResolveLocalizedValue(out titleText);
                                    new LocTextExtension("Localization:Clients:NotAllowedDetail").ResolveLocalizedValue(out detailText);
                                    loggedIn = true;
                                    shutDown = loggedIn = true;
                                }
                                break;
                            case ClientCoreResult.Result.WRONG_VERSION:
                                {
                                    new LocTextExtension("Localization:Clients:WrongVersion").ResolveLocalizedValue(out titleText);
                                    new LocTextExtension("Localization:Clients:WrongVersionDetail").ResolveLocalizedValue(out detailText);
                                    loggedIn = true;
                                    shutDown = loggedIn = true;
                                }
                                break;

                        }

                        // A message is shown only when a title was resolved. That happens only in
                        // the cases that fill titleText.
                        if (!titleText.Equals(""))
                        {
                            CoCosMessageBox.Show(detailText, titleText, MessageButtonOption.Ok, MessageType.Information, Title);
                        }
                        if (shutDown)
                        {
                            _logger.Info("Login failed, shutting down.");
                            // Returning right after ForceShutdown skips the rest of the
                            // constructor, including the HTTP server and the aggregator
                            // subscription.
                            ForceShutdown();
                            return;
                        }
                        continue;
                    }
                    else
                    {
                        // Reached when the dialog returns no value, so it gives no DialogResult.
                        // The unexpected error message is shown and the application shuts down.
                        IsConnectedToServer = false;
                        CoCosMessageBox.Show(LocalTextHelper.GetLocText("UnexpectedErrorDetail"), LocalTextHelper.GetLocText("UnexpectedError"), MessageButtonOption.Ok, MessageType.Information, Title);
                        _logger.Info("Login failed, shutting down.");
                        ForceShutdown();
                        return;
                    }
                }

                // The delegates' speech time list is a data grid: picking a delegate loads its speech time settings.
                DelegateSpeechtimeViewer.SelectionChanged += (s, e) => DelegateSpeechtimeViewer_SelectionChanged();

                //Set the isPrint value to false if not set
                if (ViewModel.MeetingData != null)
                {
                    if (ViewModel.MeetingData.OpenedMeeting != null)
                    {
                        if (ViewModel.MeetingData.OpenedMeeting.IsPrint == null)
                        {
                            ViewModel.MeetingData.OpenedMeeting.IsPrint = false;

                        }

                    }
                ViewModel.MeetingData.AssginDelegateByDrag += OnChangeAssociationsBtnState;
                }
                //Copy the pdfjs folder and start the local http server

                Task.Factory.StartNew(() =>
                {
                    CoCoSFileHelper.CopyFolder(Environment.CurrentDirectory + "\\PDFJS", CoCoSFileHelper.PdfFilePath + "\\PDFJS");
                    
                    // Binding a UdpClient to port 0 lets the operating system choose a free UDP
                    // port. That number is then only the first port tried by the TCP HTTP server,
                    // and StartServer moves upward if it is taken.
                    UdpClient localUdpPort = new UdpClient(0);
                    int port = ((System.Net.IPEndPoint)localUdpPort.Client.LocalEndPoint).Port;
                    StartServer(port);
                    // The viewer is bound only after StartServer returns, so the local server is
                    // already listening.
                    BindPdfViewer("");
                });
                // Templates are fetched synchronously on the UI thread before the window
                // subscribes to events. AdvancedSpeechTimerTemplateUpdated events therefore arrive
                // only after the first list is loaded.
                GetAdvancedSpeechTimerTemplates();
                // Subscribing last means none of the IHandle handlers runs against a half-built
                // window.
                EventAggregatorUtility.GetInstance().Subscribe(this);
            }
            catch (Exception ex)
            {
                // Any exception during construction closes the splash screen, logs the error as
                // fatal and kills the process at once, so no Closing handler or normal shutdown
                // runs.
                splashScreen?.close();
                _logger.Fatal(ex, ex.Message);
                Process.GetCurrentProcess().Kill();
            }
        }

        /// <summary>
        /// Saves the new culture first, so it is restored on the next start. Thread, UI and ribbon
        /// cultures are then switched later at Background priority on the dispatcher.
        /// </summary>
        private void ViewModel_CultureChanged(string culture)
        {
            SettingsHelper.GetInstance(SettingsHelper.CONFIGMEETINGMANAGER).ChangeSetting("CurrentCulture", culture);
            CultureInfo.CurrentCulture.DateTimeFormat.GetAllDateTimePatterns();
            ChangeCurrentLanguageStringsExplicitly();
            Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    var dateTimeFormat = CultureInfo.CurrentCulture.DateTimeFormat;
                    dateTimeFormat.GetAllDateTimePatterns();
                    // The DateTimeFormat is copied from whatever CultureInfo.CurrentCulture is
                    // when the callback runs, and it is attached to each new CultureInfo created
                    // for the target culture name.
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture) { DateTimeFormat = dateTimeFormat };
                    Thread.CurrentThread.CurrentCulture = new CultureInfo(culture) { DateTimeFormat = dateTimeFormat };
                    Fluent.Ribbon.Localization.Culture = new CultureInfo(culture) { DateTimeFormat = dateTimeFormat };
                    // The ribbon template is applied again once the ribbon culture is set. It is
                    // skipped while the ribbon is null. Any exception here is logged and not
                    // rethrown.
                    if (zalrorenRibbon != null)
                    {
                        zalrorenRibbon.OnApplyTemplate();
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, ex.Message);
                }
            }), System.Windows.Threading.DispatcherPriority.Background);
        }

        //loading the advancedtimertemplates
        private void GetAdvancedSpeechTimerTemplates() => _advancedSpeechTimerTemplates = new ObservableCollection<AdvancedSpeechTimerTemplate>(ViewModel.AdvancedSpeechTimer.GetTemplatesSync());

        /// <summary>
        /// Label and seat id default to hidden when their setting is missing, while delegate and
        /// group names default to shown. A value that is not "true" or "false" makes bool.Parse
        /// throw.
        /// </summary>
        private void SetDefaultSetting()
        {
            var showLabel = _settingsHelper.GetSetting("ShowLabel");
            var showSeatId = _settingsHelper.GetSetting("ShowSeatId");
            var showDelegateNames = _settingsHelper.GetSetting("ShowDelegateNames");
            var showGroupNames = _settingsHelper.GetSetting("ShowGroupNames");

            ViewModel.MeetingData.ShowLabel = (showLabel != null) && (bool.Parse(showLabel));
            ViewModel.MeetingData.ShowSeatId = (showSeatId != null) && (bool.Parse(showSeatId));
            ViewModel.MeetingData.ShowDelegateNames = (showDelegateNames == null) || (bool.Parse(showDelegateNames));
            ViewModel.MeetingData.ShowGroupNames = (showGroupNames == null) || (bool.Parse(showGroupNames));
        }



        /// <summary>
        /// The check depends on IsDiscussionLicensed already being known when it runs, which in the
        /// constructor means right after a successful login.
        /// </summary>
        private void CheckLicense()
        {
            if (!ViewModel.IsDiscussionLicensed)
            {
                LocalTextHelper.AlertWarning("NotAllowedDetail", "NotAllowed");

                if (Application.Current != null)
                {
                    ViewModel.ShutDown();
                    Application.Current.Shutdown();
                }
            }
        }

        /// <summary>
        /// Starts the httpserver on a given port. If the port is already used , the port + 1 is used
        /// </summary>
        /// <param name="port">the port the server will be bound at</param>
        private void StartServer(int port)
        {
            try
            {
                // Listens on the loopback address only and serves files from PdfFilePath, the
                // folder the PDFJS viewer was copied into.
                _httpServer = new AspxWebServer
                {
                    HostName = "127.0.0.1",
                    Port = port,
                    Root = new AspxAppDirectory(CoCoSFileHelper.PdfFilePath)
                };
                _httpServer.Start();
            }
            catch (Exception)
            {
                // Any start failure is treated as a busy port, and the method calls itself with
                // the next number. If 50000 fails it tries 50001, then 50002, until Start
                // succeeds.
                _logger.Info("the port" + port + "is Used");
                port = port + 1;
                StartServer(port);
            }
        }

        /// <summary>
        /// Reacts only when OpenedMeeting changes to a non-null meeting. It creates a fresh temp
        /// document and, once the PdfViewer control exists, queues a rebind on the dispatcher.
        /// </summary>
        private void MeetingData_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "OpenedMeeting")
            {
                if (ViewModel.MeetingData.OpenedMeeting != null)
                {
                    TempDocument = CreateNewTempDocument();
                    if (PdfViewer != null)
                    {
                        Dispatcher.BeginInvoke(new Action(() =>
                        {
                            BindPdfViewer("");
                        }));
                    }
                }
            }
        }

        /// <summary>
        /// Cast&lt;Document&gt; throws if the collection ever adds an item of another type.
        /// </summary>
        private void AllDocuments_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) //Gets called when a new Document gets added to the viewmodel, ensures proper translation
        {
            if (e.NewItems == null || e.NewItems.Count == 0) //nothin added?
                return;
            foreach (var doc in e.NewItems.Cast<Document>())
            {
                ViewModel.Document.RespecifyLanguageForDocument(doc); //recalculates the translation of a document -> it's rechecked if the doc fom current meeting, else the last doc version from the db is used.
            }
        }

        /// <summary>
        /// The setter returns early on an unchanged value, so bindings get PropertyChanged only on
        /// a real change.
        /// </summary>
        public bool ClearAssociateEnable
        {
            get { return _clearAssociateEnable; }
            set
            {
                if (_clearAssociateEnable == value)
                    return;

                _clearAssociateEnable = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Same guard as ClearAssociateEnable, so setting the same value twice does not notify
        /// twice.
        /// </summary>
        public bool AssociateDelegatesEnable
        {
            get { return _associateDelegatesEnable; }
            set
            {
                if (_associateDelegatesEnable == value)
                    return;

                _associateDelegatesEnable = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Backing fields for the two enable flags above. Both start as false.
        /// </summary>
        private bool _associateDelegatesEnable;
        private bool _clearAssociateEnable;
    }
}
