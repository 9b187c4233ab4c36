/*
 * Pairs a Desk_id with a Seat_id, both plain integers.
 */
namespace CoCon.Interpretation.Data
{
    public class UnicosDesk
    {
        public int Desk_id { get; set; }
        public int Seat_id { get; set; }
    }
}
