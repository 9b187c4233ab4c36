/*
 * Voting variant of the screen control options, with two boolean flags.
 */
namespace prideren.src.Data.UniCosData.Screen
{
    public class UnicosVotingControl: UnicosScreenControlOptions
    {
        public bool res { get; set; }
        public bool graph { get; set; }
    }
}
