/*
 * Long-polls a registered API client's notification queue and returns the first notification
 * found, identified by the GUID in the request URI. An unknown GUID gets 400 at once. Otherwise
 * the queue is polled until a notification appears or 30 seconds pass. A "disconnected" entry
 * closes the client's session and yields 400. Any other non-empty entry is returned as the 200
 * body, and a timeout yields 408.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using CoCon.Legacy.HttpRequestExtensions;
using CoCon.Legacy.LegacyApiHandler;
using Newtonsoft.Json;

namespace CoCon.Legacy.LegacyApiCoConCoreHandler
{
    public class NotificationApiHandler : ILegacyApiHandler
    {
        private ApiClientAggregate _apiClientAggregate;
        private static readonly int TimeoutSeconds = 30;
        private static readonly int IntervalWaitMillisecond = 20;

        public NotificationApiHandler(ApiClientAggregate apiClientAggregate)
        {
            _apiClientAggregate = apiClientAggregate;
        }

        public async Task<LegacyApiResponse> HandleHttpRequest(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var guid = LegacyApiRequest.ParseGuid(request.RequestUri.AbsoluteUri);
            if (_apiClientAggregate.IsClientContained(guid) != true)
            {
                return await LegacyApiResponse.GenerateTaskResponse(HttpStatusCode.BadRequest, JsonConvert.SerializeObject("{\"Notification\":\"Error 400\"}"));
            }

            var apiClientInfo = _apiClientAggregate.GetApiClient(guid);
            var stopwatch = new Stopwatch();
            stopwatch.Start();
            // Polls every 20 ms, so an empty queue takes roughly 1500 dequeue attempts before the
            // 408 reply. Null and empty strings both count as nothing queued.
            while (stopwatch.Elapsed <= TimeSpan.FromSeconds(TimeoutSeconds))
            {
                var notification = apiClientInfo.DequeueNotification();
                if (String.IsNullOrEmpty(notification))
                {
                    Thread.Sleep(IntervalWaitMillisecond);
                    continue;
                }

                // This marker is consumed here: OnSessionClosed runs and the caller is told it was
                // disconnected instead of receiving a notification.
                if (notification == "disconnected")
                {
                    stopwatch.Stop();
                    
                    apiClientInfo.OnSessionClosed();
                    
                    return await LegacyApiResponse.GenerateTaskResponse(HttpStatusCode.BadRequest, JsonConvert.SerializeObject("{\"Notification\":\"Disconnected\"}"));
                }

                stopwatch.Stop();
                return await LegacyApiResponse.GenerateTaskResponse(HttpStatusCode.OK, notification);
            }
            stopwatch.Stop();

            return await LegacyApiResponse.GenerateTaskResponse(HttpStatusCode.RequestTimeout, JsonConvert.SerializeObject("Notification request timeout"));
        }
    }
}
