/*
 * Groups a delegate's fingerprint entries under DelegateId, with each entry pairing an Index and
 * its Data string.
 */
using System.Collections.Generic;

namespace ServerShared
{
    public class DelegateFingerprint
    {
        public int DelegateId { get; set; }
        public IEnumerable<DelegateFingerprintData> Fingerprints { get; set; }
    }

    public class DelegateFingerprintData
    {
        public int Index { get; set; }
        public string Data { get; set; }
    }
}
