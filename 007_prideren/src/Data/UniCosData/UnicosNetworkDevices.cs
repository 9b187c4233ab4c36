/*
 * Data holder for one network device: six integer fields from ser to abuildnr, lists of
 * DeviceBoothState and DeviceBootError entries, hops, and two integer lists, netwneighb and
 * extneighb.
 */
using System.Collections.Generic;

namespace prideren.src.Data.UniCosData
{
    public class UnicosNetworkDevices
    {
        public int ser { get; set; }
        public int fwtyp { get; set; }
        public int gfwver { get; set; }
        public int afwver { get; set; }
        public int gbuildnr { get; set; }
        public int abuildnr { get; set; }
        public List<DeviceBoothState> devbst { get; set; }
        public List<DeviceBootError> devberr { get; set; }
        public int hops { get; set; }
        public List<int> netwneighb { get; set; }
        public List<int> extneighb { get; set; }
    }
}
