/*
 * Acts as the central hub of the processor and is exported through MEF under the contract name
 * "DataProcessor". The constructor links itself into the ConferenceData singleton as Dealer. It
 * then builds every manager with a reference back to itself, sets up AutoMapper profiles and WCF
 * channel factories for the local services, and prepares an hourly time-sync timer. Other
 * components must register their notify objects through the Register methods before
 * NotifyToClients or NotifyToSystem is read, and they fetch the event routers from the Get
 * methods. Database and central-unit state changes come in through callbacks and become client
 * notifications plus entries in one shared fault list. The database tracker and the time-sync
 * timer only start when their Start methods are called, after construction.
 */
using SolnoRia.DataAccess.Repository.Rooms;
using SolnoRia.Processor.Extensions;
using SolnoRia.Processor.InternalEventShared;
using SolnoRia.Processor.Mapping;
using SolnoRia.Processor.Meetings;
using SolnoRia.Processor.Meetings.Timers;
using SolnoRia.Processor.Meetings.Timers.AdvancedTimer;
using SolnoRia.Processor.Processors;
using SolnoRia.Processor.Processors.LoginProcessor;
using SolnoRia.Processor.Rooms;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Reflection;
using System.Timers;

using AutoMapper;
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;
using SolnoRia.DataAccess.Repository.DatabaseOptions;
using SolnoRia.Processor.Caliburn.Micro;
using SolnoRia.Processor.Services.AudioRouting;
using SolnoRia.ClientFramework.Services.Connection;
using SolnoRia.ClientFramework.Services.Discussion;
using SolnoRia.Processor.Services.RoomConfiguration;
using SolnoRia.Processor.Services.SystemHealth;
using Microsoft.Win32;
using NLog;

namespace SolnoRia.Processor
{
    /// <summary>
    /// Importers find this part by the contract name "DataProcessor", not by its type. The
    /// part-imports interface is satisfied by an empty OnImportsSatisfied, so MEF composition adds
    /// no setup work beyond the constructor.
    /// </summary>
    [Export("DataProcessor")]
    public class DataDealer : IPartImportsSatisfiedNotification, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// A single static logger named after this class, shared by all instances and used by every
        /// catch block below.
        /// </summary>
        private static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        #region Started By

        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientConnection> ClientConnections;

        #endregion

        #region Handlers

        /// <summary>
        /// Built in the constructor with a reference to this dealer and handed out unchanged by
        /// GetSystemToProcessor as the ISystemToProcessor entry point.
        /// </summary>
        private readonly EventsFromSystemRouter eventsFromSystemRouter;
        /// <summary>
        /// Built in the constructor with a reference to this dealer and handed out unchanged by
        /// GetClientsToProcessor as the IClientsToProcessor entry point.
        /// </summary>
        private readonly EventsFromClientRouter eventsFromClientRouter;
        #endregion

        /// <summary>
        /// Created with callBackMethod as its state callback. It supplies the database settings,
        /// server discovery and the current DatabaseState. Its tracking thread only runs once
        /// StartDatabaseTracker is called.
        /// </summary>
        private readonly CoCoSEntitiesHelper m_entitiesHelper;
        /// <summary>
        /// Holds every fault raised through HandleFault, both active and resolved. HandleFault and
        /// ClearFaults lock on this list itself. Resolved faults stay in it until HandleFault trims
        /// the list past 100 entries or ClearFaults empties it.
        /// </summary>
        private readonly List<Fault> m_faults;
        /// <summary>
        /// Non-null from the first Error report of a central-unit outage until the next Connected
        /// report. While it is set, repeated Error reports add no further fault, and its Id is what
        /// FixFault resolves on reconnect.
        /// </summary>
        private Fault m_connectionLostFault;
        /// <summary>
        /// The database counterpart of m_connectionLostFault. DatabaseConnectionStateChanged sets
        /// it on the first disconnected report and clears it once it has resolved the fault on
        /// reconnect.
        /// </summary>
        private Fault m_DBconnectionLostFault;
        /// <summary>
        /// Created in the constructor but started only by StartSystemTimeSynchronizationToPlixus
        /// and stopped in ShutDown. Each tick asks the system side to synchronize its clock.
        /// </summary>
        private System.Timers.Timer _systemTimeSynchronizationTimer;
        /// <summary>
        /// Captured once in the constructor from the executing assembly's version and returned
        /// unchanged by GetCoconServerVersion.
        /// </summary>
        private string _coconServerVersion;

        /// <summary>
        /// Each manager field below is assigned once in the constructor, with this dealer passed
        /// in. Managers reach each other through these public fields on the shared dealer.
        /// </summary>
        public RequestSessionManage RequestSessionManage;
        public MicrophoneManagement MicrophoneManager;
        public TimerManagement TimerManager;
        public UserBehaviorManagement BehaviorManagement;
        public CameraManagement CameraManager;
        public VotingManagement VotingManager;
        public MeetingManagement MeetingManager;
        public DelegateManagement DelegateManager;
        public AuthorityManagement AuthorityManager;
        public BadgeManagement BadgeManager;
        public ButtonLEDManagement ButtonLedManager;
        public TranslateManagement TranslateManager;

        public delegate void ClosingHandler();

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The handler is copied to a local first, so an unsubscribe on another thread between the
        /// null check and the call cannot cause a NullReferenceException.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            handler?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The setter returns early when the value is unchanged, so PropertyChanged fires only on a
        /// real transition.
        /// </summary>
        public bool AreAllSignageScreensBlanked
        {
            get => _AreAllSignageScreensBlanked;
            set
            {
                if (_AreAllSignageScreensBlanked == value) return;
                _AreAllSignageScreensBlanked = value;
                RaisePropertyChanged("AreAllSignageScreensBlanked");
            }
        }

        private bool _AreAllSignageScreensBlanked;

        /// <summary>
        /// Starts as Error through its backing field. SystemConnectionStateChanged updates it in
        /// its finally block, and a notification goes out only when the value differs.
        /// </summary>
        public SolnoRia.PluginState SystemPluginState
        {
            get { return _SystemPluginState; }
            set
            {
                if (_SystemPluginState == value) return;
                _SystemPluginState = value;
                RaisePropertyChanged("SystemPluginState");
            }
        }

        SolnoRia.PluginState _SystemPluginState = SolnoRia.PluginState.Error;

        public event ClosingHandler Closing;

        /// <summary>
        /// Raised only from ShutDown, after the meeting manager and the time-sync timer have been
        /// stopped, so subscribers run after that cleanup.
        /// </summary>
        protected void OnClosing()
        {

            Closing?.Invoke();
        }

        public Processors.CoConServiceManagement CoConServiceManagemer { get; private set; }

        public Processors.DocumentManagement DocumentManager { get; private set; }

        public DelegateScreenManagement ScreenManagement { get; private set; }

        public UniCosSettingManagement UCSettingManagement { get; private set; }

        public MessageManagement MessageManagement { get; private set; }

        public TimerToCdManagement TimerToCdMgt { get; private set; }

        public Processors.LoginProcessor.LoginData LoginData { get; private set; }

        public LoginManagement LoginManagement { get; private set; }

        public ChairmanNextPriorBtnManagement ChairmanNextPriorBtnManagement { get; set; }

        public ControlRoomManagement ControlRoomManagement { get; private set; }

        public InteractiveManagement Interactive { get; private set; }

        public RoomServiceManagement RoomServiceManagement { get; private set; }

        public UnitLoginManagement UnitLoginManagement { get; private set; }

        public CreateVotingTemplateTransaction VotingTemplateTransaction { get; private set; }

        /// <summary>
        /// Every read returns ConferenceData.Instance. The constructor sets its Dealer
        /// back-reference to this object, so managers can reach the dealer through Data.Dealer as
        /// well.
        /// </summary>
        public ConferenceData Data => ConferenceData.Instance;

        public UnicosInterfaceLanguageManagement UnicosInterfaceLanguageManagement { get; private set; }


        public AdvancedTimerManagement AdvancedTimerManagement { get; private set; }

        public AdvancedTimerConfigurationManagement AdvancedTimerConfiguration { get; private set; }

        public NameplateManagement NameplateManager { get; set; }

        /// <summary>
        /// Resolved through License.GetInstance on each read rather than stored in a field.
        /// </summary>
        public License License => SolnoRia.Processor.License.GetInstance();

        /// <summary>
        /// Each call builds a new repository over the unit of work it is given. Nothing is cached,
        /// so the caller controls the lifetime through that unit of work.
        /// </summary>
        public IAdvancedTimerConfigurationRepository AdvancedTimerConfigurationRepository(IDatabaseUnitOfWork unitOfWork)
        {
            return new AdvancedTimerConfigurationRepository(unitOfWork);
        }

        /// <summary>
        /// Like the method above, this returns a fresh repository bound to the caller's unit of
        /// work on every call.
        /// </summary>
        public IDatabaseOptionsRepository DatabaseOptionsRepository(IDatabaseUnitOfWork unitOfWork)
        {
            return new DatabaseOptionsRepository(unitOfWork);
        }

        public string GetCoconServerVersion()
        {
            return _coconServerVersion;
        }

        /// <summary>
        /// The whole setup runs inside one try block. If any step throws, the later members stay
        /// null, for example the timer when ConfigServices fails. The null-conditional calls in
        /// StartDatabaseTracker, StartSystemTimeSynchronizationToPlixus and ShutDown tolerate that
        /// for the helper and the timer.
        /// </summary>
        public DataDealer()
        {
            try
            {
                _coconServerVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();

                m_faults = new List<Fault>();
                // Assigned before any manager is built, so manager constructors that go through
                // ConferenceData can already reach this dealer.
                Data.Dealer = this;

                // The routers are created ahead of the managers and only hold a reference back to
                // this dealer. External components obtain them later through the Get methods.
                eventsFromSystemRouter = new EventsFromSystemRouter(this);
                eventsFromClientRouter = new EventsFromClientRouter(this);

                // Managers MUST be constructed before DatabaseTracker is started
                //Create Managers that need to get a notification when DB state changes (and so must be initialized before DBTracker is started)
                BehaviorManagement = new UserBehaviorManagement(this);
                TimerManager = new TimerManagement(this);
                RequestSessionManage = new RequestSessionManage(this);
                MicrophoneManager = new MicrophoneManagement(this);
                MeetingManager = new MeetingManagement(this);
                VotingManager = new VotingManagement(this);
                DelegateManager = new DelegateManagement(this);
                AuthorityManager = new AuthorityManagement(this);
                CameraManager = new CameraManagement(this);

                BadgeManager = new BadgeManagement(this);
                ButtonLedManager = new ButtonLEDManagement(this);
                UCSettingManagement = new UniCosSettingManagement(this);

                // Created after the first group of managers and given callBackMethod. It only
                // reports states once StartDatabaseTracker runs its tracking thread.
                m_entitiesHelper = new CoCoSEntitiesHelper(callBackMethod);

                TranslateManager = new TranslateManagement(this);

                CoConServiceManagemer = new CoConServiceManagement(this);
                DocumentManager = new DocumentManagement(this);
                ScreenManagement = new DelegateScreenManagement(this);

                MessageManagement = new MessageManagement(this);


                TimerToCdMgt = new TimerToCdManagement(this);


                LoginData = new Processors.LoginProcessor.LoginData(this);
                LoginManagement = new LoginManagement(this);

                ControlRoomManagement = new ControlRoomManagement(this);

                ChairmanNextPriorBtnManagement = new ChairmanNextPriorBtnManagement(this);

                Interactive = new InteractiveManagement(this);

                RoomServiceManagement = new RoomServiceManagement(this);
                UnitLoginManagement = new UnitLoginManagement(this);

                VotingTemplateTransaction = new CreateVotingTemplateTransaction(this);
                UnicosInterfaceLanguageManagement = new UnicosInterfaceLanguageManagement(this);

                // This is the only manager built here without a reference to the dealer.
                NameplateManager = new NameplateManagement();

                // The advanced timer configuration manager is built immediately before
                // AdvancedTimerManagement, keeping both at the end of the manager sequence.
                AdvancedTimerConfiguration = new AdvancedTimerConfigurationManagement(this);
                AdvancedTimerManagement = new AdvancedTimerManagement(this);

                // Configures the static AutoMapper Mapper, so the three profiles are in effect for
                // every Mapper call made anywhere in the process after this point.
                CreateMapper();

                // Assigns static channel factories on Service<T>, so later Service<T>.Use calls,
                // such as the sensitivity reapply in SystemConnectionStateChanged, have a factory
                // to open channels from.
                ConfigServices();

                // The interval is given in milliseconds: one hour is 3,600,000 ms. The timer is
                // created stopped.
                _systemTimeSynchronizationTimer = new System.Timers.Timer(TimeSpan.FromHours(1).TotalMilliseconds);
                // The handler goes through the NotifyToSystem property, which throws
                // MemberAccessException if no system object has been registered by the time the
                // timer fires.
                _systemTimeSynchronizationTimer.Elapsed += (obj, e) =>
                {
                    NotifyToSystem.SynchronizeSystemTime();
                };

                // Subscribes to the static SystemEvents.TimeChanged event. Clearing the
                // TimeZoneInfo cache makes later local-time conversions pick up the changed clock
                // or zone, and the new local time is logged.
                SystemEvents.TimeChanged += (s, e) =>
                {
                    TimeZoneInfo.ClearCachedData();

                    logger.Info($"System time changed: {DateTime.Now}");
                };

            }

            catch (Exception ex)
            {
                // A failure is only logged. The object is still created, with every member
                // assigned before the failing step.
                logger.Error(ex);
            }
        }

        private void CreateMapper()
        {
            // Registers the meeting configuration, discussion and room mapping profiles in one
            // configuration.
            Mapper.Initialize(cfg =>
            {
                cfg.AddProfile<MeetingConfigurationProfile>();
                cfg.AddProfile<DiscussionProfile>();
                cfg.AddProfile<RoomProfile>();
            });
        }

        private void ConfigServices()
        {
            // Each of the five service contracts gets its own factory. Every factory receives a
            // freshly built binding from CreateCoconServiceNetTcpBinding and an endpoint whose
            // path is the module name.
            Service<IConnectionService>.ChannelFactory = new ChannelFactory<IConnectionService>(CreateCoconServiceNetTcpBinding, CreateCoconServiceEndpoint("Connection"));

            Service<IDiscussionService>.ChannelFactory = new ChannelFactory<IDiscussionService>(CreateCoconServiceNetTcpBinding, CreateCoconServiceEndpoint("Discussion"));

            Service<ISystemHealthService>.ChannelFactory = new ChannelFactory<ISystemHealthService>(CreateCoconServiceNetTcpBinding, CreateCoconServiceEndpoint("SystemHealth"));

            Service<IRoomConfigurationService>.ChannelFactory = new ChannelFactory<IRoomConfigurationService>(CreateCoconServiceNetTcpBinding, CreateCoconServiceEndpoint("RoomConfiguration"));

            Service<IAudioRoutingService>.ChannelFactory = new ChannelFactory<IAudioRoutingService>(CreateCoconServiceNetTcpBinding, CreateCoconServiceEndpoint("AudioRouting"));
        }

        /// <summary>
        /// Builds a new binding on every read, with no transport security and reliable sessions
        /// enabled by the second constructor argument. Open, send and close each time out after 5
        /// seconds. All size limits are raised to int.MaxValue, and MaxBufferSize and
        /// MaxReceivedMessageSize are kept equal, which buffered transfer requires.
        /// </summary>
        private NetTcpBinding CreateCoconServiceNetTcpBinding
        {
            get
            {
                return new NetTcpBinding(SecurityMode.None, true)
                {
                    OpenTimeout = TimeSpan.FromSeconds(5),
                    SendTimeout = TimeSpan.FromSeconds(5),
                    CloseTimeout = TimeSpan.FromSeconds(5),
                    MaxBufferSize = int.MaxValue,
                    MaxBufferPoolSize = Int32.MaxValue,
                    MaxReceivedMessageSize = int.MaxValue,
                };
            }
        }

        /// <summary>
        /// Appends the module name to a fixed local net.tcp base address. For example, "Discussion"
        /// yields an address ending in "/Discussion".
        /// </summary>
        private EndpointAddress CreateCoconServiceEndpoint(string module)
        {
            return new EndpointAddress("net.tcp://localhost:5000/" + module);
        }

        /// <summary>
        /// Does nothing when the constructor failed before the helper was created. Call it only
        /// after construction, so every manager exists before the first state callback arrives.
        /// </summary>
        public void StartDatabaseTracker()
        {
            m_entitiesHelper?.StartDBStateTrackingThread();
        }

        /// <summary>
        /// The timer's first tick comes one full interval after Start, so the first synchronization
        /// happens an hour later, not immediately. Does nothing if the timer was never created.
        /// </summary>
        public void StartSystemTimeSynchronizationToPlixus()
        {
            _systemTimeSynchronizationTimer?.Start();
        }

        // This is the callback function that is called by m_entitiesHelper
        private void callBackMethod(DatabaseState newState)
        {
            // Every state other than OK counts as disconnected.
            bool connected = newState == DatabaseState.OK;
            // Runs on the helper's tracking thread, not on the caller's.
            DatabaseConnectionStateChanged(connected);
        }

        /// <summary>
        /// Returns true and makes the room active only when a room's ServerGUID matches. With no
        /// match, or when the query throws (logged at Info), it returns false and leaves the active
        /// room unchanged. The context is disposed on every path.
        /// </summary>
        public bool AssociateRoom(Guid guid)
        {
            using (var entities = new CoCoSEntities())
            {
                Room room;
                try
                {
                    room = entities.RoomSet.Where(x => x.ServerGUID == guid).FirstOrDefault();
                }
                catch (Exception ex)
                {
                    logger.Info(ex, "");
                    return false;
                }

                if (room == null)
                {
                    return false;
                }
                else
                {
                    Data.SetActiveRoomId(room.Id);
                    return true;
                }
            }
        }

        #region interface implementations

        /// <summary>
        /// Throws MemberAccessException until RegisterNotifyToSystemObject has supplied an object,
        /// so every caller relies on that registration having happened first.
        /// </summary>
        public INotifyToSystem NotifyToSystem
        {
            get
            {
                // INotifyToSystem is implemented by UniCosDriver (imported by the Meeting constructor)
                if (_NotifyToSystem == null) throw new System.MemberAccessException("NotifyToSystem has not been initialized");
                return _NotifyToSystem;
            }
        }

        /// <summary>
        /// Throws MemberAccessException until RegisterNotifyToClientsObject has run. Callers such
        /// as DatabaseConnectionStateChanged check the backing field instead, to skip work quietly.
        /// </summary>
        public INotifyToClients NotifyToClients
        {
            get
            {
                if (_NotifyToClients == null) throw new System.MemberAccessException("NotifyToClients has not been initialized");
                return _NotifyToClients;
            }
        }

        /// <summary>
        /// Both fields are written only by the Register methods and are read directly where code
        /// has to tolerate a missing registration.
        /// </summary>
        private INotifyToSystem _NotifyToSystem;
        private INotifyToClients _NotifyToClients;

        /// <summary>
        /// The latest registration replaces any earlier one. Passing null makes NotifyToClients
        /// throw again.
        /// </summary>
        public void RegisterNotifyToClientsObject(INotifyToClients iNotifyToClients)
        {
            // Gets called by ClientRouter.ctor
            _NotifyToClients = iNotifyToClients;
        }

        /// <summary>
        /// The latest registration replaces any earlier one. The timer tick and the connection
        /// handlers all read this object through NotifyToSystem.
        /// </summary>
        public void RegisterNotifyToSystemObject(INotifyToSystem iNotifyToSystem)
        {
            // Gets called by UniCosDriver.ctor
            _NotifyToSystem = iNotifyToSystem;
        }

        /// <summary>
        /// Every call returns the same router instance that was created in the constructor.
        /// </summary>
        public ISystemToProcessor GetSystemToProcessor()
        {
            // Gets called by UniCosDriver.ctor
            return eventsFromSystemRouter;
        }

        /// <summary>
        /// Every call returns the same client router instance that was created in the constructor.
        /// </summary>
        public IClientsToProcessor GetClientsToProcessor()
        {
            // Gets called by ClientRouter.ctor
            return eventsFromClientRouter;
        }

        /// <summary>
        /// MEF calls this after imports are satisfied. All setup is already done in the
        /// constructor, so nothing happens here.
        /// </summary>
        public void OnImportsSatisfied()
        {
        }

        #endregion

        // DB and SERVER settings

        public DatabaseSettings GetDatabaseSettings()
        {
            // Any exception, including a NullReferenceException when the helper was never created,
            // is logged. A default-constructed DatabaseSettings is returned instead of
            // propagating.
            try
            {
                return m_entitiesHelper.DatabaseSettings;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return new DatabaseSettings();
            }
        }

        /// <summary>
        /// Reads the named setting from the CONFIGSERVER settings instance on each call, without
        /// caching here.
        /// </summary>
        public string GetServerSetting(string settingName)
        {
            return SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER).GetSetting(settingName);
        }

        public void ChangeLocalScreenSetting(CoConScreen screen, bool isShow)
        {
            // Messages is stored under the key "IsMessageEnabled"; every other screen is
            // stored under its enum name. The flag is saved as the text of the bool.
            if (screen != CoConScreen.Messages)
            {
                // The flag is written as bool.ToString, so true is stored as "True" under the
                // screen's enum name.
                SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER).ChangeSetting(screen.ToString(), isShow.ToString());
            }
            else
            {
                SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER).ChangeSetting("IsMessageEnabled", isShow.ToString());
            }
        }

        /// <summary>
        /// Errors are logged and swallowed, so the caller cannot tell whether the new settings were
        /// applied.
        /// </summary>
        internal void SetDatabaseSettings(DatabaseSettings settings)
        {
            try
            {
                m_entitiesHelper.DatabaseSettings = settings;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Unlike the get and set settings methods, this has no try block, so helper exceptions
        /// reach the caller.
        /// </summary>
        internal DatabaseServer[] GetDatabaseServers()
        {
            return m_entitiesHelper.FindDatabaseServers();
        }

        /// <summary>
        /// Builds a snapshot of three connections. The lambda for the ERS flag is invoked
        /// immediately, so it behaves like a direct call. If anything throws, including a missing
        /// system registration, the error is logged and a ConnectionStates with default field
        /// values is returned.
        /// </summary>
        public ConnectionStates GetConnectionStates()
        {
            try
            {
                ConnectionStates connectionStates = new ConnectionStates();
                connectionStates.SystemConnection = NotifyToSystem.GetSystemPluginState();
                // don't check for IP connection, because we know its created and connected over ERS connection.
                connectionStates.IsErsConnection = new Func<bool>(() =>
                {
                    return NotifyToSystem.GetSystemPluginParameters().EnabledErsConnection;
                })();

                var state = m_entitiesHelper.getCurrentDatabaseState();
                // Only DatabaseState.OK counts as connected. Every other state gives false.
                connectionStates.DbConnection = state == DatabaseState.OK ? true : false;
                return connectionStates;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return new ConnectionStates() { };
            }
        }

        /// <summary>
        /// The id must parse as a Guid. Malformed text throws a FormatException, which is logged
        /// and yields null. A well-formed id with no matching row also yields null, so callers
        /// cannot tell the two apart.
        /// </summary>
        public byte[] GetDataFromDatabase(string id)
        {
            try
            {
                var db = new CoCoSEntities();
                byte[] data = null;
                Guid guid = Guid.Parse(id);
                var binaryDataObject = db
                    .BinaryDataSet
                    .Where(x => x.Id.CompareTo(guid) == 0)
                    .FirstOrDefault();

                if (binaryDataObject != null)
                {
                    data = binaryDataObject.Data;
                }
                return data;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return null;
            }
        }

        /// <summary>
        /// When no client notifier is registered, the whole method is skipped, so neither a
        /// notification nor a fault is recorded for that report.
        /// </summary>
        public void DatabaseConnectionStateChanged(bool connected)
        {
            //This method is called by CoCoSEntitiesHelper, so its in the EntitiesHelper thread

            if (_NotifyToClients != null)
            {

                if (connected == true)
                {
                    // Clients hear about the restored connection before the stored database fault
                    // is resolved and reported back to them.
                    NotifyToClients.DBConnectionChanged(connected, new GeneralResult(GeneralState.Ok, 0, "DB OK"));

                    if (m_DBconnectionLostFault != null)
                    {
                        // Resolving by Id sends the now-resolved fault to clients. Clearing the
                        // field afterwards lets the next outage raise a fresh fault.
                        FixFault(m_DBconnectionLostFault.Id);
                        m_DBconnectionLostFault = null;
                    }
                }
                else
                {
                    NotifyToClients.DBConnectionChanged(connected, new GeneralResult(GeneralState.ExecutionError, 0, "DB NOK"));
                    //This method is called once every x seconds (x = 5) because it is called by EntitiesHelper
                    //Make sure the HandleFault method is only called once when the system goes down
                    //HandleFault checks the Fault Id each time it is called, so if there is another fault of
                    //another type that has occured while one system was down, it wil be routed to the client.
                    //This means that different DB Connection errors will on generate 1 fault message.
                    if (m_DBconnectionLostFault == null)
                    {
                        // Stored before HandleFault runs, so a report arriving while HandleFault
                        // is still working sees a non-null field and adds nothing.
                        m_DBconnectionLostFault = new DatabaseConnectionFault { Description = "Lost connection to the database.", Type = FaultType.Other };
                        HandleFault(m_DBconnectionLostFault);
                    }
                }
            }
        }

        // This method gets called by the UniCosDriver
        public void SystemConnectionStateChanged(SolnoRia.PluginState state)
        {
            // Blocks the calling thread, polling every 500 ms with no timeout, until the room
            // service is ready. For example, if it becomes ready after 1.2 s, the loop sleeps
            // three times before continuing.
            while (!RoomServiceManagement.IsReady)
            {
                Thread.Sleep(TimeSpan.FromMilliseconds(500));
            }

            try
            {
                // Only Connected and Error are handled. Any other state skips the switch, and only
                // the finally block records it.
                switch (state)
                {
                    case PluginState.Connected:
                        // Room cache, seat properties and initialization list are refreshed before
                        // anything is sent to the system, so the steps below work from current
                        // room data.
                        Data.Rooms.Cache();
                        Data.Rooms.UpdateSeatProperties();
                        Data.Rooms.UpdateInitializationListState();

                        // Right after connecting, the system is sent a NoDelegatePresent seat
                        // status, with badge as the authentication type.
                        NotifyToSystem.NotifyDelegateOnSeatStatusToCd(0, SeatStatus.NoDelegatePresent, LoginAuthenticationType.Badge, 0, null, null);

                        // A prepared meeting replays SessionConfiguring. A running meeting replays
                        // SessionConfiguring and then SessionOpening, in that order. With neither,
                        // the card reader is reset. The prepared check comes first.
                        if (Data.IsMeetingPrepared)
                        {
                            Data.Meetings.NotifyMeetingStatusChangedToUniCos(Data.ActiveMeetingId, MultiCosMeetingState.SessionConfiguring);
                        }
                        else if (Data.IsMeetingRunning)
                        {
                            Data.Meetings.NotifyMeetingStatusChangedToUniCos(Data.ActiveMeetingId, MultiCosMeetingState.SessionConfiguring);
                            Data.Meetings.NotifyMeetingStatusChangedToUniCos(Data.ActiveMeetingId, MultiCosMeetingState.SessionOpening);
                        }
                        else
                        {
                            Data.Dealer.BadgeManager.ResetCardReader();
                        }

                        // The sensitivity reapply runs on a thread-pool task. The rest of the
                        // Connected case does not wait for it, and errors inside it are only
                        // logged there.
                        Task.Run(() =>
                        {
                            try
                            {
                                if (Data.IsMeetingIdle == true)
                                {
                                    // reapply sensibilities stored in the database
                                    Service<IAudioRoutingService>.Use(service =>
                                    {
                                        // Seats without a number are keyed as 0, and offsets are
                                        // sent in ascending seat order. For example, seats
                                        // numbered 3, 1 and one unnumbered seat are sent as 0, 1,
                                        // 3. Two seats sharing a key make ToDictionary throw, so
                                        // none are sent.
                                        foreach (var micSensibility in Data.Rooms.GetSeatsInCurrentRoom().ToDictionary(x => x.Number ?? 0, x => x.SensitivityOffset).OrderBy(x => x.Key))
                                        {
                                            service.SetSensitivityOffset(micSensibility.Key, micSensibility.Value);
                                        }
                                    });
                                }
                                else
                                {
                                    using (var dbContext = new CoCoSEntities())
                                    {
                                        // The seat details are loaded eagerly with the meeting.
                                        // When no meeting has the active id, no offsets are
                                        // reapplied.
                                        var meeting = dbContext.MeetingSet.Include("MeetingSeatDetails").SingleOrDefault(x => x.Id == Data.ActiveMeetingId);
                                        if (meeting != null)
                                        {
                                            // reapply sensibilities stored in the database for this meeting
                                            Service<IAudioRoutingService>.Use(service =>
                                            {
                                                foreach (var meetingSeatDetail in meeting.MeetingSeatDetails)
                                                {
                                                    service.SetSensitivityOffset(meetingSeatDetail.SeatNumber, meetingSeatDetail.SensitivityOffset);
                                                }
                                            });
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                logger.Error(ex);
                            }
                        });

                        // Resolves the central-unit fault raised at disconnect, then clears the
                        // field so the next Error report creates a new one.
                        if (m_connectionLostFault != null)
                        {
                            FixFault(m_connectionLostFault.Id);
                            m_connectionLostFault = null;
                        }

                        // Clients are told the system is connected only after the cache refresh
                        // and fault resolution. The microphone manager and the SystemConnected
                        // subscribers follow.
                        NotifyToClients.SystemConnectionChanged(true, new GeneralResult(GeneralState.Ok));

                        MicrophoneManager.AfterSystemConnected();

                        EventAggregatorUtility.GetInstance().Publish(new SystemConnected());
                        break;

                    case PluginState.Error:
                        // Any running voting is stopped before clients learn of the disconnect.
                        Data.Dealer.VotingManager.StopVoting(false, true);
                        // Reported with GeneralState.Ok; the disconnect itself is carried by the
                        // false flag.
                        NotifyToClients.SystemConnectionChanged(false, new GeneralResult(GeneralState.Ok));

                        // Raise one central-unit fault per outage; repeated Error reports
                        // do not add more.
                        if (m_connectionLostFault == null)
                        {
                            m_connectionLostFault = new ConferenceSystemConnectionFault { Description = "Lost connection to the central unit.", Type = FaultType.ConferenceSystem };
                            HandleFault(m_connectionLostFault);
                        }

                        // Published on every Error report, including repeated ones, even though
                        // the fault itself is raised only once per outage.
                        EventAggregatorUtility.GetInstance().Publish(new SystemDisconnected());
                        break;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
            finally
            {
                // Runs even when the handling above threw or the state matched no case. The
                // property raises PropertyChanged only when the state actually changes.
                SystemPluginState = state;
                logger.Trace($"System state changed => {SystemPluginState}");
            }
        }

        /// <summary>
        /// Empties the list of active and resolved faults alike and tells clients to clear theirs.
        /// The stored connection-lost faults are left as they are, so an outage still in progress
        /// raises no new fault until a reconnect clears them.
        /// </summary>
        public void ClearFaults()
        {
            lock (m_faults)
            {
                if (m_faults != null)
                {
                    m_faults.Clear();
                    NotifyToClients.ClearFaultEvents();

                }
            }
        }

        /// <summary>
        /// Only active unit faults for this unit are removed, and clients are not notified. ToList
        /// copies the matches first, because removing from m_faults while enumerating it would
        /// throw InvalidOperationException.
        /// </summary>
        public void RemoveFault(int systemUnitId)
        {
            // make sure previous fault is removed first, before adding a new one
            foreach (ConferenceUnitFault fault in m_faults.OfType<ConferenceUnitFault>().Where(o => o.SystemUnitId == systemUnitId && o.State == FaultState.Active).ToList())
            {
                m_faults.Remove(fault);
            }
        }

        /// <summary>
        /// Returns false without adding or notifying when a unit fault for the same unit is already
        /// unresolved. Every other fault is added, trimmed against the cap and sent to clients, and
        /// true is returned.
        /// </summary>
        public bool HandleFault(Fault fault)
        {
            lock (m_faults)
            {

                if (fault is ConferenceUnitFault)
                {
                    logger.Warn("Error occurred of type " + fault.Type + ". " + fault.Description);

                    foreach (var faultinlist in m_faults)
                    {
                        // A match needs the same SystemUnitId and any state other than Resolved.
                        // The fault type and unit type are not compared.
                        if (faultinlist is ConferenceUnitFault &&
                            faultinlist.State != FaultState.Resolved &&
                            ((ConferenceUnitFault)faultinlist).SystemUnitId == ((ConferenceUnitFault)fault).SystemUnitId)
                        {
                            logger.Debug("Earlier fault found: " + faultinlist.Description);
                            return false;
                        }
                    }
                }
                else
                {
                    logger.Error("Error occurred of type " + fault.Type + ". " + fault.Description);
                }


                m_faults.Add(fault);

                // Remove the oldest faults if there are way too much faults. The value of 100 has been determined personally.
                // The fault manager is used every minute after launching the application, but right now it is only shown if:
                // connection is lost - then also events can be triggered that make the list grow thousands of faults.
                // Having to iterate each of them to go trought the FaultManager takes down UniCOS.
                // Additionally, also the method FixUnitFault takes considerable amount of time.
                // Even so, the exact value is not that important because the active faults are under 5. And it is not expected to have to trigger 100 times in a row.
                while (m_faults.Count > 100)
                {
                    Fault oldest = null;
                    // Keep the active error messages and delete only resolved errors.
                    if (m_faults.Where(x => x.State == FaultState.Resolved).Count() <= 0)
                    {
                        break;
                    }
                    // Find the oldest resolved fault
                    oldest = m_faults.Where(x => x.State == FaultState.Resolved).OrderBy(x => x.DateTimeResolved).FirstOrDefault();

                    // fault has been found, now remove it from the list
                    m_faults.Remove(oldest);
                }
            }

            // Clients are notified after the lock is released, so their handlers do not run while
            // the fault list is locked.
            NotifyToClients.FaultEvent(fault);

            return true;
        }

        /// <summary>
        /// This method is invoked when a connection is established on a unit with id= systemUnitId.
        /// In this case all errors for this systemUnitId are resolved
        /// </summary>
        /// <param name="systemUnitId"></param>
        /// <param name="unitType"></param>
        internal void FixUnitFault(int systemUnitId, UnitType unitType)
        {
            // Matches on both SystemUnitId and unitType, so unresolved faults for the same unit id
            // but another unit type stay active. Resolved faults stay in the list and are sent to
            // clients again in their new state.
            var toRemove = m_faults
                .OfType<ConferenceUnitFault>()
                .Where(x => x.SystemUnitId == systemUnitId && x.State != FaultState.Resolved && x.unitType == unitType)
                .ToList();

            foreach (var faulty in toRemove)
            {
                faulty.Resolve();
                logger.Warn("Error FIXED of type " + faulty.Type + ". " + faulty.Description);
                NotifyToClients.FaultEvent(faulty);
            }
        }

        internal void FixFault(Guid guid)
        {
            // Normally matches at most the one fault with this Id. An unknown Id resolves nothing
            // and sends nothing.
            var toRemove = m_faults
                .Where(x => x.Id == guid)
                .ToList();

            foreach (var faulty in toRemove)
            {
                faulty.Resolve();

                // A central-unit connection fault is logged as a warning; every other resolved
                // fault only at Debug.
                if (faulty is ConferenceSystemConnectionFault)
                {
                    logger.Warn("Repaired connection to the central unit");
                }
                else
                {
                    logger.Debug("Fault " + faulty.Id + " has been resolved");
                }

                NotifyToClients.FaultEvent(faulty);
            }
        }

        public List<Fault> GetAllFaults()
        {
            try
            {

                // Returns the live list, not a copy, so callers see later additions, resolutions
                // and trims.
                return m_faults;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return new List<Fault>();
            }
        }

        /// <summary>
        /// Uses the most recently added unit fault for this unit. If there is none, the result is
        /// Resolved.
        /// </summary>
        public FaultState GetUnitFault(int systemUnitId)
        {
            var faultState = FaultState.Resolved;
            // Searches in insertion order. For example, if unit 7 has an older resolved fault and
            // a newer active one, the result is Active.
            var faultSystem = m_faults.OfType<ConferenceUnitFault>().LastOrDefault(o => o.SystemUnitId == systemUnitId);
            if (faultSystem != null)
            {
                faultState = faultSystem.State;
            }

            return faultState;
        }

        /// <summary>
        /// Stops the active agenda item and resets seat capabilities before stopping the timer and
        /// raising Closing, so Closing subscribers run after this cleanup.
        /// </summary>
        public void ShutDown()
        {
            MeetingManager.StopActiveAgendaItem();
            MeetingManager.ResetSeatCapabilities();
            _systemTimeSynchronizationTimer?.Stop();

            OnClosing();
        }

        /// <summary>
        /// Forwards to the client notifier. A missing registration or a failing client call is
        /// logged and swallowed, as in the four signage methods that follow.
        /// </summary>
        public void DecreaseSignageAgendaFontSize()
        {
            try
            {
                NotifyToClients.DecreaseSignageAgendaFontSizeEvent();
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        public void IncreaseSignageAgendaFontSize()
        {
            try
            {
                NotifyToClients.IncreaseSignageAgendaFontSizeEvent();
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        public void ResetSignageAgendaFontSize()
        {
            try
            {
                NotifyToClients.ResetSignageAgendaFontSizeEvent();
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// The app mode string is passed through unchanged, and HideAgendaType mirrors it for
        /// hiding.
        /// </summary>
        public void ShowAgendaType(string appMode)
        {
            try
            {
                NotifyToClients.ShowAgendaTypeEvent(appMode);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        public void HideAgendaType(string appMode)
        {
            try
            {
                NotifyToClients.HideAgendaTypeEvent(appMode);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        // From CommandController
        public void FinishHungVoting()
        {
            // The operator flag is reset before clients are told. There is no try block, so a
            // missing client registration throws to the caller.
            VotingManager.StopHungVotingByOperator = false;

            NotifyToClients.FinishHungVotingEvent();
        }

        /// <summary>
        /// All dialogs use DefaultDesktopOnly and are modal, so the calling thread blocks until the
        /// user answers. Upgrading is attempted only when upgradePossible is true and the user
        /// accepts the first prompt. Declining shows an error, and when no upgrade is possible only
        /// the required version is shown.
        /// </summary>
        public void CentralUnitVersionTooLow(bool upgradePossible, string requiredVersion)
        {
            if (upgradePossible)
            {
                if (MessageBox.Show("The required version of the CU is " + requiredVersion + "\nWould you like to update?", "Update", MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.None, MessageBoxOptions.DefaultDesktopOnly) == MessageBoxResult.Yes)
                {
                    var upgradeResult = NotifyToSystem.UpgradeCentralUnitVersion();
                    // Only an ExecutionError result leads to any follow-up message. Any other
                    // state ends the method silently.
                    if (upgradeResult.State == ProcessorState.ExecutionError)
                    {
                        // Result Id 1 offers to overwrite old backups. Yes retries the upgrade
                        // with true, and only a non-Ok retry shows an error. No and Cancel both
                        // fall to the error message.
                        if (upgradeResult.Id == 1)//Too many backups
                        {
                            var result = MessageBox.Show("Update failed! There are too many backups on the central unit. You should consider cleaning it up. Would you like to overwrite old backups?", "Too many backups!", MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                            if (result == MessageBoxResult.Yes)
                            {
                                var upgradeResult2 = NotifyToSystem.UpgradeCentralUnitVersion(true);
                                if (upgradeResult2.State != ProcessorState.Ok)
                                    MessageBox.Show("CU failed to update. Connecting to the CU is not possible.", "Error", MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.None, MessageBoxOptions.DefaultDesktopOnly);
                            }
                            else
                            {
                                MessageBox.Show("CU failed to update. Connecting to the CU is not possible.", "Error", MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.None, MessageBoxOptions.DefaultDesktopOnly);
                            }
                        }

                        // The Id checks are separate ifs, but the Ids differ, so at most one
                        // matches. Any other Id shows no message at all.
                        if (upgradeResult.Id == 2)//No file found
                        {
                            MessageBox.Show("CU failed to update. The update file \"ce5532.exe\" could not be found in the installation folder of CoCon. Can not connect without the update", "Error", MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.None, MessageBoxOptions.DefaultDesktopOnly);
                        }

                        if (upgradeResult.Id == 99)//Backup system failed
                        {
                            MessageBox.Show("CU failed to update. Could not put the backup back. This is a serious error. Please contact your Dalvator support person to help put a backup back in place.", "Error", MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.None, MessageBoxOptions.DefaultDesktopOnly);
                        }
                    }
                }
                else
                {
                    MessageBox.Show("CU failed to upgrade. Connecting to the CU is not possible.", "Error", MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.None, MessageBoxOptions.DefaultDesktopOnly);
                }
            }
            else
            {
                MessageBox.Show("The required version of the central unit is " + requiredVersion, "Upgrade", MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.None, MessageBoxOptions.DefaultDesktopOnly);
            }
        }

        /// <summary>
        /// Lazy loading is turned off because only a scalar column of the active room is read. The
        /// result is null when no room matches the active room id or when the query fails.
        /// </summary>
        public string GetTcastCustomerInfo()
        {
            try
            {
                using (var db = new CoCoSEntities())
                {
                    db.ContextOptions.LazyLoadingEnabled = false;

                    Room room = db.RoomSet.FirstOrDefault(y => y.Id == Data.ActiveRoom);
                    if (room == null)
                        return null;
                    return room.CustomerCode;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return null;
            }
        }

        /// <summary>
        /// When no room matches, reading its fields throws a NullReferenceException. The catch then
        /// returns a pair of empty strings, the same value as on a database error.
        /// </summary>
        public KeyValuePair<string, string> GetTcastLoginInfo()
        {
            try
            {
                using (var db = new CoCoSEntities())
                {
                    db.ContextOptions.LazyLoadingEnabled = false;

                    Room room = db.RoomSet.FirstOrDefault(y => y.Id == Data.ActiveRoom);
                    return new KeyValuePair<string, string>(room.UserName, room.Password);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return new KeyValuePair<string, string>("", "");
            }
        }

        /// <summary>
        /// Loads the tracked active room, overwrites all three fields and saves them together. A
        /// missing room or a save failure is only logged, so the caller gets no signal that nothing
        /// was stored.
        /// </summary>
        public void SaveTcastLogin(string userName, string password, string customerCode)
        {
            try
            {
                using (var db = new CoCoSEntities())
                {
                    Room room = db.RoomSet.FirstOrDefault(y => y.Id == Data.ActiveRoom);
                    room.UserName = userName;
                    room.Password = password;
                    room.CustomerCode = customerCode;
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// There is no try block, so a missing system registration or selected plugin throws to the
        /// caller.
        /// </summary>
        public bool GetErsConnectionState()
        {
            return NotifyToSystem.GetSelectedPlugin().Parameters.EnabledErsConnection;
        }


        /// <summary>
        /// Returns 0 on success and -1 on any failure. All deletes run on one explicitly opened
        /// connection inside a single store transaction, so a failing statement undoes every delete
        /// before it.
        /// </summary>
        public int ClearAllMeetingAndDelegateData(bool isIncludeService)
        {
            try
            {

                using (var db = new CoCoSEntities())
                {
                    db.Connection.Open();
                    var database = db.Connection.BeginTransaction();
                    try
                    {
                        //First we remove all data in the database
                        db.ExecuteStoreCommand("delete from AuthorityAssignedSet");
                        db.ExecuteStoreCommand("delete from AuthoritySet");
                        db.ExecuteStoreCommand("delete from TimeStampSet");
                        db.ExecuteStoreCommand("delete from MeetingUserMeetingGroup");
                        db.ExecuteStoreCommand("delete from MeetingGroupSet");

                        db.ExecuteStoreCommand("delete from VotingDetailSet");
                        db.ExecuteStoreCommand("delete from VoteParticipantSet");
                        db.ExecuteStoreCommand("delete from QuorumResultSet");
                        db.ExecuteStoreCommand("delete from MeetingUserSet");
                        db.ExecuteStoreCommand("delete from DocumentAgendaItem");
                        db.ExecuteStoreCommand("delete from DocumentSet");
                        db.ExecuteStoreCommand("delete from ServiceMeeting");


                        // The conference service table is wiped only when the caller asks for
                        // services to be included. Meeting-to-service links above are always
                        // removed.
                        if (isIncludeService == true)
                        {
                            db.ExecuteStoreCommand("delete from ConferenceServiceSet");
                        }

                        db.ExecuteStoreCommand("delete from VotingTemplateVotingOption");
                        db.ExecuteStoreCommand("delete from VotingAgendaItemResultSet");
                        db.ExecuteStoreCommand("delete from VotingOptionVotingAgendaItem");
                        db.ExecuteStoreCommand("delete from VotingOptionSet");
                        db.ExecuteStoreCommand("delete from AgendaItemSet_VotingAgendaItem");
                        db.ExecuteStoreCommand("delete from SpeechTimeSettingsSet_VotingAgendaTimeSettings");
                        db.ExecuteStoreCommand("delete from VotingTemplateSet");

                        db.ExecuteStoreCommand("delete from VotingOptionVoteDetailSet");
                        db.ExecuteStoreCommand("delete from VotingWeightSet");
                        db.ExecuteStoreCommand("delete from VotingAgendaItemResultSet");

                        db.ExecuteStoreCommand("delete from AgendaSpeechTimerSet_AgendaDelegateSpeechTimer");
                        db.ExecuteStoreCommand("delete from AgendaSpeechTimerSet_AgendaGroupSpeechTimer");
                        db.ExecuteStoreCommand("delete from AgendaSpeechTimerSet");
                        db.ExecuteStoreCommand("delete from AgendaItemSet_LecturerAgendaItem");
                        db.ExecuteStoreCommand("delete from AgendaItemSet");
                        db.ExecuteStoreCommand("delete from AgendaSet");
                        db.ExecuteStoreCommand("delete from MeetingSeatDetailSet");
                        db.ExecuteStoreCommand("delete from MeetingRoomSet");
                        db.ExecuteStoreCommand("delete from MeetingSet");
                        db.ExecuteStoreCommand("delete from ConferenceSettingsSet");


                        db.ExecuteStoreCommand("delete from SpeechTimeSettingsSet_AgendaItemSpeechTimeSettings");
                        db.ExecuteStoreCommand("delete from SpeechTimeSettingsSet_GroupSpeechTimeSettings");
                        db.ExecuteStoreCommand("delete from SpeechTimeSettingsSet_IndividualSpeechTimeSettings");
                        db.ExecuteStoreCommand("delete from SpeechTimeSettingsSet_MeetingSpeechTimeSettings");
                        db.ExecuteStoreCommand("delete from SpeechTimeSettingsSet_VotingAgendaTimeSettings");
                        // Speech time settings still referenced by seat-level settings are kept,
                        // so per-seat speech timing survives the wipe while every other speech
                        // time row goes.
                        db.ExecuteStoreCommand("delete from SpeechTimeSettingsSet where Id not in (select Id from SpeechTimeSettingsSet_SeatSpeechTimeSettings)");

                        db.ExecuteStoreCommand("delete from FingerprintDataSet");
                        db.ExecuteStoreCommand("delete from UserBadgeBehaviorSet");
                        db.ExecuteStoreCommand("delete from OptionalFieldSet");
                        db.ExecuteStoreCommand("delete from CustomUserFieldSet");
                        db.ExecuteStoreCommand("delete from UserLecturerAgendaItem");
                        db.ExecuteStoreCommand("delete from UserGroup");

                        //Administrator is a fixed user, which  may have been assigned documents!
                        db.ExecuteStoreCommand("delete from UserSet where Name != 'Administrator'");

                        // Groups are deleted after the user-group links and users above.
                        db.ExecuteStoreCommand("delete from GroupSet");

                        //MeetingServiceSet and ServiceSet are not tables in the Database, there are only used to load the documents like meeting.AgendaList

                        db.SaveChanges();
                        // The in-memory checks run only after the deletes are committed, so the
                        // basic voting template check and the conference state reset work against
                        // the emptied database.
                        database.Commit();
                        Data.CheckBasicVotingTemplate();

                        Data.ResetConferenceState();
                    }
                    catch (Exception ex)
                    {
                        // Rolls back every delete in the transaction, then logs and reports -1.
                        database.Rollback();
                        logger.Error(ex, ex.Message);
                        return -1;
                    }
                }

                // Success is reported as 0, matching the -1 used for every failure path.
                return 0;
            }
            catch (Exception ex)
            {
                // Catches failures outside the inner block, such as opening the connection or
                // beginning the transaction, and reports them as -1 too.
                logger.Error(ex, ex.Message);
                return -1;
            }
        }
    }
}
