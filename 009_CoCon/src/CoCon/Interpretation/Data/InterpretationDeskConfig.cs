/*
 * Per-desk configuration: a booth/desk specifier plus relay presets, valid outputs and output
 * presets as integer lists.
 */
using System.Collections.Generic;

namespace CoCon.Interpretation.Data
{
    public class InterpretationDeskConfig
    {
        public InterpretationDeskSpecifier Desk { get; set; }
        public List<int> Relay_presets { get; set; }
        public List<int> Out_valid { get; set; }
        public List<int> Out_presets { get; set; }
    }
}
