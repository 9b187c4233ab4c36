/*
 * Records a start time, an end time and a running duration, and raises PropertyChanged on every
 * assignment, even of an equal value. Start creates or resumes a one-second System.Timers timer
 * whose ticks each add one second to Duration. Pause stops the timer but keeps it. Stop disposes
 * it, so a later Start begins with a fresh timer and the same accumulated Duration. Duration
 * counts ticks and is never derived from StartTime or EndTime.
 */
using System;
using System.ComponentModel;
using System.Timers;

namespace SolnoRia.ClientFramework.Model {
    public class MeetingStatisticsDuration:INotifyPropertyChanged {
        public event PropertyChangedEventHandler PropertyChanged;
        public void RaisePropertyChanged( string propertyName ) {
            // take a copy to prevent thread issues
            PropertyChanged?.Invoke( this, new PropertyChangedEventArgs( propertyName ) );
        }
        private DateTime? _startTime;
        public DateTime? StartTime {
            get { return _startTime; }
            set { _startTime = value;
                RaisePropertyChanged( "StartTime" );
            }
        }
        private DateTime? _endTime;
        public DateTime? EndTime {
            get { return _endTime; }
            set {
                _endTime = value;
                RaisePropertyChanged( "EndTime" );
            }
        }
        private TimeSpan _duration;
        public TimeSpan Duration {
           get { return _duration; }
            set {
                _duration = value;
                RaisePropertyChanged( "Duration" );
            }
                }
    public MeetingStatisticsDuration(){}
    public MeetingStatisticsDuration(DateTime? startTime) {
                 StartTime = startTime;
            }
    public MeetingStatisticsDuration(DateTime? startTime, DateTime? endTime) {
                 StartTime = startTime;
                 EndTime = endTime;
            }
    public MeetingStatisticsDuration(DateTime? startTime, DateTime? endTime,TimeSpan duration) {
                 StartTime = startTime;
                 EndTime = endTime;
        Duration = duration;
    }
        Timer timer;
        private Timer CreateTimer() {
            Timer timer = new Timer(1000);
            timer.Elapsed += Timer_Elapsed;
            return timer;
        }
        private void Timer_Elapsed( object sender, ElapsedEventArgs e) {
                 // Runs on a thread-pool thread, so Duration notifications arrive off the UI
                 // thread; e.g. 90 ticks give 00:01:30.
                 Duration = _duration.Add(new TimeSpan(0, 0, 1));
        }
        public void Start() {
            if( timer == null ) {
                timer = CreateTimer();
            }
            timer.Start();
        }
        public void Pause() {
            if( timer == null) {
                return;
            }
            timer.Stop();
        }
        public void Stop() {
            if( timer == null ) {
                return;
            }
            // Close and Dispose release the timer; nulling the field makes Pause and Stop no-ops
            // until Start builds a new one.
            timer.Close();
            timer.Dispose();
            timer = null;
        }
    
    }
}
