
/*
 * Results of the badge check chain; None means no handler that was reached objected to the badge.
 */
namespace SolnoRia.ClientControls.AuthorityControl.Handlers.HasAuthorityBadge
{
    using SolnoRia.ClientFramework.Service;
    public enum AuthorityBadgeState
    {
        BadgeAlreadyUsedInDelegate,
        AuthorityBadgeAlreadyUsed,
        None
    }
}
