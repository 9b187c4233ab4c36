/*
 * Serializable application event carrying a string meeting id, a seat number and one integer
 * sensitivity offset; AudioInputSensitivityOffsetChangedHandler publishes it after storing the
 * offset.
 */
using System.Runtime.Serialization;
using CoCon.Framework.Events;
using CoCon.Framework.Events.Application;

namespace CoCon.Meeting.Events
{
    [DataContract]
    public class SeatSensitivityOffsetChanged : ApplicationEvent
    {
        [DataMember]
        public string MeetingId { get; set; }

        [DataMember]
        public int SeatNumber { get; set; }

        [DataMember]
        public int SensitivityOffset { get; set; }
    }
}
