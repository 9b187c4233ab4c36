/*
 * Quorum rule: how presence is counted, the quorum value, whether it is absolute, and an optional
 * quorum message.
 */
using System;

namespace CoCon.Voting.Models
{
    public class VotingQuorumSettings
    {
        public VotingQuorumType Type { get; set; }
        public decimal Quorum { get; set; }
        public bool IsQuorumAbsolute { get; set; }
        public bool IsQuorumMessageEnabled { get; set; }
        public string QuorumMessage { get; set; }
    }
}
