/*
 * Serializable application event carrying only the meeting id and delegate id, raised when
 * catering is confirmed.
 */
using CoCon.Framework.Events.Application;
using System.Runtime.Serialization;

namespace CoCon.Meeting.Catering
{
    [DataContract]
    public class CateringConfirmed : ApplicationEvent
    {
        [DataMember]
        public string MeetingId { get; set; }

        [DataMember]
        public string DelegateId { get; set; }
    }
}
