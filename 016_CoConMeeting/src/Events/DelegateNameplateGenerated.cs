/*
 * Serializable application event identifying a generated nameplate by meeting id and meeting
 * delegate id; both integer ids are data contract members.
 */
using System.Runtime.Serialization;
using CoCon.Framework.Events;
using CoCon.Framework.Events.Application;

namespace CoCon.Meeting.Events
{
    /// <summary>
    /// NameplateGenerated Event
    /// </summary>
    [DataContract]
    public class DelegateNameplateGenerated : ApplicationEvent
    {
        [DataMember]
        public int MeetingId { get; set; }

        [DataMember]
        public int MeetingDelegateId { get; set; }
    }
}
