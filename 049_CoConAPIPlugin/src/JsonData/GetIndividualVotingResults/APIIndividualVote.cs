/*
 * One delegate's vote together with a seat number; T lets callers choose the type of the voting
 * option id.
 */
using SolnoRia.DataAccess;
using CoConAPIPlugin.JsonData;

namespace CoConAPIPlugin.JsonData.GetIndividualVotingResults
{
    public class APIIndividualVote<T>
    {
        public int DelegateId { get; set; }

        public T VotingOptionId { get; set; }

        /// <summary>
        /// The number of the seat
        /// </summary>
        public int SeatNumber { get; set; }
    }
}
