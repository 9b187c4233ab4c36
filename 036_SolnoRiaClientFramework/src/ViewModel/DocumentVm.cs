using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Threading;
using FluentFTP;
using SolnoRia.ClientFramework.Extensions;
using ServerShared;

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
            }
        }

        public bool IsReadOnlyMode { get; set; }

        public delegate void DelegateUnitSynchronizationHandler(bool isSync);

        /// <summary>Raised when the server switches the synchronisation of the documents with the delegate units.</summary>
        public event DelegateUnitSynchronizationHandler DelegateUnitSynchronizationEvent;

        public void OnDelegateUnitSynchronizationEvent(bool isSync) => DelegateUnitSynchronizationEvent?.Invoke(isSync);

        /// <summary>What the signage shows of a document while it is synchronised; null when it is not.</summary>
        public DocumentSyncOption SyncedSignageDocument { get; private set; }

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

        public void OnSyncedSignageDocument(DocumentSyncOption option)
        {
            SyncedSignageDocument = option;
            RaisePropertyChanged(nameof(SyncedSignageDocument));
        }

        public void OnUnSyncSignageDocument() => OnSyncedSignageDocument(null);

        public void OnPdfScrollTopSynced(double scrollTop)
        {
            PdfScrollTop = scrollTop;
            RaisePropertyChanged(nameof(PdfScrollTop));
        }
    }
}
