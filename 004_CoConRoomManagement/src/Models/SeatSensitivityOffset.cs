/*
 * Pairs a seat number with an integer sensitivity offset; no range is enforced here.
 */
using System.Runtime.Serialization;

namespace CoCon.RoomManagement.Models
{
    [DataContract]
    public class SeatSensitivityOffset
    {
        [DataMember]
        public int SeatNumber { get; set; }
        [DataMember]
        public int SensitivityOffset { get; set; }
    }
}
