/*
 * Snapshot of one voting session: its id, owning meeting and agenda item, state with timing,
 * participants and recorded votes.
 */
using System.Collections.Generic;

namespace CoCon.Voting.Models
{
    public class VotingSessionDetails
    {
        public string Id { get; set; }
        public string MeetingId { get; set; }
        public string AgendaItemId { get; set; }
        public VotingSessionStateInfo State { get; set; }        
        public ICollection<VotingParticipant> Participants { get; set; }
        public ICollection<Vote> Votes { get; set; }
    }
}
