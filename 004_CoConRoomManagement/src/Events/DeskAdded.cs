/*
 * Event for one new desk, identified by room id and booth number, carrying the full Desk object.
 */
using System.Runtime.Serialization;
using CoCon.Framework.Events.Application;
using CoCon.RoomManagement.Models;

namespace CoCon.RoomManagement.Events
{
    [DataContract]
    public class DeskAdded : ApplicationEvent
    {
        [DataMember]
        public string RoomId { get; set; }
        [DataMember]
        public int Booth { get; set; }
        [DataMember]
        public Desk Desk { get; set; }
    }
}
