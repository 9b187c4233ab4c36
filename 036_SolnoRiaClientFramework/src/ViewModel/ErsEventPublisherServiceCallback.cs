/*
 * Receives application events pushed by the event publisher service and republishes each one
 * through the shared event aggregator.
 */
namespace SolnoRia.ClientFramework.ViewModel
{
    using ClientFramework.Services.EventPublisher;
    using Caliburn.Micro;
    using Event;
    using System.ServiceModel;

    /// <summary>
    /// Reentrant mode without the synchronization context runs callbacks on WCF threads, so
    /// subscribers may be called off the UI thread.
    /// </summary>
    [CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Reentrant, UseSynchronizationContext = false)]
    public class ErsEventPublisherServiceCallback : IEventPublisherServiceCallback
    {
        public void Handle(ApplicationEvent applicationEvent)
        {
            EventAggregatorUtility.GetInstance().Publish(applicationEvent);
        }
    }
}
