/*
 * Event pairing a voting session id with a boolean State, both serialized as data members.
 */
using System.Runtime.Serialization;
using CoCon.Framework.Events.Application;

namespace CoCon.Voting.Events
{
    [DataContract]
    public class HungVotingSessionState : ApplicationEvent
    {
        [DataMember]
        public string VotingSessionId { get; set; }
        [DataMember]
        public bool State { get; set; }
    }
}
