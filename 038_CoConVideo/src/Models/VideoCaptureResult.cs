/*
 * Holds only the string resource id of a captured image.
 */
namespace CoCon.Video.Models
{
    public class VideoCaptureResult
    {
        public string ImageResourceId { get; set; }
    }
}
