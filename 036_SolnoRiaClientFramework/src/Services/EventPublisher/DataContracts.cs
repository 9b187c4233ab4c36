// The room service's data contracts that this service reference uses, as the room service declares them.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SolnoRia.ClientFramework.Services.EventPublisher
{
    [DataContract(Name = "ApplicationEvent", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Framework.Events.Application")]
    public class ApplicationEvent
    {
        [DataMember]
        public DateTime TimeStamp { get; set; }
    }
    [DataContract(Name = "SeatPriority", Namespace = "http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public enum SeatPriority
    {
        [EnumMember]
        Delegate,
        [EnumMember]
        Vip,
        [EnumMember]
        Chairman
    }
}
