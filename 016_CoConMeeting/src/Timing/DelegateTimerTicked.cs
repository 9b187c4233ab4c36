/*
 * Event with one delegate timer's current reading, field for field the same as
 * DelegateTimerStateChanged. Its ids are strings, while the agenda speech timer classes use int
 * ids.
 */
using CoCon.Framework.Events.Application;
using System.Runtime.Serialization;

namespace CoCon.Meeting.Timing
{
    [DataContract]
    public class DelegateTimerTicked : ApplicationEvent
    {
        [DataMember]
        public string MeetingId { get; set; }
        [DataMember]
        public string DelegateId { get; set; }

        /// <summary>
        /// Whole seconds counted so far. The other members repeat the timer's settings alongside
        /// the reading.
        /// </summary>
        [DataMember]
        public int ElapsedTimeInSeconds { get; set; }
        [DataMember]
        public int TotalTime { get; set; }
        [DataMember]
        public bool CountDown { get; set; }
        [DataMember]
        public bool CanExceed { get; set; }
        [DataMember]
        public bool IsRunning { get; set; }
        [DataMember]
        public bool IsEnabled { get; set; }
        [DataMember]
        public int WarningTime { get; set; }
    }
}
