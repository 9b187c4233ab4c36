/*
 * Plain record of a seat id and a state string; the state text is stored as given, without
 * checking.
 */
namespace UniCosPlugin.Data
{
    #region Using Directives


    

    #endregion

    // Status of a unit
    public class Unit
    {
        public Unit()
        {
        }

        public Unit(int seatId, string state)
        {
            this.Seat_Id = seatId;
            this.State = state;
        }

        public int Seat_Id { get; set; }

        public string State { get; set; }
    }
}
