/*
 * Three choices with implicit values: Affirmative 0, Negative 1 and Abstain 2.
 */
namespace SolnoRia.Processor
{
    public enum VoteType
    {
        Affirmative,
        Negative,
        Abstain
    }
}
