/*
 * Event that carries a meeting's IncludeChairmen setting for delegate timers.
 */
using CoCon.Framework.Events.Application;
using System.Runtime.Serialization;

namespace CoCon.Meeting.Timing
{
    [DataContract]
    public class DelegateTimerSettingUpdate : ApplicationEvent
    {
        [DataMember]
        public string MeetingId { get; set; }
        [DataMember]
        public bool IncludeChairmen { get; set; }
    }
}
