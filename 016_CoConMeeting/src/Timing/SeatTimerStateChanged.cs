/*
 * Event with the full state of the timer for one seat in a meeting, keyed by SeatNr as a string.
 * It carries the same limits and flags as the delegate timer events, while the seat's tick event
 * carries only the elapsed seconds.
 */
using CoCon.Framework.Events.Application;
using System.Runtime.Serialization;

namespace CoCon.Meeting.Timing
{
    [DataContract]
    public class SeatTimerStateChanged : ApplicationEvent
    {
        [DataMember]
        public string MeetingId { get; set; }
        [DataMember]
        public string SeatNr { get; set; }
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
