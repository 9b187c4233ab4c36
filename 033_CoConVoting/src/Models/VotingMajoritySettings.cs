/*
 * Majority rule: counting basis, threshold value, absolute flag, and an enable flag with pass,
 * hung and not-achieved messages.
 */
namespace CoCon.Voting.Models
{
    public class VotingMajoritySettings
    {
        public VotingMajorityType Type { get; set; }
        public decimal Majority { get; set; }
        public bool IsMajorityAbsolute { get; set; }
        public bool IsOutcomeMessageEnabled { get; set; }
        public string PassMessage { get; set; }
        public string HungVoteMessage { get; set; }
        public string NotAchievedMessage { get; set; }
    }
}
