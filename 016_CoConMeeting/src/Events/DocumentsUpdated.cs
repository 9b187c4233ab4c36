/*
 * Serializable application event carrying an integer meeting id and a sequence of MeetingDocument
 * objects, both marked as data contract members.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using CoCon.Framework.Events;
using CoCon.Framework.Events.Application;
using CoCon.Meeting.Models;

namespace CoCon.Meeting.Events
{
    [DataContract]
    public class DocumentsUpdated : ApplicationEvent
    {
        [DataMember]
        public int MeetingId { get; set; }

        [DataMember]
        public IEnumerable<MeetingDocument> Documents { get; set; }
    }
}
