/*
 * Pairs a VotingAgendaItem with a VotingStatus; both are settable and start at their defaults.
 */
using SolnoRia.DataAccess;

namespace SolnoRia.Processor.InternalEventShared.VotingEvents
{
    public class VotingStatusChanged
    {
        #region Properties

        public VotingAgendaItem Data { get; set; }
        public VotingStatus Status { get; set; }

        #endregion Properties
    }
}
