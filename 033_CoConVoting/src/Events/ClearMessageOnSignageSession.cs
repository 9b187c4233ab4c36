/*
 * Event carrying only the id of a voting session, serialized through its data contract.
 */
using System.Runtime.Serialization;
using CoCon.Framework.Events.Application;

namespace CoCon.Voting.Events
{
    [DataContract]
    public class ClearMessageOnSignageSession : ApplicationEvent
    {
        [DataMember]
        public string VotingSessionId { get; set; }
    }
}
