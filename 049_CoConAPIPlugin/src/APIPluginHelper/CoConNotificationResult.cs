/*
 * Serves one long-poll request for a client's notifications. The constructor queues a thread-pool
 * loop that tries to dequeue a message once per interval and completes the request with the first
 * message found, with status 200. If no message arrives before the timeout, the request completes
 * with a 408 body. A null client gives 400 and any exception gives 500. Each request delivers at
 * most one message.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.ServiceModel.Web;
using System.Threading;

namespace CoConAPIPlugin.APIPluginHelper
{
    public class CoConNotificationResult : LongPollingAsyncResult<string>
    {
        private CoConAPIClient _client;

        private object lockObj = new object();

        /// <summary>
        /// Captured once at construction; DoWork checks it first and answers 400 without touching
        /// the queue.
        /// </summary>
        private bool _clientIsNull;

        private TimeSpan _timoutSpan;

        private TimeSpan _intervalWaitSpan;

        private WebOperationContext currentWoc;

        /// <summary>
        /// With the defaults the loop polls every 20 ms for up to 30 s, which is about 1500
        /// attempts.
        /// </summary>
        public CoConNotificationResult(CoConAPIClient client, WebOperationContext woc, AsyncCallback callback, object asyncState, int timeoutSeconds=30, int intervalWaitMilliseconds=20) 
            : base(callback, asyncState)
        {
            this._client = client;
            this.currentWoc = woc;
            if (_client == null)
            {
                _clientIsNull = true;
            }

            this._timoutSpan = TimeSpan.FromSeconds(timeoutSeconds);
            this._intervalWaitSpan = TimeSpan.FromMilliseconds(intervalWaitMilliseconds);

            // The polling loop starts as soon as the object is built.
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.LoopWithIntervalAndTimeout));
            
        }

        private void LoopWithIntervalAndTimeout(object input)
        {
            try
            {
                var stopwatch = new Stopwatch();
                stopwatch.Start();
                while (!this.IsCompleted)
                {
                    // The timeout is checked before each attempt, so a message that arrives after
                    // the limit stays in the queue for the next request.
                    if (stopwatch.Elapsed > this._timoutSpan)
                    {
                        this.Complete("{\"Notification\" : \"Error 408\"}", currentWoc, HttpStatusCode.RequestTimeout, null);
                        return;
                    }

                    this.DoWork();

                    if (!this.IsCompleted)
                    {
                        Thread.Sleep(this._intervalWaitSpan);
                    }
                    
                }
            }
            catch (Exception)
            {
                this.Complete("Internal error happened!", currentWoc, HttpStatusCode.InternalServerError, null);
            }

        }

        /// <summary>
        /// Takes at most one message per call and completes the request with it; an empty queue
        /// leaves the request open for the next pass of the loop.
        /// </summary>
        protected override void DoWork()
        {
            lock (lockObj)
            {
                if (_clientIsNull == true)
                {
                    Complete("{\"Notification\" : \"Error 400\"}", currentWoc, HttpStatusCode.BadRequest, null);
                    return;
                }
                string message;
                if (_client.TryDequeue(out message))
                {
                    Complete(message, currentWoc, HttpStatusCode.OK, null);
                }
            }
        }
    }
}
