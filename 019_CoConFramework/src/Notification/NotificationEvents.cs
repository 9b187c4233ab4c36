using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CoCon.Framework.Events.Application;

namespace CoCon.Notification
{
    /// <summary>
    /// Keeps the last published event of each kind, keyed "{area}/{name}" in lower case: the area
    /// is the last part of the event's namespace other than "Events" (CoCon.Voting.Events gives
    /// "voting", CoCon.Meeting.Timing "timing"), the name is the class name.
    /// </summary>
    public class NotificationEvents : ApplicationEventHandler, IApplicationEventCancellationHandler<ApplicationEvent>
    {
        private readonly ConcurrentDictionary<string, ApplicationEvent> _events = new ConcurrentDictionary<string, ApplicationEvent>();
        private readonly IApplicationEventPublisher _publisher;

        public NotificationEvents(IApplicationEventPublisher publisher)
        {
            _publisher = publisher;
        }

        public override void Subscribe()
        {
            _publisher.Subscribe<ApplicationEvent>(Handle);
        }

        public Task Handle(ApplicationEvent message, CancellationToken cancellationToken)
        {
            var type = message.GetType();
            var area = type.Namespace.Split('.').Reverse().First(part => part != "Events");
            _events[$"{area}/{type.Name}".ToLowerInvariant()] = message;
            return Task.CompletedTask;
        }

        public ApplicationEvent Get(string area, string name)
        {
            ApplicationEvent applicationEvent;
            _events.TryGetValue($"{area}/{name}".ToLowerInvariant(), out applicationEvent);
            return applicationEvent;
        }
    }
}
