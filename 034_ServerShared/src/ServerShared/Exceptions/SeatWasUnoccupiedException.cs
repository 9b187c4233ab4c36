/*
 * Signals that a seat is unoccupied. The int overload writes the seat number into the message, and
 * the rest forward to the matching Exception constructors.
 */
using System;

namespace ServerShared.Exceptions
{
    public class SeatWasUnoccupiedException : Exception
    {
        public SeatWasUnoccupiedException()
        {
        }

        public SeatWasUnoccupiedException(int seatNumber)
            : base($"Seat {seatNumber} was unoccupied")
        {
        }

        public SeatWasUnoccupiedException(string message)
            : base(message)
        {
        }

        public SeatWasUnoccupiedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
