/*
 * Start-up step that applies the license's default tab configurations to screen management, then
 * continues the chain.
 */
namespace SolnoRia.CoCoSServiceInit
{
    public class ApplyDefaultTabConfigurationsHandler : Handler
    {
        public override void HandleRequest(CoCoSServer server)
        {
            server.Processor.ScreenManagement.ApplyDefaultTabConfigurationsFromLicense();
            Successor.HandleRequest(server);
        }
    }
}
