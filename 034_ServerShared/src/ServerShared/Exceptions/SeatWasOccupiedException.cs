/*
 * Signals that a seat is already occupied. The int overload writes the seat number into the
 * message, while the other constructors forward to Exception.
 */
using System;

namespace ServerShared.Exceptions
{
    public class SeatWasOccupiedException : Exception
    {
        public SeatWasOccupiedException()
        {
        }

        public SeatWasOccupiedException(int seatNumber)
            : base($"Seat {seatNumber} was occupied")
        {
        }

        public SeatWasOccupiedException(string message)
            : base(message)
        {
        }

        public SeatWasOccupiedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
