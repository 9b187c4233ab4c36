using SolnoRia.DataAccess;
using SolnoRia;

namespace SolnoRia.Processor
{
    /// <summary>
    /// Processor to client routers: ClientManager (041) and its client plug-ins implement it; the processor (020) calls it.
    /// </summary>
    public interface IVotingEvents
    {
        void HungVotingOptionChanged(int newOption);
        void NotifyDeletedAuthorityToClient(int auId);
        void NotifyNewAuthorityToClient(Authority authority);
        void NotifyVotingSummaryToClient(VotingAgendaItemResult resultSummary, SeeVotingOverallResults seeResults);
    }
}
