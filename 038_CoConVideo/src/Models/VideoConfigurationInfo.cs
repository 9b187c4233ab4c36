/*
 * API counterpart of VideoConfigurationDescription, with the id as a string instead of an int.
 */
namespace CoCon.Video.Models
{
    public class VideoConfigurationInfo
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
