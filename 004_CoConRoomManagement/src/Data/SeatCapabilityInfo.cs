/*
 * Payload pairing a seat id with one capability state, built by
 * ChangeSeatCapabilityCommandHandler.
 */
namespace CoCon.RoomManagement.Data
{
    public class SeatCapabilityInfo
    {
        public int Seat_Id { get; set; }
        public UnicosSeatCapability Cap { get; set; }
    }
}
