/*
 * Start-up step that blocks, checking every two seconds with no timeout, until the room service
 * reports its connection flag as true, then continues the chain.
 */
using System;
using System.Threading;

namespace SolnoRia.CoCoSServiceInit
{
    public class RoomServiceErsConnectionHandler : Handler
    {
        public override void HandleRequest(CoCoSServer server)
        {
            while (!server.Processor.RoomServiceManagement.RoomServiceErsConnection)
            {
                Thread.Sleep(TimeSpan.FromSeconds(2));
            }
            Successor.HandleRequest(server);
        }
    }
}
