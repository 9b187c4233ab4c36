/*
 * Serializable application event carrying one MeetingDocument together with the integer id of the
 * meeting it belongs to.
 */
using System.Runtime.Serialization;
using CoCon.Framework.Events;
using CoCon.Framework.Events.Application;
using CoCon.Meeting.Models;

namespace CoCon.Meeting.Events
{
    [DataContract]
    public class DocumentAdded : ApplicationEvent
    {
        [DataMember]
        public int MeetingId { get; set; }

        [DataMember]
        public MeetingDocument Document { get; set; }
    }
}
