/*
 * Event published after a single authority is deleted, carrying the id exactly as given in the
 * request.
 */
using System.Runtime.Serialization;
using CoCon.Framework.Events.Application;

namespace CoCon.Authorities.Events
{
    [DataContract]
    public class AuthorityDeleted : ApplicationEvent
    {
        [DataMember]
        public string Id { get; set; }

        public AuthorityDeleted(string id)
        {
            Id = id;
        }
    }
}
