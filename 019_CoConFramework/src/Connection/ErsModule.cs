using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CoCon.Framework.Legacy;
using Common.Logging;
using Newtonsoft.Json;

namespace CoCon.Framework.Connection
{
    /// <summary>
    /// Base of the clients of one ERS module of the central unit: every request goes out under
    /// Name, and pushed messages of that module reach the handlers given to Subscribe.
    /// </summary>
    public abstract class ErsModule
    {
        private readonly Dictionary<string, Action<object>> _subscriptions = new Dictionary<string, Action<object>>();

        protected IErsClient Client { get; }
        protected ISettingsProvider SettingsProvider { get; }

        /// <summary>
        /// The ERS module name, e.g. "seat".
        /// </summary>
        protected abstract string Name { get; }

        /// <summary>
        /// The room the central unit serves (setting RoomId(DB)), which the modules' events carry.
        /// </summary>
        public string RoomId => SettingsProvider.GetSetting("RoomId(DB)");

        /// <summary>
        /// How long a reply is awaited before the call throws a TimeoutException.
        /// </summary>
        protected virtual TimeSpan Timeout => TimeSpan.FromSeconds(5);

        protected ErsModule(IErsClient client, ISettingsProvider settingsProvider)
        {
            Client = client;
            SettingsProvider = settingsProvider;
            client.PayloadReceived += ClientOnPayloadReceived;
        }

        /// <summary>
        /// Sends get_{name} and returns the data of the reply named {name}.
        /// </summary>
        protected Task<T> Get<T>(string name, object data = null, JsonSerializerSettings settings = null)
        {
            return Request<T>("get_" + name, name, data, settings);
        }

        /// <summary>
        /// Sends set_{name} and returns the data of the reply named {name}.
        /// </summary>
        protected Task<T> Set<T>(string name, object data, JsonSerializerSettings settings = null)
        {
            return Request<T>("set_" + name, name, data, settings);
        }

        /// <summary>
        /// Sends {name} and returns the data of the reply named {responseName}.
        /// </summary>
        protected Task<T> Request<T>(string name, string responseName, object data = null, JsonSerializerSettings settings = null)
        {
            return Client.SendRequest<T>(CreateRequest(name, responseName, data), settings);
        }

        /// <summary>
        /// Sends {name} and awaits no reply.
        /// </summary>
        protected void Execute(string name, object data = null, JsonSerializerSettings settings = null)
        {
            Client.Execute(CreateRequest(name, null, data), settings);
        }

        /// <summary>
        /// Calls handler with the data of every message {name} of this module that the central
        /// unit sends, except replies to get_ requests.
        /// </summary>
        protected void Subscribe(string name, Action<object> handler)
        {
            Action<object> handlers;
            _subscriptions.TryGetValue(name, out handlers);
            _subscriptions[name] = handlers + handler;
        }

        private Request CreateRequest(string name, string responseName, object data)
        {
            return new Request
            {
                Module = Name,
                Name = name,
                ResponseName = responseName,
                Data = data ?? string.Empty,
                Timeout = Timeout
            };
        }

        private void ClientOnPayloadReceived(object sender, Payload payload)
        {
            Action<object> handlers;
            if (payload.module != Name || !_subscriptions.TryGetValue(payload.name, out handlers))
                return;

            // The client hands out pushed messages on one worker; a handler that throws would end
            // it, so the error is logged here.
            try
            {
                handlers(payload.data);
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error($"Handling {payload.module}/{payload.name} failed", ex);
            }
        }
    }
}
