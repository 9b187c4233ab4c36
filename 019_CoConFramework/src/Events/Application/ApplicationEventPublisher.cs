using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Autofac.Core;

namespace CoCon.Framework.Events.Application
{
    public interface IApplicationEventPublisher
    {
        /// <summary>
        /// Hands the event to every subscriber and handler of its type or of a base type, in turn.
        /// </summary>
        Task Publish<TEvent>(TEvent applicationEvent, CancellationToken cancellationToken = default(CancellationToken)) where TEvent : IApplicationEvent;

        /// <summary>
        /// The handler gets every event published from now on that is a TEvent.
        /// </summary>
        void Subscribe<TEvent>(Func<TEvent, CancellationToken, Task> handler) where TEvent : IApplicationEvent;
    }

    /// <summary>
    /// In-process publisher: delivers to the handlers given to Subscribe, then to the container's
    /// components that implement IApplicationEventHandler for the event's type.
    /// </summary>
    public class ApplicationEventPublisher : IApplicationEventPublisher
    {
        private readonly List<Tuple<Type, Func<IApplicationEvent, CancellationToken, Task>>> _subscriptions =
            new List<Tuple<Type, Func<IApplicationEvent, CancellationToken, Task>>>();
        private readonly ILifetimeScope _scope;

        public ApplicationEventPublisher(ILifetimeScope scope)
        {
            _scope = scope;
        }

        public void Subscribe<TEvent>(Func<TEvent, CancellationToken, Task> handler) where TEvent : IApplicationEvent
        {
            lock (_subscriptions)
                _subscriptions.Add(Tuple.Create<Type, Func<IApplicationEvent, CancellationToken, Task>>(
                    typeof(TEvent), (e, token) => handler((TEvent)e, token)));
        }

        public async Task Publish<TEvent>(TEvent applicationEvent, CancellationToken cancellationToken = default(CancellationToken)) where TEvent : IApplicationEvent
        {
            var eventType = applicationEvent.GetType();
            List<Tuple<Type, Func<IApplicationEvent, CancellationToken, Task>>> subscriptions;
            lock (_subscriptions)
                subscriptions = _subscriptions.Where(s => s.Item1.IsAssignableFrom(eventType)).ToList();

            foreach (var subscription in subscriptions)
                await subscription.Item2(applicationEvent, cancellationToken);

            foreach (var registration in _scope.ComponentRegistry.Registrations)
                foreach (var handlerType in registration.Activator.LimitType.GetInterfaces()
                             .Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IApplicationEventHandler<>)
                                         && i.GetGenericArguments()[0].IsAssignableFrom(eventType)))
                {
                    var handler = _scope.ResolveComponent(registration, Enumerable.Empty<Parameter>());
                    await (Task)handlerType.GetMethod("Handle").Invoke(handler, new object[] { applicationEvent });
                }
        }
    }
}
