/*
 * Start-up step that connects the system router and starts the REST API service if the APIActive
 * setting is true and the service is not yet running. It then continues the chain.
 */
using SolnoRia.SystemRouter;

namespace SolnoRia.CoCoSServiceInit
{
    public class SystemPluginConnectHandler : Handler
    {
        public override void HandleRequest(CoCoSServer server)
        {
            server.SystemRouter.Connect();
            // bool.Parse accepts only true or false, in any case; any other value throws, and the
            // chain then stops.
            if (bool.Parse(SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER).GetSetting("APIActive")))
            {
                if (server.Processor.NotifyToSystem.GetRestApiServiceState() == false)
                { 
                    server.Processor.NotifyToSystem.StartRestApiService();
                }
            }
            Successor.HandleRequest(server);
        }
    }
}
