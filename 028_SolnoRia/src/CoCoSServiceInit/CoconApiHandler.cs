/*
 * Start-up step that initializes the router's API client with the configured ServerName, then
 * continues the chain.
 */
using System.ServiceProcess;

namespace SolnoRia.CoCoSServiceInit
{
    public class CoconApiHandler : Handler
    {
        public override void HandleRequest(CoCoSServer server)
        {
            server.ClientRouter.ApiClientInitialize(SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER).GetSetting("ServerName"));

            Successor.HandleRequest(server);
        }
    }
}
