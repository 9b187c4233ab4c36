/*
 * Event for a node joining a room; Node may hold a Seat, which Node declares as a known type.
 */
using System.Runtime.Serialization;
using CoCon.Framework.Events.Application;
using CoCon.RoomManagement.Models;

namespace CoCon.RoomManagement.Events
{
    [DataContract]
    public class NodeAdded : ApplicationEvent
    {
        [DataMember]
        public string RoomId { get; set; }
        [DataMember]
        public Node Node { get; set; }
    }
}
