/*
 * Legacy API shape of one video stream. InputGroup holds a single input group id and OutputGroups
 * holds output group ids.
 */
namespace CoCon.Legacy.LegacyApiCoConCoreHandler.Video.Models
{
    public class VideoStream
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public bool IsAvailableForDelegates { get; set; }

        public int InputGroup { get; set; }

        public int[] OutputGroups { get; set; }
    }
}
