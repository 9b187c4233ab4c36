/*
 * Pairs a seat with the time it was listed and with a timer that counts the seat's microphone
 * speech time down one second per tick, reporting each new value through SpeechTimeRemaining.
 */
using System;
using System.Linq;
using System.Threading;
using SolnoRia.DataAccess;

namespace SolnoRia.Processor.DataModels.Microphone
{
    public class SpeakerListItem
    {

        public delegate void SpeechTimeRemainingHandler(Seat s, TimeSpan timeRemaining);

        public event SpeechTimeRemainingHandler SpeechTimeRemaining;

        protected void OnSpeechTimeRemaining(Seat s, TimeSpan timeRemaining)
        {
            SpeechTimeRemaining?.Invoke(s, timeRemaining);
        }

        private Timer speechTimeTimer { get; set; }

        internal Seat Seat { get; set; }
        internal DateTime Timestamp { get; set; }
        internal TimeSpan SpeechTime { get; set; }
        internal bool SpeechTimerEnabled { get; set; }

        public SpeakerListItem(Seat s)
        {
            this.Seat = s;
            this.Timestamp = DateTime.Now;
            this.SpeechTime = TimeSpan.MaxValue;

            // Created with only a callback, the timer stays stopped until Change is called on it.
            // On each tick it takes the seat's first MicrophoneUnit and, while time is left,
            // subtracts one second and raises the event, so 00:00:03 becomes 00:00:02; at zero
            // nothing happens.
            this.speechTimeTimer = new Timer(a =>
            {
                var mu = Seat.Units.OfType<MicrophoneUnit>().FirstOrDefault();
                if (mu.SpeechTimeRemaining > new TimeSpan(0, 0, 0, 0))
                {
                    mu.SpeechTimeRemaining = mu.SpeechTimeRemaining.Subtract(new TimeSpan(0, 0, 0, 1));
                    this.SpeechTimeRemaining(this.Seat, mu.SpeechTimeRemaining);
                }
            });
        }
    }
}
