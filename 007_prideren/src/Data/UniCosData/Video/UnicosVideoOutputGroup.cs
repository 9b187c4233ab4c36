/*
 * A video output group: gid, desc, a list of output entries, a sysid and an en flag.
 */
using System.Collections.Generic;

namespace prideren.src.Data.UniCosData.Video
{
    public class UnicosVideoOutputGroup
    {
        public int gid { get; set; }
        public string desc { get; set; }
        public List<UnicosVideoOutputEntry> volist { get; set; }
        public int sysid { get; set; }
        public bool en { get; set; }
    }
}
