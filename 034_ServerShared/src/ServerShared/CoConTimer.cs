/*
 * Tracks a speaker's time with a System.Threading.Timer that ticks once a second. Each tick while
 * not paused adds one second times SecondsToCountDownPerSecond to both SpeechTimeUsed and
 * TotalSpeechTimeUsed. TimespanChanged is raised once every SecondsBetweenEvents ticks, and it
 * carries SpeechTimeUsed. Pausing never stops the underlying timer; paused ticks are simply
 * ignored. Start has to run before Pause or Resume take effect, and CleanUp disposes the timer so
 * that a later Start can create a new one.
 */
using System;
using System.Threading;

namespace ServerShared
{
	public class CoConTimer
	{
		private Timer _timer;
		/// <summary>
		/// Counts the ticks since the last TimespanChanged and goes back to 0 when it reaches
		/// SecondsBetweenEvents.
		/// </summary>
		private int _eventCounter;
		private TimeSpan _interval;
        private bool _IsPaused;

        private int _secondsToCountDownPerSecond;

		public TimeSpan SpeechTime { get; set; }
		public TimeSpan SpeechTimeUsed { get; set; }
		public TimeSpan WarningTime { get; set; }
		public TimeSpan TotalSpeechTimeUsed { get; set; }
		public bool CountDown { get; set; }
		public int SecondsBetweenEvents { get; set; }
		public bool IsNegative { get; set; }
		public bool IsEnable { get; set; }

		public delegate void HasBeenPausedHandler(CoConTimer sender, bool paused);
        public event HasBeenPausedHandler HasBeenPaused;
        protected void OnHasBeenPaused(bool paused)
        {
            if (HasBeenPaused != null) HasBeenPaused(this, paused);
        }
        public bool IsPaused 
        { get { return _IsPaused; }
            set
            {
                // Assigning the current value returns early, so HasBeenPaused fires only on a real
                // change.
                if (_IsPaused == value)
                    return;
                _IsPaused = value;
                OnHasBeenPaused(value);
            } 
        }

        public int SecondsToCountDownPerSecond
        {
            //Calculates the seconds left in reality, e.g. Speechtime 30seconds -> (10SecondsUsed x 1SecondsToCountDownPerSecond = 20SecondsLeft) / (15SecondsUsed x 2SecondsToCountDownPerSecond = 0SecondsLeft) => timer elapsed (red)
            //A value of 0 is treated as 1
            get { return _secondsToCountDownPerSecond; }
            set
            {
                int newValue = (value == 0) ? 1 : value;
                if (_secondsToCountDownPerSecond.Equals(newValue))
                    return;
                _secondsToCountDownPerSecond = newValue;
                // Listeners are told on every rate change, even though SpeechTimeUsed itself has
                // not changed.
                OnTimespanChanged(SpeechTimeUsed);
            }
        }

        public delegate void TimespanChangedHandler(CoConTimer sender, TimeSpan timeLeft);
        public event TimespanChangedHandler TimespanChanged;
        protected void OnTimespanChanged(TimeSpan timeLeft)
        {
            if (TimespanChanged != null) TimespanChanged(this, timeLeft);
        }

        private object _Context;
        public object Context
        {
            get { return _Context; }
            set
            {
                // An equal context keeps the existing reference, and a null current context is
                // always replaced.
                if (_Context != null && _Context.Equals(value))
                    return;
                _Context = value;
            }
        }

		/// <summary>
		/// This goes negative once the used time passes the speech time: 30 s allowed and 32 s used
		/// gives -2 s.
		/// </summary>
		public TimeSpan SpeechTimeLeft { get { return SpeechTime - SpeechTimeUsed; } }
        public bool HasBeenExceeded { get { return (SpeechTimeLeft.TotalSeconds <= 0.0); } }
        /// <summary>
        /// A WarningTime of zero turns the warning off. With a WarningTime of 10 s and 9 s left,
        /// this is true.
        /// </summary>
        public bool IsWarningExceeded { get { return (WarningTime > TimeSpan.FromSeconds(0) && SpeechTimeLeft < WarningTime); } }

		public CoConTimer()
		{
            SecondsToCountDownPerSecond = 1;
			SecondsBetweenEvents = 1;
			// The interval is fixed at one second, and it is both the tick period and the base
			// step added per tick.
			_interval = TimeSpan.FromSeconds(1.0);
		}
		public CoConTimer(bool isPaused, object context, int secsondsBetweenEvents = 5)
			: this()
		{
			SecondsBetweenEvents = secsondsBetweenEvents;
			Context = context;
			// IsPaused is set last. Passing true raises HasBeenPaused, but no handler can be
			// attached yet during construction.
			IsPaused = isPaused;
		}

		public void Start()
		{
			// Only one timer is ever created, and a repeated Start is ignored until CleanUp sets
			// _timer to null.
			if (_timer != null)
				return;
			_timer = new Timer(TimerTick);
			// A due time of zero makes the first tick run at once, so one step is counted straight
			// away unless the timer is paused.
			_timer.Change(TimeSpan.Zero, _interval);
		}
		public void Pause()
		{
			if (_timer != null && !IsPaused)
				IsPaused = true;
		}
		public void Resume()
		{
			if (_timer != null && IsPaused)
					IsPaused = false;
		}
		/// <summary>
		/// Runs on a thread-pool thread, so TimespanChanged handlers run there too.
		/// </summary>
		private void TimerTick(object state)
		{
			// While paused, ticks still arrive but neither the time nor the event counter moves.
			if (IsPaused)
				return;
            // At a rate of 2, each tick adds 2000 ms, so a 30 s speech time is used up after 15
            // ticks.
            SpeechTimeUsed = SpeechTimeUsed.Add(TimeSpan.FromMilliseconds(_interval.TotalMilliseconds * SecondsToCountDownPerSecond));
				TotalSpeechTimeUsed = TotalSpeechTimeUsed.Add(TimeSpan.FromMilliseconds(_interval.TotalMilliseconds * SecondsToCountDownPerSecond));

			_eventCounter++;
			// The default constructor sets SecondsBetweenEvents to 1, which raises the event every
			// tick. The other constructor defaults it to 5, which raises it on the 5th, 10th and
			// later ticks.
			if (_eventCounter >= SecondsBetweenEvents)
			{
				_eventCounter = 0;
				OnTimespanChanged(SpeechTimeUsed);
			}
		}
		public void Reset()
		{
			// Clears only SpeechTimeUsed. TotalSpeechTimeUsed keeps its sum, and the timer keeps
			// running.
			SpeechTimeUsed = new TimeSpan(0);
			OnTimespanChanged(SpeechTimeUsed);
		}
		public void CleanUp()
		{
			// stop timer if one is still running:
			if (_timer != null)
			{
				// IsPaused stays true after CleanUp, so a following Start counts nothing until
				// Resume is called.
				IsPaused = true;
				// reset speech time
				SpeechTimeUsed = new TimeSpan(0);
				// timer is still running, which also means that there is still a client that depends on receiving the events
				// to prevent that the timer is still dependent on the event callback in case the callback (the event) is cleared
				// dispose the timer before:
				_timer.Dispose();
				_timer = null;
			}
		}

		/// <summary>
		/// Notifies at once whatever the event counter is, and leaves the counter as it is.
		/// </summary>
		public void UpdateSpeechTimeUsed(TimeSpan used)
		{
            SpeechTimeUsed = used;

			OnTimespanChanged(SpeechTimeUsed);
		}
	}
}
