namespace SolnoRia.ClientFramework.Model.Voting
{
    /// <summary>
    /// One of the choices a voting offers (its option choice), its label, and whether an option of the voting has taken it.
    /// </summary>
    public class VotingChoiceDesc
    {
        private static readonly string[] Symbols = { "++", "+", "0", "-", "--" };

        public int OptionIndex { get; set; }

        public bool IsAssigned { get; set; }

        /// <summary>The label of the choice: up to five choices their symbol, more the number from 1.</summary>
        public bool IsNumbered { get; set; }

        public string OptionDesc => IsNumbered ? (OptionIndex + 1).ToString() : Symbols[OptionIndex];
    }
}
