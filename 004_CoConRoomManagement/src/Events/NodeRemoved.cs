/*
 * Event for a node leaving a room, giving only the node's id rather than the whole node.
 */
using System.Runtime.Serialization;
using CoCon.Framework.Events.Application;

namespace CoCon.RoomManagement.Events
{
    [DataContract]
    public class NodeRemoved : ApplicationEvent
    {
        [DataMember]
        public string RoomId { get; set; }

        [DataMember]
        public int NodeId { get; set; }
    }
}
