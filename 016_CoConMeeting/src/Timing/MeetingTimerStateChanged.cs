/*
 * Serializable application event describing a meeting timer: string meeting id, running and
 * enabled flags, and elapsed whole seconds, mirroring TimerState with MeetingId in place of
 * EntityId.
 */
using System.Runtime.Serialization;
using CoCon.Framework.Events;
using CoCon.Framework.Events.Application;

namespace CoCon.Meeting.Timing
{
    [DataContract]
    public class MeetingTimerStateChanged : ApplicationEvent
    {
        [DataMember]
        public string MeetingId { get; set; }

        [DataMember]
        public bool IsRunning { get; set; }

        [DataMember]
        public int ElapsedTimeInSeconds { get; set; }

        [DataMember]
        public bool IsEnabled { get; set; }
    }
}
