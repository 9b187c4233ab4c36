/*
 * A serializable record pairing a seat number and a meeting delegate id with that seat's
 * DelegateOnSeatStatus.
 */
using System.Runtime.Serialization;
using SolnoRia;

namespace ServerShared.Dto
{
    [DataContract]
    public class SeatAuthenticationStatus
    {
        [DataMember]
        public int SeatNumber { get; set; }

        [DataMember]
        public int MeetingDelegateId { get; set; }

        [DataMember]
        public DelegateOnSeatStatus Status { get; set; }
    }
}
