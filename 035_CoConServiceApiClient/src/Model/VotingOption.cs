/*
 * One voting option: its Number, separate Color and LedColor strings, a Description and the
 * IsAbstain flag.
 */
namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// The room service's VotingOption (033_CoConVoting).
    /// </summary>
    public class VotingOption
    {
        public int? Number { get; set; }

        public string Color { get; set; }

        public string LedColor { get; set; }

        public string Description { get; set; }

        public bool? IsAbstain { get; set; }
    }
}
