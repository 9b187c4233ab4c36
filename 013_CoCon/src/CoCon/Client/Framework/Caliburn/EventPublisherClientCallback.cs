/*
 * Receives events pushed by the server over the duplex event publisher channel and republishes
 * each one on the shared event aggregator.
 */
using Caliburn.Micro;
using CoCon.Client.Framework.Services.EventPublisher;

namespace CoCon.Client.Framework.Caliburn
{
    /// <summary>
    /// With UseSynchronizationContext off, callbacks run on WCF threads, which is why Handle
    /// marshals to the UI thread. Reentrant mode allows callbacks while a call is outgoing.
    /// </summary>
    [System.ServiceModel.CallbackBehavior(UseSynchronizationContext = false, ConcurrencyMode = System.ServiceModel.ConcurrencyMode.Reentrant)]
    public class EventPublisherClientCallback : IEventPublisherServiceCallback
    {
        private readonly IEventAggregator _eventAggregator;

        public EventPublisherClientCallback(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        public void Handle(ApplicationEvent applicationEvent)
        {
            _eventAggregator.PublishOnUIThreadAsync(applicationEvent);
        }
    }
}
