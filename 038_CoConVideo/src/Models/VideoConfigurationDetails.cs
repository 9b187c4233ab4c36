/*
 * Same fields as VideoConfigurationData plus a string Id. Groups and selectors are nested lists,
 * unlike the int references in the Data namespace.
 */
using System.Collections.Generic;

namespace CoCon.Video.Models
{
    public class VideoConfigurationDetails
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }

        public List<VideoInputGroup> InputGroups { get; set; }
        public List<VideoStream> VideoStreams { get; set; }
        public List<VideoSelectorGroup> SelectorGroups { get; set; }
    }
}
