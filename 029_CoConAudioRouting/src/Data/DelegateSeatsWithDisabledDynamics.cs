/*
 * Lists seat ids with disabled dynamics, plus an all-seats flag.
 */
namespace CoCon.AudioRouting.Data
{
    public class DelegateSeatsWithDisabledDynamics
    {
        public int[] Seat_ids { get; set; }

        public bool Disable_dynamics_of_all_seats { get; set; }
    }
}
