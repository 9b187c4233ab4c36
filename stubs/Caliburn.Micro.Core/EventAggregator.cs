// Stand-in for Caliburn.Micro.Core 3.x: the event aggregator. Subscribers are held weakly and get each message
// whose type matches one of their IHandle<T> interfaces.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Caliburn.Micro
{
    public interface IHandle { }

    public interface IHandle<TMessage> : IHandle
    {
        void Handle(TMessage message);
    }

    public interface IEventAggregator
    {
        bool HandlerExistsFor(Type messageType);
        void Subscribe(object subscriber);
        void Unsubscribe(object subscriber);
        void Publish(object message, Action<Action> marshal);
    }

    public class EventAggregator : IEventAggregator
    {
        private readonly List<WeakReference> _subscribers = new List<WeakReference>();

        private object[] Subscribers()
        {
            lock (_subscribers)
            {
                _subscribers.RemoveAll(s => !s.IsAlive);
                return _subscribers.Select(s => s.Target).Where(s => s != null).ToArray();
            }
        }

        public bool HandlerExistsFor(Type messageType)
            => Subscribers().Any(s => HandlersOf(s, messageType).Any());

        public void Subscribe(object subscriber)
        {
            if (subscriber == null) throw new ArgumentNullException(nameof(subscriber));
            lock (_subscribers)
            {
                if (_subscribers.All(s => s.Target != subscriber))
                    _subscribers.Add(new WeakReference(subscriber));
            }
        }

        public void Unsubscribe(object subscriber)
        {
            lock (_subscribers)
                _subscribers.RemoveAll(s => s.Target == subscriber);
        }

        /// <summary>Publishes on the caller's thread (Caliburn.Micro 1.x's Publish(message)).</summary>
        public void Publish(object message) => Publish(message, action => action());

        public void Publish(object message, Action<Action> marshal)
        {
            if (message == null) throw new ArgumentNullException(nameof(message));
            var subscribers = Subscribers();
            marshal(() =>
            {
                foreach (var subscriber in subscribers)
                    foreach (var handle in HandlersOf(subscriber, message.GetType()))
                        handle.Invoke(subscriber, new[] { message });
            });
        }

        private static IEnumerable<System.Reflection.MethodInfo> HandlersOf(object subscriber, Type messageType)
            => subscriber.GetType().GetInterfaces()
                .Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IHandle<>) && i.GetGenericArguments()[0].IsAssignableFrom(messageType))
                .Select(i => i.GetMethod("Handle"));
    }

    public static class EventAggregatorExtensions
    {
        public static void PublishOnCurrentThread(this IEventAggregator eventAggregator, object message)
            => eventAggregator.Publish(message, action => action());

        public static void PublishOnUIThread(this IEventAggregator eventAggregator, object message)
            => eventAggregator.Publish(message, Execute.OnUIThread);

        public static Task PublishOnUIThreadAsync(this IEventAggregator eventAggregator, object message)
        {
            Task task = null;
            eventAggregator.Publish(message, action => task = action.OnUIThreadAsync());
            return task;
        }
    }
}
