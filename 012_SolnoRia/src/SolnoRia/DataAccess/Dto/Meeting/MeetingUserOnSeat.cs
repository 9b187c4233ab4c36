/*
 * Serializable data contract that pairs a MeetingUser with an integer SeatNumber; both members are
 * marked for serialization.
 */
using System.Runtime.Serialization;

namespace SolnoRia.DataAccess.Dto.Meeting
{
    [DataContract]
    public class MeetingUserOnSeat
    {
        [DataMember]
        public MeetingUser MeetingUser { get; set; }

        [DataMember]
        public int SeatNumber { get; set; }
    }
}
