/*
 * Start-up step that starts the processor's database tracker, then continues the chain.
 */
namespace SolnoRia.CoCoSServiceInit
{
    public class DatabaseTrackerHandler : Handler
    {
        public override void HandleRequest(CoCoSServer server)
        {
            server.Processor.StartDatabaseTracker();
            Successor.HandleRequest(server);
        }
    }
}
