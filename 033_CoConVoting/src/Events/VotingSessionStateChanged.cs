/*
 * Event carrying a voting session id and its new VotingSessionState value, both marked as
 * serialized data members.
 */
using System.Runtime.Serialization;
using CoCon.Framework.Events.Application;
using CoCon.Voting.Models;

namespace CoCon.Voting.Events
{
    [DataContract]
    public class VotingSessionStateChanged : ApplicationEvent
    {
        [DataMember]
        public string VotingSessionId { get; set; }
        [DataMember]
        public VotingSessionState State { get; set; }
    }


}
