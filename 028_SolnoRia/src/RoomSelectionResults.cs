/*
 * Ways to bind a room: a new room, or taking over an existing or unassigned one.
 */
namespace SolnoRia
{
    public enum RoomSelectionResults
    {
        NEW_ROOM,
        TAKE_OVER_EXISTING,
        TAKE_OVER_UNASIGNED
    }
}
