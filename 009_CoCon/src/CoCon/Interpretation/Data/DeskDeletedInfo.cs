using System;

namespace CoCon.Interpretation.Data
{
    /// <summary>
    /// Object with deleted desk data
    /// </summary>
    public class DeskDeletedInfo
    {
        /// <summary>
        /// Identifies the deleted desk by its booth and desk ids.
        /// </summary>
        public int Booth_id { get; set; }
        public int Desk_id { get; set; }
    }
}
