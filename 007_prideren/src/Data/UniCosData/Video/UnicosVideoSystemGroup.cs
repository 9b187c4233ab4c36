/*
 * A video system group: gid, desc and its list of input entries.
 */
using System.Collections.Generic;

namespace prideren.src.Data.UniCosData.Video
{
    public class UnicosVideoSystemGroup
    {
        public int gid { get; set; }
        public string desc { get; set; }
        public List<UnicosVideoInputEntry> vilist { get; set; }
    }
}
