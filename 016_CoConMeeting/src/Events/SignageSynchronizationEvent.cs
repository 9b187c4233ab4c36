/*
 * Serializable application event carrying a boolean status, a document id, a page number and a
 * scale held as a string; all four are data contract members.
 */
using System.Runtime.Serialization;
using CoCon.Framework.Events;
using CoCon.Framework.Events.Application;

namespace CoCon.Meeting.Events
{
    [DataContract]
    public class SignageSynchronizationEvent : ApplicationEvent
    {
        [DataMember]
        public bool Status { get; set; }

        [DataMember]
        public string DocId { get; set; }

        [DataMember]
        public int Page { get; set; }

        [DataMember]
        public string Scale { get; set; }
    }

}
