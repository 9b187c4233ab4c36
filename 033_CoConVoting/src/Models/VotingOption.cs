/*
 * One voting choice with its number, Color text, LED colour, description and abstain flag.
 */
namespace CoCon.Voting.Models
{
    public class VotingOption
    {
        public int Number { get; set; }
        public string Color { get; set; }

        public LedColor LedColor { get; set; }
        public string Description { get; set; }
        public bool IsAbstain { get; set; }
    }
}
