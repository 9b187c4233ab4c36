/*
 * Base of a chain of start-up steps, where each handler may pass the server to the successor set
 * through SetSuccessor.
 */
namespace SolnoRia.CoCoSServiceInit
{
    public abstract class Handler
    {
        protected Handler Successor;

        public abstract void HandleRequest(CoCoSServer server);

        public void SetSuccessor(Handler successor)
        {
            Successor = successor;
        }
    }
}
