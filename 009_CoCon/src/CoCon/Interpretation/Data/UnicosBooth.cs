/*
 * Groups a Booth_id with its list of UnicosDesk entries.
 */
using System.Collections.Generic;

namespace CoCon.Interpretation.Data
{
    public class UnicosBooth
    {
        public int Booth_id { get; set; }
        public List<UnicosDesk> Desks { get; set; }
    }
}
