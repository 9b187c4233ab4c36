/*
 * Session outcome: total, voted and not-voted tallies, per-option results, authority counts for
 * registered, present and voted, and a message text.
 */
using System.Collections.Generic;

namespace CoCon.Voting.Models
{
    public class VotingResultSummary
    {
        public VotingResult Total { get; set; }
        public VotingResult Voted { get; set; }
        public VotingResult NotVoted { get; set; }
        public List<VotingOptionResult> VotingOptionResults { get; set; }
        public int AuthorityRegistered { get; set; }
        public int AuthorityPresent { get; set; }
        public int AuthorityVoted { get; set; }
        public string Message { get; set; }
    }
}
