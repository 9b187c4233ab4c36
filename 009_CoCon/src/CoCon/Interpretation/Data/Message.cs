/*
 * Message text and beep flag addressed to seats, unlike SendMessageModel's booths.
 */
using System.Collections.Generic;

namespace CoCon.Interpretation.Data
{
    public class Message
    {
        public string Text { get; set; }
        public bool Beep { get; set; }
        public List<int> Seats { get; set; }
    }
}
