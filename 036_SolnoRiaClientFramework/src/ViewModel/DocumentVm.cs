using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Threading;
using Caliburn.Micro;
using FluentFTP;
using SolnoRia.ClientFramework.Event.Document;
using SolnoRia.ClientFramework.Extensions;
using ServerShared;
using ServerShared.Configuration.Dto;

namespace SolnoRia.ClientFramework.ViewModel
{
    using SolnoRia.ClientFramework.Service;
    /// <summary>
    /// The documents of the opened meeting: kept up to date from the server's document events, linked to and
    /// unlinked from agenda items, their PDF files sent to the server, and the signage's document synchronisation.
    /// </summary>
    public class DocumentVm : ViewModelBase
    {
        private readonly ClientViewModel _viewModel;
        private ObservableCollection<Document> _allDocuments = new ObservableCollection<Document>();
        private Document _selectedDocument;

        public DocumentVm(Dispatcher dispatcher, ClientViewModel viewModel) : base(dispatcher)
        {
            _viewModel = viewModel;
        }

        public ObservableCollection<Document> AllDocuments
        {
            get { return _allDocuments; }
            set
            {
                _allDocuments = value ?? new ObservableCollection<Document>();
                RaisePropertyChanged(nameof(AllDocuments));
            }
        }

        public Document SelectedDocument
        {
            get { return _selectedDocument; }
            set
            {
                _selectedDocument = value;
                RaisePropertyChanged(nameof(SelectedDocument));
                SelectedDocumentChanged?.Invoke();
            }
        }

        public bool IsReadOnlyMode { get; set; }

        /// <summary>The documents chosen in the document list; null while only SelectedDocument is.</summary>
        public ObservableCollection<Document> SelectedDocuments { get; set; }

        /// <summary>What the document form does: nothing, add a document or edit one.</summary>
        public Manipulation DocumentManipulation { get; set; }

        /// <summary>The language of a document that has none.</summary>
        public Language NoLanguage { get; } = new Language { Id = 0, Name = string.Empty };

        /// <summary>The server's PDF conversion settings (LoadPdfConfigurations).</summary>
        public PdfConfigurations PdfConfiguration { get; private set; } = new PdfConfigurations();

        public void LoadPdfConfigurations()
        {
            PdfConfiguration = Service<ICoCoSService>.Use(service => service.GetPdfConfigurations()) ?? new PdfConfigurations();
        }

        public Task LoadPdfConfigurationsAsync() => Task.Run(() => LoadPdfConfigurations());

        /// <summary>The document's language as one of the meeting's languages (by Id), NoLanguage where it has none.</summary>
        public void RespecifyLanguageForDocument(Document document)
        {
            document.Language = _viewModel.Translate.AllLanguages.FirstOrDefault(l => l.Id == document.Language?.Id) ?? NoLanguage;
        }

        /// <summary>The name, or, where a document already has it, the name with the first free number: "Report (2)".</summary>
        public string AutoRemaneDocument(string name)
        {
            var newName = name;
            for (var i = 2; AllDocuments.Any(d => d.Name == newName); i++)
                newName = name + " (" + i + ")";
            return newName;
        }

        /// <summary>
        /// Takes the document whose file was put into the PDF folder (FileName) into the document list and selects
        /// it: its PDF is read for its pages, a file that is no readable PDF fails with PdfConversionException. The
        /// converting messages go to the event aggregator.
        /// </summary>
        public async Task ConvertPdf(Document document)
        {
            EventAggregatorUtility.GetInstance().Publish(new DocumentConverting { FileName = document.Name });
            try
            {
                await Task.Run(() => CoCoSFileHelper.GetNoOfPagesPdf(CoCoSFileHelper.PdfFilePath + document.FileName));
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                throw new PdfConversionException(document.Name);
            }
            finally
            {
                EventAggregatorUtility.GetInstance().Publish(new DocumentConverted());
            }

            if (AllDocuments.Contains(document))
            {
                EventAggregatorUtility.GetInstance().Publish(new DocumentReplaced());
            }
            else
            {
                AllDocuments.Add(document);
            }
            SelectedDocument = document;
        }

        public delegate void DelegateUnitSynchronizationHandler(bool isSync);

        /// <summary>Raised when the server switches the synchronisation of the documents with the delegate units.</summary>
        public event DelegateUnitSynchronizationHandler DelegateUnitSynchronizationEvent;

        public void OnDelegateUnitSynchronizationEvent(bool isSync) => DelegateUnitSynchronizationEvent?.Invoke(isSync);

        public event Action SelectedDocumentChanged;

        /// <summary>The signage shows a document now (what of it), or no longer.</summary>
        public event Action<DocumentSyncOption> SyncedSignageDocument;

        public event Action UnSyncSignageDocument;

        /// <summary>Documents were deleted on the server.</summary>
        public event EventHandler DocumentDeleted;

        public double PdfScrollTop { get; private set; }

        private IEnumerable<AgendaItem> AgendaItems =>
            _viewModel.MeetingData.OpenedMeeting?.Agenda?.GetAllAgendaItems() ?? Enumerable.Empty<AgendaItem>();

        private void OnUi(Action action) => UIDispatcher.Invoke(action);

        public void HandleDocumentAdded(Document document)
        {
            OnUi(() =>
            {
                if (AllDocuments.All(d => d.Id != document.Id))
                    AllDocuments.Add(document);
            });
        }

        /// <summary>A document added together with its agenda items: read from the server with them.</summary>
        public void HandleDocumentWithAgendaAdded(int id)
        {
            var document = Service<ICoCoSService>.Use(service => service.GetDocument(id));
            if (document == null) return;
            HandleDocumentEdited(document);
            foreach (var item in document.AgendaItems.ToList())
                HandleDocumentAddedToAgenda(id, item.Id);
        }

        public void HandleDocumentEdited(Document document)
        {
            OnUi(() =>
            {
                var old = AllDocuments.FirstOrDefault(d => d.Id == document.Id);
                if (old == null)
                {
                    AllDocuments.Add(document);
                    return;
                }
                AllDocuments[AllDocuments.IndexOf(old)] = document;
                if (SelectedDocument == old) SelectedDocument = document;
            });
        }

        public void HandleDocumentDeleted(IEnumerable<int> documentIds)
        {
            OnUi(() =>
            {
                foreach (var document in AllDocuments.Where(d => documentIds.Contains(d.Id)).ToList())
                {
                    AllDocuments.Remove(document);
                    foreach (var item in AgendaItems.Where(i => i.Documents != null))
                        item.Documents.Remove(item.Documents.FirstOrDefault(d => d.Id == document.Id));
                }
                DocumentDeleted?.Invoke(this, EventArgs.Empty);
            });
        }

        public void HandleDocumentAddedToAgenda(int documentId, int agendaItemId)
        {
            OnUi(() =>
            {
                var document = AllDocuments.FirstOrDefault(d => d.Id == documentId);
                var item = AgendaItems.FirstOrDefault(i => i.Id == agendaItemId);
                if (document == null || item == null) return;
                if (document.AgendaItems.All(i => i.Id != agendaItemId))
                    document.AgendaItems.Add(item);
                if (item.Documents == null) item.Documents = new ObservableCollection<Document>();
                if (item.Documents.All(d => d.Id != documentId))
                    item.Documents.Add(document);
            });
        }

        public void HandleRemoveFromAgenda(IEnumerable<int> documentIds, int agendaItemId)
        {
            OnUi(() =>
            {
                var item = AgendaItems.FirstOrDefault(i => i.Id == agendaItemId);
                foreach (var document in AllDocuments.Where(d => documentIds.Contains(d.Id)))
                {
                    var link = document.AgendaItems.FirstOrDefault(i => i.Id == agendaItemId);
                    if (link != null) document.AgendaItems.Remove(link);
                    item?.Documents?.Remove(item.Documents.FirstOrDefault(d => d.Id == document.Id));
                }
            });
        }

        /// <summary>The agenda item Id was deleted; null when every agenda item was.</summary>
        public void HandleAgendaItemDeleted(int? agendaItemId)
        {
            foreach (var document in AllDocuments)
            {
                foreach (var item in document.AgendaItems.Where(i => agendaItemId == null || i.Id == agendaItemId).ToList())
                    document.AgendaItems.Remove(item);
            }
        }

        /// <summary>Sends the documents' PDF files the server does not have yet to its file store (FTP, port 2125).</summary>
        public void TransferDocuments(IEnumerable<Document> documents)
        {
            var files = documents.Select(d => d.FileName).Where(f => !string.IsNullOrEmpty(f) && File.Exists(CoCoSFileHelper.PdfFilePath + f)).ToList();
            if (!files.Any()) return;
            using (var connection = new FtpClient(CoConServerHelper.HostName, 2125, new NetworkCredential("<ftp-user>", "<ftp-password>")))
            {
                connection.RetryAttempts = 3;
                connection.Connect();
                var onServer = connection.GetNameListing("");
                foreach (var file in files.Where(f => !onServer.Contains(f)))
                    connection.UploadFile(CoCoSFileHelper.PdfFilePath + file, file);
            }
        }

        /// <summary>Sends the opened meeting's documents to the central unit.</summary>
        public void SyncDocumentsToCentralUnit()
        {
            var meeting = _viewModel.MeetingData.OpenedMeeting;
            if (meeting != null)
                Service<ICoCoSService>.Use(service => service.SyncDocumentsToCentralUnit(meeting.Id));
        }

        public void OnSyncedSignageDocument(DocumentSyncOption option) => SyncedSignageDocument?.Invoke(option);

        public void OnUnSyncSignageDocument() => UnSyncSignageDocument?.Invoke();

        public void SyncDocumentWithSignage(DocumentSyncOption option) => Service<ICoCoSService>.Use(service => service.SyncDocumentWithSignage(option));

        public void UnSyncDocumentWithSignage() => Service<ICoCoSService>.Use(service => service.UnSyncDocumentWithSignage());

        public void SyncPdfScrollTopWithSignage(double scrollTop) => Service<ICoCoSService>.Use(service => service.SyncPdfScrollTopWithSignage(scrollTop));

        /// <summary>Whether the delegate units follow the document shown here.</summary>
        public void SetDelegateUnitSynchronization(bool isSync) => Service<ICoCoSService>.Use(service => service.SetDelegateUnitSynchronization(isSync));

        public bool GetDelegateUnitSynchronization() => Service<ICoCoSService>.Use(service => service.GetDelegateUnitSynchronization());

        /// <summary>The document the signage shows, if it shows one, as if the server had just said so.</summary>
        public void GetSyncDocumentOption()
        {
            var response = Service<ICoCoSService>.Use(service => service.GetSignageSyncOption(new GetSignageSyncOptionRequest()));
            if (response.isSynced)
                OnSyncedSignageDocument(response.GetSignageSyncOptionResult);
        }

        /// <summary>The delegate units' screens show the document (control: its file, page, full screen).</summary>
        public void SyncDocumentWithDU(DocumentsControl control) =>
            Service<ICoCoSService>.Use(service => service.SetScreen(false, true, true, CoConScreen.Documents, control));

        /// <summary>The chosen documents (or the selected one) go to the agenda item; false when the server refuses one.</summary>
        public bool AddToAgenda(int agendaItemId)
        {
            var documents = SelectedDocuments ?? new ObservableCollection<Document>(new[] { SelectedDocument }.Where(d => d != null));
            return documents.ToList().All(d => Service<ICoCoSService>.Use(service => service.AddDocumentToAgenda(d.Id, agendaItemId)));
        }

        /// <summary>The selected document's changes go to the server.</summary>
        public bool EditDocument() => SelectedDocument != null && Service<ICoCoSService>.Use(service => service.EditDocument(SelectedDocument));

        public void OnPdfScrollTopSynced(double scrollTop)
        {
            PdfScrollTop = scrollTop;
            RaisePropertyChanged(nameof(PdfScrollTop));
        }
    }
}
