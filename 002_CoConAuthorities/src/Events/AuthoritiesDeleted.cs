/*
 * Event published after a batch delete, carrying the same id list that was passed in; the data
 * contract attributes mark that list for serialization.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using CoCon.Framework.Events.Application;

namespace CoCon.Authorities.Events
{
    [DataContract]
    public class AuthoritiesDeleted : ApplicationEvent
    {
        [DataMember]
        public List<string> DeletedIds { get; set; }

        public AuthoritiesDeleted(List<string> deletedIds)
        {
            DeletedIds = deletedIds;
        }
    }
}
