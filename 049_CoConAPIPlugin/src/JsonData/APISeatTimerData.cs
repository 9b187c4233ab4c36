/*
 * Timer data for one seat; it adds only the seat number to the inherited fields.
 */
namespace CoConAPIPlugin.JsonData
{
    internal class APISeatTimerData : APIBaseObjectTimerData
    {
        public int SeatNr { get; set; }
    }
}
