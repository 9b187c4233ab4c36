/*
 * Forwards custom buttons, labels and screens to the system side: the seat variants look up the
 * seat's unit by seat number and address that unit, while the room variants pass straight through.
 * Each method returns the system's result.
 */
using SolnoRia.Processor.ProcessorToSystem;

namespace SolnoRia.Processor
{
    /// <summary>
    /// Custom buttons, labels and screens on the units: a seat's go to the unit on that seat (by seat number), the
    /// room's to every unit, through the system router.
    /// </summary>
    public class InteractiveManagement
    {
        private readonly DataDealer _dealer;

        public InteractiveManagement(DataDealer dealer)
        {
            _dealer = dealer;
        }

        /// <summary>
        /// Cast on each access, so it uses whatever NotifyToSystem holds at call time; if that
        /// object does not implement ISetInteractiveControl, the cast throws.
        /// </summary>
        private ISetInteractiveControl System => (ISetInteractiveControl)_dealer.NotifyToSystem;

        /// <summary>
        /// Null when no seat has that number or the seat has no unit id.
        /// </summary>
        private int? UnitOfSeat(int seatNumber) => _dealer.Data.Rooms.GetSeatBySeatNumber(seatNumber)?.MulticosUnitId;

        public bool SetCustomButtonOnSeat(int seatNumber, UnicosCustomButton customButton)
        {
            var unit = UnitOfSeat(seatNumber);
            // An unknown seat gives false without calling the system.
            return unit != null && System.SetCustomButtonOnUnit(unit.Value, customButton);
        }

        public bool SetCustomButtonOnRoom(UnicosCustomButton customButton) => System.SetCustomButtonOnRoom(customButton);

        public bool SetCustomLabelOnSeat(int seatNumber, UnicosCustomLabel customLabel)
        {
            var unit = UnitOfSeat(seatNumber);
            return unit != null && System.SetCustomLabelOnUnit(unit.Value, customLabel);
        }

        public bool SetCustomLabelOnRoom(UnicosCustomLabel customLabel) => System.SetCustomLabelOnRoom(customLabel);

        public bool SetCustomScreenOnSeat(int seatNumber, CustomScreen customScreen)
        {
            var unit = UnitOfSeat(seatNumber);
            return unit != null && System.SetCustomScreenOnUnit(unit.Value, customScreen);
        }

        public bool SetCustomScreenOnRoom(CustomScreen customScreen) => System.SetCustomScreenOnRoom(customScreen);
    }
}
