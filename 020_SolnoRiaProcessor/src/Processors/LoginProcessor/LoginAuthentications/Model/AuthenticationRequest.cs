/*
 * Base for login requests, holding the seat number, which stays publicly settable after
 * construction.
 */
namespace SolnoRia.Processor.Processors.LoginProcessor.LoginAuthentications.Model
{
    public abstract class AuthenticationRequest
    {
        public int SeatNumber { get; set; }

        public AuthenticationRequest(int seatNumber)
        {
            SeatNumber = seatNumber;
        }
    }
}
