/*
 * Holds how a vote's majority is judged and which outcome messages apply. Majority is a decimal,
 * and Type is a plain string rather than an enum.
 */
namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// The room service's VotingMajoritySettings (033_CoConVoting).
    /// </summary>
    public class VotingMajoritySettings
    {
        public string Type { get; set; }

        public decimal? Majority { get; set; }

        public bool? IsMajorityAbsolute { get; set; }

        public bool? IsOutcomeMessageEnabled { get; set; }

        public string PassMessage { get; set; }

        public string HungVoteMessage { get; set; }

        public string NotAchievedMessage { get; set; }
    }
}
