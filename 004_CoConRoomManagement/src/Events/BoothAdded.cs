/*
 * Application event for a new booth in a room, carrying the booth number and its desks; only
 * members marked DataMember are serialized.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using CoCon.Framework.Events.Application;
using CoCon.RoomManagement.Models;

namespace CoCon.RoomManagement.Events
{
    [DataContract]
    public class BoothAdded : ApplicationEvent
    {
        [DataMember]
        public string RoomId { get; set; }
        [DataMember]
        public int Booth { get; set; }
        [DataMember]
        public List<Desk> Desks { get; set; }
    }
}
