/*
 * Relays application events to WCF clients over duplex callbacks. One service instance serves
 * concurrent calls. Each client registers by id, and its registration keeps the callback channel
 * of the call that made it. Handle passes each published ApplicationEvent to every registered
 * client in turn. A client whose callback throws has the error logged and is removed.
 */
using System;
using System.Collections.Concurrent;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using CoCon.Framework.Events.Application;
using CoCon.Framework.Json;
using Common.Logging;
using Newtonsoft.Json;

namespace CoCon.Framework.WCF
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class EventPublisherService : ApplicationEventHandler, IApplicationEventCancellationHandler<ApplicationEvent>, IEventPublisherService
    {
        private readonly ConcurrentDictionary<string, ClientCallbackHandler> _subscribers;
        private readonly ILog _log;
        private readonly IApplicationEventPublisher _publisher;

        public EventPublisherService(ILog log, IApplicationEventPublisher publisher)
        {
            _log = log;
            _subscribers = new ConcurrentDictionary<string, ClientCallbackHandler>();
            _publisher = publisher;
        }

        public override void Subscribe()
        {
            // Events flow only after this call registers Handle with the application publisher.
            _publisher.Subscribe<ApplicationEvent>(Handle);
        }

        public void Subscribe(string clientId)
        {
            _log.Info("Client subscribing");

            if (!IsSubscribed(clientId))
            {
                // OperationContext.Current is only set inside a WCF call. A repeated id keeps its
                // first channel.
                _subscribers[clientId] = new ClientCallbackHandler(this, clientId, OperationContext.Current.GetCallbackChannel<IEventPublisherClientCallback>(), _log);
            }
        }

        public bool IsSubscribed(string clientId)
        {
            return _subscribers.ContainsKey(clientId);
        }

        public void KeepAlive()
        {
            _log.Trace("Client KeepAlive received");
        }

        public void Unsubscribe(string clientId)
        {
            _log.Info("Client unsubscribing");
            ClientCallbackHandler handler;
            // Unknown ids are ignored. TryRemove can still fail if another thread removed the same
            // id first.
            if (IsSubscribed(clientId))
            {
                if (!_subscribers.TryRemove(clientId, out handler))
                {
                    _log.Warn("Unable to remove subscriber");
                }
            }
        }

        public Task Handle(ApplicationEvent message, CancellationToken cancellationToken)
        {
            // Clients may subscribe or unsubscribe during this loop without breaking it. Callbacks
            // run one after another, so a slow client delays the rest.
            foreach (var subscriber in _subscribers.Values)
            {
                subscriber.Handle(message);
            }

            return Task.CompletedTask;
        }

    }

    internal class ClientCallbackHandler
    {
        private readonly EventPublisherService _parent;
        private readonly string _clientId;
        private readonly IEventPublisherClientCallback _callback;
        private readonly ILog _log;
        private readonly object _thisLock = new object();

        internal ClientCallbackHandler(EventPublisherService parent, string clientId, IEventPublisherClientCallback callback, ILog log)
        {
            _parent = parent;
            _clientId = clientId;
            _callback = callback;
            _log = log;
        }

        public Task Handle(ApplicationEvent e)
        {
            // The lock keeps calls to one client's callback from overlapping.
            lock (_thisLock)
            {
                // The event is still sent after this warning.
                if (!_parent.IsSubscribed(_clientId))
                {
                    _log.Warn($"Client already unsubscribed!");
                }

                var eventName = e.GetType().Name;
                _log.Trace($"{eventName}: {e.Serialize(Formatting.None)}");

                try
                {
                    _callback.Handle(e);
                }
                catch (Exception ex)
                {
                    _log.Error(ex);
                    // A failing callback removes the client, so later events skip it.
                    _parent.Unsubscribe(_clientId);
                }
            }

            return Task.CompletedTask;
        }
    }
}
