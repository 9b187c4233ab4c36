/*
 * Data shape linking one seat id to a list of unit ids.
 */
using System.Collections.Generic;

namespace CoCon.RoomManagement.Data
{
    public class SeatUnitsInfo
    {
        public int Seat_id { get; set; }

        public List<int> Unit_ids { get; set; }
    }
}
