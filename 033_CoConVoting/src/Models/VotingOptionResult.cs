/*
 * Tally for one option number, flagged when that option wins.
 */
namespace CoCon.Voting.Models
{
    public class VotingOptionResult
    {
        public int VotingOptionNumber { get; set; }
        public VotingResult Result { get; set; }
        public bool IsWinning { get; set; }
    }
}
