/*
 * Delivers published messages to subscribers by reflection. Subscribe stores a weak reference to
 * the subscriber. Publish takes a snapshot of the live subscribers and, inside the marshaller,
 * calls Handle on each generic IHandle interface of a subscriber whose type argument accepts the
 * message's type. Entries whose targets were collected are dropped whenever the list is read or
 * Unsubscribe runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Caliburn.Micro
{
    /// <summary>
    /// Marks a subscriber; the messages it takes are given by its IHandle&lt;T&gt; interfaces.
    /// </summary>
    public interface IHandle
    {
    }

    /// <summary>
    /// The processor's event aggregator (Caliburn.Micro's of this form is not served): subscribers are held weakly and
    /// each gets every published message that one of its IHandle&lt;T&gt; accepts, through PublicationThreadMarshaller
    /// (on the publishing thread unless set).
    /// </summary>
    public class EventAggregator : IEventAggregator
    {
        /// <summary>
        /// Weak references, so subscribing does not keep an object alive; every access locks this
        /// list.
        /// </summary>
        private readonly List<WeakReference> _subscribers = new List<WeakReference>();

        /// <summary>
        /// The default runs delivery at once on the publishing thread; a marshaller that queues the
        /// action makes Publish return before delivery.
        /// </summary>
        public Action<Action> PublicationThreadMarshaller { get; set; } = action => action();

        public bool HandlerExistsFor(Type messageType)
        {
            return Subscribers().Any(s => HandleMethods(s, messageType).Any());
        }

        public void Subscribe(object subscriber)
        {
            lock (_subscribers)
            {
                // Targets are compared by reference, so subscribing the same object twice keeps
                // one entry.
                if (_subscribers.All(s => s.Target != subscriber))
                    _subscribers.Add(new WeakReference(subscriber));
            }
        }

        public void Unsubscribe(object subscriber)
        {
            lock (_subscribers)
            {
                // Also drops entries whose targets were collected.
                _subscribers.RemoveAll(s => s.Target == null || s.Target == subscriber);
            }
        }

        public void Publish(object message)
        {
            Publish(message, PublicationThreadMarshaller);
        }

        public void Publish(object message, Action<Action> marshal)
        {
            // The snapshot is taken before marshalling, so subscribers added or removed afterwards
            // do not change this delivery.
            var subscribers = Subscribers();
            marshal(() =>
            {
                foreach (var subscriber in subscribers)
                foreach (var handle in HandleMethods(subscriber, message.GetType()))
                {
                    try
                    {
                        // A subscriber implementing the interface for both a type and its base
                        // type is called once for each, e.g. IHandle<object> and IHandle<string>
                        // give two calls for a string message.
                        handle.Invoke(subscriber, new[] { message });
                    }
                    catch (TargetInvocationException e)
                    {
                        // The handler's own exception replaces the reflection wrapper; it stops
                        // delivery to the remaining handlers and reaches the caller of Publish or
                        // the marshaller.
                        throw e.InnerException ?? e;
                    }
                }
            });
        }

        private List<object> Subscribers()
        {
            lock (_subscribers)
            {
                _subscribers.RemoveAll(s => s.Target == null);
                return _subscribers.Select(s => s.Target).Where(t => t != null).ToList();
            }
        }

        private static IEnumerable<MethodInfo> HandleMethods(object subscriber, Type messageType)
        {
            // Only closed generic IHandle interfaces count; IsAssignableFrom lets a handler for a
            // base type or interface receive derived messages.
            return subscriber.GetType().GetInterfaces()
                .Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IHandle<>)
                            && i.GetGenericArguments()[0].IsAssignableFrom(messageType))
                .Select(i => i.GetMethod("Handle"));
        }
    }
}
