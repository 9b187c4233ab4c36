/*
 * Legacy API shape of one video input group, with the ids of its input parts.
 */
namespace CoCon.Legacy.LegacyApiCoConCoreHandler.Video.Models
{
    public class VideoInputGroup
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Type { get; set; }

        public int[] InputParts { get; set; }
    }
}
