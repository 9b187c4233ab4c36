/*
 * Pairs an old delegate id with a new one and only stores them.
 */
namespace SolnoRia.Processor.InternalEventShared.DelegateEvents
{
    public class DelegateCopied
    {
        #region Properties

        public int OldId { get; set; }
        public int NewId { get; set; }

        #endregion Properties
    }
}
