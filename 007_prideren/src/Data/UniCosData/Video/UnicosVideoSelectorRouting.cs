/*
 * Video selector routing built around one entry: the constructor makes index the only vsce
 * element, sets en to true and zeroes cavs, oe and oc.
 */
using System.Collections.Generic;

namespace prideren.src.Data.UniCosData.Video
{
    public class UnicosVideoSelectorRouting
    {
        public List<int> vsce { get; set; }
        public int cavs { get; set; }
        public bool oe { get; set; }
        public int oc { get; set; }
        public bool en { get; set; }

        public UnicosVideoSelectorRouting(int index)
        {
            vsce = new List<int>() {index};
            cavs = 0;
            oe = false;
            oc = 0;
            en = true;
        }
    }
}
