/*
 * Declares the document calls that reach the processor. They cover adding, editing, deleting and
 * listing documents, linking documents to agenda items, and syncing a document, its scale or
 * scroll position with signage or the central unit. Edit and delete calls answer with a bool, and
 * adds answer with an int.
 */
using ServerShared;
using SolnoRia.DataAccess;
using System.Collections.Generic;

namespace SolnoRia.Processor
{
    /// <summary>
    /// Client routers to processor: EventsFromClientRouter (020) implements it; EventsFromClientPlugin (041) and the client plug-ins call it.
    /// </summary>
    public interface IDocumnetSet
    {
        int AddDocument(Document document);
        bool AddDocumentToAgenda(int documentId, int agendaItemId);
        int AddDocuments(List<Document> documents);
        bool DeleteDocuments(List<int> documentIDs);
        bool EditDocument(Document document);
        List<Document> GetAllDocuments();
        Document GetDocument(int id);
        string GetSyncDocumentScale();
        double GetSyncDocumentScrollTop();
        /// <summary>
        /// One call detaches many documents, given as a list of IDs, from a single agenda item.
        /// </summary>
        bool RemoveDocumentFromAgenda(List<int> documentIDs, int agendaItemId);
        void SyncDocumentWithSignage(DocumentSyncOption option);
        void SyncDocumentsToCentralUnit(int meetingId);
        void SyncPdfScrollTopWithSignage(double scrollTop);
        void UnSyncDocumentWithSignage();
    }
}
