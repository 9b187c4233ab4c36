/*
 * Node capability kinds: the same as SeatCapability plus Voting, and not marked for DataContract
 * serialization.
 */
namespace CoCon.RoomManagement.Models
{
    public enum Capability
    {
        AudioRouting,
        Discussion,
        Video,
        Interpretation,
        Intercom,
        Record,
        Nameplate,
        Voting
    }
}
