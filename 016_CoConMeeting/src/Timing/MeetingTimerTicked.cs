/*
 * Tick event for a whole meeting's timer, carrying only the meeting id and the elapsed seconds.
 */
using CoCon.Framework.Events.Application;
using System.Runtime.Serialization;

namespace CoCon.Meeting.Timing
{
    [DataContract]
    public class MeetingTimerTicked : ApplicationEvent
    {
        [DataMember]
        public string MeetingId { get; set; }
        [DataMember]
        public int ElapsedTimeInSeconds { get; set; }
    }
}
