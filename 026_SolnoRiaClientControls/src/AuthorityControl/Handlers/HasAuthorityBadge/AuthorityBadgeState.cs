using SolnoRia.ClientFramework.Service;

namespace SolnoRia.ClientControls.AuthorityControl.Handlers.HasAuthorityBadge
{
    /// <summary>
    /// None means the badge passed every check in the chain.
    /// </summary>
    public enum AuthorityBadgeState
    {
        BadgeAlreadyUsedInDelegate,
        AuthorityBadgeAlreadyUsed,
        None
    }
}
