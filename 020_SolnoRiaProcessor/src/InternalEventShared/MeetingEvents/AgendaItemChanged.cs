/*
 * Carries one AgendaItem in ActiveItem, which is null unless a sender assigns it.
 */
using SolnoRia.DataAccess;

namespace SolnoRia.Processor.InternalEventShared.MeetingEvents
{
    public class AgendaItemChanged
    {
        #region Properties

        public AgendaItem ActiveItem { get; set; }

        #endregion Properties
    }
}
