/*
 * Event with a group timer's current reading, field for field the same as GroupTimerStateChanged.
 * CanExceed here and CanGoNegative on the agenda speech timer classes are separate members, and
 * nothing in these classes maps one onto the other.
 */
using CoCon.Framework.Events.Application;
using System.Runtime.Serialization;

namespace CoCon.Meeting.Timing
{
    [DataContract]
    public class GroupTimerTicked : ApplicationEvent
    {
        [DataMember]
        public string MeetingId { get; set; }
        [DataMember]
        public string GroupId { get; set; }

        [DataMember]
        public int ElapsedTimeInSeconds { get; set; }
        [DataMember]
        public bool IsRunning { get; set; }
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
