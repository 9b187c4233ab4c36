using SolnoRia.DataAccess;
using System.Collections.Generic;

namespace SolnoRia.Processor
{
    /// <summary>
    /// Client routers to processor: EventsFromClientRouter (020) implements it; EventsFromClientPlugin (041) and the client plug-ins call it.
    /// </summary>
    public interface ITranslateSet
    {
        List<Language> GetAllLanguages();
        List<Language> GetLanguages();
    }
}
