/*
 * Event with the full state of the timer for one agenda item in a meeting. The item is identified
 * by its SequenceNumber as a string, not by the int AgendaItemId used in the speech timer classes.
 * Its tick event carries only the elapsed seconds.
 */
using CoCon.Framework.Events.Application;
using System.Runtime.Serialization;

namespace CoCon.Meeting.Timing
{
    [DataContract]
    public class MeetingAgendaItemTimerStateChanged : ApplicationEvent
    {
        [DataMember]
        public string MeetingId { get; set; }
        [DataMember]
        public string SequenceNumber { get; set; }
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
