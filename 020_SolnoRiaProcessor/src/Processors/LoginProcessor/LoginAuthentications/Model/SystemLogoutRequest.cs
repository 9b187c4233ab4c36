/*
 * Logout request that adds nothing; its type selects the non-virtual system logout.
 */
namespace SolnoRia.Processor.Processors.LoginProcessor.LoginAuthentications.Model
{
    public class SystemLogoutRequest : LogoutRequest
    {
        public SystemLogoutRequest(int seatNumber) : base(seatNumber)
        {

        }
    }
}
