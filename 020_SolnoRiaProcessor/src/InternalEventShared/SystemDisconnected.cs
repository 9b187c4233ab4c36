/*
 * A marker message with no data; its type alone carries the meaning.
 */
namespace SolnoRia.Processor.InternalEventShared
{
    public class SystemDisconnected
    {
        #region Properties
        #endregion Properties
    }
}
