/*
 * One recorded vote: seat, delegate id, authority flag and delegate, chosen option number and
 * weight.
 */
namespace CoCon.Voting.Models
{
    public class Vote
    {
        public int SeatNumber { get; set; }

        public string VotingDelegateId { get; set; }

        public bool IsAuthorityVote { get; set; }
        public string AuthorizedDelegateId { get; set; }
        public int VotingOption { get; set; }

        public double VoteWeight { get; set; }
    }
}
