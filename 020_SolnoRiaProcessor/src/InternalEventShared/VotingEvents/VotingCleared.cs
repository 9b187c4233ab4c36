/*
 * A marker message with no data; its type alone carries the meaning.
 */
namespace SolnoRia.Processor.InternalEventShared.VotingEvents
{
    public class VotingCleared
    {
        #region Properties
        #endregion Properties
    }
}
