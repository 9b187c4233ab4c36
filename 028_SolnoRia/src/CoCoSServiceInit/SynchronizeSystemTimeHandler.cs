/*
 * Start-up step that synchronizes the system time once, starts the processor's ongoing time
 * synchronization, then continues the chain.
 */
namespace SolnoRia.CoCoSServiceInit
{
    public class SynchronizeSystemTimeHandler : Handler
    {
        public override void HandleRequest(CoCoSServer server)
        {
            server.Processor.NotifyToSystem.SynchronizeSystemTime();
            server.Processor.StartSystemTimeSynchronizationToPlixus();
            Successor.HandleRequest(server);
        }
    }
}
