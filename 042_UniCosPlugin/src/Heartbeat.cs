/*
 * Runs a supplied action over and over at a fixed interval by wiring a timer's elapsed event to
 * it; nothing fires until Start is called, and Stop pauses it.
 */
using System;

namespace UniCosPlugin
{
    public class Heartbeat
    {
        #region Attributes
        private readonly System.Timers.Timer _timer;
        private readonly System.Action _heartbeatAction;
        #endregion Attributes
        #region Constructors

        public Heartbeat(System.Action action, int intervalSeconds )
        {
            this._heartbeatAction=action;
            // Seconds become milliseconds, so 30 gives 30000; an interval of zero or less makes
            // the timer constructor throw.
            _timer = new System.Timers.Timer(TimeSpan.FromSeconds(intervalSeconds).TotalMilliseconds);
            _timer.Elapsed += Invoke;
        }

        #endregion Constructors
        #region Methods

        private void Invoke(object sender, System.Timers.ElapsedEventArgs e)
        {
            // This runs on a thread-pool thread, and a null action is simply skipped.
            _heartbeatAction?.Invoke();
        }

        public void Start() => this._timer?.Start();
        public void Stop() => this._timer?.Stop();
        #endregion Methods
    }
}
