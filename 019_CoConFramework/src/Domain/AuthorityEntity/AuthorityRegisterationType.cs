/*
 * Named choices for authority registration; the values are the default sequential integers 0 to 2.
 */
namespace CoCon.Framework.Domain.AuthorityEntity
{
    public enum AuthorityRegisterationType
    {
        VoteDuplication,
        PreRegistration,
        PreRegistrationWithBadge
    }
}
