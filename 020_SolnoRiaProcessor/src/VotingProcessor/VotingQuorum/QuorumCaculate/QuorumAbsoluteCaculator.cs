/*
 * Absolute quorum check: it passes when the present count reaches the quorum number itself, so a
 * quorum of 12 passes with 12 present.
 */
namespace SolnoRia.Processor.VotingProcessor.VotingQuorum.QuorumCaculate
{
  public class QuorumAbsoluteCaculator : IQuorumCaculator
  {
    public QuorumResult Calculate(int totalNum, decimal quorumNum, int presenceNum)
    {
      return new QuorumResult()
      {
        TotalNum = totalNum,
        PresenceNum = presenceNum,
        QuorumStr = quorumNum.ToString(),
        IsPassed = presenceNum >= quorumNum
      };
    }
  }
}
