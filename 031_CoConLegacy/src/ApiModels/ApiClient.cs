/*
 * Keeps one client session against two REST endpoints: the Plixus core, at the host from the
 * "UniCos_IP" setting on port 8890, and a local legacy service on port 8891. GetNextEvent starts
 * background long-poll requests on both. Their results go into one shared queue, which callers
 * drain through DequeueNotification. Each dequeue restarts an inactivity stopwatch. A one-second
 * timer raises SessionClosed with this session's Id once that stopwatch passes 180 seconds.
 * DisconnectAsync and Stop end the session from the caller's side.
 */
using System;
using System.Diagnostics;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Common.Logging;
using CoCon.Framework.Legacy;

namespace CoCon.Legacy.ApiModels
{
    public class ApiClient
    {
        public delegate void SessionClosedDelegate(Guid id);
        public event SessionClosedDelegate SessionClosed;
        /// <summary>
        /// Seconds without a DequeueNotification call before SessionCheck raises SessionClosed.
        /// </summary>
        private const int SESSION_TIME_OUT_SECOND = 180;
        private readonly CoconRestClient _legacyClient;
        private readonly CoconRestClient _plixusClient;
        /// <summary>
        /// Written by the pull tasks of both clients, possibly at the same time, and read by
        /// DequeueNotification, hence the concurrent queue.
        /// </summary>
        private readonly ConcurrentQueue<string> _eventMessage;
        private readonly Timer _timer;
        private readonly Stopwatch _watch;
        private readonly ILog _log;

        public Guid Id { get; set; }

        public Guid GuidToCoConLegacy => _legacyClient.ClientId;
        public Guid GuidToPlixusCore => _plixusClient.ClientId;

        public void OnSessionClosed()
        {
            SessionClosed?.Invoke(Id);
        }

        public ApiClient(Guid id, Guid guidToCoConLegacy, Guid guidToPlixusCore, ISettingsProvider settingsProvider, ILog log)
        {
            Id = id;
            _log = log;
            _eventMessage = new ConcurrentQueue<string>();
            _plixusClient = new CoconRestClient(guidToPlixusCore, $"http://{settingsProvider.GetSetting("UniCos_IP")}:8890/CoCon");
            _legacyClient = new CoconRestClient(guidToCoConLegacy, "http://localhost:8891/CoCon");
            _timer = new Timer(SessionCheck);
            // The first check runs after 1000 ms and then every 1000 ms until Stop disposes the
            // timer.
            _timer.Change(1000, 1000);
            _watch = new Stopwatch();
            _watch.Start();
        }

        private void SessionCheck(object input)
        {
            if (_watch == null)
            {
                OnSessionClosed();
                return;
            }
            // Example: the last dequeue was at 0 s and a tick comes at 181 s, so elapsed is over
            // 180 s and the event is raised; it is raised again on each later tick until the watch
            // is restarted or the timer disposed.
            if (_watch.Elapsed > TimeSpan.FromSeconds(SESSION_TIME_OUT_SECOND))
            {
                OnSessionClosed();
            }
        }

        private void EnqueueNotification(string message)
        {
            if (string.IsNullOrEmpty(message))
            {
                return;
            }
            _eventMessage.Enqueue(message);
        }

        public string DequeueNotification()
        {
            // Restarted on every call, even when the queue is empty, so a caller that polls
            // regularly keeps the session alive.
            _watch.Restart();
            string notification = string.Empty;
            if (_eventMessage.TryDequeue(out notification))
            {
                return notification;
            }
            return string.Empty;
        }

        public void Stop()
        {
            if (_watch != null
                && _watch.IsRunning)
            {
                _watch.Stop();
            }

            // After this, SessionCheck no longer runs, so no further timeout events come from this
            // instance.
            _timer?.Dispose();
        }

        /// <summary>
        /// Ends the session at the Plixus core and closes it here: 0, or -1 when the core could not
        /// be told.
        /// </summary>
        public async Task<int> DisconnectAsync()
        {
            var result = 0;
            try
            {
                using (var response = await _plixusClient.GetAsync($"{_plixusClient.Url}/Disconnect?Id={_plixusClient.ClientId}"))
                    response.EnsureSuccessStatusCode();
            }
            catch (Exception exception)
            {
                _log.Error(exception);
                result = -1;
            }
            // Reached on success and on failure alike, so subscribers always see the session
            // closed here.
            OnSessionClosed();
            return result;
        }

        public void GetNextEvent()
        {
            // A client whose IsPulling flag is set is skipped, so repeated calls do not stack
            // requests on a client that is still waiting.
            if (!_plixusClient.IsPulling)
            {
                Task.Run(async () => { await GetNextEventFrom(_plixusClient); });
            }

            if (!_legacyClient.IsPulling)
            {
                Task.Run(async () => { await GetNextEventFrom(_legacyClient); });
            }
        }

        private async Task GetNextEventFrom(CoconRestClient client)
        {
            try
            {
                // Cleared in the finally block on every exit path, including exceptions, so the
                // next GetNextEvent can start a new pull.
                client.IsPulling = true;

                _log.Trace($"Send {client.NotificationRequest}");

                using (HttpResponseMessage response = await client.GetAsync(client.NotificationRequest))
                {
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        string notification = await response.Content.ReadAsStringAsync();
                        // An empty body is dropped by EnqueueNotification rather than queued.
                        EnqueueNotification(notification);

                        _log.Trace($"Client {client.ClientId}: Enqueue message {notification}");

                        return;
                    }

                    // A timed-out long poll queues nothing; the caller's next GetNextEvent starts
                    // a fresh request.
                    if (response.StatusCode == HttpStatusCode.RequestTimeout)
                    {
                        _log.Trace($"Client {client.ClientId}: Timeout while requesting events, initiating new request...");
                        return;
                    }

                    // Any other status queues the literal "disconnected" for the consumer;
                    // exceptions are only logged and queue nothing.
                    EnqueueNotification("disconnected");

                    _log.Trace($"Client {client.ClientId}: disconnected...");
                }
            }
            catch (Exception exception)
            {
                _log.Error(exception);
            }
            finally
            {
                client.IsPulling = false;
            }
        }
    }

    [Serializable]
    public class ConnectResponse
    {
        public bool Connect;
        public Guid id;
    }
}
