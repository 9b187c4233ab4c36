/*
 * A delegate's presence and voting weight within a session.
 */
namespace CoCon.Voting.Models
{
    public class VotingParticipant
    {
        public string DelegateId { get; set; }
        public bool IsPresent { get; set; }
        public double VotingWeight { get; set; }
    }
}
