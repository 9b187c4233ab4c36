/*
 * Lighter tick event for an agenda item timer. It carries only the meeting, the item's
 * SequenceNumber and the elapsed seconds, without the settings the state-changed event includes.
 */
using CoCon.Framework.Events.Application;
using System.Runtime.Serialization;

namespace CoCon.Meeting.Timing
{
    [DataContract]
    public class MeetingAgendaItemTimerTicked : ApplicationEvent
    {
        [DataMember]
        public string MeetingId { get; set; }
        [DataMember]
        public string SequenceNumber { get; set; }
        [DataMember]
        public int ElapsedTimeInSeconds { get; set; }
    }
}
