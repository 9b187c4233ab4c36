/*
 * Represents one API client through three parts: a thread-safe message queue that long-poll
 * requests drain, a per-mode subscription table that says whether detailed or simplified messages
 * are wanted, and an inactivity watchdog. A timer ticks once a second and compares a stopwatch
 * against a 180-second limit. ClientConnected restarts that stopwatch, so callers must invoke it
 * on every contact to keep the client registered. When the limit passes, the client raises
 * ApiClientConnectionLost and disposes its timer, and no further checks run after that.
 */
using SolnoRia.Processor;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace CoConAPIPlugin.APIPluginHelper
{
    public class CoConAPIClient
    {

        public String Id { get; set; }        
        /// <summary>
        /// Unbounded and never completed here, so EnQueue's TryAdd neither blocks nor drops;
        /// messages wait until a long-poll request takes them.
        /// </summary>
        private BlockingCollection<string> _messageQueue;              
        /// <summary>
        /// Per mode, true asks for detailed messages and false for simplified ones; a mode with no
        /// entry gets nothing from APIClientConnection.FireEvent.
        /// </summary>
        private Dictionary<SubscribeMode, bool> subscribedModules;
        /// <summary>
        /// Exposes the live dictionary, not a copy, so Subscribe and UnSubscribe change what
        /// FireEvent sees at once.
        /// </summary>
        public Dictionary<SubscribeMode, bool> SubscribedModules
        {
            get { return subscribedModules; }
        }
        private TimeSpan _connectionTimeOutSpan;
        Stopwatch _stopwatch;
        Timer _timer;
        public delegate void ApiClientConnectionLostHandler(string id);
        public event ApiClientConnectionLostHandler ApiClientConnectionLost;
        protected void OnApiClientConnectionLost(string id)
        {
            if (this.ApiClientConnectionLost != null)
            {
                this.ApiClientConnectionLost(id);
            }
        }
        /// <summary>
        /// Every client starts subscribed with details to nine modes, plus OperatorCustomization
        /// when the runtime license allows it. The timer first fires after 1000 ms and then every
        /// 1000 ms.
        /// </summary>
        public CoConAPIClient(string id)
        {
            Id = id;            
            this._messageQueue = new BlockingCollection<string>();

            this.subscribedModules = new Dictionary<SubscribeMode, bool>();
            this.subscribedModules.Add(SubscribeMode.Room, true);
            this.subscribedModules.Add(SubscribeMode.Delegate, true);
            this.subscribedModules.Add(SubscribeMode.Logging, true);
            this.subscribedModules.Add(SubscribeMode.MeetingAgenda, true);
            this.subscribedModules.Add(SubscribeMode.Microphone, true);
            this.subscribedModules.Add(SubscribeMode.Timer, true);
            this.subscribedModules.Add(SubscribeMode.Voting, true);
            this.subscribedModules.Add(SubscribeMode.Interactive, true);
            this.subscribedModules.Add(SubscribeMode.External, true);
            if(License.GetInstance(LicenseMode.Runtime).IsOperatorCustomizationLicensed)
                this.subscribedModules.Add(SubscribeMode.OperatorCustomization, true);
            this._connectionTimeOutSpan = TimeSpan.FromSeconds(180);

            _timer = new Timer(StopWatchTimeSpan);
            _timer.Change(1000, 1000);

            _stopwatch = new Stopwatch();
            _stopwatch.Start();
        }

        /// <summary>
        /// Example: with the 180 s limit, the first tick after 180 s of silence raises
        /// ApiClientConnectionLost, clears the stopwatch and disposes the timer. A tick that finds
        /// the stopwatch already null also reports the loss. Exceptions, including any from event
        /// handlers, are swallowed so none leaves the timer thread.
        /// </summary>
        private void StopWatchTimeSpan(object input)
        {
            try
            {
                if (this._stopwatch != null && this._stopwatch.Elapsed > this._connectionTimeOutSpan)
                {
                    this.OnApiClientConnectionLost(this.Id);
                    this._stopwatch = null;
                    _timer.Dispose();
                }
                else if (this._stopwatch == null)
                {
                    this.OnApiClientConnectionLost(this.Id);
                    _timer.Dispose();
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Restarts the 180 s count from zero. If the client has already timed out, a new stopwatch
        /// starts, but the timer stays disposed and no later timeout is detected.
        /// </summary>
        public void ClientConnected()
        {
            if (_stopwatch != null)
            {
                _stopwatch.Restart();
            }
            else
            {
                _stopwatch = new Stopwatch();
                _stopwatch.Start();
            }
            
        }

        public void EnQueue(string message)
        {
            this._messageQueue.TryAdd(message);
        }

        /// <summary>
        /// Returns false at once when the queue is empty instead of waiting, which lets
        /// CoConNotificationResult poll it in a loop.
        /// </summary>
        public bool TryDequeue(out string message)
        {
            return this._messageQueue.TryTake(out message);
        }

        /// <summary>
        /// Adds the mode or overwrites its detail flag, and always returns true.
        /// </summary>
        public bool Subscribe(SubscribeMode mode, bool needDetails)
        {
            if (!this.subscribedModules.Keys.Contains(mode))
            {
                this.subscribedModules.Add(mode, needDetails);
            }
            else
            {
                this.subscribedModules[mode] = needDetails;
            }
            return true;
        }

        /// <summary>
        /// Removing a mode that isn't present does nothing; always returns true.
        /// </summary>
        public bool UnSubscribe(SubscribeMode mode)
        {
            if (this.subscribedModules.Keys.Contains(mode))
            {
                this.subscribedModules.Remove(mode);
            }
            return true;
        }
    }
}
