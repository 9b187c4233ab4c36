/*
 * Carries one AgendaItem in a settable Data property, which is null unless assigned.
 */
using SolnoRia.DataAccess;

namespace SolnoRia.Processor.InternalEventShared.MeetingEvents
{
    public class AgendaItemAdded
    {
        #region Properties

        public AgendaItem Data { get; set; }

        #endregion Properties
    }
}
