/*
 * A minimal contract with one parameterless call that requests a login.
 */
namespace SolnoRia.Processor.Processors.LoginProcessor.LoginAuthentications.Internal.Authentication
{
    /// <summary>
    /// Login Authentication
    /// </summary>
    public interface IAuthentication
    {
        void RequestLogin();
    }
}
