/*
 * Asks to change the text and font color hex of custom label Index in room RoomId.
 */
namespace ServerShared.Room
{
    public class ChangeCustomLabelRequest
    {
        public int Index { get; set; }
        public string Text { get; set; }
        public string FontColorHex { get; set; }
        public int RoomId { get; set; }
    }
}
