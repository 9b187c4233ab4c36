/*
 * Event with the full state of one delegate's timer in a meeting: elapsed seconds plus the timer's
 * limits and mode flags. It has the same fields as DelegateTimerTicked, so a listener gets the
 * same data from either event.
 */
using CoCon.Framework.Events.Application;
using System.Runtime.Serialization;

namespace CoCon.Meeting.Timing
{
    [DataContract]
    public class DelegateTimerStateChanged : ApplicationEvent
    {
        [DataMember]
        public string MeetingId { get; set; }
        [DataMember]
        public string DelegateId { get; set; }
        [DataMember]
        public bool IsRunning { get; set; }
        [DataMember]
        public int ElapsedTimeInSeconds { get; set; }
        [DataMember]
        public bool IsEnabled { get; set; }
        [DataMember]
        public int TotalTime { get; set; }
        [DataMember]
        public bool CountDown { get; set; }
        [DataMember]
        public bool CanExceed { get; set; }
        [DataMember]
        public int WarningTime { get; set; }
    }
}
