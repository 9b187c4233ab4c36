using SolnoRia.Processor.Processors.LoginProcessor.LoginAuthentications.External;
using SolnoRia.Processor.Processors.LoginProcessor.LoginAuthentications.Internal;

namespace SolnoRia.Processor.Processors.LoginProcessor.LoginAuthentications
{
    public class MeetingAuthenticationFactory
    {
        /// <summary>
        /// Only the Internal method gets internal checking. Every other value falls through to
        /// external authentication.
        /// </summary>
        public static IMeetingAuthentication CreateAuthentication(DataDealer dealer)
        {
            if (dealer.Data.ActiveCoconAuthenticationMethod == CoconAuthenticationMethod.Internal)
            {
                return new InternalAuthentication(dealer);
            }
            else
            {
                return new ExternalAuthentication(dealer);
            }
        }
    }
}
