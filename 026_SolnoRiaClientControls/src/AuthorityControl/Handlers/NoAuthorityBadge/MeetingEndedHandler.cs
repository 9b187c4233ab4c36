/*
 * Returns MeetingEnded when the meeting's State equals "Ended" under an ordinal, case-sensitive
 * comparison. Otherwise it forwards to Successor, or returns None at the end of the chain.
 */
namespace SolnoRia.ClientControls.AuthorityControl.Handlers.NoAuthorityBadge
{
    public class MeetingEndedHandler : Handler
    {
        public override AuthorityState HandleRequest(HandlerRequest request)
        {
            if (request.Meeting.State == "Ended")
            {
                return AuthorityState.MeetingEnded;
            }

            if (Successor == null)
            {
                return AuthorityState.None;
            }

            return Successor.HandleRequest(request);
        }
    }
}
