/*
 * Start-up step that initializes the client router with the ServerName setting from the server
 * configuration, then hands the server to its successor.
 */
using System.ServiceModel;
using System.ServiceProcess;
using SolnoRia.ClientRouter;

namespace SolnoRia.CoCoSServiceInit
{
    public class CoCoSServiceHandler : Handler
    {
        public override void HandleRequest(CoCoSServer server)
        {
            server.ClientRouter.Initialize(SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER).GetSetting("ServerName"));

            Successor.HandleRequest(server);
        }
    }
}
