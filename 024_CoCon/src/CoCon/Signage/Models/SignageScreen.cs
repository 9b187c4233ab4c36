/*
 * A screen belonging to a room, with its name, its orientation, the id of the layout it uses and
 * its current session.
 */
namespace CoCon.Signage.Models
{
    public class SignageScreen
    {
        public SignageScreen()
        {
        }

        public string Id { get; set; }
        public string RoomId { get; set; }
        public string Name { get; set; }
        public ScreenOrientation Orientation { get; set; }
        public string SignageLayoutId { get; set; }
        public SignageSession Session { get; set; }
    }
}
