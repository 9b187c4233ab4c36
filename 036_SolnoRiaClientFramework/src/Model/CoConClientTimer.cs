/*
 * Counts speaking time on a thread-pool timer and reports it through property-change and
 * TimespanChanged events. Start schedules ticks every 500 ms, Pause and Resume toggle them, and
 * CleanUp disposes the timer and clears the used time; a later Start builds a new timer. Each tick
 * adds the interval, scaled by SecondsToCountDownPerSecond, to both SpeechTimeUsed and
 * TotalSpeechTimeUsed. The left, exceeded and warning values are computed on read, and no setter
 * here raises a notification for them.
 */
using System;
using System.ComponentModel;
using System.Threading;
using NLog;

namespace SolnoRia.ClientFramework.Model {
	public class CoConClientTimer: INotifyPropertyChanged {
		private TimeSpan _SpeechTime;
		public event PropertyChangedEventHandler PropertyChanged;

		protected void RaisePropertyChanged( string propertyName) {
			// take a copy to prevent thread issues
			PropertyChangedEventHandler handler = PropertyChanged;
			if( handler != null ) {
				handler( this, new PropertyChangedEventArgs( propertyName ) );
			}
		}
		public TimeSpan SpeechTime {
			get { return _SpeechTime; }
			set {
			
				if( _SpeechTime.Equals(value) ) return;
				_SpeechTime = value;
				RaisePropertyChanged( "SpeechTime" );
			}
		}

		private TimeSpan _SpeechTimeUsed;

		public TimeSpan SpeechTimeUsed {
			get { return _SpeechTimeUsed; }
			set {
				if( _SpeechTimeUsed.Equals(value) ) return;
				_SpeechTimeUsed = value;
				RaisePropertyChanged( "SpeechTimeUsed" );
			}
		}

		private TimeSpan _WarningTime;

		public TimeSpan WarningTime {
			get { return _WarningTime; }
			set {
				if( _WarningTime.Equals(value) ) return;
				_WarningTime = value;
				RaisePropertyChanged( "WarningTime" );
			}
		}
		private TimeSpan _TotalSpeechTimeUsed;

		public TimeSpan TotalSpeechTimeUsed {
			get { return _TotalSpeechTimeUsed; }
			set {
				if( _TotalSpeechTimeUsed.Equals(value) ) return;
				_TotalSpeechTimeUsed = value;
				RaisePropertyChanged( "TotalSpeechTimeUsed" );
			}
		}
		private bool _CountDown;

		public bool CountDown {
			get { return _CountDown; }
			set { 
				if( _CountDown == value ) return;
				_CountDown = value;
				RaisePropertyChanged( "CountDown" );
			}
		}

		private bool _IsPaused;

		public bool IsPaused {
			get { return _IsPaused; }
			set { 
				if( _IsPaused == value ) return;
				_IsPaused = value;
				RaisePropertyChanged( "IsPaused" );
				// After the new value is stored, HasBeenPaused listeners get it in addition to
				// PropertyChanged.
				OnHasBeenPaused( value );
			}
		}

		public delegate void HasBeenPausedHandler( CoConClientTimer sender, bool paused );
		public event HasBeenPausedHandler HasBeenPaused;
		protected void OnHasBeenPaused( bool paused ) {
			if( HasBeenPaused != null ) HasBeenPaused( this, paused );
		}

		private bool _IsNegative;

		public bool IsNegative {
			get { return _IsNegative; }
			set { 
				if (_IsNegative == value) return;
				_IsNegative = value;
				RaisePropertyChanged( "IsNegative" );
			}
		}

		private bool _isEnable;

		public bool IsEnable {
			get { return _isEnable; }
			set {
				if( _isEnable.Equals( value ) ) return;
				_isEnable = value;
				RaisePropertyChanged( "IsEnable" );
			}
		}

		private int _secondsToCountDownPerSecond;

		public int SecondsToCountDownPerSecond {
			get { return _secondsToCountDownPerSecond; }
			set {
				if( _secondsToCountDownPerSecond.Equals( value ) ) return;
				_secondsToCountDownPerSecond = value;
				// Raises no PropertyChanged; instead it re-sends TimespanChanged with the current
				// used time.
				OnTimespanChanged( SpeechTimeUsed );
			}
		}

		public delegate void TimespanChangedHandler( CoConClientTimer sender, TimeSpan timeLeft );

		public event TimespanChangedHandler TimespanChanged;
		/// <summary>
		/// Every caller here passes SpeechTimeUsed, not the remaining time.
		/// </summary>
		protected void OnTimespanChanged( TimeSpan timeLeft ) {
			if( TimespanChanged != null ) {
				TimespanChanged(this, timeLeft);
			}
		}

		private object _Context;

		public object Context {
			get { return _Context; }
			set {
				// Setting null while Context is already null still raises PropertyChanged, since
				// the equality check needs a non-null current value.
				if( _Context != null && _Context.Equals( value ) ) return;
				_Context = value;
				RaisePropertyChanged( "Context" );
			}
		}
		public TimeSpan SpeechTimeLeft {
			get { return SpeechTime - SpeechTimeUsed; }
		}

		public bool HasBeenExceeded {
			// Zero counts as exceeded: a SpeechTime of 60 s with 60 s used leaves 0 s, which gives
			// true.
			get { return SpeechTimeLeft.TotalSeconds <= 0; }
		}

		public bool IsWarningExceeded {
			// A zero or negative WarningTime disables the warning; with a 10 s warning, 9.5 s left
			// gives true.
			get { return WarningTime > TimeSpan.FromSeconds( 0 ) && SpeechTimeLeft < WarningTime; }
		}

		public CoConClientTimer() {
			// The field starts false, so this assignment raises IsPaused and HasBeenPaused before
			// anyone can subscribe.
			IsPaused = true;
			SecondsToCountDownPerSecond = 1;
			_interval = TimeSpan.FromMilliseconds( 500 );
			// Created without a due time or period, so no tick fires until Start calls Change.
			_timer = new Timer( TimerTick );
		}
        
        private static Logger logger = LogManager.GetCurrentClassLogger();
		private Timer _timer;
		private TimeSpan _interval;
		
		public void Start() {
			if( _timer == null ) _timer = new Timer( TimerTick );
			// Reports the current used time at once, because the first tick comes only one full
			// interval later.
			OnTimespanChanged( SpeechTimeUsed );
			_timer.Change( _interval, _interval );
			IsPaused = false;
		}

		public void Pause() {
			if( _timer == null ) _timer = new Timer( TimerTick );
			// A due time and period of -1 disable further ticks; TimerTick also returns early
			// while IsPaused is set, which drops a callback that was already queued.
			_timer.Change( -1, -1 );
			IsPaused = true;
		}

		/// <summary>
		/// Clears the pause flag and schedules ticks again, so a timer stopped by Pause runs on.
		/// </summary>
		public void Resume() {
            try
            {
                // Does nothing after CleanUp because the timer is null then; only Start recreates
                // it.
                if (_timer != null && IsPaused == true )
                {
                    _timer.Change( _interval, _interval );
                    IsPaused = false;
                }
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
		}

		void TimerTick( object state ) {
            try
            {
                if (IsPaused == true ) return;
                // Example: at the default rate of 1, each 500 ms tick adds 500 ms; at 2, it adds 1
                // s, so speech time runs twice as fast. This runs on a thread-pool thread, so
                // change events arrive off the UI thread.
                SpeechTimeUsed = SpeechTimeUsed.Add( TimeSpan.FromMilliseconds( _interval.TotalMilliseconds * SecondsToCountDownPerSecond ) );
                TotalSpeechTimeUsed = TotalSpeechTimeUsed.Add( TimeSpan.FromMilliseconds( _interval.TotalMilliseconds * SecondsToCountDownPerSecond ) );
                OnTimespanChanged( SpeechTimeUsed);
            }
		    catch (Exception e)
		    {
                logger.Error(e);
            }
		}

		public void Reset() {
			if( _timer != null ) {
				// Disables and then re-arms the timer, so the next tick is a full interval away;
				// used time and the paused flag stay as they are.
				_timer.Change( -1, -1 );
				_timer.Change( _interval, _interval );
			}
		}

		public void CleanUp() {
            try
            {
                if (_timer != null) {
                    // Stops ticks and sets IsPaused before the used time is zeroed and the timer
                    // disposed; TotalSpeechTimeUsed keeps its value.
                    Pause();
                    SpeechTimeUsed = new TimeSpan(0);
                    _timer.Dispose();
                    _timer = null;
                }
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
		}

		public void UpdateSpeechTimeUsed( TimeSpan used) {
            try
            {
                SpeechTimeUsed = used;
                // TimespanChanged fires even when the value was unchanged and the setter raised
                // nothing.
                OnTimespanChanged( SpeechTimeUsed );
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
		}
	}
}
