/*
 * Nine statuses with implicit values 0 to 8, ending with votingCleared at 8.
 */
namespace SolnoRia.Processor
{
    public enum SetVotingStatus
    {
        VotingIdle,
        VotingPresentChecking,
        VotingStart,
        VotingKeepOn,
        VotingRestart,
        VotingPause,
        VotingResume,
        VotingStop,
        votingCleared
    }
}
