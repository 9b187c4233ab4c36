/*
 * A WCF duplex service keeps one callback handler per client id and pushes named events to every
 * stored handler. It also passes login, keep-alive and removal notices on to a plugin host. Login
 * checks the client version against this assembly's version, then asks the plugin host for
 * permission (one client type is exempt) and reports the new connection. FireEvent walks the
 * stored handlers, and each one invokes the named method on its client callback by reflection. A
 * handler whose call throws removes its own client through Unsubscribe, so a failing client is
 * dropped without stopping the broadcast to the rest.
 */
using System;
using System.Collections.Concurrent;
using System.Reflection;
using System.ServiceModel;
using System.Threading.Tasks;
using SolnoRia;
using NLog;

namespace SolnoRia.ClientRouter
{
    /// <summary>
    /// One instance serves all clients on parallel threads, which is why subscribers live in a
    /// concurrent dictionary.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single,
     ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false, IncludeExceptionDetailInFaults = true)]
    public class SolnoRiaEventPublisherService : ICoCoSEventPublisherService
    {
        private readonly ConcurrentDictionary<string, ClientCallbackHandler> _subscribers;
        private IClientMangerPluginHost PluginHost { get; set; }
        /// <summary>
        /// Login compares this against the client's version; only the first two dot-separated parts
        /// must match.
        /// </summary>
        private readonly string _solnoriaServiceVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        public SolnoRiaEventPublisherService(IClientMangerPluginHost pluginHost)
        {
            this.PluginHost = pluginHost;
            this._subscribers = new ConcurrentDictionary<string, ClientCallbackHandler>();

        }

        /// <summary>
        /// Subscribe to the events
        /// </summary>
        /// <param name="clientId"></param>
        public void Subscribe(string clientId)
        {
            // An id that is already present keeps its earlier callback channel instead of being
            // replaced.
            if (!IsSubscribed(clientId))
            {
                // OperationContext.Current exists only on a WCF request thread, so this works only
                // when Subscribe is called as a service operation.
                _subscribers[clientId] = new ClientCallbackHandler(this, clientId,
                    OperationContext.Current.GetCallbackChannel<ICoCoSEventPublisherClientCallback>());
                _logger.Debug("subscribe client " + clientId);
            }
        }

        public bool IsSubscribed(string clientId)
        {
            return _subscribers.ContainsKey(clientId);
        }

        /// <summary>
        /// The id is not checked against the subscriber list before it goes to the plugin host.
        /// </summary>
        public void KeepAlive(string clientId)
        {
            PluginHost.ClientConnectionAlive(clientId);
        }

        /// <summary>
        /// Unsubscribe the client from the event queue.
        /// </summary>
        /// <param name="clientId"></param>
        public void Unsubscribe(string clientId)
        {
            _logger.Debug("Client " + clientId + " unsubscribing");
            // The plugin host hears of the removal only if the id was present, so a second
            // Unsubscribe for the same id only logs.
            if (IsSubscribed(clientId))
            {
                if (!_subscribers.TryRemove(clientId, out ClientCallbackHandler _))
                {
                    _logger.Warn("Unable to remove subscriber");
                }

                PluginHost.ClientConnectionRemoved(clientId);
            }
        }

        /// <summary>
        /// Fires an Event
        /// </summary>
        public void FireEvent(MessageBroker message)
        {
            Publish(message);
        }

        private void Publish(MessageBroker message)
        {
            // Sends run one after another on the calling thread, and each returned task is already
            // complete, so a slow client delays the clients after it.
            foreach (var subscriber in _subscribers.Values)
            {
                subscriber.Send(message.Method, message.Args);
            }
        }

        public LoginResult Login(string clientId, string clientType, string clientName, string clientVersion)
        {
            if (!CanLoginWithVersion(clientVersion, _solnoriaServiceVersion))
            {
                return new LoginResult(LoginState.WrongVersion, 0, "Server version is " + _solnoriaServiceVersion);
            }

            // Only this client type skips the plugin permission check; every other type must be
            // allowed by the plugin host.
            if (clientType != SettingsHelper.CONFIGSIGNAGE) // for CONFIGSIGNAGE don't ask clientmanager plugins for permission
            {
                // check, if client is allowed to login to server
                if (!PluginHost.ClientConnectionAllowed(clientType))
                {
                    // not allowed
                    _logger.Info("Login of clientType " + clientType + ", clientName " + clientName + " failed. ClientManager didn't allow it.");
                    return new LoginResult(LoginState.Error, 0);
                }

            }

            // client allowed to login, notify manager plugins of new connection
            var newConn = new ClientConnection
            {
                Id = clientId,
                PluginName = "WCF Plugin",
                LastSeen = DateTime.Now,
                Connected = true,
                ClientType = clientType,
                ClientName = clientName
            };
            PluginHost.ClientConnectionAdded(newConn);
            return new LoginResult(LoginState.Ok, PluginHost.GetServerRoom());
        }

        private bool CanLoginWithVersion(string clientVersion, string serverVersion)
        {
            return IsDebugVersion(clientVersion) || IsDebugVersion(serverVersion) || this.IsCorrespondingVersion(clientVersion, serverVersion);
        }

        private bool IsDebugVersion(string version)
        {
            return version.Equals("1.0.0.0");
        }

        private bool IsCorrespondingVersion(string clientVersion, string serverVersion)
        {
            // The parts are compared as strings, so "02" and "2" count as different.
            var clientSplittedVersion = clientVersion.Split(new[] { '.' });
            var serverSplittedVersion = serverVersion.Split(new[] { '.' });

            // The length checks guard the indexing, so a version like "2" with no dot fails
            // instead of throwing.
            return clientSplittedVersion.Length >= 2 && serverSplittedVersion.Length >= 2
                && clientSplittedVersion[0] == serverSplittedVersion[0]
                && clientSplittedVersion[1] == serverSplittedVersion[1];
        }
    }

    /// <summary>
    /// This class implements the callback functionality for a specific client
    /// </summary>
    internal class ClientCallbackHandler
    {
        private readonly SolnoRiaEventPublisherService _parent;
        private readonly string _clientId;
        private readonly ICoCoSEventPublisherClientCallback _callback;
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        private readonly object _thisLock = new object();
        internal ClientCallbackHandler(SolnoRiaEventPublisherService parent, string clientId, ICoCoSEventPublisherClientCallback callback)
        {
            _parent = parent;
            _clientId = clientId;
            _callback = callback;
        }

        public Task Send(string methodName, object[] args)
        {
            return ExecuteCallbackFunction(() =>
            {
                try
                {
                    // If the name matches no method on the callback's runtime type, GetMethod
                    // returns null and the send does nothing.
                    _callback.GetType().GetMethod(methodName)?.Invoke(_callback, args);
                }
                catch (Exception ex)
                {
                    throw new FaultException(ex.Message);
                }
            });
        }

        public Task ExecuteCallbackFunction(Action action)
        {
            // The lock serialises calls to one client, and it is held through Unsubscribe, so the
            // removal finishes before this handler's next send checks IsSubscribed.
            lock (_thisLock)
            {
                // A handler already taken by Publish's loop but removed in the meantime skips the
                // call here.
                if (!_parent.IsSubscribed(_clientId))
                {
                    _logger.Warn("Client " + _clientId + " already unsubscribed!");
                    return Task.FromResult(0);
                }

                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    _logger.Error(ex);
                    _parent.Unsubscribe(_clientId);
                }
            }

            return Task.FromResult(0);
        }
    }

    public class MessageBroker
    {
        public string Method { get; private set; }
        public object[] Args { get; private set; }

        /// <summary>
        /// The arguments are stored as given and later passed to Invoke, so their count and types
        /// must fit the callback method named in method.
        /// </summary>
        public MessageBroker(string method, params object[] args)
        {
            Method = method;
            Args = args;
        }
    }
}
