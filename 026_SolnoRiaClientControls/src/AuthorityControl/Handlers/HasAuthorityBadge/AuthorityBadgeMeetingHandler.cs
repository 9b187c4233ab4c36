/*
 * Returns AuthorityBadgeAlreadyUsed when an authority that is not a time period already carries
 * the badge. Otherwise it passes the request to Successor, or returns None when no successor is
 * set.
 */
using System.Linq;

namespace SolnoRia.ClientControls.AuthorityControl.Handlers.HasAuthorityBadge
{
    public class AuthorityBadgeMeetingHandler : Handler
    {
        public override AuthorityBadgeState HandleRequest(AuthorityBadgeHandlerRequest request)
        {
            if (request.Authorities.Any(o =>
                o.IsTimePeriod == false &&
                o.EqualsAuthorityBadge(request.BadgeNumber)))
            {
                return AuthorityBadgeState.AuthorityBadgeAlreadyUsed;
            }

            if (Successor == null)
            {
                return AuthorityBadgeState.None;
            }

            return Successor.HandleRequest(request);
        }
    }
}
