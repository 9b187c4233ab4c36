/*
 * Logout request that adds the badge number, which ExternalAuthentication passes on in its badge
 * logout event.
 */
namespace SolnoRia.Processor.Processors.LoginProcessor.LoginAuthentications.Model
{
    public class BadgeLogoutRequest : LogoutRequest
    {
        public string BadgeNumber { get; private set; }

        public BadgeLogoutRequest(int seatNumber, string badgeNumber) : base(seatNumber)
        {
            BadgeNumber = badgeNumber;
        }
    }
}
