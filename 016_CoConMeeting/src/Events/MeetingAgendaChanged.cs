/*
 * Serializable application event whose only data contract member is the meeting id, held here as a
 * string rather than an int.
 */
using System.Runtime.Serialization;
using CoCon.Framework.Events;
using CoCon.Framework.Events.Application;
using CoCon.Meeting.Agenda;
using CoCon.Meeting.Models;

namespace CoCon.Meeting.Events
{
    [DataContract]
    public class MeetingAgendaChanged : ApplicationEvent
    {
        [DataMember]
        public string MeetingId { get; set; }
    }
}
