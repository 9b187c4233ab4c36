/*
 * Six options with implicit values 0 to 5, so reordering the members changes their numbers.
 */
namespace SolnoRia.Processor
{
    public enum HungVotingOption
    {
        DoNothing,
        KeepOn,
        Restart,
        DecidedByChairman,
        DecidedByOperator,
        RestartForChairmen
    }
}
