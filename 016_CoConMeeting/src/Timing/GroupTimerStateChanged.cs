/*
 * Event with the full state of one group's timer in a meeting: elapsed seconds, limits, mode flags
 * and the group options IncludeChairman and CountForEverySpeaker, which AgendaGroupSpeechTimer
 * also holds. It matches GroupTimerTicked field for field.
 */
using CoCon.Framework.Events.Application;
using System.Runtime.Serialization;

namespace CoCon.Meeting.Timing
{
    [DataContract]
    public class GroupTimerStateChanged : ApplicationEvent
    {
        [DataMember]
        public string MeetingId { get; set; }
        [DataMember]
        public string GroupId { get; set; }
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
        [DataMember]
        public bool IncludeChairman { get; set; }
        [DataMember]
        public bool CountForEverySpeaker { get; set; }
    }
}
