using System;

namespace CoCon.Interpretation.Data
{
    /// <summary>
    /// Object with moved seat data
    /// </summary>
    public class SeatMoveInfo
    {
        /// <summary>
        /// Target booth and desk for the moved seat.
        /// </summary>
        public int Seat_id { get; set; }
        public int Dest_booth_id { get; set; }
        public int Dest_desk_id { get; set; }
    }
}
