/*
 * Asks to set the State of custom button Index in room RoomId.
 */
namespace ServerShared.Room
{
    public class ChangeCustomButtonStateRequest
    {
        public int Index { get; set; }
        public bool State { get; set; }
        public int RoomId { get; set; }
    }

}
