/*
 * Picks the quorum calculator for a voting agenda item from its IsQuorumAbsolute flag.
 */
namespace SolnoRia.Processor.VotingProcessor.VotingQuorum.QuorumCaculate
{
  using SolnoRia.DataAccess;
  public class QuorumCaclulatorFactory
  {
    public static IQuorumCaculator CreateQuorumCaculator(VotingAgendaItem currVoting)
    {
      IQuorumCaculator calculator;
      // Only an explicit true selects the absolute calculator; a null or false flag falls through
      // to the percentage calculator.
      if (currVoting.IsQuorumAbsolute.HasValue == true &&
          currVoting.IsQuorumAbsolute.Value == true)
      {
        calculator = new QuorumAbsoluteCaculator();
      }
      else
      {
        calculator = new QuorumRelativeCaculator();
      }
      return calculator;
    }
  }
}
