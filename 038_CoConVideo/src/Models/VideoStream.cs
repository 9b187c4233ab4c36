/*
 * Links a stream to one input group and several selector groups by integer id; IsEnabled records
 * whether it is on.
 */
using System.Collections.Generic;

namespace CoCon.Video.Models
{
    public class VideoStream
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int InputGroup { get; set; }
        public List<int> SelectorGroups { get; set; }
        public bool IsEnabled { get; set; }
    }
}
