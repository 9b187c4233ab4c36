/*
 * Compares the badge with each delegate's BadgeNumber, BackupBadgeNumber and AuthorityBadgeNumber.
 * It returns BadgeAlreadyUsedInDelegate on the first match; otherwise it forwards to Successor, or
 * returns None when no successor is set.
 */
using System;
using System.Linq;

namespace SolnoRia.ClientControls.AuthorityControl.Handlers.HasAuthorityBadge
{
    public class DelegateHandler : Handler
    {
        public override AuthorityBadgeState HandleRequest(AuthorityBadgeHandlerRequest request)
        {
            // The comparison ignores case, so "ab12" matches "AB12". request.BadgeNumber must be
            // non-null because Equals is called on it.
            if (request.AllDelegates.Any(x =>
                request.BadgeNumber.Equals(x.BadgeNumber, StringComparison.InvariantCultureIgnoreCase) ||
                request.BadgeNumber.Equals(x.BackupBadgeNumber, StringComparison.InvariantCultureIgnoreCase) ||
                request.BadgeNumber.Equals(x.AuthorityBadgeNumber, StringComparison.InvariantCultureIgnoreCase)))
            {
                return AuthorityBadgeState.BadgeAlreadyUsedInDelegate;
            }

            if (Successor == null)
            {
                return AuthorityBadgeState.None;
            }

            return Successor.HandleRequest(request);
        }
    }
}
