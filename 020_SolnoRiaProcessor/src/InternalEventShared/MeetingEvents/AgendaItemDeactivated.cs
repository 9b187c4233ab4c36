/*
 * A marker message with no data; its type alone carries the meaning.
 */
namespace SolnoRia.Processor.InternalEventShared.MeetingEvents
{
    public class AgendaItemDeactivated
    {
        #region Properties

        #endregion Properties
    }
}
