using System;

namespace CoCon.Interpretation.Data
{
    /// <summary>
    /// Object with added desk data
    /// </summary>
    public class DeskAddedInfo
    {
        /// <summary>
        /// The booth that the added desk belongs to.
        /// </summary>
        public int Booth_id { get; set; }
        public UnicosDesk Desk { get; set; }
    }
}
