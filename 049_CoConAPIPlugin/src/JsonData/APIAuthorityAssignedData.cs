/*
 * Holds three authority counts that APIVotingResultSummaryData copies from a voting result.
 */
namespace CoConAPIPlugin.JsonData
{
    internal class APIAuthorityAssignedData
    {
        public int Present { get; set; }
        public int Voted { get; set; }
        public int Register { get; set; }
    }
}
