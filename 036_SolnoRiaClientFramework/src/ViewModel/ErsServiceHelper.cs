/*
 * Keeps a duplex WCF connection to the event publisher service alive with a one-shot timer that
 * re-arms itself after each tick. On a tick, an open client gets a keep-alive call. Otherwise the
 * old client is aborted, a new one is created with a fresh client id and subscribed, and a
 * recreated event plus a connection-changed event are published. Disconnect sets a flag under a
 * lock on the timer so the tick's finally block stops re-arming, then closes the client. Any
 * failure in a tick is logged, and the next tick runs again.
 */
namespace SolnoRia.ClientFramework.ViewModel
{
    using ClientFramework.Services.EventPublisher;
    using Caliburn.Micro;
    using Event;
    using NLog;
    using LogManager = NLog.LogManager;
    using System;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Timers;

    public class ErsServiceHelper
    {
        /// <summary>
        /// True only while a client exists and its channel is Opened. A faulted or closed channel
        /// counts as disconnected and is replaced on the next tick.
        /// </summary>
        public bool IsConnected => EventPublisherServiceClient != null && EventPublisherServiceClient.State == CommunicationState.Opened;

        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Milliseconds between ticks, counted from the end of the previous tick because AutoReset
        /// is off.
        /// </summary>
        private const int KeepAliveInterval = 5000;
        private readonly string _host;
        /// <summary>
        /// Id sent with Subscribe and Unsubscribe. It is replaced whenever a client is created and
        /// again after Disconnect.
        /// </summary>
        private Guid _clientId;
        private readonly Timer _connectionTimer;
        /// <summary>
        /// Set only by Disconnect and never cleared, so once stopped the timer is not restarted.
        /// </summary>
        private bool _disconnected;
        /// <summary>
        /// Remembers the last published state, so the lost-connection event goes out once per
        /// outage rather than on every failed tick.
        /// </summary>
        private bool _wasConnected;

       
        public ErsServiceHelper(string host)
        {
            _host = host;
            // With AutoReset off, each tick restarts the timer itself, so a slow reconnect never
            // overlaps the next tick.
            _connectionTimer = new Timer { Interval = KeepAliveInterval, AutoReset = false };
            _connectionTimer.Elapsed += ConnectionTimerOnElapsed;
            _connectionTimer.Start();
        }

        public EventPublisherServiceClient EventPublisherServiceClient { get; private set; }

        public void Disconnect()
        {
            // Pairs with the lock in the tick's finally block. A tick finishing concurrently
            // either sees the flag and stays stopped, or restarts before Stop runs here.
            lock (_connectionTimer)
            {
                _disconnected = true;
                _connectionTimer.Stop();
            }
            var client = EventPublisherServiceClient;
            if (client != null)
            {
                try
                {
                    // Close can throw on a faulted or unreachable channel; Abort then tears it
                    // down without waiting.
                    client.Close();
                }
                catch (CommunicationException)
                {
                    client.Abort();
                }
                catch (TimeoutException)
                {
                    client.Abort();
                }
            }
            // A fresh id means a later Subscribe registers under a new id rather than the old one.
            _clientId = Guid.NewGuid();
        }

        private void ConnectionTimerOnElapsed(object sender, ElapsedEventArgs elapsedEventArgs)
        {
            try
            {
                if (IsConnected)
                {
                    SendKeepAlive();
                }
                else
                {
                    // The tools show the lost room service (CoconServiceConnectionChanged) until it answers again.
                    if (_wasConnected)
                        EventAggregatorUtility.GetInstance().Publish(new Event.Health.CoconServiceConnectionChanged { IsConnected = _wasConnected = false });
                    // A client that exists but is not Opened is aborted rather than closed, since
                    // a faulted WCF channel cannot be closed cleanly.
                    if (EventPublisherServiceClient != null)
                    {
                        EventPublisherServiceClient.Abort();
                        EventPublisherServiceClient = null;
                    }

                    if (EventPublisherServiceClient == null)
                    {
                       CreateEventPublisherClient();
                    }
                    // If this throws, the exception is logged and no connected event is published,
                    // and the next tick tries again.
                    Subscribe();
                    EventAggregatorUtility.GetInstance().Publish(new EventPublishServiceRecreated());
                    // The assignment inside the initializer records the new state and publishes it
                    // in one step.
                    EventAggregatorUtility.GetInstance().Publish(new Event.Health.CoconServiceConnectionChanged { IsConnected = _wasConnected = true });
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
            finally
            {
                lock (_connectionTimer)
                {
                    if (!_disconnected)
                    {
                        // Re-arms only if Disconnect has not run. Apart from the constructor, this
                        // is the only place the timer starts.
                        _connectionTimer.Start();
                    }
                }
            }
        }

        private void SendKeepAlive()
        {
            EventPublisherServiceClient.KeepAlive();
        }

        private void CreateEventPublisherClient()
        {
            _clientId = Guid.NewGuid();
            EventPublisherServiceClient = new EventPublisherServiceClient(new InstanceContext(new ErsEventPublisherServiceCallback()), ErsNetTcpBinding,
            GetEndpoint("EventPublisher"));
        }

        /// <summary>
        /// Builds a new binding on each access. It is unsecured TCP with reliable sessions on,
        /// 20-second open, send and close timeouts, and buffer and message limits raised to
        /// int.MaxValue.
        /// </summary>
        private NetTcpBinding ErsNetTcpBinding
        {
            get
            {
                NetTcpBinding binding = new NetTcpBinding(SecurityMode.None, true)
                {
                    OpenTimeout = TimeSpan.FromSeconds(20),
                    SendTimeout = TimeSpan.FromSeconds(20),
                    CloseTimeout = TimeSpan.FromSeconds(20),
                    MaxBufferSize = int.MaxValue,
                    MaxBufferPoolSize = int.MaxValue,
                    MaxReceivedMessageSize = int.MaxValue,
                };
                return binding;
            }
        }
        public void Subscribe()
        {
            // Needs a client created by a tick; until the first reconnect runs,
            // EventPublisherServiceClient is null.
            EventPublisherServiceClient.Subscribe(_clientId.ToString());
        }

        public void Unsubscribe()
        {
            // Sends only on an open channel, so after a fault or close this does nothing. Like
            // Subscribe, it still needs an existing client.
            if (EventPublisherServiceClient.State == CommunicationState.Opened)
            {
                EventPublisherServiceClient.Unsubscribe(_clientId.ToString());
            }
        }

        private EndpointAddress GetEndpoint(string module)
        {
            // Combines the net.tcp scheme, the configured host, fixed port 5000 and the module
            // name as the path.
            return new EndpointAddress("net.tcp://" + _host + ":5000/" + module);
        }
    }
}
