/*
 * Returns AuthorityBadgeAlreadyUsed when an authority for which IsTimeBetweenRange(StartTime,
 * EndTime) holds already carries the badge. IsTimePeriod is not tested, so meeting authorities can
 * match too. Otherwise the request moves on to Successor, or None ends the chain.
 */
using System.Linq;

namespace SolnoRia.ClientControls.AuthorityControl.Handlers.HasAuthorityBadge
{
    public class AuthorityBadgeTimePeriodHandler : Handler
    {
        public override AuthorityBadgeState HandleRequest(AuthorityBadgeHandlerRequest request)
        {
            if (request.Authorities.Any(o =>
                o.IsTimeBetweenRange(request.StartTime, request.EndTime) &&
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
