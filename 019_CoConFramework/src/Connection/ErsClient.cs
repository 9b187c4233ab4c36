/*
 * Wraps a WebSocket that exchanges JSON payloads and pairs each outgoing request with a later
 * incoming message. SendRequest stores a TaskCompletionSource keyed by the request, sends the
 * request, and waits for the reply or the timeout. ClientOnMessageReceived completes the oldest
 * pending request with the same module and response name. Payloads other than replies to get_
 * requests are queued and passed to PayloadReceived on a background task, in arrival order.
 * Connect drops all pending requests before opening the socket.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;
using CoCon.Framework.Json;
using Common.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using WebSocket4Net;
using ErrorEventArgs = SuperSocket.ClientEngine.ErrorEventArgs;

using CoCon.Framework.Legacy;


namespace CoCon.Framework.Connection
{
    public class ErsClient : IErsClient
    {
        private readonly WebSocket _client;

        /// <summary>
        /// Requests still waiting for a reply. An entry leaves when its reply arrives, when it
        /// times out, or in bulk on a parse error or a Connect.
        /// </summary>
        private readonly ConcurrentDictionary<Request, TaskCompletionSource<Payload>> _taskCompletionSources;

        private readonly JsonSerializerSettings _jsonSerializerSettings;
        private readonly ISettingsProvider _settingsProvider;

        /// <summary>
        /// Set while a drain task runs, so that later messages join its queue instead of starting
        /// another task.
        /// </summary>
        private bool _isSendingPayloads;
        private readonly ConcurrentQueue<Payload> _payloadsReceived;


        private ILog Logger { get; }

        public bool IsConnected
        {
            get { return _client.State == WebSocketState.Open; }
        }

        public event EventHandler Connected;
        public event EventHandler<Payload> PayloadReceived;
        public event EventHandler Disconnected;

        public ErsClient(ISettingsProvider settingsProvider, ILog logger)
        {
            Logger = logger;

            _taskCompletionSources = new ConcurrentDictionary<Request, TaskCompletionSource<Payload>>();

            _client = new WebSocket("ws://" + settingsProvider.GetSetting("UniCos_IP") + ":6111/", string.Empty, WebSocketVersion.Rfc6455);

            _client.NoDelay = true;
            // 1024 × 1024 × 8 = 8,388,608 bytes of receive buffer.
            _client.ReceiveBufferSize = 1024 * 1024 * 8;
            _client.Opened += (sender, args) => Connected?.Invoke(this, EventArgs.Empty);
            _client.Error += ClientOnError;
            _client.MessageReceived += ClientOnMessageReceived;
            _client.Closed += (sender, args) => Disconnected?.Invoke(this, EventArgs.Empty);

            // Outgoing property names are written in lower case unless a caller passes its own
            // settings.
            _jsonSerializerSettings = new JsonSerializerSettings() { ContractResolver = new LowercaseContractResolver() };

            _payloadsReceived = new ConcurrentQueue<Payload>();
        }

        private void ClientOnError(object sender, ErrorEventArgs errorEventArgs)
        {
            Logger.Error(errorEventArgs.Exception);
        }

        private void ClientOnMessageReceived(object sender, MessageReceivedEventArgs msg)
        {
            

            Logger.Trace("<< " + msg.Message);

            try
            {

                var response = JsonConvert.DeserializeObject<Payload>(msg.Message);

                if (response == null)
                {
                    Logger.Trace("Invalid casting...");
                    return;
                }

                // Among pending requests that wait for the same module and response name, the
                // earliest Timestamp wins. So two such requests are answered in the order they
                // were made.
                var key = _taskCompletionSources.Keys
                                                .OrderBy(x => x.Timestamp)
                                                .FirstOrDefault(x => x.Module == response.module && x.ResponseName == response.name);

                if (key != null && _taskCompletionSources.ContainsKey(key))
                {
                    TaskCompletionSource<Payload> tcs;
                    // Removal fails if a timeout has already removed the entry; in that case no
                    // waiting caller receives this reply.
                    if (_taskCompletionSources.TryRemove(key, out tcs) && tcs != null)
                    {
                        tcs.SetResult(response);
                    }

                    // Matched replies to get_ requests stop here. Any other payload, matched or
                    // not, also goes to PayloadReceived.
                    if (key.Name.StartsWith("get_"))
                        return;
                }

                // With no subscribers, the payload is dropped rather than queued.
                if (PayloadReceived != null)
                {
                    _payloadsReceived.Enqueue(response);
                    SendPayloads();
                }
            }
            catch (JsonSerializationException ex)
            {
                // A malformed message can't be matched to any request, so every pending request
                // fails with the same exception and the table is emptied.
                foreach (var tcs in _taskCompletionSources.Values.ToList())
                {
                    tcs.SetException(ex);
                }

                _taskCompletionSources.Clear();
            }
            catch (Exception ex)
            {
                Logger.Error("Unexpected error: " + ex.Message);
                foreach (var tcs in _taskCompletionSources.Values.ToList())
                {
                    tcs.SetException(ex);
                }
                _taskCompletionSources.Clear();
            }
        }

        private void SendPayloads()
        {
            if (_isSendingPayloads) return;

            _isSendingPayloads = true;
            // The drain loop runs off the receive thread, so slow PayloadReceived handlers don't
            // hold up reply matching.
            Task.Run(() =>
            {
                while (!_payloadsReceived.IsEmpty)
                {
                    Payload payload;
                    if (_payloadsReceived.TryDequeue(out payload))
                    {
                        PayloadReceived?.Invoke(this, payload);
                    }
                }
                _isSendingPayloads = false;
            });
        }
        public void Connect()
        {
            // Calls while the socket is open or already opening are ignored, which lets the
            // reconnect path call Connect repeatedly.
            if (IsConnected)
                return;

            if (_client.State == WebSocketState.Connecting)
                return;

            try
            {
                // Requests left from the previous connection are dropped, and their callers end
                // with their own timeout.
                _taskCompletionSources.Clear();
                _client.Open();
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        public void Disconnect()
        {
            if (!IsConnected)                     
                return;

            try
            {
                _client.Close();
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        public async Task<T> SendRequest<T>(Request request, JsonSerializerSettings settings = null)
        {
            // Fails at once instead of waiting out the timeout when the socket isn't open.
            if (!IsConnected)
                throw new ApplicationException("Trying to send payload while not connected");


            return (await SendRequest(request, settings)).data.Cast<T>();
        }

        public void Execute(Request request, JsonSerializerSettings settings = null)
        {
            if (!IsConnected)
                throw new ApplicationException("Trying to send payload while not connected");

            // No pending entry is recorded here, so any reply to this message reaches only
            // PayloadReceived.
            settings = settings ?? _jsonSerializerSettings;
            var message = JsonConvert.SerializeObject(new Payload(request.Module, request.Name, request.Data), settings);
           
            Logger.Trace(">> " + message);
            _client.Send(message);

        }

        private async Task<Payload> SendRequest(Request request, JsonSerializerSettings settings = null)
        {
            // Continuations run asynchronously, so SetResult on the receive thread doesn't run the
            // caller's code inline.
            var tcs = new TaskCompletionSource<Payload>(TaskCreationOptions.RunContinuationsAsynchronously);
            // If an equal request is already pending, nothing is sent and this call waits for the
            // reply to that request.
            var pending = _taskCompletionSources.GetOrAdd(request, tcs);
            if (pending == tcs)
                Execute(request, settings);
            // Example: with a Timeout of five seconds and no reply, the delay finishes first, the
            // entry is removed and a TimeoutException is thrown.
            var first = await Task.WhenAny(pending.Task, Task.Delay(request.Timeout));
            if (first != pending.Task)
            {
                // A caller that joined an existing pending request also removes that shared entry
                // here when its own wait expires.
                _taskCompletionSources.TryRemove(request, out tcs);
                throw new TimeoutException("Timeout while sending request");
            }
            return await pending.Task;
        }      
    }
}
