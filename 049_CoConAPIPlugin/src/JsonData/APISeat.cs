/*
 * Flattens a seat into strings and flags for output, putting an empty string where the number,
 * description or unit is missing; Name is copied as is.
 */
using SolnoRia.DataAccess;
using CoConAPIPlugin.JsonData;
using System.Linq;

namespace CoConAPIPlugin.JsonData
{
    public class APISeat
    {
        public string SeatId { get; set; }
        public string SeatName { get; set; }
        public string UnitId { get; set; }
        public string Description { get; set; }
        public bool Intercom { get; set; }
        public bool IsChairMan { get; set; }

        public APISeat(Seat seat)
        {
            SeatId = seat.Number.HasValue ? seat.Number.ToString() : "";
            SeatName = seat.Name;
            Description = seat.Description ?? "";
            // Only the first linked unit is reported, and a seat with no units gets an empty
            // UnitId.
            var unit = seat.Units.FirstOrDefault();
            UnitId = unit != null ? unit.SystemUnitId.ToString() : "";
            Intercom = seat.IsIntercom;
            // True only when SpeakPriority is exactly 10; for example, 9 or 11 give false.
            IsChairMan = seat.SpeakPriority == 10;
        }
    }
}
