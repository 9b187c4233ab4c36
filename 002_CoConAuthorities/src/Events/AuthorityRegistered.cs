/*
 * Event published after an authority is inserted, carrying the stored row as AuthorityInfo,
 * including its Id as read back from the insert.
 */
using System.Runtime.Serialization;
using CoCon.Framework.Events.Application;

namespace CoCon.Authorities.Events
{
    [DataContract]
    public class AuthorityRegistered : ApplicationEvent
    {
        [DataMember]
        public AuthorityInfo RegisteredContent { get; set; }

        public AuthorityRegistered(AuthorityInfo registeredContent)
        {
            RegisteredContent = registeredContent;
        }
    }
}
