/*
 * Pairs an integer id with a sequence of fingerprint strings.
 */
using System.Collections.Generic;

namespace prideren.src.Data.UniCosData
{
    public class UnicosDelegateFingerprint
    {
        public int id { get; set; }
        public IEnumerable<string> fp { get; set; }
    }
}
