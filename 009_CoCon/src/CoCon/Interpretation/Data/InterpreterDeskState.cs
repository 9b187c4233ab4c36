/*
 * Live desk snapshot: preset lists, the active relay and output, and the microphone state as a
 * string.
 */
using System.Collections.Generic;

namespace CoCon.Interpretation.Data
{
    public class InterpreterDeskState
    {
        public InterpretationDeskSpecifier Desk { get; set; }
        public List<int> Relay_presets { get; set; }
        public int Active_relay { get; set; }
        public List<int> Out_presets { get; set; }
        public int Active_out { get; set; }
        public string Mic { get; set; }
    }
}
