/*
 * Event reporting a seat's new priority in a room; Priority is the SeatPriority enum, not the
 * lowercase role string.
 */
using System.Runtime.Serialization;
using CoCon.Framework.Events.Application;
using CoCon.RoomManagement.Models;

namespace CoCon.RoomManagement.Events
{
    [DataContract]
    public class SeatPriorityChanged : ApplicationEvent
    {
        [DataMember]
        public string RoomId { get; set; }

        [DataMember]
        public int SeatId { get; set; }

        [DataMember]
        public SeatPriority Priority { get; set; }
    }
}
