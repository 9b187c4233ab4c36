using System;
using System.ComponentModel;
using System.Timers;

namespace SolnoRia.ClientFramework.Model
{
    /// <summary>
    /// The time span of an agenda item's session: from its start until its end, which an open session has not yet.
    /// Duration is the time it has run; while it ticks it grows by a second a second (the statistics stop it while
    /// the meeting is paused).
    /// </summary>
    public class CoConDuration : INotifyPropertyChanged
    {
        private TimeSpan _duration;
        private Timer _timer;

        public CoConDuration(DateTime startTime, DateTime? endTime)
        {
            StartTime = startTime;
            EndTime = endTime;
            _duration = (endTime ?? DateTime.Now) - startTime;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public DateTime? StartTime { get; set; }

        public DateTime? EndTime { get; set; }

        public TimeSpan Duration
        {
            get { return _duration; }
            private set
            {
                _duration = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Duration)));
            }
        }

        public void StartTick()
        {
            if (_timer == null)
            {
                _timer = new Timer(1000);
                _timer.Elapsed += (s, e) => Duration = Duration.Add(TimeSpan.FromSeconds(1));
            }
            _timer.Start();
        }

        public void StopTick()
        {
            _timer?.Stop();
        }
    }
}
