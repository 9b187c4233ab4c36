/*
 * A plain data class holding one delegate id, with no behaviour of its own.
 */
namespace SolnoRia.Processor.InternalEventShared.DelegateEvents
{
    public class DelegateAdded
    {
        #region Properties

        public int DelegateId { get; set; }

        #endregion Properties
    }
}
