/*
 * Two data contracts keyed by seat number: one reports a seat's unit login state and the other its
 * badge state. Each one's only constructor takes both values.
 */
using System.Runtime.Serialization;

namespace SolnoRia
{
    [DataContract]
    public class SeatLoginState
    {
        public SeatLoginState(int seatNumber, UnitLoginState loginState)
        {
            SeatNumber = seatNumber;
            UnitLoginState = loginState;
        }

        [DataMember]
        public int SeatNumber { get; set; }
        [DataMember]
        public UnitLoginState UnitLoginState { get; set; }

    }

    [DataContract]
    public class SeatBadgeState
    {
        public SeatBadgeState(int seatNumber, BadgeState badgeState)
        {
            SeatNumber = seatNumber;
            BadgeState = badgeState;
        }

        [DataMember]
        public int SeatNumber { get; set; }
        [DataMember]
        public BadgeState BadgeState { get; set; }
    }
}
