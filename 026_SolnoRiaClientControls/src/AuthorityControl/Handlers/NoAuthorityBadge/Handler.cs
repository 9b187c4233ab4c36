/*
 * Base of the no-badge checks: SetSuccessor links handlers, so each one either stops with a result
 * or forwards the request.
 */
namespace SolnoRia.ClientControls.AuthorityControl.Handlers.NoAuthorityBadge
{
    public abstract class Handler
    {
        protected Handler Successor;

        public void SetSuccessor(Handler successor)
        {
            Successor = successor;
        }

        public abstract AuthorityState HandleRequest(HandlerRequest request);
    }
}
