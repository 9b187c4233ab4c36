namespace SolnoRia.ClientFramework.Model.Voting
{
    /// <summary>
    /// One of the choices a voting offers (its option index), and whether an option of the voting has taken it.
    /// </summary>
    public class VotingChoiceDesc
    {
        public int OptionIndex { get; set; }

        public bool IsAssigned { get; set; }
    }
}
