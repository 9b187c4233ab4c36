/*
 * Percentage quorum check: presence divided by total, times 100, must reach the quorum number.
 */
namespace SolnoRia.Processor.VotingProcessor.VotingQuorum.QuorumCaculate
{
  public class QuorumRelativeCaculator : IQuorumCaculator
  {
    public QuorumResult Calculate(int totalNum, decimal quorumNum, int presenceNum)
    {
      return new QuorumResult()
      {
        TotalNum = totalNum,
        PresenceNum = presenceNum,
        QuorumStr = quorumNum + "%",
        IsPassed = (totalNum == 0) || ((decimal)presenceNum / totalNum) * 100 >= quorumNum
      };
    }
  }
}
