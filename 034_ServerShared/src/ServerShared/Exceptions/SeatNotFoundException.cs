/*
 * Signals that a seat number does not exist. The int overload puts the number into the message,
 * and the others forward to Exception's constructors.
 */
using System;

namespace ServerShared.Exceptions
{
    public class SeatNotFoundException : Exception
    {
        public SeatNotFoundException()
        {
        }

        public SeatNotFoundException(int seatNumber)
            : base($"Seat {seatNumber} not found")
        {
        }

        public SeatNotFoundException(string message)
            : base(message)
        {
        }

        public SeatNotFoundException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
