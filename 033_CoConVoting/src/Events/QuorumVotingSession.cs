/*
 * Event naming a voting session by id; its one data member is serialized.
 */
using System.Runtime.Serialization;
using CoCon.Framework.Events.Application;

namespace CoCon.Voting.Events
{
    [DataContract]
    public class QuorumVotingSession : ApplicationEvent
    {
        [DataMember]
        public string VotingSessionId { get; set; }
    }
}
