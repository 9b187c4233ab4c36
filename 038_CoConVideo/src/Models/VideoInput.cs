/*
 * API input, identified by seat number instead of the Data type's id.
 */
namespace CoCon.Video.Models
{
    public class VideoInput
    {
        public int SeatNumber { get; set; }
        public VideoInputType Type { get; set; }
    }
}
