/*
 * Lighter tick event for a seat timer: the meeting, SeatNr and elapsed seconds, with no settings.
 */
using CoCon.Framework.Events.Application;
using System.Runtime.Serialization;

namespace CoCon.Meeting.Timing
{
    [DataContract]
    public class SeatTimerTicked : ApplicationEvent
    {
        [DataMember]
        public string MeetingId { get; set; }
        [DataMember]
        public string SeatNr { get; set; }
        [DataMember]
        public int ElapsedTimeInSeconds { get; set; }
    }
}
