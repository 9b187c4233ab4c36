/*
 * Seat summary of number, priority and a capability list, with no serialization attributes.
 */
using System.Collections.Generic;

namespace CoCon.RoomManagement.Models
{
    public class SeatInfo
    {
        public int SeatNumber { get; set; }
        public SeatPriority Priority { get; set; }

        public List<SeatCapability> Capabilities { get; set; }
    }
}
