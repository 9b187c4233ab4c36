/*
 * Event reporting a voting session id and whether the quorum was reached; both members are
 * serialized.
 */
using System.Runtime.Serialization;
using CoCon.Framework.Events.Application;

namespace CoCon.Voting.Events
{
    [DataContract]
    public class QuorumSessionStopped : ApplicationEvent
    {
        [DataMember]
        public string VotingSessionId { get; set; }
        [DataMember]
        public bool IsReached { get; set; }
    }
}
