/*
 * Serializable application event carrying a seat number and that seat's new badge state, both
 * marked as data contract members.
 */
using System.Runtime.Serialization;
using CoCon.Framework.Events;
using CoCon.Framework.Events.Application;

namespace CoCon.Meeting.Events
{
    [DataContract]
    public class BadgeStateChanged : ApplicationEvent
    {
        [DataMember]
        public int SeatNumber { get; set; }
        [DataMember]
        public BadgeState State { get; set; }
    }
}
