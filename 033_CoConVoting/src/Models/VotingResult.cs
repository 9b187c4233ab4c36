/*
 * A count of votes together with a weight value.
 */
namespace CoCon.Voting.Models
{
    public class VotingResult
    {
        public int NumberOfVotes { get; set; }
        public double Weight { get; set; }
    }
}
