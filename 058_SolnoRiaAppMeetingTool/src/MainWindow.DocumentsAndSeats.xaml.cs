/*
 * Handles the main window's document, offline-seat and assorted settings events. For documents,
 * chosen PDFs are copied into storage under GUID file names, and a name clash lets the user
 * overwrite, rename or skip; each file is then converted in turn through the document view model.
 * Edits are made on TempDocument, and save checks the name before copying the edits back, matching
 * documents by TempID. The PDF viewer shows files through a URL on the local HTTP server. Offline
 * seats are added with running numbers or removed after unlinking their meeting users. Synoptics
 * load on a background task behind the busy flag, and the voting template combo box and
 * AgendaItemTemplate update each other through a pair of handlers.
 */
using Caliburn.Micro;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Model;
using SolnoRia.ClientFramework.ViewModel;
using SolnoRia.ClientFramework.Event.AdvancedTimer;
using SolnoRia.ClientFramework.Event.Document;
using SolnoRia.ClientFramework.Event.Health;
using SolnoRia.ClientFramework.Event.Meeting;
using SolnoRia.ClientFramework.Event.PreMeeting;
using SolnoRia.ClientFramework.Services.EventPublisher;
using Fluent;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using Microsoft.Win32;
using System.Windows.Automation.Peers;
using System.Windows.Media.Animation;
using WPFLocalizeExtension.Extensions;
using System.IO.Pipes;
using System.Collections.Concurrent;
using NLog;
using System.Xml.Linq;
using SolnoRia.ClientControls;
using MiniHttpd.Aspx;
using SolnoRia.ClientFramework.Services;
using System.ServiceProcess;
using System.Net.NetworkInformation;
using System.Security.AccessControl;
using System.Windows.Resources;
using System.Runtime.Remoting.Contexts;
using System.Windows.Controls.Primitives;
using System.Web;
using System.Windows.Interop;
using SolnoRia.ClientFramework.Service;
using SolnoRia.ClientFramework.Extensions;

namespace SolnoRia.App.MeetingTool
{
    /// <summary>
    /// Main Window
    /// </summary>
    public partial class MainWindow : INotifyPropertyChanged,
        IHandle<SeatPriorityChanged>, IHandle,
        IHandle<DocumentConverting>,
        IHandle<DocumentConverted>,
        IHandle<DocumentReplaced>,
        IHandle<AdvancedSpeechTimerTemplateUpdated>,
        IHandle<DelegatesRemovedFromGroup>,
        IHandle<CoconServiceConnectionChanged>,
        IHandle<MeetingStateChanged>

    {
        #region Document
        /// <summary>
        /// Async void handler that processes the chosen files one at a time, awaiting each
        /// conversion before starting the next. A PdfConversionException records that file's name
        /// for one summary message at the end. Any other exception is logged, and the loop moves on
        /// to the remaining files.
        /// </summary>
        private async void ButtonAddDocument_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog
            {
                Filter = LocalTextHelper.GetLocText("File") + " | *.pdf",
                Multiselect = true
            };
            var result = ofd.ShowDialog();
            if (result != true)
                return;

            // With Multiselect on, a true result normally carries at least one file; this guard
            // keeps the busy indicator off when there are none.
            if (!ofd.FileNames.Any()) return;

            // Collects the names from PdfConversionException so all failures are reported
            // together, after the busy state has been cleared.
            var errorFiles = new List<string>();
            try
            {
                // Turns the progress indicator on; the finally block turns it off even if an
                // exception escapes the loop.
                ShowDocumentProcess(true);

                foreach (var file in ofd.FileNames)
                {
                    try
                    {
                        // Keeps only the part after the last backslash, with spaces made hyphens
                        // and then '#' replaced. For example, "C:\Docs\Annual Report #2.pdf"
                        // becomes "Annual Report #2.pdf", then "Annual-Report-#2.pdf", then
                        // "Annual-Report-Sharp2.pdf".
                        var fileName = file.Split('\\').Last().Replace(" ", "-");

                        //fixed 1,cause the pdf conversion crash, 2. cause can not download it from pc.
                        fileName = fileName.Replace("#", "Sharp");

                        // Name is the text before the last dot ("Annual-Report-Sharp2"), and
                        // FileName is a new GUID plus the extension, so stored copies never share
                        // a file name even when display names match. A name without a dot makes
                        // Substring throw, and the inner catch logs it and skips the file.
                        var doc = new DocumentFileInfo
                        {
                            Name = fileName.Substring(0, fileName.LastIndexOf(".")),
                            FileSrc = file,
                            FileName = Guid.NewGuid() + fileName.Substring(fileName.LastIndexOf("."))
                        };

                        // Only updates the status text; the busy flags were already set before the
                        // loop.
                        ShowDocumentProcess(fileName);


                        // A clash is found by exact, case-sensitive equality of display names,
                        // while DocumentNameValidation compares without regard to case.
                        var sameDocuments = ViewModel.Document.AllDocuments.FirstOrDefault(x => x.Name == doc.Name.Split('\\').Last());
                        if (sameDocuments != null)
                        {
                            // Yes overwrites the existing document, No adds the file under a new
                            // name, and Cancel skips this file but goes on with the others. Any
                            // other result does nothing for this file.
                            MessageBoxResult msgResult = CoCosMessageBox.Show("Do you want to overwrite the existing document: " + doc.Name + ", otherwise will add the new document with a different name?",
                                "", MessageButtonOption.YesNoCancel, default(MessageType), this.Title);

                            if (msgResult == MessageBoxResult.Yes)
                            {
                                // Deletes the old stored file and its ".tar" companion with the
                                // same base name before copying the new file. The existing
                                // Document instance is kept, and only its FileName and Size
                                // change.
                                CoCoSFileHelper.DeleteFile(sameDocuments.FileName);
                                CoCoSFileHelper.DeleteFile(System.IO.Path.GetFileNameWithoutExtension(sameDocuments.FileName) + ".tar");
                                CoCoSFileHelper.CopyFileToDesireLocation(doc.FileSrc, doc.FileName);
                                sameDocuments.FileName = doc.FileName;
                                // Size is stored as the source file's byte count, written as a
                                // string.
                                sameDocuments.Size = new System.IO.FileInfo(doc.FileSrc).Length.ToString();
                                await ViewModel.Document.ConvertPdf(sameDocuments);


                            }
                            else if (msgResult == MessageBoxResult.No)
                            {
                                // AutoRemaneDocument supplies the new display name; the GUID file
                                // name stays as it was built above.
                                doc.Name = ViewModel.Document.AutoRemaneDocument(doc.Name);
                                CoCoSFileHelper.CopyFileToDesireLocation(doc.FileSrc, doc.FileName);

                                // New documents get Id -1 and a fresh TempID; TempID is the key
                                // the delete, save and cancel handlers use to find them.
                                var current = new Document
                                {
                                    Id = -1,
                                    TempID = Guid.NewGuid(),
                                    FileName = doc.FileName,
                                    Name = doc.Name,
                                    Size = new System.IO.FileInfo(doc.FileSrc).Length.ToString(),
                                    Language = ViewModel.Document.NoLanguage
                                };

                                await ViewModel.Document.ConvertPdf(current);
                            }
                            else if (msgResult == MessageBoxResult.Cancel) continue;
                        }
                        else
                        {
                            // No clash: the file is copied and converted directly as a new
                            // document.
                            CoCoSFileHelper.CopyFileToDesireLocation(doc.FileSrc, doc.FileName);

                            var current = new Document
                            {
                                Id = -1,
                                TempID = Guid.NewGuid(),
                                FileName = doc.FileName,
                                Name = doc.Name,
                                Size = new System.IO.FileInfo(doc.FileSrc).Length.ToString(),
                                Language = ViewModel.Document.NoLanguage
                            };

                            await ViewModel.Document.ConvertPdf(current);
                        }
                    }
                    catch (PdfConversionException exception)
                    {
                        // The exception carries the name of the file that failed.
                        errorFiles.Add(exception.FileName);
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
            finally
            {
                // Runs before the summary message, so the indicator is already off when the
                // failure list appears.
                ShowDocumentProcess(false);
            }
            if (errorFiles.Any())
            {
                CoCosMessageBox.Show("Upload files " + string.Join(",", errorFiles) + " failed, please try again", "", MessageButtonOption.OK, default(MessageType), this.Title);
            }
        }

        /// <summary>
        /// The same flag is used for both the on and off calls: IsDocumentConverting when PDF
        /// conversion is enabled, otherwise IsBusy.
        /// </summary>
        private void ShowDocumentProcess(bool status)
        {
            if (ViewModel.Document.PdfConfiguration.IsConversionEnabled)
                IsDocumentConverting = status;
            else
                IsBusy = status;
        }

        /// <summary>
        /// This string overload only sets the status text and leaves the busy flags alone.
        /// </summary>
        private void ShowDocumentProcess(string fileName)
        {
            DocumentConvertingStatus = "Pdf is converting, \"" + fileName + "\"";
        }

        private void ButtonDeleteDocument_Click(object sender, RoutedEventArgs e)
        {
            // When only a single selection exists, it is wrapped in a one-item collection so that
            // the code below handles single and multiple selections the same way.
            if (ViewModel.Document.SelectedDocuments is null && ViewModel.Document.SelectedDocument is not null)
            {
                ViewModel.Document.SelectedDocuments = new ObservableCollection<Document> { ViewModel.Document.SelectedDocument };
            }

            var count = ViewModel.Document.SelectedDocuments?.Count ?? 0;

            // With nothing selected, no confirmation is shown.
            if (count < 1) return;

            var result = CoCosMessageBox.Show(LocalTextHelper.GetLocText("SureToDelete") + " " + count + " " + LocalTextHelper.GetLocText("Documents") + "?",
                LocalTextHelper.GetLocText("ConfirmDelete"), MessageButtonOption.OKCancel, MessageType.Warning, this.Title);

            if (result != MessageBoxResult.OK) return;

            // For each selected TempID, the document loses its Meeting link and is removed from
            // AllDocuments, from the default language's Documents, and from every agenda item that
            // lists it.
            foreach (var tempId in ViewModel.Document.SelectedDocuments.Select(s => s.TempID))
            {
                // Each selected document must be present in AllDocuments; First throws if it is
                // not.
                var item = ViewModel.Document.AllDocuments.First(s => s.TempID == tempId);
                item.Meeting = null;
                ViewModel.Document.AllDocuments.Remove(item);
                if (ViewModel.MeetingData.OpenedMeeting.DefaultLanguage != null && ViewModel.MeetingData.OpenedMeeting.DefaultLanguage.Documents != null)
                    ViewModel.MeetingData.OpenedMeeting.DefaultLanguage.Documents.Remove(
                        ViewModel.MeetingData.OpenedMeeting.DefaultLanguage.Documents.FirstOrDefault(x => x.TempID == tempId));
                // Agenda items are scanned only when the document lists agenda items itself. The
                // filter matches by TempID, but Remove takes out the item by its instance.
                if (item.AgendaItems != null && item.AgendaItems.Any())
                {
                    foreach (var agendaItem in ViewModel.MeetingData.OpenedMeeting.Agenda.AgendaItems.Where(s => s.Documents is not null && s.Documents.Any(d => d.TempID.Equals(tempId))))
                    {
                        agendaItem.Documents.Remove(item);
                    }
                }

            }

            // When the selection is empty afterwards, TempDocument is replaced with a new one from
            // CreateNewTempDocument.
            if (!ViewModel.Document.SelectedDocuments.Any())
                TempDocument = CreateNewTempDocument();
        }

        private void ButtonUnselectDocument_Click(object sender, RoutedEventArgs e)
        {
            // AllDocumentViewer and AllDocList are separate views; each of these four handlers
            // selects or clears only its own view.
            AllDocumentViewer.UnSelectAll();
        }

        private void ButtonUnselectDocList_Click(object sender, RoutedEventArgs e)
        {
            AllDocList.UnSelectAll();
        }

        private void ButtonSelectDocument_Click(object sender, RoutedEventArgs e)
        {
            AllDocumentViewer.SelectAll();
        }

        private void ButtonSelectDocList_Click(object sender, RoutedEventArgs e)
        {
            AllDocList.SelectAll();
        }

        private void ButtonSaveDocument_Click(object sender, RoutedEventArgs e)
        {
            // A TempDocument without a FileName has no file, so the save stops with a warning.
            if (string.IsNullOrEmpty(TempDocument.FileName))
            {
                LocalTextHelper.AlertWarning("PleaseSelectDocument", "Warning");
                return;
            }

            // On failure, DocumentNameValidation has already marked the name box red and shown a
            // warning.
            if (!DocumentNameValidation(TempDocument.Name)) return;

            ViewModel.Document.IsReadOnlyMode = true;

            // Edits stay in TempDocument until this copy, so Cancel can discard them; First throws
            // if the TempID is no longer in AllDocuments.
            var current = ViewModel.Document.AllDocuments.First(s => s.TempID == TempDocument.TempID);
            current.Copy(TempDocument);
            ViewModel.Document.SelectedDocument = current;
            // Resetting manipulation to None means a later validation no longer leaves this
            // document out of its own name check.
            ViewModel.Document.DocumentManipulation = SolnoRia.ClientFramework.Manipulation.None;
        }

        private void ButtonEditDocument_Click(object sender, RoutedEventArgs e)
        {
            // The editor works on TempDocument, a copy of the selection, while the stored document
            // stays unchanged until save.
            TempDocument.Copy(ViewModel.Document.SelectedDocument);
            ViewModel.Document.IsReadOnlyMode = false;
            SetDocumentDefaultLanguage();
        }


        private void ButtonCancelDocument_Click(object sender, RoutedEventArgs e)
        {
            // Cancel drops the TempDocument edits by reselecting the stored document with the same
            // TempID, which gives null if it has been deleted.
            ViewModel.Document.IsReadOnlyMode = true;
            ViewModel.Document.SelectedDocument = ViewModel.Document.AllDocuments.FirstOrDefault(s => s.TempID == TempDocument.TempID);
            // Resets ServiceName to light gray, the colour TextBox_OnTextChanged uses for a
            // filled-in box.
            ServiceName.BorderBrush = new SolidColorBrush(Colors.LightGray);
            BindPdfViewer();
        }

        /// <summary>
        /// Builds the viewer URL from the server URI plus "PDFJS/". An explicit pdf argument takes
        /// priority over the selected document's FileName, and with neither the bare viewer page is
        /// loaded. Only the file name is URL-encoded, so "a b.pdf" gives "PDFJS/?file=../a+b.pdf"
        /// after the server URI.
        /// </summary>
        private void BindPdfViewer(string pdf = "")
        {

            try
            {
                // When ServerUri is null, the null-conditional adds an empty string and the URL is
                // just "PDFJS/".
                var url = _httpServer.ServerUri?.ToString() + "PDFJS/";
                if (!string.IsNullOrEmpty(pdf))
                {
                    url = url + "?file=../" + HttpUtility.UrlEncode(pdf.Trim());
                }
                else if (ViewModel.Document.SelectedDocument != null && !string.IsNullOrEmpty(ViewModel.Document.SelectedDocument.FileName))
                {
                    url = url + "?file=../" + HttpUtility.UrlEncode(ViewModel.Document.SelectedDocument.FileName);
                }
                // The assignment is queued on the dispatcher, so callers on other threads can use
                // this method; the viewer updates after this call returns.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    PdfViewer.Url = url;
                }), System.Array.Empty<object>());
            }
            catch (Exception ex)
            {
                _logger.Error(ex, ex.Message);
            }
        }
        #endregion

        #region Registration
        /// <summary>
        /// Returns true only for a non-empty name that no other document uses, ignoring case with
        /// current-culture rules, so "Report" clashes with "report". In Edit mode, the document
        /// being edited is left out first, so keeping its own name passes. A null or empty name
        /// always fails.
        /// </summary>
        private bool DocumentNameValidation(string name)
        {
            if (!string.IsNullOrEmpty(name))
            {
                name = name.Trim();
                // Works on a copy so that leaving out the edited document does not change
                // AllDocuments.
                var tempDocuments = new List<Document>(ViewModel.Document.AllDocuments);
                if (ViewModel.Document.DocumentManipulation == SolnoRia.ClientFramework.Manipulation.Edit)
                {
                    tempDocuments.Remove(tempDocuments.First(s => s.TempID == TempDocument.TempID));
                }

                if (tempDocuments.Count == 0 || !tempDocuments.Any(s => s.Name.Equals(name, StringComparison.CurrentCultureIgnoreCase))) return true;
            }

            // Every failure, empty name or duplicate, marks the name box red and shows the same
            // warning.
            TBDocumentName.BorderBrush = new SolidColorBrush(Colors.Red);
            LocalTextHelper.AlertWarning("NameValidation", "NameNotCorrect");
            return false;
        }
        #endregion

        #region user
        /// <summary>
        /// Returns the chosen image path, or an empty string if the dialog is cancelled or
        /// ImageValidation rejects the file; callers must treat an empty string as "no image".
        /// </summary>
        private string GetUploadImage()
        {

            OpenFileDialog ofd = new OpenFileDialog
            {
                Filter = LocalTextHelper.GetLocText("Image") + " | *.jpg;*.jpeg;*.bmp;*.png;*.ico;*.gif",
            };

            if (ofd.ShowDialog() == true && !string.IsNullOrEmpty(ofd.FileName))
            {
                if (!CoCoSFileHelper.ImageValidation(ofd.FileName, true))
                    return string.Empty;
                else
                    return ofd.FileName;
            }
            return string.Empty;
        }
        #endregion

        #region Other events and methods

        private void ButtonLectureDocument_Click(object sender, RoutedEventArgs e)
        {
            // Switches whether the agenda's collapsible panel shows the documents list.
            IsAgendaCollapsbarShowDocumentsList = !IsAgendaCollapsbarShowDocumentsList;
        }
        private void MeetingManager_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // These steps share one try block, so an exception in any of them skips the rest,
                // including the RoomData subscription at the end.
                ViewModel.Document.AllDocuments.CollectionChanged += AllDocuments_CollectionChanged;
                // An index of -1 leaves no ribbon tab selected while the backstage is open.
                zalrorenRibbon.SelectedTabIndex = -1;
                // Opened at Background priority, so the backstage appears after pending layout
                // work. IsLocked keeps it open, on the New tab.
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    BackStageWindow.IsOpen = true;
                    BackStageWindow.IsLocked = true;
                    BackstageTabNew.IsSelected = true;
                }), DispatcherPriority.Background);

                if (ViewModel.Translate.AllLanguages != null && ViewModel.Translate.AllLanguages.Count > 0 && ViewModel.MeetingData.OpenedMeeting != null)
                {
                    var _meeting = ViewModel.MeetingData.OpenedMeeting;

                    var _culture = SettingsHelper.GetInstance(SettingsHelper.CONFIGMEETINGMANAGER).GetSetting("CurrentCulture");

                    // Matches the CurrentCulture setting against language ISO codes after
                    // lower-casing both, and falls back to the first language if none match.
                    var mdl = ViewModel.Translate.AllLanguages.FirstOrDefault(y => (y.ISO != null && y.ISO.ToLower() == _culture.ToLower()));

                    if (mdl == null)
                        mdl = ViewModel.Translate.AllLanguages.FirstOrDefault();

                    // Changes happen only when the default differs; the flags are first reset
                    // through the view model, then the chosen language is marked as default.
                    if (mdl != null && _meeting.DefaultLanguageId != mdl.Id)
                    {
                        _meeting.DefaultLanguageId = mdl.Id;
                        ViewModel.Translate.ResetAllLanguage_MeetingDefaultLanguageStatus();
                        mdl.IsMeetingDefaultLanguage = true;
                    }
                }

                ViewModel.RoomData.OnMakeAssignDelegateByClickChanged += MeetingData_OnMakeAssignDelegateByClickChanged;
            }
            catch (Exception exception)
            {
                _logger.Error(exception, exception.Message);
            }
        }

        /// <summary>
        /// Mirrors the RoomData flag into the editor's AddDelegateByClick property; SetCurrentValue
        /// sets the value without replacing any binding on that property.
        /// </summary>
        private void MeetingData_OnMakeAssignDelegateByClickChanged(bool enabled)
        {
            if (enabled)
            {
                this.SynopticEditor.SetCurrentValue(SynopticEditor.AddDelegateByClickProperty, true);
            }
            else
            {
                this.SynopticEditor.SetCurrentValue(SynopticEditor.AddDelegateByClickProperty, false);
            }
        }

        private void TextBox_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // Uses OriginalSource so one handler can serve TextBoxes nested inside the element
            // that raises the event.
            if (!(e.OriginalSource is System.Windows.Controls.TextBox textBox))
            {
                return;
            }
            // An empty, editable box turns red; read-only boxes stay light gray even when empty.
            textBox.BorderBrush = string.IsNullOrEmpty(textBox.Text) && !textBox.IsReadOnly ? new SolidColorBrush(Colors.Red) : new SolidColorBrush(Colors.LightGray);

        }


        private void SkipDelegateByClick(object sender, RoutedEventArgs e)
        {
            // Queued at Send, the highest dispatcher priority. It acts only while MakeSeatsByClick
            // is on, and errors are logged.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
            {
                try
                {
                    if (ViewModel.RoomData.MakeSeatsByClick)
                    {
                        ViewModel.MeetingData.OnAssginDelegateByClick();
                    }
                }
                catch (Exception exception)
                {
                    _logger.Error(exception, exception.Message);
                }
            }));
        }
        #endregion

        private void AddOfflineSeat_Click(object sender, RoutedEventArgs e)
        {
            if (OfflineSeatCollection == null)
                OfflineSeatCollection = new ObservableCollection<Seat>();

            // Number of new seats to add, read from the spin control's value.
            var ct = Convert.ToInt32(offlineAddSeatNumber.Value);

            //to add [ct] number brand new offline seats without information
            var maxSeatNumber = 0;
            // New seats continue after the highest existing number; Max ignores null numbers. For
            // example, seats 1, 2 and 5 plus a count of 3 add seats 6, 7 and 8, named "Seat 6" to
            // "Seat 8". An empty list starts at 1, and a list whose numbers are all null starts at
            // 2.
            if (OfflineSeatCollection.Count > 0)
                maxSeatNumber = OfflineSeatCollection.Max(y => y.Number) ?? 1;

            for (int i = 0; i < ct; i++)
            {
                var newNumber = maxSeatNumber + i + 1;
                var seat = new Seat
                {
                    Number = newNumber,
                };
                seat.Name = $"Seat {newNumber}";

                OfflineSeatCollection.Add(seat);
            }


            // Recounts the allocated delegates after the seat list grows.
            OfflinecalculateNrOfDelegatesAllocated();
        }

        public ICommand OfflineSeatRemoveAllCmd
        {
            get
            {
                // Created on first access; CanOfflineSeatRemoveAll decides whether the command is
                // enabled.
                if (_OfflineSeatRemoveAllCmd == null)
                    _OfflineSeatRemoveAllCmd = new RelayCommand(param => OfflineSeatRemoveAll_Click(), param => CanOfflineSeatRemoveAll());

                return _OfflineSeatRemoveAllCmd;
            }
        }
        /// <summary>
        /// Acts only on Yes. Each seat that has meeting users has Seat set to null on its first
        /// linked user and its list cleared, and then the whole collection is cleared.
        /// </summary>
        private void OfflineSeatRemoveAll_Click()
        {
            if (OfflineSeatCollection != null)
            {
                string sure;
                new LocTextExtension("Localization:Clients:SureToRemoveAllSeat").ResolveLocalizedValue(out sure);

                var result = CoCosMessageBox.Show(sure, "", MessageButtonOption.YesNoCancel, MessageType.Question, this.Title);

                if (result == MessageBoxResult.Yes)
                {
                    //to remove clicked seat info before clearing the list
                    foreach (var seat in OfflineSeatCollection)
                    {
                        //seat clicked --> to remove linked meetinguser seat
                        if (seat.MeetingUsers != null && seat.MeetingUsers.Count > 0)
                        {
                            seat.MeetingUsers[0].Seat = null;
                            seat.MeetingUsers.Clear();
                        }
                    }

                    OfflineSeatCollection.Clear();
                }
            }
        }
        private bool CanOfflineSeatRemoveAll()
        {
            // Creates the collection if it is null and returns false while it is empty, which
            // disables the remove-all command.
            if (OfflineSeatCollection == null)
                OfflineSeatCollection = new ObservableCollection<Seat>();

            if (OfflineSeatCollection.Count == 0)
                return false;

            return true;
        }

        private void RemoveSelectedSeat_Click(object sender, RoutedEventArgs e)
        {
            string sure;
            new LocTextExtension("Localization:Clients:SureToRemoveSelected").ResolveLocalizedValue(out sure);

            // The selection is checked after the dialog, so the question is asked even when
            // nothing is selected.
            var result = CoCosMessageBox.Show(sure, "", MessageButtonOption.YesNoCancel, MessageType.Question, this.Title);
            if (result == MessageBoxResult.Yes && OfflineSynoptic.SelectedItems != null && OfflineSynoptic.SelectedItems.Count > 0)
            {
                // Takes a snapshot of the selection so the removals below do not change the
                // sequence being looped over.
                var ls = OfflineSynoptic.SelectedItems.ToList();
                foreach (var i in ls)
                {
                    //seat clicked --> to remove linked meetinguser seat
                    if (i.MeetingUsers != null && i.MeetingUsers.Count > 0)
                    {
                        i.MeetingUsers[0].Seat = null;
                        i.MeetingUsers.Clear();
                    }

                    OfflineSeatCollection.Remove(i);
                }
            }
        }


        private void HorizontalItem_Click(object sender, RoutedEventArgs e)
        {
            // Closes the drop-down before the orientation changes.
            offlineOrientation.IsDropDownOpen = false;
            OfflineSeatSynopticOrientation = System.Windows.Controls.Orientation.Horizontal;
        }

        private void VerticalItem_Click(object sender, RoutedEventArgs e)
        {
            offlineOrientation.IsDropDownOpen = false;
            OfflineSeatSynopticOrientation = System.Windows.Controls.Orientation.Vertical;
        }

        //activation

        private void Push_OnChecked(object sender, RoutedEventArgs e)
        {
            // Each activation radio button writes its own fixed code into ActivationType: Toggle
            // 1, Push 2, Voice 4.
            ViewModel.MeetingData.OpenedMeeting.ConferenceSettings.ActivationType = 2;
        }

        private void Toggle_OnChecked(object sender, RoutedEventArgs e)
        {
            ViewModel.MeetingData.OpenedMeeting.ConferenceSettings.ActivationType = 1;

        }

        private void Voice_OnChecked(object sender, RoutedEventArgs e)
        {
            ViewModel.MeetingData.OpenedMeeting.ConferenceSettings.ActivationType = 4;
        }

        // Generalsetting homescreenplugins
        private void GeneralSetting_OnStartToLoadHomeScreenEvent()
        {
            // Reloads the homescreen plugins when the general settings signal that loading should
            // start.
            LoadHomescreenPlugins();
        }
        #region choose synoptic start

        private void CbSynoptics_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Runs only while the drop-down is open, so only a user's choice triggers a load and
            // changes made in code do not.
            if (CbSynoptics.IsDropDownOpen && this.ViewModel.RoomData.CurrentChoosedSynoptic != null)
            {
                this.IsBusy = true;
                // Loads the synoptic on a background task; the background image is set on the
                // editor on the UI thread through Invoke.
                Task.Factory.StartNew(() =>
                {
                    this.ViewModel.RoomData.LoadChoosedSynoptic();
                    var backgroundImage = this.ViewModel.RoomData.CurrentRoomSynoptic.BackgroundImage;
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        this.SynopticEditor.BackgroundImagePath = backgroundImage;
                    }));
                }).ContinueWith((r) =>
                {
                    this.Dispatcher.Invoke(this.SynopticLoadedCompleted);
                });
            }
        }

        private void SynopticLoadedCompleted()
        {
            this.IsBusy = false;
        }

        private void GetSynopticFailed()
        {
            // Posts the error dialog to the dispatcher, so this can be called from any thread.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                ShowMessage(LocalTextHelper.GetLocText("FailedToGetSynoptic"),
                                     LocalTextHelper.GetLocText("Error"),
                                     MessageBoxButton.OK,
                                     MessageBoxImage.Hand);
            }), System.Array.Empty<object>());
        }

        private MessageBoxResult ShowMessage(string msg, string caption, MessageBoxButton buttons, MessageBoxImage icon)
        {
            // Converts the standard WPF button and image enums into CoCosMessageBox's own options
            // before showing the message.
            MessageButtonOption opt = CoCosMessageBox.MessageBoxButtonToMessageButtonOption(buttons);
            MessageType type = CoCosMessageBox.MessageBoxImageToMessageType(icon);
            return CoCosMessageBox.Show(msg, caption, opt, type, this.Title);
        }
        #endregion


        private void DefaultTemplateComboBoxSelectedChanged(object sender, SelectionChangedEventArgs e)
        {
            // With nothing selected, the template whose title matches the vote title stored by the
            // service is chosen, or null if none matches.
            if (DefaultTemplateComboBox.SelectedItem == null)
            {
                var defaultTitle = Service<ICoCoSService>.Use(service => service.GetVoteTitle());
                this.ViewModel.Voting.AgendaItemTemplate = this.ViewModel.Voting.VotingTemplates.FirstOrDefault(x => x.Title == defaultTitle);
                return;
            }
            var template =
                this.ViewModel.Voting.VotingTemplates.FirstOrDefault(
                    y => y.Title == DefaultTemplateComboBox.SelectedItem.ToString());
            // The title is saved to the service only while the drop-down is open, meaning the user
            // chose it; selections made in code are not saved.
            if (DefaultTemplateComboBox.IsDropDownOpen)
                Service<ICoCoSService>.Use(service => { service.SetVoteTitle(template.Title); });

            // Assigns a new VotingTemplate built from the found one; if no title matched, template
            // is null here.
            this.ViewModel.Voting.AgendaItemTemplate = new VotingTemplate(template);
        }

        void VotingPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("AgendaItemTemplate"))
            {
                // Returns early when the title is empty or already selected. This stops the loop
                // with DefaultTemplateComboBoxSelectedChanged: setting SelectedItem builds a new
                // template with the same title, which raises this handler again, and that call
                // returns here.
                if (this.ViewModel.Voting.AgendaItemTemplate == null || string.IsNullOrWhiteSpace(this.ViewModel.Voting.AgendaItemTemplate.Title) ||
                    this.DefaultTemplateComboBox == null || (string)this.DefaultTemplateComboBox.SelectedItem == this.ViewModel.Voting.AgendaItemTemplate.Title)
                    return;
                this.DefaultTemplateComboBox.SelectedItem = this.ViewModel.Voting.AgendaItemTemplate.Title;

            }
        }
    }
}
