/*
 * Start-up step that blocks, checking every five seconds, until the room service status is
 * Running. Any other status, stopped included, keeps it waiting.
 */
using System;
using System.ServiceProcess;
using System.Threading;

namespace SolnoRia.CoCoSServiceInit
{
    public class RoomServiceHandler : Handler
    {
        public override void HandleRequest(CoCoSServer server)
        {
            while (server.Processor.RoomServiceManagement.RoomServiceStatus != ServiceControllerStatus.Running)
            {
                Thread.Sleep(TimeSpan.FromMilliseconds(5000));
            }
            Successor.HandleRequest(server);
        }
    }
}
