/*
 * Manages the client's WCF connection to a SolnoRia server. It finds servers by UDP discovery,
 * resolves a host to an address that answers on TCP port 8889, opens a duplex event-publisher
 * client, and points the static channel factories of the other services at the same host. Connect
 * stores the target in _cachedAddr, and channel events feed ConnectionStateChanged. That method
 * updates ServiceConnectionState, whose setter starts or stops the 10-second keep-alive timer and
 * raises ServiceConnectionStateChanged. Three consecutive failed keep-alives close the channel. A
 * Closed state then clears ServiceClient and, while auto-reconnect is on, starts a 2-second timer
 * that calls Connect again with the cached address and re-subscribes under a new ClientId.
 * Callers, timer threads and discovery callbacks all share these fields.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Discovery;
using System.Timers;
using System.Windows;
using System.Xml.Linq;
using SolnoRia.ClientFramework.EventPublisher;
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.Model;
using SolnoRia.ClientFramework.Service;
using NLog;

namespace SolnoRia.ClientFramework.ViewModel
{
    using SolnoRia.ClientFramework.Service;
    using CommunicationState = System.ServiceModel.CommunicationState;
    public class ServiceHelper
    {
        public delegate void ServiceConnectionStateChangedHandler(bool ServiceConnectionState);

        /// <summary>
        /// This is the executing assembly's version. It is compared with each discovered server's
        /// reported version to mark that server IsValid.
        /// </summary>
        public static readonly string SOLNORIA_SERVICE_VERSION =
            Assembly.GetExecutingAssembly().GetName().Version.ToString();

        /// <summary>
        /// This is the number of consecutive failed keep-alives, sent at 10-second intervals,
        /// allowed before the connection is closed. Any successful keep-alive resets the count.
        /// </summary>
        private const int MaxNumberOfKeepAliveAttempts = 3;

        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        private readonly ICoCoSEventPublisherServiceCallback _serviceCallback;
        private int _numberOfFailedKeepAliveAttempts;
        /// <summary>
        /// Guards TryToReconnectNow against overlapping runs. System.Timers.Timer raises Elapsed on
        /// thread-pool threads, so this flag is read and written from several threads.
        /// </summary>
        private volatile bool _busyTryingToConnect;
        /// <summary>
        /// Holds the last address passed to Connect, which reconnect attempts reuse.
        /// SetAutoReconnect(false) clears it, and that alone blocks further reconnect attempts.
        /// </summary>
        private EndpointAddress _cachedAddr;
        private Timer _mAliveTimer;
        private FindCriteria _mCriteria;
        private DiscoveryClient _mDiscoveryClient;
        private Timer _mReconnectTimer;

        /// <summary>
        /// Auto-reconnect is on by default until SetAutoReconnect or the two-argument Connect
        /// changes it.
        /// </summary>
        private bool _reconnect = true;
        private readonly ClientViewModel ViewModel;

        private bool _mSendAliveChecksEnable;

        private bool _mServerDiscoveryEnable;

        private bool _mServiceConnectionState;
        public ServiceHelper(ClientViewModel viewModel)
        {
            // Any failure during setup is logged and swallowed, which leaves a partly initialised
            // helper. The enable flags are set to false, so neither discovery nor the alive timer
            // starts here.
            try
            {
                ViewModel = viewModel;
                _serviceCallback = new ServiceCallbacks(viewModel);
                ServiceConnectionState = false;
                ServiceClient = null;
                // A new GUID is created for each helper. TryToReconnectNow replaces it before
                // every reconnect attempt.
                ClientId = Guid.NewGuid().ToString();
                ServersFound = new ObservableCollection<EndpointDiscoveryMetadata>();
                ServerDiscoveryEnable = false;
                SendAliveChecksEnable = false;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        public SolnoRiaEventPublisherServiceClient ServiceClient { get; private set; }

        public string ClientId { get; private set; }

        /// <summary>
        /// This is true only while a client exists and reports Opened. ServiceConnectionState is
        /// tracked separately and can differ from it, for example right after Connect returns.
        /// </summary>
        public bool IsConnectionOpen => ServiceClient != null
                                        && ServiceClient.State == CommunicationState.Opened;

        public IPAddress HostIPAdress { get; private set; }

        public ObservableCollection<EndpointDiscoveryMetadata> ServersFound { get; private set; }

        public bool SendAliveChecksEnable
        {
            get { return _mSendAliveChecksEnable; }
            set
            {
                // The timer is started or stopped before the flag is stored. Setting true while
                // the timer already runs only calls Start again.
                serverAliveChecks(value);
                _mSendAliveChecksEnable = value;
            }
        }

        public bool ServerDiscoveryEnable
        {
            get { return _mServerDiscoveryEnable; }
            set
            {
                // Setting true starts one search. discoveryClient_FindCompleted keeps starting new
                // ones while this flag stays true, so setting false ends the loop once the current
                // search completes.
                _mServerDiscoveryEnable = value;
                if (value)
                {
                    doServerDiscovery();
                }
            }
        }

        public bool ServiceConnectionState
        {
            get { return _mServiceConnectionState; }
            private set
            {
                // An equal value returns early, so listeners hear only real transitions. True
                // starts the keep-alive timer and false stops it, before the event is raised.
                if (_mServiceConnectionState.Equals(value)) return;
                _mServiceConnectionState = value;
                if (!_mServiceConnectionState)
                {
                    SendAliveChecksEnable = false;
                }
                else
                {
                    SendAliveChecksEnable = true;
                }
                OnServiceConnectionStateChanged(value);
            }
        }

        public event ServiceConnectionStateChangedHandler ServiceConnectionStateChanged;

        protected void OnServiceConnectionStateChanged(bool ServiceConnectionState)
        {
            // The event is invoked synchronously on whatever thread changed the state, which may
            // be a timer or channel-event thread. Listeners touching UI objects have to marshal
            // themselves. The log line is written only when someone is subscribed.
            if (ServiceConnectionStateChanged != null)
            {
                logger.Info("SERVICE CALLBACK: state is changed to: " + ServiceConnectionState);
                // Pass the event onto whoever is listening to this ViewModel.
                ServiceConnectionStateChanged.Invoke(ServiceConnectionState);
            }
        }

        /// <summary>
        ///     Function that called to get all available services on this network
        /// </summary>
        private void doServerDiscovery()
        {
            // The criteria and discovery client are built once and reused. Each call starts one
            // UDP search, lasting 2 seconds, for endpoints of ICoCoSEventPublisherService, and the
            // result arrives in discoveryClient_FindCompleted.
            try
            {
                logger.Info("Discovering SolnoRia servers");

                if (_mDiscoveryClient == null)
                {
                    //Create a find criteria object to set the search parameters
                    _mCriteria = new FindCriteria(typeof(ICoCoSEventPublisherService));
                    //Set the duration to wait for a find response
                    _mCriteria.Duration = TimeSpan.FromMilliseconds(2000);

                    _mDiscoveryClient = new DiscoveryClient(new UdpDiscoveryEndpoint());

                    _mDiscoveryClient.FindCompleted += discoveryClient_FindCompleted;
                }
                //Invoke the FindAsync method on the Endpoint Discovery client and pass the search criteria
                _mDiscoveryClient.FindAsync(_mCriteria);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        ///     Callback function that will call when server found
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void discoveryClient_FindCompleted(object sender, FindCompletedEventArgs e)
        {
            try
            {
                if (!e.Cancelled && e.Error == null && e.Result != null)
                    logger.Info("Found " + e.Result.Endpoints.Count + " SolnoRia servers");

                if (!e.Cancelled && e.Error == null)
                {
                    if (e.Result != null)
                    {
                        var endpoints = e.Result.Endpoints.ToList();

                        // Selects every endpoint whose address appears more than once in this
                        // result, so addresses A, A, B yield both A entries. The grouping is
                        // recomputed for each endpoint, and duplicates are only logged, not
                        // filtered out.
                        var doubles = endpoints
                            .Where(endpoint => endpoints
                                .GroupBy(endpoint1 => endpoint1.Address)
                                .Where(groupT => groupT.Count() > 1)
                                .Select(groupT => groupT.Key)
                                .Contains(endpoint.Address)
                            ).ToList();

                        if (doubles.Any())
                        {
                            doubles.ForEach(x =>
                            {
                                logger.Error($"Error (Duplicated server address !): {x.Address.ToString()}");
                            });
                        }

                        foreach (var em in e.Result.Endpoints)
                        {
                            //add discovet endpoint to list for GUI
                            logger.Debug("Server \"" + em.Extensions.First().Element("ServerName").Value +
                                      "\" found");

                            // Servers are matched by address string, and entries already listed
                            // are left untouched, keeping the IsValid flag from when they were
                            // first found. A new entry gets IsValid from comparing this client's
                            // version with the second extension's value, which is passed as the
                            // server version.
                            if (ServersFound.All(x => x.Address.ToString() != em.Address.ToString()))
                            {
                                em.Extensions.Add(
                                    new XElement(
                                        "IsValid",
                                        IsVersionEquals(SOLNORIA_SERVICE_VERSION, em.Extensions[1].Value)));

                                // ObservableCollection changes are made through a synchronous
                                // Invoke on the application dispatcher, because this callback is
                                // not guaranteed to run on that thread.
                                Application.Current.Dispatcher.Invoke(() =>
                                {
                                    try
                                    {
                                        ServersFound.Add(em);
                                    }
                                    catch (Exception ex)
                                    {
                                        logger.Error(ex, ex.Message);
                                    }
                                }
                                );
                            }
                        }

                        // Removes listed servers that are missing from this result. After
                        // RemoveAt, the i-- keeps the index on the element that shifted into slot
                        // i. For example, with list [A, B, C] and a result of only C, A is removed
                        // at i=0, B moves to index 0 and is removed next, and C stays. Invoke is
                        // synchronous, so the lambda sees the current i.
                        for (var i = 0; i < ServersFound.Count; i++)
                        {
                            if (e.Result.Endpoints.All(x => x.Address.ToString() != ServersFound[i].Address.ToString()))
                            {
                                Application.Current.Dispatcher.Invoke(() =>
                                {
                                    try
                                    {
                                        ServersFound.RemoveAt(i);
                                    }
                                    catch (Exception ex)
                                    {
                                        logger.Error(ex, ex.Message);
                                    }
                                }
                                    );
                                i--;
                            }
                        }
                    }
                }

                // This restart sits inside the try, so a new search starts only when nothing above
                // threw during this pass.
                if (_mServerDiscoveryEnable)
                {
                    doServerDiscovery();
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        private bool IsVersionEquals(string clientVersion, string serverVersion)
        {
            return IsDebugVersion(serverVersion) || IsDebugVersion(clientVersion) ||
                   IsCorrespondingVersion(clientVersion, serverVersion);
        }

        private bool IsDebugVersion(string version)
        {
            // This is an exact string match, so "1.0" or "1.0.0" does not count.
            return version.Equals("1.0.0.0");
        }

        private bool IsCorrespondingVersion(string clientVersion, string serverVersion)
        {
            var clientVersionParts = clientVersion.Split('.');
            var serverVersionParts = serverVersion.Split('.');
            // A version with fewer than two dot-separated parts never matches here. The parts are
            // compared as strings, so "02" and "2" differ.
            return clientVersionParts.Length >= 2 && serverVersionParts.Length >= 2 &&
                   clientVersionParts[0] == serverVersionParts[0] &&
                   clientVersionParts[1] == serverVersionParts[1];
        }

        private void serverAliveChecks(bool isEnabled)
        {
            try
            {
                if (isEnabled)
                {
                    if (_mAliveTimer == null)
                    {
                        // One 10-second timer is created lazily and then reused. With its default
                        // AutoReset it keeps firing until stopped.
                        _mAliveTimer = new Timer(TimeSpan.FromSeconds(10).TotalMilliseconds);
                        _mAliveTimer.Elapsed += aliveTimer_Elapsed;
                    }

                    _mAliveTimer.Start();
                }
                else
                {
                    if (_mAliveTimer != null)
                        _mAliveTimer.Stop();
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        private void aliveTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                if (ServiceConnectionState && ClientId != string.Empty)
                {
                    SendKeepAlive();
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        private void SendKeepAlive()
        {
            try
            {
                logger.Trace("Sending service ALIVE check");
                // On success the failure count is reset. Any exception counts as one failure, the
                // next try comes at the timer's next tick, and the third consecutive failure
                // closes the channel.
                ServiceClient.KeepAlive(ClientId);
                _numberOfFailedKeepAliveAttempts = 0;
                logger.Trace("Service connection is still alive");
            }
            catch (Exception)
            {
                logger.Trace("Sending KEEP ALIVE failed, retry after 5 seconds...");
                _numberOfFailedKeepAliveAttempts++;
                if (_numberOfFailedKeepAliveAttempts >= MaxNumberOfKeepAliveAttempts)
                {
                    closeConnection(true);
                }
            }
        }

        private void closeConnection(bool forced)
        {
            if (ServiceClient == null)
            {
                return;
            }

            try
            {
                // A channel that is not yet Closed gets a graceful close with a 5-second timeout.
                // An already Closed channel is aborted, and a close that throws also ends in
                // Abort. ServiceClient is not cleared here; that happens in ConnectionStateChanged
                // when the Closed or Faulted event arrives.
                if (ServiceClient.InnerDuplexChannel.State != CommunicationState.Closed)
                {
                    ServiceClient.InnerDuplexChannel.Close(new TimeSpan(0, 0, 0, 5));
                }
                else
                {
                    ServiceClient.Abort();
                }
            }
            catch (Exception)
            {
                ServiceClient.Abort();
            }
            finally
            {
                // The failure count is reset in every case, so the next connection starts with no
                // failures recorded.
                _numberOfFailedKeepAliveAttempts = 0;
            }
        }

        public bool ValidateHostIPAddress(IPAddress ip)
        {
            Socket scan = null;
            try
            {
                // Reachability is probed by opening a TCP connection to port 8889, the same port
                // Connect uses for the event publisher. The socket is IPv4-only, so an IPv6
                // address throws and counts as unreachable. Any refusal or timeout yields false.
                var endpoint = new IPEndPoint(ip, 8889);
                scan = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                scan.Connect(endpoint);
                scan.Close();
                return true;
            }
            catch (Exception)
            {
                logger.Warn("IP:{0} is inValide", ip);
                if (scan != null)
                    scan.Close();
            }
            return false;
        }

        public IPAddress ValidateEndpointHost(string host)
        {
            var resulrIpAddress = IPAddress.None;

            // A literal IP is probed alone. If it does not answer, the method returns None without
            // trying discovery or DNS.
            if (IPAddress.TryParse(host, out resulrIpAddress)) // if host is ip address
            {
                if (ValidateHostIPAddress(resulrIpAddress))
                {
                    return resulrIpAddress;
                }
                else
                {
                    return IPAddress.None;
                }
            }

            // A host matching a discovered server tries that server's comma-separated
            // ServerIpAddress list, from its third extension, in order. Any other host tries its
            // DNS addresses in order. SingleOrDefault throws when two discovered servers share the
            // host. IPAddress.Parse throws on a malformed entry, and an unresolvable name makes
            // GetHostEntry throw. Each of these exceptions reaches Connect, which reports
            // ExecutionError.
            var metadata = ServersFound.SingleOrDefault(o => o.Address.Uri.Host == host);
            if (metadata != null)
            {
                var list = metadata.Extensions[2].Element("ServerIpAddress").Value.ToString().Split(',');

                foreach (var ip in list) // if server is on list
                {
                    var ipAddress = IPAddress.Parse(ip);
                    if (ValidateHostIPAddress(ipAddress))
                    {
                        return ipAddress;
                    }
                }
            }
            else
            {
                foreach (IPAddress ip in Dns.GetHostEntry(host).AddressList) // if ip address list obtained from host name
                {
                    if (ValidateHostIPAddress(ip))
                    {
                        return ip;
                    }
                }
            }

            // IPAddress.None here means no candidate answered on port 8889.
            return IPAddress.None;
        }

        public ClientCoreResult Connect(EndpointAddress address)
        {
            try
            {
                logger.Info("Try to connect to service!");
                // The address is cached before validation, so even a failed attempt becomes the
                // target of later reconnects.
                _cachedAddr = address;

                var ip = ValidateEndpointHost(address.Uri.Host);
                if (ip == null || ip == IPAddress.None)
                {
                    return new ClientCoreResult(
                            ClientCoreResult.Result.ValidationFailed,
                            "Server not found.")
                        ;
                }

                // An open client is left in place, and the caller gets ValidationFailed rather
                // than a second connection.
                if (IsConnectionOpen)
                {
                    logger.Info("A service connection is still open!");
                    return new ClientCoreResult(
                                    ClientCoreResult.Result.ValidationFailed,
                                    "A service connection is still open.");
                }

                // The resolved IP, not the original host name, goes into the URI. Open is not
                // called here, so IsConnectionOpen stays false until the channel actually opens.
                ServiceClient = new SolnoRiaEventPublisherServiceClient(
                        new InstanceContext(_serviceCallback),
                        CreateCoConEventPublisherNetTcpBinding(),
                        new EndpointAddress($"net.tcp://{ip}:8889/EventPublisher"));

                // All four channel transitions route to ConnectionStateChanged, which reads
                // ServiceClient.State rather than the event arguments.
                ServiceClient.InnerDuplexChannel.Opened += ConnectionStateChanged;
                ServiceClient.InnerDuplexChannel.Closing += ConnectionStateChanged;
                ServiceClient.InnerDuplexChannel.Closed += ConnectionStateChanged;
                ServiceClient.InnerDuplexChannel.Faulted += ConnectionStateChanged;

                HostIPAdress = ip;

                // These factories are set on static properties, so they apply to all users of
                // Service<T>. The CoCoS service uses the "TCPSolnoRia" endpoint configuration with
                // port 8889. The module services use port 5000 through CreateCoconServiceEndpoint,
                // which reads HostIPAdress; that is why it is assigned just above.
                Service<ICoCoSService>.ChannelFactory = new ChannelFactory<ICoCoSService>("TCPSolnoRia", new EndpointAddress($"net.tcp://{HostIPAdress}:8889/CoCoS"));

                Service<Services.Connection.IConnectionService>.ChannelFactory = new ChannelFactory<Services.Connection.IConnectionService>(CreateCoconServiceNetTcpBinding, CreateCoconServiceEndpoint("Connection"));
                Service<Services.Discussion.IDiscussionService>.ChannelFactory = new ChannelFactory<Services.Discussion.IDiscussionService>(CreateCoconServiceNetTcpBinding, CreateCoconServiceEndpoint("Discussion"));
                Service<Services.Interpretation.IInterpretationService>.ChannelFactory = new ChannelFactory<Services.Interpretation.IInterpretationService>(CreateCoconServiceNetTcpBinding, CreateCoconServiceEndpoint("Interpretation"));
                Service<Services.AudioRouting.IAudioRoutingService>.ChannelFactory = new ChannelFactory<Services.AudioRouting.IAudioRoutingService>(CreateCoconServiceNetTcpBinding, CreateCoconServiceEndpoint("AudioRouting"));
                Service<Services.RoomConfiguration.IRoomConfigurationService>.ChannelFactory = new ChannelFactory<Services.RoomConfiguration.IRoomConfigurationService>(CreateCoconServiceNetTcpBinding, CreateCoconServiceEndpoint("RoomConfiguration"));
                Service<Services.Meeting.IMeetingManagementService>.ChannelFactory = new ChannelFactory<Services.Meeting.IMeetingManagementService>(CreateCoconServiceNetTcpBinding, CreateCoconServiceEndpoint("Meeting"));
            }
            catch (Exception ex)
            {
                logger.Info("Service connection failed!");
                // A failure midway closes the new client, but any channel factories assigned
                // before the exception stay in place.
                closeConnection(true);
                logger.Error(ex, ex.Message);
                return new ClientCoreResult(ClientCoreResult.Result.ExecutionError);
            }

            logger.Info("Service connection is established!");
            // The state is set true on success whether or not the channel has opened yet. The
            // result below is read back from the property, so Ok is returned unless the state
            // changed again during the change notification.
            ServiceConnectionState = true;

            return ServiceConnectionState ? new ClientCoreResult(ClientCoreResult.Result.Ok) : new ClientCoreResult(ClientCoreResult.Result.ExecutionError);
        }

        private NetTcpBinding CreateCoConEventPublisherNetTcpBinding()
        {
            // Security is off and reliable sessions are on (the second argument). Size and reader
            // quotas are at int.MaxValue. The 5-second open, close and send timeouts mean a
            // stalled keep-alive fails within about 5 seconds.
            return new NetTcpBinding(SecurityMode.None, true)
            {
                MaxReceivedMessageSize = int.MaxValue,
                MaxBufferPoolSize = int.MaxValue,
                MaxBufferSize = int.MaxValue,
                OpenTimeout = TimeSpan.FromSeconds(5),
                CloseTimeout = TimeSpan.FromSeconds(5),
                SendTimeout = TimeSpan.FromSeconds(5),
                ReaderQuotas =
                {
                    MaxDepth = int.MaxValue,
                    MaxStringContentLength = int.MaxValue,
                    MaxArrayLength = int.MaxValue,
                    MaxBytesPerRead = int.MaxValue,
                    MaxNameTableCharCount = int.MaxValue
                }
            };
        }

        /// <summary>
        /// Because this is a property, each access builds a new binding. It has the same shape but
        /// uses 20-second timeouts and default reader quotas.
        /// </summary>
        private NetTcpBinding CreateCoconServiceNetTcpBinding => new NetTcpBinding(SecurityMode.None, true)
        {
            OpenTimeout = TimeSpan.FromSeconds(20),
            SendTimeout = TimeSpan.FromSeconds(20),
            CloseTimeout = TimeSpan.FromSeconds(20),
            MaxBufferSize = int.MaxValue,
            MaxBufferPoolSize = int.MaxValue,
            MaxReceivedMessageSize = int.MaxValue
        };

        private EndpointAddress CreateCoconServiceEndpoint(string module)
        {
            return new EndpointAddress($"net.tcp://{HostIPAdress}:5000/{module}");
        }

        public void SetConnectionState(bool state)
        {
            // Forcing the state from outside has the same side effects as internal changes: the
            // keep-alive timer starts or stops, and the event fires.
            ServiceConnectionState = state;
        }

        public ClientCoreResult Connect(EndpointAddress address, bool autoReconnect)
        {
            // The flag is set first. Disabling it clears _cachedAddr, so the shortcut below cannot
            // apply. Otherwise, an open connection to the same URI returns Ok without
            // reconnecting, and any other case runs the full Connect, which refuses while a
            // different connection is still open.
            SetAutoReconnect(autoReconnect);

            if (_reconnect &&
                _cachedAddr != null &&
                IsConnectionOpen &&
                _cachedAddr.Uri == address.Uri)
            {
                return new ClientCoreResult(ClientCoreResult.Result.Ok);
            }

            return Connect(address);
        }

        public void TryToReconnect()
        {
            // Drops the reference to the current client without closing it. This satisfies
            // TryToReconnectNow's ServiceClient == null condition before the 2-second timer
            // starts.
            ServiceClient = null;
            StartToReconnect(true);
        }

        public void Disconnect()
        {
            logger.Info("Request disconnecting from service");
            // A disconnect is attempted only when the channel is open and the flag agrees.
            // Auto-reconnect is turned off first, so the resulting Closed event does not start the
            // reconnect timer.
            if (IsConnectionOpen && ServiceConnectionState)
            {
                try
                {
                    SetAutoReconnect(false);
                    closeConnection(true);
                }
                catch (Exception ex)
                {
                    // ist irgendeine Exception, dann zumindest abbrechen
                    ServiceClient.Abort();
                    logger.Error(ex, ex.Message);
                }
            }
        }

        public void SetAutoReconnect(bool enable)
        {
            // Disabling also forgets the cached address and stops any pending reconnect timer.
            // Enabling only sets the flag and starts nothing.
            _reconnect = enable;
            if (!enable)
            {
                _cachedAddr = null;
                StartToReconnect(false);
            }
        }

        /// <summary>
        ///     Timer to start or stop reconnect attempts
        /// </summary>
        /// <param name="isEnabled"></param>
        private void StartToReconnect(bool isEnabled)
        {
            try
            {
                if (isEnabled)
                {
                    if (_mReconnectTimer == null)
                    {
                        // One 2-second timer is created lazily and reused. Calling Start on a
                        // running timer leaves it running.
                        _mReconnectTimer = new Timer(2000);
                        _mReconnectTimer.Elapsed += TryToReconnectNow;
                    }

                    _mReconnectTimer.Start();
                }
                else
                {
                    if (_mReconnectTimer != null)
                        _mReconnectTimer.Stop();
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        private void TryToReconnectNow(object sender, ElapsedEventArgs elapsedEventArgs)
        {
            // All four conditions must hold. ServiceClient is null only after a Closed or Faulted
            // event or after TryToReconnect. The timer is stopped during the attempt so ticks do
            // not pile up. On failure the flag is cleared and the timer restarted, so attempts
            // repeat every 2 seconds until one succeeds or reconnect is disabled.
            if (!_busyTryingToConnect && _reconnect && _cachedAddr != null && ServiceClient == null)
            {
                _busyTryingToConnect = true;
                StartToReconnect(false);
                logger.Info("RECONNECT to service: trying to reconnect...");
                try
                {
                    // A fresh ClientId for each attempt means the Subscribe below and later
                    // keep-alives use the new id.
                    ClientId = Guid.NewGuid().ToString();

                    if (Connect(_cachedAddr).result == ClientCoreResult.Result.Ok)
                    {
                        _busyTryingToConnect = false;
                        StartToReconnect(false);

                        // Subscribe runs only after Connect returned Ok. An exception here is
                        // caught below and handled as a failed attempt.
                        ServiceClient.Subscribe(ClientId);
                        logger.Trace("Client " + ClientId + " reconnect successfully.");

                        this.ViewModel.RefreshSystemConnectionState();
                        return;
                    }
                }
                catch (Exception ex)
                {
                    logger.Error(ex, "Service connection failed to open.");
                }
                _busyTryingToConnect = false;
                StartToReconnect(true);
            }
            else
            {
                logger.Info("RECONNECT to service: busy or disabled...");
            }
        }

        /// <summary>
        /// Handles the Opened, Closing, Closed and Faulted events of the duplex channel. Created,
        /// Opening and Closing all count as disconnected. Only Closed starts reconnection, and only
        /// when _reconnect is set. Faulted aborts and clears the client without starting the timer.
        /// Any exception, including a null ServiceClient when an event arrives after the client was
        /// cleared, is logged.
        /// </summary>
        private void ConnectionStateChanged(object sender, EventArgs e)
        {
            try
            {
                switch (ServiceClient.State)
                {
                    case CommunicationState.Created:
                    case CommunicationState.Opening:
                    case CommunicationState.Closing:
                        logger.Info("CLOSING service");
                        ServiceConnectionState = false;
                        break;
                    case CommunicationState.Closed:
                        logger.Info("Connection state changed to " + ServiceClient.State);
                        logger.Info("CLOSED the service: ");
                        ServiceConnectionState = false;
                        ServiceClient = null;
                        StartToReconnect(_reconnect);
                        break;
                    case CommunicationState.Faulted:
                        logger.Info("FAULTED service on Client " + ClientId);
                        ServiceClient.Abort();
                        ServiceConnectionState = false;
                        ServiceClient = null;
                        break;
                    case CommunicationState.Opened:
                        // The reconnect timer stops only when the client, its inner channel and
                        // its duplex channel all report Opened. This case does not set
                        // ServiceConnectionState; Connect does that.
                        if (ServiceClient.State == CommunicationState.Opened &&
                             ServiceClient.InnerChannel.State == CommunicationState.Opened &&
                             ServiceClient.InnerDuplexChannel.State == CommunicationState.Opened)
                        {
                            logger.Info("OPENED  service");
                            StartToReconnect(false);
                        }
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }
    }
}
