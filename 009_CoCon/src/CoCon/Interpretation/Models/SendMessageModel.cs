/*
 * Bundles the message, beep flag and booths that SendMessage takes as separate arguments.
 */
using System.Collections.Generic;

namespace CoCon.Interpretation.Models
{
    public class SendMessageModel
    {
        public string Message { get; set; }
        public bool Beep { get; set; }
        public List<int> Booths { get; set; }
    }
}
