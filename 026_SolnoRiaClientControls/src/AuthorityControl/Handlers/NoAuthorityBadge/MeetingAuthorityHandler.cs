/*
 * Returns MeetingTimeOverlap when, for the request's meeting, a non-time-period authority already
 * comes from AuthorityFrom. The same result follows when one runs the other way, from AuthorityTo
 * back to AuthorityFrom. Otherwise it forwards to Successor, or returns None.
 */
using System.Linq;

namespace SolnoRia.ClientControls.AuthorityControl.Handlers.NoAuthorityBadge
{
    public class MeetingAuthorityHandler : Handler
    {
        public override AuthorityState HandleRequest(HandlerRequest request)
        {
            // request.Meeting is dereferenced here, so it must be non-null when this handler runs.
            if (request.Authorities.Any(o =>
                o.IsTimePeriod == false &&
                o.MeetingId == request.Meeting.Id &&
                o.UserFrom.Id == request.AuthorityFrom))
            {
                return AuthorityState.MeetingTimeOverlap;
            }

            if (request.Authorities.Any(o =>
                o.IsTimePeriod == false &&
                o.MeetingId == request.Meeting.Id &&
                o.UserFrom.Id == request.AuthorityTo &&
                o.UserTo.Id == request.AuthorityFrom))
            {
                return AuthorityState.MeetingTimeOverlap;
            }

            if (Successor == null)
            {
                return AuthorityState.None;
            }

            return Successor.HandleRequest(request);
        }
    }
}
