/*
 * Authentication entry points overloaded by request type. The four login overloads return void,
 * while the three logout overloads return Task, so only logouts can be awaited by callers.
 */
using SolnoRia.Processor.Processors.LoginProcessor.LoginAuthentications.Model;
using System.Threading.Tasks;

namespace SolnoRia.Processor.Processors.LoginProcessor.LoginAuthentications
{
    public interface IMeetingAuthentication
    {
        void Login(BadgeAuthenticationRequest request);
        void Login(KeypadAuthenticationRequest request);
        void Login(FingerprintAuthenticationRequest request);
        void Login(SystemAuthenticationRequest request);

        Task Logout(LogoutRequest request);
        Task Logout(BadgeLogoutRequest request);
        Task Logout(SystemLogoutRequest request);
    }
}
