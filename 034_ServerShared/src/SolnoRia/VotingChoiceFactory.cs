namespace SolnoRia
{
    /// <summary>
    /// The text of a voting option that has no description of its own: its choice number.
    /// </summary>
    public static class VotingChoiceFactory
    {
        public static string GetOptionChoice(int totalOptionCount, int optionChoice)
        {
            return optionChoice.ToString();
        }
    }
}
