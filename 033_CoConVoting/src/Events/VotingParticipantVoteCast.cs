/*
 * Event holding a voting session id, declared without data-contract attributes.
 */
using CoCon.Framework.Events.Application;

namespace CoCon.Voting.Events
{
    public class VotingParticipantVoteCast : ApplicationEvent
    {
        public string VotingSessionId { get; set; }
    }
}
