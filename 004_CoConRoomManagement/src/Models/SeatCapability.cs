/*
 * Seat capability kinds: the same as Capability minus Voting, each mapped to a name in
 * ChangeSeatCapabilityCommandHandler.
 */
namespace CoCon.RoomManagement.Models
{
    public enum SeatCapability
    {
        AudioRouting,
        Discussion,
        Video,
        Interpretation,
        Intercom,
        Record,
        Nameplate
    }
}
