/*
 * Holds a from id, a collection of to ids, the cont string and a beep flag.
 */
using System.Collections.Generic;

namespace prideren.src.Data.UniCosData
{
    public class UnicosUserMessage
    {
        public int from { get; set; }
        public ICollection<int> to { get; set; }
        public string cont { get; set; }
        public bool beep { get; set; }
    }
}
