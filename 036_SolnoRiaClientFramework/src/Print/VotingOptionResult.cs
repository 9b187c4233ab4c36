/*
 * Holds a voting option's text, its count as a string and a display flag.
 */
namespace SolnoRia.ClientFramework.Print
{
    public class VotingOptionResult
    {
        public string OptionText { get; set; }
        public string OptionCount { get; set; }
        public bool OptionShow { get; set; }
    }
}
