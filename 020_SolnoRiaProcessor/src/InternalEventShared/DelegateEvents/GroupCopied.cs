/*
 * Pairs an old group id with a new one and only stores them.
 */
namespace SolnoRia.Processor.InternalEventShared.DelegateEvents
{
    public class GroupCopied
    {
        #region Properties

        public int OldId { get; set; }
        public int NewId { get; set; }

        #endregion Properties
    }
}
