using SolnoRia.DataAccess.Dto.Unicos;
using System.Collections.Generic;

namespace SolnoRia.Processor.ClientsToProcessor
{
    /// <summary>
    /// Client routers to processor: EventsFromClientRouter (020) implements it; EventsFromClientPlugin (041) and the client plug-ins call it.
    /// </summary>
    public interface IUnicosInterfaceLanguageSet
    {
        UnicosInterfaceLanguage GetUnicosInterfaceLanguage();
        ICollection<UnicosInterfaceLanguage> GetUnicosInterfaceLanguages();
        void SetUnicosInterfaceLanguage(int id);
    }
}
