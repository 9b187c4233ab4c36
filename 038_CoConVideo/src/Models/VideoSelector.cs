/*
 * API selector keyed by seat number and paired with its selector type.
 */
namespace CoCon.Video.Models
{
    public class VideoSelector
    {
        public int SeatNumber { get; set; }
        public VideoSelectorType Type { get; set; }
    }
}
