/*
 * Event carrying a unit's state; Unit here is the Models class, not MediatR's Unit.
 */
using System.Runtime.Serialization;
using CoCon.Framework.Events.Application;
using CoCon.RoomManagement.Models;

namespace CoCon.RoomManagement.Events
{
    [DataContract]
    public class UnitStateChanged : ApplicationEvent
    {
        [DataMember]
        public Unit Unit { get; set; }
    }
}
