using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Discovery;
using System.Threading;
using System.Windows.Threading;
using AutoMapper;
using CoConServiceApiClient.Api;
using CoConServiceApiClient.Client;
using ServerShared.MicStateSharedNs;
using SolnoRia.ClientFramework.EventPublisher;
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.Mapping;
using SolnoRia.ClientFramework.ViewModel;

namespace SolnoRia.ClientFramework
{
    using SolnoRia.ClientFramework.Service;
    /// <summary>
    /// The client's hub: it holds the view models the screens bind to, connects and logs in to the legacy server
    /// (ServiceHelper: discovery, the duplex event publisher on :8889, the channel factories of the legacy server and
    /// the room service's modules), opens the room service's event publisher (ErsServiceHelper) and its REST client,
    /// and keeps the connection states, faults and settings the server pushes.
    /// </summary>
    public class ClientViewModel : ViewModelBase
    {
        public delegate void ConnectionLoginChangedHandler(bool connected);
        public delegate void SystemConnectionChangedHandler(bool connected);
        public delegate void DatabaseConnectionChangedHandler();
        public delegate void CultureChangedHandler(string culture);
        public delegate void FontSizeChangedHandler();

        public event ConnectionLoginChangedHandler ConnectionLoginChanged;
        public event SystemConnectionChangedHandler SystemConnectionChanged;
        public event DatabaseConnectionChangedHandler DatabaseConnectionChanged;
        public event CultureChangedHandler CultureChanged;
        public event FontSizeChangedHandler FontSizeChanged;
        public event Action AgendaItemsChanged;

        private readonly ServiceHelper _serviceHelper;
        private ErsServiceHelper _ersServiceHelper;
        private ApplicationMode _appMod;
        private bool _isSystemConnected;
        private bool _isDatabaseConnected;
        private bool _isErsConnection;
        private bool _loginSucceed;
        private EndpointDiscoveryMetadata _selectedServer;

        private static readonly object MapperLock = new object();
        private static bool _mapperInitialized;

        public ClientViewModel(Dispatcher dispatcher) : base(dispatcher)
        {
            InitializeMapper();
            MeetingData = new MeetingDataVm(dispatcher, this);
            RoomData = new RoomDataVm(dispatcher, this);
            Voting = new VotingVm(dispatcher, this);
            Microphone = new MicrophoneVm(dispatcher, this);
            AdvancedSpeechTimer = new AdvancedSpeechTimerVm(dispatcher, this);
            Delegate = new DelegateVm(dispatcher, this);
            CoConService = new ServiceVM(dispatcher, this);
            Badge = new BadgeVm(dispatcher, this);
            Translate = new TranslateVm(dispatcher, this);
            Message = new MessageVm(dispatcher, this);
            Authority = new AuthorityVm(dispatcher, this);
            Document = new DocumentVm(dispatcher, this);
            ScreenControl = new ScreenControlVm(dispatcher);
            ExportStatistic = new ExportStatisticVM(dispatcher);
            StatisticsVm = new StatisticsVm(dispatcher, this);
            BusyTaskHandler = new BusyTaskHandler();
            Faults = new ObservableCollection<Fault>();
            _serviceHelper = new ServiceHelper(this);
            _serviceHelper.ServiceConnectionStateChanged += state =>
            {
                if (LoginSucceed) ConnectionLoginChanged?.Invoke(state);
            };
        }

        /// <summary>
        /// The push events' data contracts become the service reference's through these profiles (Translate), in the
        /// one static mapper of the client, set up by the first hub.
        /// </summary>
        private static void InitializeMapper()
        {
            lock (MapperLock)
            {
                if (_mapperInitialized) return;
                Mapper.Initialize(cfg =>
                {
                    cfg.AddProfile<MeetingMappingProfile>();
                    cfg.AddProfile<PreMeetingMappingProfile>();
                    cfg.AddProfile<DiscussionMappingProfile>();
                    cfg.AddProfile<RoomConfigurationMappingProfile>();
                });
                _mapperInitialized = true;
            }
        }

        #region view models

        public MeetingDataVm MeetingData { get; }
        public RoomDataVm RoomData { get; }
        public VotingVm Voting { get; }
        public MicrophoneVm Microphone { get; }
        public AdvancedSpeechTimerVm AdvancedSpeechTimer { get; }
        public DelegateVm Delegate { get; }
        public ServiceVM CoConService { get; }
        public BadgeVm Badge { get; }
        public TranslateVm Translate { get; }
        public MessageVm Message { get; }
        public AuthorityVm Authority { get; }
        public DocumentVm Document { get; }
        public ScreenControlVm ScreenControl { get; }
        public ExportStatisticVM ExportStatistic { get; }
        public StatisticsVm StatisticsVm { get; }
        public BusyTaskHandler BusyTaskHandler { get; }

        /// <summary>The room service's REST routes, at port 9000 of the server logged in to.</summary>
        public IAuthoritiesApi AuthoritiesApi { get; private set; }
        public IMeetingsApi MeetingsApi { get; private set; }

        #endregion

        #region state

        public ApplicationMode AppMod
        {
            get { return _appMod; }
            set
            {
                _appMod = value;
                RaisePropertyChanged(nameof(AppMod));
            }
        }

        public string GetApplicationName() => ClientApplicationShares.GetApplicationName(AppMod);

        /// <summary>The id this client logged in and subscribed with.</summary>
        public string ClientId => _serviceHelper.ClientId;

        public bool IsServiceConnected => _serviceHelper.ServiceConnectionState;

        public bool LoginSucceed
        {
            get { return _loginSucceed; }
            private set
            {
                _loginSucceed = value;
                RaisePropertyChanged(nameof(LoginSucceed));
            }
        }

        /// <summary>Whether the server reaches the conference system.</summary>
        public bool IsSystemConnected
        {
            get { return _isSystemConnected; }
            set
            {
                _isSystemConnected = value;
                RaisePropertyChanged(nameof(IsSystemConnected));
            }
        }

        public bool IsDatabaseConnected
        {
            get { return _isDatabaseConnected; }
            set
            {
                if (_isDatabaseConnected == value) return;
                _isDatabaseConnected = value;
                RaisePropertyChanged(nameof(IsDatabaseConnected));
                DatabaseConnectionChanged?.Invoke();
            }
        }

        /// <summary>Whether the server reaches the room service's connection to the central unit (ERS).</summary>
        public bool IsErsConnection
        {
            get { return _isErsConnection; }
            set
            {
                _isErsConnection = value;
                RaisePropertyChanged(nameof(IsErsConnection));
            }
        }

        /// <summary>The room service's state as the server last reported it (a service status such as Running).</summary>
        public string RoomServiceState { get; private set; }

        public bool IsAdvancedTimerLicensed { get; private set; }
        public bool IsDiscussionLicensed { get; private set; }
        public bool IsOperatorCustomizationLicensed { get; private set; }

        /// <summary>The video configurations the operator chooses from.</summary>
        public ErsViewModel.VideoVmAdaptor VideoAdaptor { get; set; }

        public bool IsVotingMgmtShow { get; set; } = true;
        public bool IsServiceMgmtShow { get; set; } = true;
        public bool IsRequestMgmtShow { get; set; } = true;
        public bool IsShowVotingResultIn3Column { get; set; }
        public bool EnableMessage { get; set; }
        public bool AutoRelogin { get; set; } = true;

        public bool IsRequestSessionMasterUsed { get; set; }
        public string RequestSessionMaster { get; set; }
        public string RequestSessionTempMaster { get; set; }

        public double SignageAgendaNormalFontSize { get; set; } = 13;
        public double SignageAgendaActiveFontSize { get; set; } = 19.5;

        public ObservableCollection<Fault> Faults { get; }

        public string CurrentCultureString { get; private set; } = CultureInfo.CurrentUICulture.Name;

        #endregion

        #region servers and login

        public bool IsServerDiscoveryEnabled
        {
            get { return _serviceHelper.ServerDiscoveryEnable; }
            set { _serviceHelper.ServerDiscoveryEnable = value; }
        }

        public ObservableCollection<EndpointDiscoveryMetadata> DiscoveredServers => _serviceHelper.ServersFound;

        public EndpointDiscoveryMetadata SelectedServer
        {
            get { return _selectedServer; }
            set
            {
                _selectedServer = value;
                RaisePropertyChanged(nameof(SelectedServer));
                RaisePropertyChanged(nameof(SelectedRoomName));
            }
        }

        /// <summary>The name the selected server announces (its discovery extension ServerName).</summary>
        public string SelectedRoomName => SelectedServer?.Extensions.FirstOrDefault(x => x.Name == "ServerName")?.Value;

        public bool IsRememberRoomServerEnabled
        {
            get
            {
                bool.TryParse(SettingsHelper.GetInstance(GetApplicationName()).GetSetting(SettingsHelper.REMEMBER_ROOM_SERVER), out var enabled);
                return enabled;
            }
            set
            {
                SettingsHelper.GetInstance(GetApplicationName()).ChangeSetting(SettingsHelper.REMEMBER_ROOM_SERVER, value.ToString());
                RaisePropertyChanged(nameof(IsRememberRoomServerEnabled));
            }
        }

        /// <summary>Logs in to the server chosen among the discovered ones.</summary>
        public ClientCoreResult LoginToServer(string userName, string password, string clientType, string clientName)
        {
            if (SelectedServer == null)
                return new ClientCoreResult(ClientCoreResult.Result.ValidationFailed, "No server selected.");
            return Login(SelectedServer.Address, clientType, clientName);
        }

        /// <summary>Logs in to the server at the host name or address typed in.</summary>
        public ClientCoreResult LoginToServer(string userName, string password, string roomHost, string clientType, string clientName)
        {
            return Login(new EndpointAddress($"net.tcp://{roomHost.Trim()}:8889/EventPublisher"), clientType, clientName);
        }

        private ClientCoreResult Login(EndpointAddress address, string clientType, string clientName)
        {
            var connected = _serviceHelper.Connect(address, AutoRelogin);
            if (connected.result != ClientCoreResult.Result.Ok)
                return connected;
            try
            {
                var login = _serviceHelper.ServiceClient.Login(ClientId, clientType, clientName, ServiceHelper.SOLNORIA_SERVICE_VERSION);
                if (login.State != EventPublisher.LoginState.Ok)
                {
                    _serviceHelper.Disconnect();
                    return new ClientCoreResult(login.State == EventPublisher.LoginState.LoginFail ? ClientCoreResult.Result.wrongPassword
                        : login.State == EventPublisher.LoginState.LoginNotAllowed ? ClientCoreResult.Result.NotAllowed
                        : login.State == EventPublisher.LoginState.WrongVersion ? ClientCoreResult.Result.VersionNotCompatible : ClientCoreResult.Result.failedFromServer,
                        login.State + " " + login.Info);
                }
                _serviceHelper.ServiceClient.Subscribe(ClientId);
                RoomData.LoggedInRoomId = login.ServerRoomId;
                var host = _serviceHelper.HostIPAdress.ToString();
                CoConServerHelper.HostName = host;
                var restClient = new Configuration(new ApiClient($"http://{host}:9000"));
                AuthoritiesApi = new AuthoritiesApi(restClient);
                MeetingsApi = new MeetingsApi(restClient);
                _ersServiceHelper = new ErsServiceHelper(host);
                RefreshSystemConnectionState();
                LoginSucceed = true;
                ConnectionLoginChanged?.Invoke(true);
                return new ClientCoreResult(ClientCoreResult.Result.success);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                _serviceHelper.Disconnect();
                return new ClientCoreResult(ClientCoreResult.Result.ExecutionError, ex.Message);
            }
        }

        /// <summary>Loads what the screens show of the room logged in to: the room and its synoptic, seats, licences, faults.</summary>
        public void InitializeClientData()
        {
            RoomData.LoadRoomAsCurrent(RoomData.LoggedInRoomId);
            RoomData.LoadChoosedSynoptic();
            Service<ICoCoSService>.Use(service =>
            {
                IsAdvancedTimerLicensed = service.CommonLicenseModelState("Advanced Timer");
                IsDiscussionLicensed = service.CommonLicenseModelState("Discussion");
                IsOperatorCustomizationLicensed = service.CommonLicenseModelState("Operator Customization");
                foreach (var fault in service.GetAllFaults())
                    AddFault(fault);
            });
            Microphone.RefreshData();
        }

        /// <summary>The address of the server logged in to.</summary>
        public string GetHostAddress() => CoConServerHelper.HostName;

        /// <summary>Whether the server's settings allow request sessions.</summary>
        public bool IsRequestSessionModeSettingUsed => Service<ICoCoSService>.Use(service => service.IsRequestSessionModeSettingEnable());

        /// <summary>Asks the server who is the request session's master; it answers through the event publisher.</summary>
        public void GetRequestSessionMaster() => Service<ICoCoSService>.Use(service => service.GetRequestMaster());

        public void UpdateReqestSessionMaster(bool used, string master)
        {
            Service<ICoCoSService>.Use(service => service.UpdateRequestMaster(used, master));
            IsRequestSessionMasterUsed = used;
            RequestSessionMaster = master;
        }

        /// <summary>The failed quorum's notice was shown.</summary>
        public void ClearMessage() => Voting.PresenceCheckingFailed = false;

        public enum UnloadMode { Normal, Force, ConnectionLost }

        public enum OpenedMeetingState { None, Prepared, Running }

        /// <summary>
        /// What meeting is open (Normal unloads nothing); with Force it is unloaded, a running one stopped on the
        /// server; when the connection was lost it is dropped here only.
        /// </summary>
        public OpenedMeetingState UnloadPreparedMeeting(UnloadMode mode)
        {
            var meeting = MeetingData.OpenedMeeting;
            if (meeting == null)
                return OpenedMeetingState.None;
            var state = meeting.StateParsed == MeetingStatus.Running ? OpenedMeetingState.Running : OpenedMeetingState.Prepared;
            if (mode == UnloadMode.Normal)
                return state;
            if (mode == UnloadMode.Force)
                Service<ICoCoSService>.Use(service => service.SetMeetingState(meeting.Id, state == OpenedMeetingState.Running ? MeetingStatus.Ended : MeetingStatus.New));
            RoomData.SeparateMeetingWithSynoptic();
            MeetingData.OpenedMeeting = null;
            return state;
        }

        /// <summary>The messages of the view models are shown through handler.</summary>
        public void InitMessageBox(MeetingDataVm.MessageHandler handler)
        {
            MeetingData.MessageBoxHandler += handler;
            Voting.MessageBoxHandler += handler;
            Microphone.MessageBoxHandler += handler;
            Delegate.MessageBoxHandler += handler;
            CoConService.MessageBoxHandler += handler;
            Badge.MessageBoxHandler += handler;
            Message.MessageBoxHandler += handler;
        }

        /// <summary>Whether the central unit's initialization list (its units) agrees with the room's seats, as the server finds.</summary>
        public bool IsInitializationListSync => Service<ICoCoSService>.Use(service => service.GetInitializaionListSyncState());

        /// <summary>
        /// Loads the meeting on a worker thread and then calls loaded; with edit, as the meeting manager does (the
        /// server marks it Editing). The meeting that is open already is loaded again only with reload. False when
        /// there is no meeting to load.
        /// </summary>
        public bool LoadPreparedMeetingAsync(Meeting meeting, Action loaded, bool reload = false, bool edit = false)
        {
            if (meeting == null)
                return false;
            if (!reload && MeetingData.OpenedMeeting?.Id == meeting.Id)
            {
                loaded?.Invoke();
                return true;
            }
            System.Threading.Tasks.Task.Run(() =>
            {
                if (edit)
                    MeetingData.LoadPreparedMeetingForMeetingManager(meeting);
                else
                    MeetingData.LoadMeetingById(meeting.Id);
                if (MeetingData.OpenedMeeting != null)
                    loaded?.Invoke();
            });
            return true;
        }

        public void LogoutFromServer()
        {
            try
            {
                if (_serviceHelper.IsConnectionOpen)
                    _serviceHelper.ServiceClient.Unsubscribe(ClientId);
                _ersServiceHelper?.Unsubscribe();
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
            _serviceHelper.Disconnect();
            _ersServiceHelper?.Disconnect();
            _ersServiceHelper = null;
            LoginSucceed = false;
            ConnectionLoginChanged?.Invoke(false);
        }

        public void ShutDown()
        {
            IsServerDiscoveryEnabled = false;
            _serviceHelper.SetAutoReconnect(false);
            if (LoginSucceed)
                LogoutFromServer();
        }

        /// <summary>Asks the server again whether it reaches the database, the conference system and the ERS.</summary>
        public void RefreshSystemConnectionState()
        {
            try
            {
                var states = Service<ICoCoSService>.Use(service => service.GetConnectionStates());
                IsDatabaseConnected = states.DbConnection;
                IsErsConnection = states.IsErsConnection;
                IsSystemConnected = states.SystemConnection == PluginState.Connected;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        #endregion

        #region pushed by the server

        public void OnSystemConnectionChanged(bool connected) => SystemConnectionChanged?.Invoke(connected);

        public void OnRoomServiceStateChanged(string state)
        {
            RoomServiceState = state;
            RaisePropertyChanged(nameof(RoomServiceState));
        }

        /// <summary>The server reports its room service's ERS connection as "Connected" or "Disconnected".</summary>
        public void OnRoomServiceErsConnectionChanged(string state) => IsErsConnection = state == "Connected";

        public void OnAgendaItemsChanged() => AgendaItemsChanged?.Invoke();

        public void OnFontSizeChanged() => FontSizeChanged?.Invoke();

        public void AddFault(Fault fault)
        {
            UIDispatcher.Invoke(() => Faults.Add(fault));
        }

        public void ClearFaultEvents()
        {
            UIDispatcher.Invoke(() => Faults.Clear());
        }

        public void ClearFaults() => ClearFaultEvents();

        /// <summary>
        /// The microphone lists the server pushes as seat ids: the speakers, the requests and the reply requests, each
        /// in its order, handed to the microphone view model as seat states.
        /// </summary>
        public void SetSpeakersLists(Guid[] speakers, Guid[] requests, Guid[] replies)
        {
            var seats = RoomData.SeatNodesInCurrentRoomSynoptic;
            if (seats == null) return;
            var start = DateTime.Now;
            var states = new List<SeatMicStateDto>();
            void Add(Guid[] ids, MicrophoneState state)
            {
                foreach (var id in ids)
                {
                    var seat = seats.FirstOrDefault(s => s.Id == id);
                    if (seat != null)
                        states.Add(new SeatMicStateDto(seat.Number ?? 0, id, state, start.AddTicks(states.Count)));
                }
            }
            Add(speakers, MicrophoneState.On);
            Add(requests, MicrophoneState.Request);
            Add(replies, MicrophoneState.ReplyRequest);
            Microphone.SetSpeakersLists(states);
        }

        #endregion

        public void SwitchCulture(string cultureName)
        {
            var culture = CultureInfo.GetCultureInfo(cultureName);
            Thread.CurrentThread.CurrentUICulture = culture;
            Thread.CurrentThread.CurrentCulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;
            CultureInfo.DefaultThreadCurrentCulture = culture;
            CurrentCultureString = culture.Name;
            RaisePropertyChanged(nameof(CurrentCultureString));
            CultureChanged?.Invoke(culture.Name);
        }
    }

    /// <summary>The client's core as an application window holds it: the hub, on that window's dispatcher.</summary>
    public class ClientCore
    {
        public ClientCore(DispatcherObject owner)
        {
            ViewModel = new ClientViewModel(owner.Dispatcher);
        }

        public ClientViewModel ViewModel { get; }
    }
}
