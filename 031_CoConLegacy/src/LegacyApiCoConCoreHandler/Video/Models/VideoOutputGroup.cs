/*
 * Legacy API shape of one output group and the ids of its output parts.
 */
namespace CoCon.Legacy.LegacyApiCoConCoreHandler.Video.Models
{
    public class VideoOutputGroup
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public int[] OutputParts { get; set; }
    }
}
