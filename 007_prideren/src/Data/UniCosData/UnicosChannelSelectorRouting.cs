/*
 * Routing settings for a channel selector, compared by value: Equals checks oc, oe and cacs, then
 * the csce lists element by element in order.
 */
using System.Collections.Generic;
using System.Linq;

namespace prideren.src.Data.UniCosData
{
    public class UnicosChannelSelectorRouting
    {
        public List<int> csce { get; set; }
        public int cacs { get; set; }
        public bool oe { get; set; }
        public int oc { get; set; }

        public override bool Equals(object obj) {
            UnicosChannelSelectorRouting concChan = obj as UnicosChannelSelectorRouting;
            // Both csce lists null counts as equal, while one null and one non-null does not.
            bool result = concChan != null && oc == concChan.oc && oe == concChan.oe && cacs == concChan.cacs && (csce == null && concChan.csce == null || csce != null && concChan.csce != null);
            if (result && csce != null)
            {
                // Order matters: [1,2] against [1,3] fails at index 1, and [1,2] against [2,1] is
                // also unequal.
                result = (csce.Count == concChan.csce.Count);
                for (int index = 0; index < csce.Count; index++)
                    result = result && (csce[index] == concChan.csce[index]);
            }
            return result;
        }
        
        public override int GetHashCode() {
            return base.GetHashCode();
        }
    }
}
