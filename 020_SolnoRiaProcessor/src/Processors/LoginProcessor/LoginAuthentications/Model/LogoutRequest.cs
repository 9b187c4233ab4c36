/*
 * Logout request for a seat; concrete, and the base of badge and system logout requests.
 */
namespace SolnoRia.Processor.Processors.LoginProcessor.LoginAuthentications.Model
{
    public class LogoutRequest
    {
        public int SeatNumber { get; private set; }

        public LogoutRequest(int seatNumber)
        {
            SeatNumber = seatNumber;
        }
    }
}
