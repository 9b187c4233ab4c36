/*
 * Links a seat id to a delegate id with a flag for the login state.
 */
using SolnoRia.DataAccess;
using CoConAPIPlugin.JsonData;

namespace CoConAPIPlugin.JsonData.GetSeatsLoginStatus
{
    public class APIMeetingSeatLoginStatus
    {
        public int SeatId { get; set; }
        public int DelegateId { get; set; }
        public bool LoginState { get; set; }
    }
}
