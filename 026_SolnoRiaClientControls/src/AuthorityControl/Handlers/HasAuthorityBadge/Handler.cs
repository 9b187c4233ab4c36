/*
 * Base of the badge checks: each handler either returns a result or forwards the request to the
 * handler linked through SetSuccessor.
 */
namespace SolnoRia.ClientControls.AuthorityControl.Handlers.HasAuthorityBadge
{
    public abstract class Handler
    {
        protected Handler Successor;

        public void SetSuccessor(Handler successor)
        {
            Successor = successor;
        }

        public abstract AuthorityBadgeState HandleRequest(AuthorityBadgeHandlerRequest request);
    }
}
