/*
 * Login request for a badge presented at a seat; the badge number is kept as a string, fixed once
 * constructed.
 */
namespace SolnoRia.Processor.Processors.LoginProcessor.LoginAuthentications.Model
{
    public class BadgeAuthenticationRequest : AuthenticationRequest
    {
        public string BadgeNumber { get; private set; }

        public BadgeAuthenticationRequest(int seatNumber, string badgeNumber) : base(seatNumber)
        {
            BadgeNumber = badgeNumber;
        }
    }
}
