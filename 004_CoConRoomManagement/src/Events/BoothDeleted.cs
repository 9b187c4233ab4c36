/*
 * Event naming a removed booth by room id and booth number, with no desk data attached.
 */
using System.Runtime.Serialization;
using CoCon.Framework.Events.Application;

namespace CoCon.RoomManagement.Events
{
    [DataContract]
    public class BoothDeleted : ApplicationEvent
    {
        [DataMember]
        public string RoomId { get; set; }
        [DataMember]
        public int Booth { get; set; }
    }
}
