/*
 * Event for a removed desk; unlike DeskAdded, Desk here is only the desk number, not a Desk
 * object.
 */
using System.Runtime.Serialization;
using CoCon.Framework.Events.Application;

namespace CoCon.RoomManagement.Events
{
    [DataContract]
    public class DeskDeleted : ApplicationEvent
    {
        [DataMember]
        public string RoomId { get; set; }
        [DataMember]
        public int Booth { get; set; }
        [DataMember]
        public int Desk { get; set; }
    }
}
