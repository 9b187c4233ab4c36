/*
 * Serializable application event carrying a MeetingState value and the meeting's id as a string,
 * both data contract members.
 */
using System.Runtime.Serialization;
using CoCon.Framework.Events;
using CoCon.Framework.Events.Application;
using CoCon.Meeting.Models;

namespace CoCon.Meeting.Events
{
    [DataContract]
    public class MeetingStateChanged : ApplicationEvent
    {
        [DataMember]
        public MeetingState State { get; set; }

        [DataMember]
        public string MeetingId { get; set; }
    }
}
