/*
 * Returns MeetingTimeOverlap when an authority for which IsTimeBetweenRange(StartTime, EndTime)
 * holds already comes from AuthorityFrom. IsTimePeriod is not tested, so meeting authorities count
 * too.
 */
using System.Linq;

namespace SolnoRia.ClientControls.AuthorityControl.Handlers.NoAuthorityBadge
{
    public class TimeAuthorityHandler : Handler
    {
        public override AuthorityState HandleRequest(HandlerRequest request)
        {
            if (request.Authorities.Any(o =>
                o.UserFrom.Id == request.AuthorityFrom &&
                o.IsTimeBetweenRange(request.StartTime, request.EndTime)))
            {
                return AuthorityState.MeetingTimeOverlap;
            }

            // A grant in the range that runs back from AuthorityTo to AuthorityFrom also counts as
            // an overlap.
            if (request.Authorities.Any(o =>
                o.IsTimeBetweenRange(request.StartTime, request.EndTime) &&
                o.UserFrom.Id == request.AuthorityTo && o.UserTo.Id == request.AuthorityFrom))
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
