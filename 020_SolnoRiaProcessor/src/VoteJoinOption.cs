/*
 * Explicitly numbered 0 to 4. There is no Flags attribute, so All is its own value rather than a
 * combination.
 */
namespace SolnoRia.Processor
{
    public enum VoteJoinOption
    {
        Ignore = 0,
        WithBadge = 1,
        AllocatedSeat = 2,
        WithBadgeAndAllocatedSeat = 3,
        All = 4,
    }
}
