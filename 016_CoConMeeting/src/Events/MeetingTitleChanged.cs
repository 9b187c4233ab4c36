/*
 * Serializable application event carrying a meeting id and a title, both strings and both data
 * contract members.
 */
using System.Runtime.Serialization;
using CoCon.Framework.Events;
using CoCon.Framework.Events.Application;

namespace CoCon.Meeting.Events
{
    [DataContract]
    public class MeetingTitleChanged : ApplicationEvent
    {
        [DataMember]
        public string MeetingId { get; set; }

        [DataMember]
        public string Title { get; set; }
    }
}
