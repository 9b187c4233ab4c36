/*
 * Seat record of id, properties, capabilities and unit ids, read by
 * ErsDataTranslator.SeatTranslate.
 */
namespace UniCosPlugin.Data.Room
{
    using System.Collections.Generic;

    public class UnicosSeat
    {
        public int Seat_id { get; set; }
        public UnicosSeatProperty Props { get; set; }
        public List<UnicosSeatCapability> Caps { get; set; }
        public List<int> Unit_ids { get; set; }
    }
}
