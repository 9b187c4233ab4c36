namespace SolnoRia.Processor.SystemToProcessor
{
    /// <summary>
    /// System router to processor: EventsFromSystemRouter (020) implements it; EventsFromSystemPlugin (040) calls it.
    /// </summary>
    public interface IVoteControlChanged
    {
        void AuthorityVoted(int systemUnitId, int buttonNumber, int delegateId, int voteForDelegateId);
        VotingStatus GetVotingStatus();
        void VoteButtonPushDown(int systemUnitId, byte buttonNum);
    }
}
