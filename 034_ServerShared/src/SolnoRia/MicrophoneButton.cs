/*
 * Pairs a button source with a collection of button events.
 */
using System.Collections.Generic;

namespace SolnoRia
{
    public class MicrophoneButton
    {
        public ButtonSource Source { get; set; }
        public ICollection<ButtonEvent> EventType { get; set; }
    }
}
