/*
 * Holds the target ids in to, plus a beep flag, and has no logic.
 */
using System.Collections.Generic;

namespace prideren.src.Data.UniCosData
{
    public class UnicosExternalConversation
    {
        public ICollection<int> to { get; set; }
        public bool beep { get; set; }
    }
}
