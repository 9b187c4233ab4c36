/*
 * Start-up step that blocks, polling every 50 ms, while the system plugin is still Connecting. Any
 * other state lets the chain continue.
 */
using System.Threading;

namespace SolnoRia.CoCoSServiceInit
{
    public class PluginStateHandler : Handler
    {
        public override void HandleRequest(CoCoSServer server)
        {
            while (server.Processor.SystemPluginState==PluginState.Connecting)
            {
                Thread.Sleep(50);
            }
            Successor.HandleRequest(server);
        }
    }
}
