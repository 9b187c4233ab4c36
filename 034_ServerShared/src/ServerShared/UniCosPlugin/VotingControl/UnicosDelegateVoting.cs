/*
 * Voting records keyed by a delegate_id string. One says whether the delegate can vote and which
 * voting button LEDs to highlight; the other lists the delegate's own and authority voting rights.
 */
namespace ServerShared.UniCosPlugin.VotingControl
{
    public class UnicosDelegateVotingIndications
    {
        public string delegate_id { get; set; }

        public bool can_vote { get; set; }

        public UnicosVotingButtonLedName[] highlighted_voting_buttons { get; set; }
    }

    public class UnicosDelegateVotingRight
    {
        public string delegate_id { get; set; }

        public bool self_voting_right { get; set; }

        public string[] authority_voting_rights { get; set; }
    }
}
