/*
 * A data contract for an authority assignment in MeetingId between UserFromId and UserToId. It
 * holds a badge number, a flag for badge use, and a StartTime to EndTime window with an
 * IsTimePeriod flag.
 */
using System;
using System.Runtime.Serialization;

namespace SolnoRia
{
    [DataContract]
    public class AuthorityParameter
    {
        [DataMember]
        public string BadgeNumber { get; set; }
        [DataMember]
        public DateTime StartTime { get; set; }
        [DataMember]
        public DateTime EndTime { get; set; }
        [DataMember]
        public bool IsAuthorityBadgeUsed { get; set; }
        [DataMember]
        public bool IsTimePeriod { get; set; }
        [DataMember]
        public int MeetingId { get; set; }
        [DataMember]
        public int UserFromId { get; set; }
        [DataMember]
        public int UserToId { get; set; }
    }
}
