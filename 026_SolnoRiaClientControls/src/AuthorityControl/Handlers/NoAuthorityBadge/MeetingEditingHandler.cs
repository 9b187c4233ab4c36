/*
 * Stops the chain with MeetingEditing when the meeting's State equals "Editing" exactly (ordinal,
 * case-sensitive). Meeting must be non-null; otherwise the request is forwarded or gets None.
 */
namespace SolnoRia.ClientControls.AuthorityControl.Handlers.NoAuthorityBadge
{
    public class MeetingEditingHandler : Handler
    {
        public override AuthorityState HandleRequest(HandlerRequest request)
        {
            if (request.Meeting.State == "Editing")
            {
                return AuthorityState.MeetingEditing;
            }

            if (Successor == null)
            {
                return AuthorityState.None;
            }

            return Successor.HandleRequest(request);
        }
    }
}
