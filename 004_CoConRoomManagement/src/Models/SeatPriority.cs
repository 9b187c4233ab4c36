/*
 * Seat ranks; ChangeSeatPriorityCommandHandler sends each name lowercased, so Vip becomes "vip".
 */
namespace CoCon.RoomManagement.Models
{
    public enum SeatPriority
    {
        Delegate,
        Vip,
        Chairman
    }
}
