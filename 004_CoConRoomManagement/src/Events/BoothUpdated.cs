/*
 * Same shape as BoothAdded but used for a changed booth; Desks holds the booth's desk list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using CoCon.Framework.Events.Application;
using CoCon.RoomManagement.Models;

namespace CoCon.RoomManagement.Events
{
    [DataContract]
    public class BoothUpdated : ApplicationEvent
    {
        [DataMember]
        public string RoomId { get; set; }
        [DataMember]
        public int Booth { get; set; }
        [DataMember]
        public List<Desk> Desks { get; set; }
    }
}
