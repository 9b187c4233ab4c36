// Stand-in for MemBus: an in-process bus whose Publish hands a message, on the publishing thread, to every
// subscription taking its type (the "Conservative" setup). Only the members the code calls.
using System;
using System.Collections.Generic;
using MemBus.Configurators;

namespace MemBus
{
    public interface IBus
    {
        void Publish(object message);

        IDisposable Subscribe<M>(Action<M> subscription);
    }

    internal class Bus : IBus
    {
        private readonly List<KeyValuePair<Type, Action<object>>> _subscriptions = new List<KeyValuePair<Type, Action<object>>>();

        public void Publish(object message)
        {
            KeyValuePair<Type, Action<object>>[] subscriptions;
            lock (_subscriptions)
            {
                subscriptions = _subscriptions.ToArray();
            }
            foreach (var subscription in subscriptions)
            {
                if (subscription.Key.IsInstanceOfType(message))
                {
                    subscription.Value(message);
                }
            }
        }

        public IDisposable Subscribe<M>(Action<M> subscription)
        {
            var entry = new KeyValuePair<Type, Action<object>>(typeof(M), message => subscription((M)message));
            lock (_subscriptions)
            {
                _subscriptions.Add(entry);
            }
            return new Unsubscriber(() => { lock (_subscriptions) { _subscriptions.Remove(entry); } });
        }

        private class Unsubscriber : IDisposable
        {
            private readonly Action _dispose;

            public Unsubscriber(Action dispose)
            {
                _dispose = dispose;
            }

            public void Dispose() => _dispose();
        }
    }
}

namespace MemBus.Configurators
{
    /// <summary>Synchronous delivery on the publishing thread.</summary>
    public class Conservative
    {
    }
}

namespace MemBus.Setup
{
    public class BusSetup
    {
        /// <summary>
        /// T is not applied in this stub: every bus built here delivers synchronously on the
        /// publishing thread whichever configurator is named, while MemBus sets up delivery from
        /// that configurator.
        /// </summary>
        public static BusSetup StartWith<T>() where T : Conservative, new() => new BusSetup();

        public IBus Construct() => new Bus();
    }
}
