/*
 * Voting screen-control options that carry two flags, res and graph.
 */
namespace CoConAPIPlugin.JsonData
{
    public class APIVotingControl : APIScreenControlOptions
    {
        public APIVotingControl()
        {
        }

        public bool res { get; set; }
        public bool graph { get; set; }
    }
}
