/*
 * Holds one quorum evaluation: total, present count, quorum as text and whether it passed.
 */
namespace SolnoRia.Processor.VotingProcessor.VotingQuorum
{
  public class QuorumResult
  {
    public int TotalNum { get; set; }

    public int PresenceNum { get; set; }

    public string QuorumStr { get; set; }

    public bool IsPassed { get; set; }
  }
}
