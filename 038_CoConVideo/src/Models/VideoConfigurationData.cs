/*
 * API body of a configuration, without an id. The PATCH endpoint loads the current configuration
 * into this shape, patches it and saves it back.
 */
using System.Collections.Generic;

namespace CoCon.Video.Models
{
    public class VideoConfigurationData
    {
        public string Name { get; set; }
        public string Description { get; set; }

        public List<VideoInputGroup> InputGroups { get; set; }
        public List<VideoStream> VideoStreams { get; set; }
        public List<VideoSelectorGroup> SelectorGroups { get; set; }
    }
}
