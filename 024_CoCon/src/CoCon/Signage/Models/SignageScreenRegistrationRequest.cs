/*
 * Carries the room id, name and orientation supplied when a screen is registered.
 */
namespace CoCon.Signage.Models
{
    public class SignageScreenRegistrationRequest
    {
        public SignageScreenRegistrationRequest()
        {
        }



        public string RoomId { get; set; }
        public string Name { get; set; }
        public ScreenOrientation Orientation { get; set; }
    }
}
