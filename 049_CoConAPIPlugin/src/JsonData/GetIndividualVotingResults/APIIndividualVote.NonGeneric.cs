/*
 * Plain data holder pairing a delegate, a voting option and a seat number as integers.
 */
namespace CoConAPIPlugin.JsonData.GetIndividualVotingResults
{
  public class APIIndividualVote
    {
    public int DelegateId { get; set; }
    public int VotingOptionId { get; set; }
    public int SeatNumber { get; set; }
  }
}
