/*
 * Data shape of one seat: its id, its role properties, its capability list, and its units given
 * both as bare ids and as id-serial pairs.
 */
using System.Collections.Generic;

namespace CoCon.RoomManagement.Data
{
    public class UnicosSeat
    {
        public int Seat_id { get; set; }
        public UnicosSeatProperty Props { get; set; }
        public List<UnicosSeatCapability> Caps { get; set; }
        public List<int> Unit_ids { get; set; }
        public List<UnicosUnit> Units { get; set; }
    }
}
