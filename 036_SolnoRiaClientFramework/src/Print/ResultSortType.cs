namespace SolnoRia.ClientFramework.Print
{
    /// <summary>The order of the delegates in a printed voting result: the value an operator picked (PrintSortedBy).</summary>
    public enum ResultSortType
    {
        Id,
        Name,
        Group,
        VoteChoice,
        Recent,
        None
    }
}

namespace SolnoRia.ClientFramework.Print.Models
{
    /// <summary>The key SortVoteParticipantInfo orders the participants by.</summary>
    public enum SortType
    {
        Number,
        Name,
        Group,
        VoteChoice
    }
}
