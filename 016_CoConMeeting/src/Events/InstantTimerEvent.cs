/*
 * Serializable application event pairing an integer meeting id with a boolean instant status flag,
 * both data contract members.
 */
using System.Runtime.Serialization;
using CoCon.Framework.Events;
using CoCon.Framework.Events.Application;
using CoCon.Framework.Legacy;

namespace CoCon.Meeting.Events
{
    [DataContract]
    public class InstantTimerEvent : ApplicationEvent
    {
        [DataMember]
        public bool IsInstantStatus { get; set; }

        [DataMember]
        public int MeetingId { get; set; }
    }
}
