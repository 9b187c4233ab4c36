/*
 * Returns NoMeeting when request.Meeting is null, and otherwise forwards to Successor or returns
 * None. The other meeting handlers dereference Meeting, so they need this check to run before
 * them.
 */
namespace SolnoRia.ClientControls.AuthorityControl.Handlers.NoAuthorityBadge
{
    public class MeetingHandler : Handler
    {
        public override AuthorityState HandleRequest(HandlerRequest request)
        {
            if (request.Meeting == null)
            {
                return AuthorityState.NoMeeting;
            }

            if (Successor == null)
            {
                return AuthorityState.None;
            }

            return Successor.HandleRequest(request);
        }
    }
}
