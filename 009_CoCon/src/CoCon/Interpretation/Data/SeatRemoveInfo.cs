/*
 * Carries only the Seat_id of a removed seat.
 */
namespace CoCon.Interpretation.Data
{
    public class SeatRemoveInfo
    {
        public int Seat_id { get; set; }
    }
}
