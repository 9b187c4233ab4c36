/*
 * A named group that nests VideoSelector objects instead of the int array used in Data.
 */
using System.Collections.Generic;

namespace CoCon.Video.Models
{
    public class VideoSelectorGroup
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public List<VideoSelector> Selectors { get; set; }

    }
}
