using System;
using ServerShared;

namespace SolnoRia.DataAccess
{
    /// <summary>
    /// Types the vote authority for the delegate
    /// </summary>
    [Serializable]
    public class VoteAuthority
    {
        /// <summary>
        /// Gets the type of the VoteAuthority (Normal, Revoked or Delegated).
        /// </summary>
        /// <value>The type of the vote.</value>
        public AuthorityRegistrationType Type { get; private set; }
        /// <summary>
        /// Gets the authority to delegate id.
        /// </summary>
        /// <value>The authority to delegate id.</value>
        public int AuthorityToDelegateId { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="VoteAuthority"/> class.
        /// </summary>
        /// <param name="type">Type of the VoteAuthority (Normal, Revoked or Delegated)</param>
        /// <param name="authorityToDelegateId">The authority to delegate id (use -1 if the AuthorityRegistrationType is not ForDelegate)</param>
        public VoteAuthority(AuthorityRegistrationType type, int authorityToDelegateId)
        {
            // Both values are fixed here and exposed only through private setters, so a
            // VoteAuthority never changes after it is built. Going by the parameter documentation,
            // callers pass -1 as the delegate id when the type is not ForDelegate.
            Type = type;
            AuthorityToDelegateId = authorityToDelegateId;
        }
    }
}
