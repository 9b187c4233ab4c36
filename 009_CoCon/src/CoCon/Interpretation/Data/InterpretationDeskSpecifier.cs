using System;

namespace CoCon.Interpretation.Data
{
    /// <summary>
    /// Object describing the desk specifier
    /// </summary>
    public class InterpretationDeskSpecifier
    {
        /// <summary>
        /// Booth and desk numbers together identify one desk.
        /// </summary>
        public int Booth { get; set; }
        public int Desk { get; set; }
    }
}
