/*
 * Derives a QuorumResult from a total count, a decimal quorum number and a presence count.
 */
namespace SolnoRia.Processor.VotingProcessor.VotingQuorum.QuorumCaculate
{

    public interface IQuorumCaculator
    {
        QuorumResult Calculate(int totalNum, decimal quorumNum, int presenceNum);
    }
}
