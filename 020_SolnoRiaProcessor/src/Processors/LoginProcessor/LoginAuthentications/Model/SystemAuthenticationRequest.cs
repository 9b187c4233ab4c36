/*
 * Login request for a given delegate id at a seat, handed to SystemAuthentication by every
 * authentication strategy.
 */
namespace SolnoRia.Processor.Processors.LoginProcessor.LoginAuthentications.Model
{
    public class SystemAuthenticationRequest : AuthenticationRequest
    {
        public int DelegateId { get; private set; }

        public SystemAuthenticationRequest(int seatNumber, int delegateId) : base(seatNumber)
        {
            DelegateId = delegateId;
        }
    }
}
