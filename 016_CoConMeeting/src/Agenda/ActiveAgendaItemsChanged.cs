/*
 * Event payload announcing an agenda item's state change in a meeting, identified by meeting id
 * and the item's sequence number.
 */
using CoCon.Framework.Events.Application;
using System.Runtime.Serialization;

namespace CoCon.Meeting.Agenda
{
    public class ActiveAgendaItemsChanged : ApplicationEvent
    {
        [DataMember]
        public string MeetingId { get; set; }

        [DataMember]
        public string SequenceNumber { get; set; }

        [DataMember]
        public AgendaItemState State { get; set; }
    }
}
