using SolnoRia.DataAccess;
using System.Collections.Generic;

namespace SolnoRia.Processor.ClientsToProcessor
{
    /// <summary>
    /// Client routers to processor: EventsFromClientRouter (020) implements it; EventsFromClientPlugin (041) and the client plug-ins call it.
    /// </summary>
    public interface ICateringSet
    {
        ProcessorResult AddCatering(ConferenceService catering);
        bool DisableCateringItemForMeeting(int meetingId, int cateringItemId);
        bool EnableCateringItemForMeeting(int meetingId, int cateringItemId);
        ConferenceService GetCatering(int id);
        List<ConferenceService> GetCaterings();
        bool RemoveCatering(int id);
        bool UpdateCatering(ConferenceService catering);
    }
}
