/*
 * Holds the quorum rule of a vote and its message. Like VotingMajoritySettings, it pairs a decimal
 * value with an absolute flag and a string Type.
 */
namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// The room service's VotingQuorumSettings (033_CoConVoting).
    /// </summary>
    public class VotingQuorumSettings
    {
        public string Type { get; set; }

        public decimal? Quorum { get; set; }

        public bool? IsQuorumAbsolute { get; set; }

        public bool? IsQuorumMessageEnabled { get; set; }

        public string QuorumMessage { get; set; }
    }
}
