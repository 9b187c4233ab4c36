/*
 * Stores meeting documents and keeps clients and remote systems informed about them. Each database
 * operation opens a short-lived entity context, saves, and then sends notifications, mostly on
 * background tasks, so a failed notification does not change the returned result. It also runs a
 * local FTP server over the document folder and pushes a meeting's files to a remote FTP host, and
 * it deletes rows whose files are missing from disk. Signage sync, delegate-unit sync, the sync
 * option and the last PDF scroll position live only in this instance's memory and change only
 * through the sync methods.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Objects;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using CodeProject.Data.Entity;
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;
using SolnoRia.Processor.Extensions;
using FluentFTP;
using NewFtpServer;
using NLog;
using ServerShared;
using ServerShared.Configuration;

namespace SolnoRia.Processor.Processors
{
    public class DocumentManagement
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Null until InitFtpServer succeeds; the finalizer stops it only in that case.
        /// </summary>
        private CoConFtpServer server;

        public DataDealer Dealer { get; private set; }

        public bool IsSignageSynced { get; private set; }

        public bool IsDelegateUnitSynced { get; private set; }

        public DocumentSyncOption SyncOption { get; private set; }

        public double ScrollTop { get; private set; }

        public string Scale
        {
            get { return SyncOption.Scale; }
        }

        public DocumentManagement(DataDealer dataDealer)
        {
            Dealer = dataDealer;
        }

        /// <summary>
        /// Stop errors are logged rather than rethrown, because an exception escaping a finalizer
        /// ends the process.
        /// </summary>
        ~DocumentManagement()
        {
            if (server != null)
            {
                try
                {
                    server.Stop();
                }
                catch (Exception ex)
                {
                    logger.Error(ex);
                }
            }
        }

        /// <summary>
        /// Builds a new client that is not yet connected on every call, reading the host IP from
        /// the system plugin parameters at that moment, so an address change takes effect on the
        /// next transfer. FluentFTP timeouts are in milliseconds, so each is 100 seconds; login is
        /// anonymous on the standard FTP port.
        /// </summary>
        private FtpClient CreateFtpClient()
        {
            var systemPluginParameters = Dealer.NotifyToSystem.GetSystemPluginParameters();

            return new FtpClient(systemPluginParameters.IP)
            {
                Port = 21,
                ConnectTimeout = 100000,
                DataConnectionConnectTimeout = 100000,
                DataConnectionReadTimeout = 100000,
                ReadTimeout = 100000,
                Credentials = new System.Net.NetworkCredential("anonymous", ""),
                RetryAttempts = 3
            };
        }

        /// <summary>
        /// Binary data and language are loaded eagerly because the context is disposed before the
        /// caller reads the list. Any error yields an empty list, so a failure looks the same to
        /// callers as having no documents.
        /// </summary>
        public List<Document> GetAllDocuments()
        {
            try
            {
                using (var context = new CoCoSEntities())
                {
                    return context.DocumentSet.Include("DocumentBinaryData").Include("Language").ToList();
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return new List<Document>();
            }
        }

        /// <summary>
        /// Add a new document to the database
        /// </summary>
        /// <param name="document">The document to add</param>
        /// <returns>Returns the document ID; returns -1 if an exception has occurred</returns>
        public int AddDocument(Document document)
        {
            if (document == null)
            {
                return -1;
            }
            // A Meeting reference takes priority over MeetingId, so the lookup further down uses
            // the referenced meeting's id.
            if (document.Meeting != null)
            {
                document.MeetingId = document.Meeting.Id;
            }

            if (document.MeetingId <= 0)
            {
                return -1;
            }

            var hasAgenda = document.AgendaItems != null && document.AgendaItems.Any();

            try
            {
                using (var context = new CoCoSEntities())
                {
                    // The incoming agenda items are replaced by tracked rows loaded by id, and ids
                    // with no row are dropped silently. Both sides of the many-to-many link are
                    // set so the context records the relationship once.
                    if (hasAgenda)
                    {
                        var aIds = document.AgendaItems.Select(s => s.Id).ToList();
                        var ai = context.AgendaItemSet.Where(s => aIds.Contains(s.Id)).ToList();
                        document.AgendaItems.Clear();
                        foreach (var item in ai)
                        {
                            document.AgendaItems.Add(item);
                            item.Documents.Add(document);
                        }
                    }
                    object c;
                    // TryGetObjectByKey leaves c null when no meeting has that id, and the method
                    // then returns -1 without saving anything.
                    context.TryGetObjectByKey(new EntityKey("CoCoSEntities.MeetingSet", "Id", document.MeetingId), out c);

                    var meeting = c as Meeting;

                    if (meeting == null)
                    {
                        return -1;
                    }

                    // The key is cleared and the tracked meeting is assigned, so the relationship
                    // comes from the attached entity and not from a raw id.
                    document.MeetingId = 0;

                    document.Meeting = meeting;

                    // The incoming language object is swapped for the tracked row with the same
                    // id, so no duplicate language row is inserted. An id that matches no row
                    // leaves the document without a language.
                    if (document.Language != null && document.Language.Id > 0)
                    {
                        var lId = document.Language.Id;
                        var tmpLanguage = context.LanguageSet.FirstOrDefault(s => s.Id == lId);

                        context.Detach(document.Language);
                        document.Language = tmpLanguage;
                    }
                    else
                    {
                        document.Language = null;
                    }

                    context.DocumentSet.AddObject(document);

                    context.SaveChanges();

                    context.DetachObjectGraph(document);
                }
                // With agenda items, only the new id is sent; without them, the whole detached
                // document is sent. These tasks run outside the try block, so their exceptions are
                // not logged here.
                if (hasAgenda)
                {
                    Task.Factory.StartNew(() => Dealer.NotifyToClients.DocumentWithAgendaAdded(document.Id));
                }
                else
                {
                    Task.Factory.StartNew(() => Dealer.NotifyToClients.DocumentAdded(document));
                }

                // SaveChanges has written the generated key into document.Id, for example 57, and
                // the caller receives that value; every failure path returns -1.
                return document.Id;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// Adds documents to the system
        /// </summary>
        /// <param name="documents">The list of documents to add</param>
        /// <returns>Returns how many documents were added to the database</returns>
        public int AddDocuments(List<Document> documents)
        {
            // Counts only the calls that returned a positive id. For example, three documents
            // where one has no meeting give 2; the list itself must not be null.
            var documentCount = 0;
            foreach (var document in documents)
            {
                if (AddDocument(document) > 0)
                {
                    documentCount++;
                }
            }

            return documentCount;
        }

        public bool EditDocument(Document document)
        {
            if (document == null)
            {
                return false;
            }
            try
            {
                using (var context = new CoCoSEntities())
                {
                    // First throws when the id is unknown, and the catch turns that into false.
                    // Only name, file name, size and language are copied; agenda links and the
                    // meeting stay unchanged.
                    var doc = context.DocumentSet.First(s => s.Id == document.Id);

                    doc.Name = document.Name;
                    doc.FileName = document.FileName;
                    doc.Size = document.Size;

                    if (document.Language != null)
                    {
                        // A language id that matches no row clears the document's language instead
                        // of failing.
                        doc.Language = context.LanguageSet.SingleOrDefault(s => s.Id == document.Language.Id);
                    }
                    else
                    {
                        doc.Language = null;
                    }
                    context.SaveChanges();

                    // This notification runs synchronously inside the try block, so if it throws
                    // the method returns false even though the change is already saved.
                    Dealer.NotifyToClients.DocumentEdited(context.DetachObjectGraph(doc));
                    return true;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return false;
            }
        }

        public bool DeleteDocuments(List<int> documentIDs)
        {
            if (documentIDs == null || documentIDs.Count < 1)
            {
                return false;
            }

            try
            {
                // Rows are removed before clients are told. Clients receive the list exactly as
                // passed in, including any ids that matched no row.
                DeleteDocumentsFromDb(documentIDs);

                Task.Factory.StartNew(() => Dealer.NotifyToClients.DocumentDeleted(documentIDs));

                return true;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return false;
            }
        }

        public bool AddToAgenda(int documentId, int agendaItemId)
        {
            // agendaItemId is not range-checked here; an unknown id makes agenda null and the
            // method returns false.
            if (documentId <= 0)
            {
                return false;
            }

            try
            {
                using (var context = new CoCoSEntities())
                {
                    var doc = context.DocumentSet
                        .Include(s => s.AgendaItems)
                        .Include(s => s.Language)
                        .FirstOrDefault(s => s.Id == documentId);

                    var agenda = context.AgendaItemSet
                        .Include(s => s.Documents)
                        .FirstOrDefault(s => s.Id == agendaItemId);

                    if (doc == null || agenda == null)
                    {
                        return false;
                    }

                    // Both collections are updated so the link is saved once, from whichever side
                    // the context tracks.
                    doc.AgendaItems.Add(agenda);
                    agenda.Documents.Add(doc);

                    context.SaveChanges();

                    // The remote system is notified from inside the using block with the tracked
                    // document; clients get only the two ids afterwards.
                    Task.Factory.StartNew(() => Dealer.NotifyToSystem.NotifyUpdateDocumentToCd(new List<Document> { doc }));
                }
                Task.Factory.StartNew(() => Dealer.NotifyToClients.DocumentAddedToAgenda(documentId, agendaItemId));

                return true;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return false;
            }
        }

        public bool RemoveFromAgenda(List<int> documentIDs, int agendaItemId)
        {
            if (documentIDs == null || documentIDs.Count < 1 || agendaItemId < 1)
            {
                return false;
            }

            try
            {
                using (var context = new CoCoSEntities())
                {
                    // With lazy loading off, only the included collections are touched. First
                    // throws for an unknown agenda id, which becomes false. Document ids with no
                    // row are skipped.
                    context.ContextOptions.LazyLoadingEnabled = false;
                    var documents = context.DocumentSet.Include(s => s.AgendaItems).Where(s => documentIDs.Contains(s.Id)).ToList();
                    var agenda = context.AgendaItemSet.Include(s => s.Documents).First(s => s.Id == agendaItemId);
                    foreach (var document in documents)
                    {
                        document.AgendaItems.Remove(agenda);
                        agenda.Documents.Remove(document);
                    }
                    context.SaveChanges();

                    Task.Factory.StartNew(() => Dealer.NotifyToSystem.NotifyUpdateDocumentToCd(documents));
                }
                Task.Factory.StartNew(() => Dealer.NotifyToClients.DocumentRemoveFromAgenda(documentIDs, agendaItemId));

                return true;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Creates the document folder under the configuration folder if needed, then starts the
        /// embedded server on it. Any failure is logged and returns false, leaving the server
        /// running state to the caller.
        /// </summary>
        public bool InitFtpServer()
        {
            try
            {
                var path = SettingsHelper.CONFIGFILEFOLDER + "\\Doc\\Server\\";

                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                server = new CoConFtpServer(2125, "FTP_USER", "FTP_PASSWORD", path);
                server.Start();
                return true;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// The flag and option are set before clients are notified, so a client that reads the
        /// state back sees the new values.
        /// </summary>
        public void SyncDocumentWithSignage(DocumentSyncOption option)
        {
            IsSignageSynced = true;
            SyncOption = option;
            Dealer.NotifyToClients.SignageSynchronised(option);
        }

        public void UnSyncDocumentWithSignage()
        {
            IsSignageSynced = false;
            SyncOption = null;
            Dealer.NotifyToClients.SignageUnSynchronised();
        }

        /// <summary>
        /// Returns null while unsynced. When an option is set, Doc must hold the numeric id of an
        /// existing document, because int.Parse and the FileName access throw otherwise and nothing
        /// catches that here. Example: FileName "agenda.pdf" gives DocId "agenda".
        /// </summary>
        public DocumentSyncOption GetSignageSyncOption(out bool isSynced)
        {
            isSynced = IsSignageSynced;
            if (SyncOption != null)
            {
                var doc = this.GetDocument(int.Parse(SyncOption.Doc));
                SyncOption.DocId = Path.GetFileNameWithoutExtension(doc.FileName);
            }
            return SyncOption;
        }

        public void SyncPdfScrollTopWithSignage(double scrollTop)
        {
            // Scroll changes are ignored and not stored while signage is not synced.
            if (IsSignageSynced)
            {
                this.Dealer.NotifyToClients.PdfScrollTopChanged(scrollTop);
                this.ScrollTop = scrollTop;
            }
        }

        public void NotifyDocuments(ICollection<Document> docs)
        {
            // Without a document license nothing is sent. Otherwise documents go out sorted by
            // ascending id.
            if (!License.GetInstance().IsDocumentLicensed)
            {
                logger.Info("there is no document license");
                return;
            }
            Dealer.NotifyToSystem.NotifyDocumentListToCd(docs.OrderBy(d => d.Id).ToList());
        }

        /// <summary>
        /// Works inside the caller's unit of work and saves only when at least one document was
        /// removed. The caller's context must not be disposed before this returns.
        /// </summary>
        public void ValidateDocuments(IDatabaseUnitOfWork unitOfWork, int meetingId)
        {
            if (unitOfWork == null)
            {
                return;
            }
            var docsToValidate = unitOfWork.Context.DocumentSet
                .Include(x => x.AgendaItems)
                .Include(x => x.Language)
                .Include(x => x.Meeting)

                .Where(doc => doc.Meeting.Id == meetingId).ToList();

            var docFullPath = Path.Combine(SettingsHelper.CONFIGFILEFOLDER, "Doc", "Server");

            var invalidatedDocs = new List<Document>();
            for (int i = docsToValidate.Count-1; i >=0; i--)
            {
                var doc = docsToValidate.ToArray()[i];
                try
                {
                    string fileName;
                    // The expected file name must match the one TransferDocuments uses: with
                    // conversion enabled, "minutes.pdf" is checked as "minutes.tar".
                    if (PdfConversionConfiguration.Instance.IsConversionEnabled)
                    {
                        fileName = Path.GetFileNameWithoutExtension(doc.FileName) + ".tar";
                    }
                    else
                    {
                        fileName = doc.FileName;
                    }
                    if (!File.Exists(Path.Combine(docFullPath, fileName)))
                    {
                        logger.Warn(doc.Name + " : " + fileName + " not found");
                        // Links are removed one at a time from both sides, because removing from a
                        // collection while enumerating it would throw.
                        while (doc.AgendaItems.Count>0)
                        {
                            var ai = doc.AgendaItems.FirstOrDefault();
                            ai?.Documents.Remove(doc);
                            doc.AgendaItems.Remove(ai);
                        }
                        // Language and meeting references are cleared before DeleteObject, so the
                        // deleted row is left with no relationships.
                        doc.Language = null;
                        doc.Meeting.Documents.Remove(doc);
                        unitOfWork.Context.DocumentSet.DeleteObject(doc);
                        invalidatedDocs.Add(doc);
                    }
                }
                catch (Exception ex)
                {
                    // A failure on one document is logged and the loop moves on to the rest.
                    logger.Error(ex, "validate document " + doc.Name + " error");
                }
            }

            if (invalidatedDocs.Any())
            {
                // Saves first, then sends clients the missing file names, then the ids of the
                // deleted rows.
                unitOfWork.Context.SaveChanges();
                DocumentNotExistFault(invalidatedDocs.Select(o => o.Name).ToList());
                Dealer.NotifyToClients.DocumentDeleted(invalidatedDocs.Select(x => x.Id).ToList());
            }
        }

        public void NotifyFilesToNFS(int meetingId)
        {
            // Stops early without a document license.
            if (!License.GetInstance().IsDocumentLicensed)
            {
                logger.Info("there is no document license");
                return;
            }
            logger.Info("Notify files to NFS");
            try
            {
                using (var unitOfWork = new CoCoSEntities())
                {
                    var docs = unitOfWork.DocumentSet
                        .Include(s => s.AgendaItems)
                        .Include(s => s.Language)
                        .Where(doc => doc.Meeting.Id == meetingId).ToList();
                    if (docs.Any())
                    {
                        // Clients see the Proceed state before the upload starts. The final
                        // Succeed or Failure state comes later through
                        // DocumentSyncStateChange(bool), not from this method.
                        var docsClone = docs.MemoryDeepClone();
                        Dealer.NotifyToClients.DocumentSyncStateChange(DocumentSyncState.Proceed);
                        TransferDocuments(docsClone);

                        NotifyDocuments(docsClone);
                        Dealer.NotifyToSystem.SynchronizeDocumentWithIDC();
                    }
                    else
                    {
                        // An empty list is still sent, so the remote side learns that the meeting
                        // has no documents.
                        NotifyDocuments(docs);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }
        /// <summary>
        /// Connects, clears the remote documents through DeleteAllDocumentsInPlixus, and
        /// disconnects. Errors are only logged.
        /// </summary>
        public void DeleteDocuments()
        {
            try
            {
                using (var ftpClient = CreateFtpClient())
                {
                    if (!ftpClient.IsConnected)
                    {
                        ftpClient.Connect();
                    }
                    ftpClient.DeleteAllDocumentsInPlixus();
                    if (ftpClient.IsConnected)
                    {
                        ftpClient.Disconnect();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Clears the remote side first, so after the call it holds only the files that were found
        /// locally and uploaded. A connection failure aborts the whole batch, while a failure on
        /// one file is logged as a warning and the loop continues.
        /// </summary>
        public void TransferDocuments(List<Document> documents)
        {
            try
            {
                using (var ftpClient = CreateFtpClient())
                {
                    if (!ftpClient.IsConnected)
                    {
                        ftpClient.Connect();
                    }
                    ftpClient.DeleteAllDocumentsInPlixus();
                    var docFullPath = Path.Combine(SettingsHelper.CONFIGFILEFOLDER,"Doc","Server");
                    foreach (var doc in documents)
                    {
                        try
                        {
                            string fileName;
                            if (PdfConversionConfiguration.Instance.IsConversionEnabled)
                            {
                                fileName = Path.GetFileNameWithoutExtension(doc.FileName) + ".tar";
                            }

                            else
                            {
                                fileName = doc.FileName;
                            }
                            var localPath = Path.Combine(docFullPath, fileName);
                            if (File.Exists(localPath))
                            {
                                var remotePath = "/doc/";

                                // An existing remote file is overwritten, and the /doc folder is
                                // not created, so it must already exist. FtpVerify.Retry uploads
                                // the file again when verification fails, up to the client's three
                                // retry attempts.
                                ftpClient.UploadFile(localPath, remotePath + fileName, FtpRemoteExists.Overwrite, false, FtpVerify.Retry, null);
                                logger.Info(doc.Name + " : " + fileName + " uploaded");
                            }
                            else
                            {
                                logger.Warn(doc.Name + " : " + fileName + " not found");
                            }
                        }
                        catch (Exception ex)
                        {
                            logger.Warn(ex, "upload " + doc.Name + " failed");
                        }
                    }

                    if (ftpClient.IsConnected)
                    {
                        ftpClient.Disconnect();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Maps the boolean result onto the Succeed or Failure state.
        /// </summary>
        public void DocumentSyncStateChange(bool result)
        {
            if (result)
            {
                this.NotifyDocumentSyncStateChangeToClient(DocumentSyncState.Succeed);
            }
            else
            {
                this.NotifyDocumentSyncStateChangeToClient(DocumentSyncState.Failure);
            }
        }

        public void NotifyDocumentSyncStateChangeToClient(DocumentSyncState state)
        {
            this.Dealer.NotifyToClients.DocumentSyncStateChange(state);
        }

        public void DocumentNotExistFault(List<string> fileNames)
        {
            this.Dealer.NotifyToClients.DocumentNotExistFault(fileNames);
        }

        /// <summary>
        /// Returns snapshots holding only each deleted document's id and file name, taken before
        /// deletion. Exceptions propagate so that DeleteDocuments can report false.
        /// </summary>
        private List<Document> DeleteDocumentsFromDb(List<int> documentIDs)
        {
            List<Document> documents;

            using (var context = new CoCoSEntities())
            {
                context.ContextOptions.LazyLoadingEnabled = false;
                // Meeting must be included because lazy loading is off and doc.Meeting.Documents
                // is dereferenced below.
                var docs = context.DocumentSet.Include(s => s.AgendaItems).Include(s => s.Meeting).Where(s => documentIDs.Contains(s.Id)).ToList();
                documents = docs.Select(s => new Document() { Id = s.Id, FileName = s.FileName }).ToList();

                // The loop runs over a copy of the list because each iteration changes the tracked
                // relationships.
                foreach (var doc in docs.ToList())
                {

                    while (doc.AgendaItems.Count > 0)
                    {
                        var ai = doc.AgendaItems.FirstOrDefault();
                        ai?.Documents.Remove(doc);
                        doc.AgendaItems.Remove(ai);
                    }
                    doc.Language = null;
                    doc.Meeting.Documents.Remove(doc);
                    context.DocumentSet.DeleteObject(doc);
                }
                context.SaveChanges();
            }

            return documents;
        }

        public byte[] GetFile(string fileName)
        {
            try
            {
                // Requests resolve against a fixed folder under local application data, not the
                // configuration folder used elsewhere in this class.
                var baseFolder = Path.GetFullPath(Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Dalvator Conference",
                    "CoCon", "Doc", "Server"));
                // GetFullPath collapses ".." segments, so a name like "..\\x.pdf" resolves outside
                // the base folder and is refused with null.
                var fullPath = Path.GetFullPath(Path.Combine(baseFolder, fileName));
                // The trailing separator is appended so that a sibling folder whose name starts
                // the same, such as "Server2", does not pass the case-insensitive prefix test.
                var basePrefix = baseFolder.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                if (!fullPath.StartsWith(basePrefix, StringComparison.OrdinalIgnoreCase))
                {
                    logger.Warn("requested file " + fileName + " is outside the document folder");
                    return null;
                }
                return File.ReadAllBytes(fullPath);
            }
            catch (Exception ex)
            {
                // A missing or unreadable file is logged and also returns null.
                logger.Error(ex);
            }
            return null;
        }

        public void SetDelegateUnitSynchronization(bool sync)
        {
            // Clients are notified only when the value actually changes.
            if (IsDelegateUnitSynced != sync)
            {
                IsDelegateUnitSynced = sync;
                Dealer.NotifyToClients.DelegateUnitSynchronizationChanged(IsDelegateUnitSynced);
            }
        }

        /// <summary>
        /// Returns null for an unknown id. Meeting and agenda items are included because the
        /// context is disposed before the caller uses the result; Language is not loaded.
        /// </summary>
        public Document GetDocument(int id)
        {
            using (var context = new CoCoSEntities())
            {
                return
                    context.DocumentSet.Include(d => d.Meeting)
                        .Include(d => d.AgendaItems)
                        .SingleOrDefault(d => d.Id == id);
            }
        }
    }

}
