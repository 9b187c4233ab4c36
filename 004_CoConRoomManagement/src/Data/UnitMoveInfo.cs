/*
 * Data shape asking to move one unit, by its id, to the seat given in Dest_seat_id.
 */
namespace CoCon.RoomManagement.Data
{
    public class UnitMoveInfo
    {
        public int Unit_id { get; set; }

        public int Dest_seat_id { get; set; }
    }
}
