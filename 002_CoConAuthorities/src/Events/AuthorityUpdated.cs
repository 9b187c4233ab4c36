/*
 * Event published after an update or patch succeeds, carrying the id and the row re-read from the
 * database as AuthorityData, which has no Id of its own.
 */
using System.Runtime.Serialization;
using CoCon.Framework.Events.Application;

namespace CoCon.Authorities.Events
{
    [DataContract]
    public class AuthorityUpdated : ApplicationEvent
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public AuthorityData UpdatedAuthority { get; set; }

        public AuthorityUpdated(string id, AuthorityData updatedAuthority)
        {
            Id = id;
            UpdatedAuthority = updatedAuthority;
        }
    }
}
