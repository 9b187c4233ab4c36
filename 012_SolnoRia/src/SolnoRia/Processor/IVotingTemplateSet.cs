using SolnoRia.DataAccess;

namespace SolnoRia.Processor
{
    /// <summary>
    /// Client routers to processor: EventsFromClientRouter (020) implements it; EventsFromClientPlugin (041) and the client plug-ins call it.
    /// </summary>
    public interface IVotingTemplateSet
    {
        void CreateVotingTemplate(string title, int? nrOfOptions, bool? isPrintedWhenStop, bool? isVotingNumber, int? abstainOption, int? abstainIndex);
        bool DeleteAllVotingTemplates();
        bool SaveVotingTemlate();
        bool SaveVotingTemplate(VotingTemplate item);
    }
}
