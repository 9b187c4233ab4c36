/*
 * Pairs a seat id with its properties; the two-argument constructor builds them from only the
 * chairman flag, leaving Role null.
 */
namespace UniCosPlugin.Data.Room
{
    using SolnoRia;

    public class UnicosSeatPropertyInfo
    {
        public UnicosSeatPropertyInfo()
        {
        }

        public UnicosSeatPropertyInfo(int seatNr, bool isChairman)
        {
            this.Seat_Id = seatNr;
            this.Props = new UnicosSeatProperty(isChairman);
        }

        public int Seat_Id { get; set; }

        public UnicosSeatProperty Props { get; set; }
    }
}
