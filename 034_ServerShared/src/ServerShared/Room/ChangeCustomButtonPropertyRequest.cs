/*
 * Asks to change the text, font color hex and background color hex of custom button Index in room
 * RoomId.
 */
namespace ServerShared.Room
{
    public class ChangeCustomButtonPropertyRequest
    {
        public int Index { get; set; }
        public string Text { get; set; }
        public string FontColorHex { get; set; }
        public string BackgroundColorHex { get; set; }
        public int RoomId { get; set; }
    }

}
