namespace SolnoRia.ClientFramework
{
    /// <summary>
    /// Who sees each delegate's vote (a voting's SeeIndividualVoteResultOption): 1 hides it, 5 shows it to all.
    /// </summary>
    public enum SeeVoteResultsOption
    {
        Self = 2,
        Operator = 3,
        VoteMaster = 4
    }

    /// <summary>What a voting does with the abstentions (its AllocateAbstainOption).</summary>
    public static class AllocateAbstainOption
    {
        /// <summary>The abstentions count for the choice AllocateAbstainVoteIndex.</summary>
        public const int AllocateAbstainToSpecificChoice = 3;
    }
}
