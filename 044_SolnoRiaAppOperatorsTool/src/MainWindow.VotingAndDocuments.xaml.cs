/*
 * Operator-window handlers that react to voting and meeting events and drive the document and
 * message panes of this partial MainWindow. Voting callbacks update the opened meeting's active
 * voting agenda item, open or close modal choice dialogs, and may print results automatically when
 * a vote stops or a meeting finishes. The fields unanimousWindow and _hungVotingView hold the
 * dialogs that one handler opens so another handler can close them. Document handlers upload PDFs,
 * convert them, attach them to agenda items, and forward page, scale and scroll changes to signage
 * when IsSyncWithSignage is on. Editing works on a copy of the selected document, which cancel
 * replaces with the stored instance found by Id.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Printing;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using Fluent;
using Microsoft.Win32;
using SolnoRia.ClientControls;
using SolnoRia.ClientControls.AuthorityOverview;
using SolnoRia.ClientControls.VotingResult;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Services.EventPublisher;
using SolnoRia.ClientFramework.Event;
using SolnoRia.ClientFramework.Event.AdvancedTimer;
using SolnoRia.ClientFramework.Event.Document;
using SolnoRia.ClientFramework.Event.Health;
using SolnoRia.ClientFramework.Event.Meeting;
using SolnoRia.ClientFramework.Event.PreMeeting;
using SolnoRia.ClientFramework.Event.Room;
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.Model;
using SolnoRia.ClientFramework.Print;
using SolnoRia.ClientFramework.Service;
using NLog;
using WPFLocalizeExtension.Extensions;
using Caliburn.Micro;
using MenuItem = Fluent.MenuItem;

namespace SolnoRia.App.OperatorsTool
{
    using ServerShared;
    using VotingStatus = SolnoRia.ClientFramework.Service.VotingStatus;
    public partial class MainWindow :
        RibbonWindow,
        IHandle<CentralUnitConnectionChanged>,
        IHandle<EventPublishServiceRecreated>,
        IHandle<DocumentConverting>,
        IHandle<DocumentConverted>,
        IHandle<DocumentReplaced>,
        IHandle<AdvancedSpeechTimerTemplateUpdated>,
        IHandle<AgendaItemActivated>,
        IHandle<AdvancedDelegateSpeechTimersUpdated>,
        IHandle<AdvancedGroupSpeechTimersUpdated>,
        IHandle<AdvancedSpeechTimerChanged>,
        IHandle<MeetingInstantSpeechTimerChanged>,
        IHandle<DelegatesRemovedFromGroup>,
        IHandle<CoconServiceConnectionChanged>,
        IHandle<RoomUpdated>,
        IHandle<MeetingDeleted>,
        IHandle<MeetingsUpdated>,
        IHandle<DelegateNameplateGenerated>,
        IHandle<MeetingProgressChanged>,
        IHandle<MeetingStateChanged>,
        IHandle<SeatSensitivityOffsetChanged>
    {
        /// <summary>
        /// Runs when a vote stops: marks the active voting agenda item as "Ended", reloads its
        /// details and result from the service, and then may print the result automatically.
        /// Because it is async void, the caller does not wait for the service calls or the
        /// printing.
        /// </summary>
        private async void Voting_VoteStopped()
        {
            // The item is captured once here. Every later step, including the print after the
            // awaits, uses this reference rather than reading the active item again.
            var votingAgendaItem = ViewModel.MeetingData.OpenedMeeting?.Agenda?.ActiveVotingAgendaItem;
            if (votingAgendaItem != null)
            {
                votingAgendaItem.VoteState = "Ended";
                // Both values are fetched inside a single UseAsync scope, details first and then
                // the result, before the agenda corrects its voting details.
                await Service<ICoCoSService>.UseAsync(async (service) =>
                {
                    votingAgendaItem.VotingDetails = await service.GetVotingDetailsAsync(votingAgendaItem.Id);
                    votingAgendaItem.VotingAgendaItemResult = await service.GetVotingAgendaItemResultAsync(votingAgendaItem.Id);
                });
                // Passed as a one-element array, so only this agenda item's voting details are
                // corrected.
                ViewModel.MeetingData.CorrectVotingDetailInVotingAgenda(new[] { votingAgendaItem });

                // This uses the captured item, so it does not depend on the active item still
                // being set after the awaits above.
                if (votingAgendaItem.IsPrint.GetValueOrDefault() && IsWithoutPreviewPrinterEnabled)
                {
                    // When a vote master is in use, only the vote master machine prints. When
                    // IsVoteMasterUsed is null or false, every operator instance that gets here
                    // prints.
                    if (!ViewModel.MeetingData.OpenedMeeting.IsVoteMasterUsed.GetValueOrDefault() || IsVoteMaster())
                    {
                        // The try covers only the printing part. Errors from the service calls
                        // above are not caught here.
                        try
                        {
                            var selectedPrinter = LocalPrintServer.GetDefaultPrintQueue();
                            // A default queue whose full name contains "PDF" is treated as a PDF
                            // writer, so the result goes through SaveAsPdf instead of the print
                            // spooler. For example, a meeting titled "Budget" with sequence "3"
                            // gets the title "Budget-3"; a missing title or sequence becomes an
                            // empty part, as in "-3".
                            if (selectedPrinter.FullName.Contains("PDF"))
                            {
                                using (var printer = new VotingResultPrinter(ViewModel, (ResultSortType)PrintSortedBy, votingAgendaItem))
                                {
                                    string title = (ViewModel.MeetingData.OpenedMeeting?.Title ?? string.Empty) + "-" + (votingAgendaItem.SequenceString ?? string.Empty);
                                    await SaveAsPdf(title, false, printer);
                                }
                            }
                            else
                            {
                                // For a physical printer the PDF is first rendered to a generated
                                // file path. The using block ends, disposing the printer object,
                                // before SendToPrinter.Print is given that path.
                                var path = SendToPrinter.CreateFilePath();
                                using (var printer = new VotingResultPrinter(ViewModel, (ResultSortType)PrintSortedBy, votingAgendaItem))
                                {
                                    await printer.CreatePdf(path);
                                }
                                SendToPrinter.Print(path);
                                logger.Trace("Succeed to send file to printer $" + selectedPrinter.FullName);
                            }
                        }
                        catch (Exception ex)
                        {
                            logger.Error(ex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles voting status changes synchronously on the UI thread at Send priority, so the
        /// caller waits until the tab switch or dialog handling has finished.
        /// </summary>
        private void Voting_VotingStatusChanged()
        {
            logger.Debug("voting state change to " + ViewModel.Voting.VotingStatus.ToString());
            Dispatcher.Invoke(DispatcherPriority.Send, new System.Action(() =>
            {
                if (this.ViewModel.Voting != null)
                {
                    // When voting returns to idle while the result tab is open, the view falls
                    // back to the synoptic tab. If another tab is selected, the selection is left
                    // alone.
                    if (this.ViewModel.Voting.VotingStatus == VotingStatus.VotingIdle && this.tiVotingResult.IsSelected)
                    {
                        this.tiSynoptic.IsSelected = true;
                    }
                    //Show unanimous window when choice be required
                    else if (this.ViewModel.Voting.VotingStatus == VotingStatus.GettingChoice)
                    {
                        var activeAgenda = this.ViewModel.MeetingData.OpenedMeeting?.Agenda?.ActiveVotingAgendaItem;
                        if (activeAgenda != null)
                        {
                            // The choice dialog only appears for unanimous items. Non-unanimous
                            // items with GettingChoice status are handled by
                            // Voting_GetOperatorChoice instead.
                            if (activeAgenda.IsUnanimous)
                            {
                                // ShowDialog blocks inside this dispatcher call until the window
                                // is closed, either by the operator or by the VotingStarted branch below.
                                this.unanimousWindow = new SelectUnanimousVotingResultView(this.ViewModel);
                                this.unanimousWindow.ShowDialog();
                            }
                        }
                    }
                    //Close unanimous window after show voting choice
                    else if (this.ViewModel.Voting.VotingStatus == VotingStatus.VotingStarted)
                    {
                        // The reference is cleared after closing so a later VotingStarted status does not
                        // close the same window twice.
                        if (this.unanimousWindow != null)
                        {
                            this.unanimousWindow.Close();
                            this.unanimousWindow = null;
                        }
                    }
                }
            }));
        }

        /// <summary>
        /// Asks the operator to choose a result through a modal SelectVotingResultView. The window
        /// is kept in _hungVotingView so Voting_VotingResultChanged can close it when a result
        /// arrives.
        /// </summary>
        private void Voting_GetOperatorChoice()
        {
            logger.Info("=====>Voting_GetOperatorChoice from service callback");
            // A null IsVoteMasterUsed is treated like false. The dialog is suppressed only when a
            // vote master is set and this machine is not it.
            if (this.ViewModel.MeetingData.OpenedMeeting.IsVoteMasterUsed.HasValue)
            {
                if (this.ViewModel.MeetingData.OpenedMeeting.IsVoteMasterUsed.Value)
                {
                    if (!IsVoteMaster())
                    {
                        return;
                    }
                }
            }
            // The static IsOpened flag stops a second choice dialog from stacking on one that is
            // already open.
            if (SelectVotingResultView.IsOpened)
            {
                return;
            }
            this._hungVotingView = new SelectVotingResultView(this.ViewModel);
            this._hungVotingView.ShowDialog();
        }

        /// <summary>
        /// Shows the quorum check result. BeginInvoke queues the message box on the UI thread, so
        /// the caller returns before the box is shown.
        /// </summary>
        private void Voting_PresenceCheckingResult()
        {
            logger.Info("======> Voting_PresenceCheckingResult from service callback");
            Dispatcher.BeginInvoke(new System.Action(() =>
            {
                try
                {
                    string message;
                    string noticeTitle;
                    string presenceCountTitle;
                    string totalCountTitle;
                    string requiredCountTitle;
                    // Each LocTextExtension resolves a single key into its out variable. The
                    // CheckIfQuorum text becomes the start of the message.
                    new LocTextExtension("Localization:Clients:CheckIfQuorum").ResolveLocalizedValue(out message);
                    new LocTextExtension("Localization:Clients:QuorumNotice").ResolveLocalizedValue(out noticeTitle);
                    new LocTextExtension("Localization:Clients:PresenceCount").ResolveLocalizedValue(out presenceCountTitle);
                    new LocTextExtension("Localization:Clients:TotalCount").ResolveLocalizedValue(out totalCountTitle);
                    new LocTextExtension("Localization:Clients:RequiredCount").ResolveLocalizedValue(out requiredCountTitle);

                    string presenceCount = "\n" + presenceCountTitle + " " + ViewModel.Voting.QuorumResult.presenceNum.ToString();
                    string requiredCount = "\n" + requiredCountTitle + " " + ViewModel.Voting.QuorumResult.quorum;
                    // The total line is added only for relative quorums. For example, presenceNum
                    // 42, quorum 50 and totalNum 100 with isReleative true produce three lines:
                    // presence 42, required 50 and total 100. With isReleative false, only the
                    // presence and required lines are added.
                    if (ViewModel.Voting.QuorumResult.isReleative)
                    {
                        string totalCount = "\n" + totalCountTitle + " " + ViewModel.Voting.QuorumResult.totalNum.ToString();
                        message += presenceCount + requiredCount + totalCount;
                    }
                    else
                    {
                        message += presenceCount + requiredCount;
                    }
                    logger.Debug(string.Format("voting presence checking result, totalNum = {0}, presenceNum = {1}, requiredNum = {2}", ViewModel.Voting.QuorumResult.totalNum, ViewModel.Voting.QuorumResult.presenceNum, ViewModel.Voting.QuorumResult.quorum));
                    CoCosMessageBox.Show(message, noticeTitle, MessageButtonOption.OK, MessageType.Info, this.Title);
                    // The view model's message is cleared only after Show returns. An exception
                    // anywhere above skips this call and is only logged.
                    ViewModel.ClearMessage();
                }
                catch (Exception ex)
                {

                    logger.Error(ex, ex.Message);
                }

            }));
        }

        /// <summary>
        /// A new voting result closes the operator choice dialog if one was opened. The reference
        /// is not cleared here.
        /// </summary>
        private void Voting_VotingResultChanged()
        {
            try
            {
                logger.Info("=====>VotingResultChanged from service callback");
                if (this._hungVotingView != null)
                {
                    this._hungVotingView.Close();
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }

        }

        /// <summary>
        /// Opens the present-count dialog. When a vote master is in use, only a machine whose name
        /// equals VoteMaster (compared case-insensitively with the invariant culture) shows it;
        /// otherwise every instance shows it.
        /// </summary>
        private void Voting_RequestPresentCount()
        {
            try
            {
                logger.Info("=====》RequestPresentCount from service callback");
                if (this.ViewModel.MeetingData.OpenedMeeting.IsVoteMasterUsed.GetValueOrDefault())
                {
                    if (Environment.MachineName.Equals(this.ViewModel.MeetingData.OpenedMeeting.VoteMaster, StringComparison.InvariantCultureIgnoreCase))
                    {
                        var window = new SetPresentCount(this.ViewModel);
                        window.ShowDialog();
                    }
                }
                else
                {
                    var window = new SetPresentCount(this.ViewModel);
                    window.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }



        /// <summary>
        /// Runs at meeting end: optionally exports the whole meeting report, stops any open request
        /// session, and hides the vote tab header.
        /// </summary>
        private async void MeetingData_MeetingFinished()
        {
            try
            {
                logger.Info("Meeting finished");
                if (ViewModel.MeetingData.OpenedMeeting != null && ViewModel.MeetingData.OpenedMeeting.IsPrint.GetValueOrDefault())
                {
                    logger.Trace("Print meeting report automatically");
                    // The report is built in Task.Run with no result sorting and the current UI
                    // culture. The PDF is saved under "<meeting title>-EntirePrinter", with an
                    // empty title when none is set.
                    ShowBusy(true);
                    await Task.Run(async () =>
                    {
                        using (var entire = new EntirePDFResolver(this.ViewModel, ResultSortType.None, this.ViewModel.CurrentCultureString))
                        {
                            string title = (ViewModel.MeetingData.OpenedMeeting?.Title ?? string.Empty) + "-EntirePrinter";
                            await SaveAsPdf(title, true, entire);
                        }
                    });
                }
                else
                {
                    logger.Debug("OpenedMeeting.IsPrint = false.");
                }
                // A running request session is stopped at meeting end; otherwise this step only
                // logs.
                if (this.ViewModel.Microphone.RequestSessionState)
                {
                    logger.Debug("stop request session.");
                    this.ViewModel.Microphone.StopRequest();
                }
                else
                {
                    logger.Debug("no request session.");
                }
                // The vote tab header is hidden only when every earlier step succeeds, because an
                // exception jumps straight to the catch.
                VoteTabHeaderVisibility = Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
            finally
            {
                // The finally block clears the busy indicator in every case, including when no
                // report was printed and ShowBusy(true) never ran.
                ShowBusy(false);
            }

        }

        /// <summary>
        /// Changes in who is in the meeting are reflected by rebuilding every row header of the
        /// delegates grid.
        /// </summary>
        private void MeetingData_UsersInMeetingUpdated()
        {
            MeetingDelegatesViewer.UpdateAllRowHeaders();
        }

        /// <summary>
        /// Refreshes only the bar chart whose tab just became selected. SelectionChanged is a
        /// routed event that bubbles, so selections from nested selectors also arrive here; their
        /// added items match neither tab and are ignored.
        /// </summary>
        private void VoteGraphicTab_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            logger.Info("===>Agenda TabControl selection changed");
            if (e.AddedItems.Count > 0)
            {
                if (e.AddedItems[0] == VerticalBarChartTab)
                {
                    this.VerticalBarChart.Refresh();
                }
                else if (e.AddedItems[0] == HorizontalBarChartTab)
                {
                    this.HorizontalBarChart.Refresh();
                }
            }
        }

        /// <summary>
        /// Opens the authority overview modally. Any error while creating or showing it is logged
        /// instead of being raised.
        /// </summary>
        private void ShowAuthorities(object sender, RoutedEventArgs e)
        {
            try
            {
                var window = new AuthorityOverviewControl(ViewModel);
                window.ShowDialog();
            }
            catch (Exception exception)
            {
                logger.Error(exception);
            }
        }

        /// <summary>
        /// Same as ShowAuthorities, but for the overview of expired authorities.
        /// </summary>
        private void ShowExpiredAuthorities(object sender, RoutedEventArgs e)
        {
            try
            {
                var window = new ExpiredAuthorityOverviewControl(ViewModel);
                window.ShowDialog();
            }
            catch (Exception exception)
            {
                logger.Error(exception);
            }
        }

        private void ShowDelegates(object sender, RoutedEventArgs e)
        {
            ChangePasswordDialog.ShowDialog();
        }


        /// <summary>
        /// Loaded can fire more than once for the same control, so the isLoaded flag makes sure the
        /// tab control's height is recorded only on the first load.
        /// </summary>
        private void MainTabControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (!isLoaded)
            {
                isLoaded = true;
                TableHeigth = MainTabControl.ActualHeight;
            }
        }

        /// <summary>
        /// Sets the request button label from the session state: "Stop" while a request session
        /// runs and "Start" otherwise. Nothing happens if the named button does not exist yet.
        /// </summary>
        private void RequestSessionLan_Update()
        {
            if (this.btnControlRequest != null)
            {
                this.btnControlRequest.Header = ViewModel.Microphone.RequestSessionState ? LocalTextHelper.GetLocText("Stop") : LocalTextHelper.GetLocText("Start");
            }
        }

        /// <summary>
        /// Clears the flag that allows inbox operations before deselecting every message in the
        /// inbox view.
        /// </summary>
        private void InboxMsgUnSelectAll_OnClick(object sender, RoutedEventArgs e)
        {
            this.ViewModel.Message.IsCanOperateInbox = false;
            this.InboxMsgViewer.UnSelectAll();
        }

        private void InboxMsgSelectAll_Click(object sender, RoutedEventArgs e)
        {
            this.InboxMsgViewer.SelectAll();
        }

        /// <summary>
        /// Switching to read-only makes BtnSelectReceiver_OnClick ignore clicks until the mode is
        /// cleared again.
        /// </summary>
        private void InboxMsgViewer_OnTriggerSendMessage()
        {
            ViewModel.Message.IsReadOnlyMode = true;
        }

        /// <summary>
        /// The sent-items counterpart of InboxMsgUnSelectAll_OnClick. It clears
        /// IsCanOperateSentItem and then deselects everything.
        /// </summary>
        private void SentItemsUnSelectAll_OnClick(object sender, RoutedEventArgs e)
        {
            this.ViewModel.Message.IsCanOperateSentItem = false;
            this.SentItemsViewer.UnSelectAll();
        }

        private void SentItemsSelectAll_Click(object sender, RoutedEventArgs e)
        {
            this.SentItemsViewer.SelectAll();
        }

        private void SentItemsViewer_OnTriggerSendMessage()
        {
            ViewModel.Message.IsReadOnlyMode = true;
        }

        /// <summary>
        /// Refreshes the receiver list before opening the modal picker, so the dialog starts from
        /// freshly loaded receivers. It returns at once in read-only mode.
        /// </summary>
        private void BtnSelectReceiver_OnClick(object sender, RoutedEventArgs e)
        {
            if (this.ViewModel.Message.IsReadOnlyMode)
            {
                return;
            }
            ViewModel.Message.GetReceivers();
            var selectReceiver = new SelectReceiver(ViewModel);
            selectReceiver.ShowDialog();
        }

        /// <summary>
        /// Clears isDuringSync once a PDF scale change has completed.
        /// </summary>
        private void HandlePdfScaleChangedComplete(object sender, RoutedEventArgs e)
        {
            isDuringSync = false;
        }

        /// <summary>
        /// Stores the viewer's new page on the selected document and synchronises it. It returns
        /// early when no document is selected or the page is unchanged, so SyncDocument runs only
        /// for a real page change.
        /// </summary>
        private void HandlePdfPageChanged(int page)
        {
            logger.Info("====>Pdf pages changed to " + page.ToString());
            if (ViewModel.Document.SelectedDocument == null)
            {
                logger.Warn("ViewModel.Document.SelectedDocument is null.");
                return;
            }
            if (ViewModel.Document.SelectedDocument.CurrentPage == page)
            {
                logger.Warn("current page is same to target page.");
                return;
            }
            ViewModel.Document.SelectedDocument.CurrentPage = page;
            SyncDocument();
        }

        /// <summary>
        /// Sends the selected document's Id as a string, its current page and the new scale to
        /// signage. Nothing is sent when sync is off or no document is selected.
        /// </summary>
        private void HandlePdfScaleChanged(string scale)
        {
            if (IsSyncWithSignage && ViewModel.Document.SelectedDocument != null)
            {
                DocumentSyncOption option = new DocumentSyncOption { Doc = this.ViewModel.Document.SelectedDocument.Id.ToString(), Page = ViewModel.Document.SelectedDocument.CurrentPage, Scale = scale };
                ViewModel.Document.SyncDocumentWithSignage(option);
            }
        }

        /// <summary>
        /// Forwards the viewer's scroll offset to signage while sync is enabled. Unlike the scale
        /// handler, it does not check for a selected document.
        /// </summary>
        private void HandlePdfScrollTopChanged(double value)
        {
            if (IsSyncWithSignage)
            {
                ViewModel.Document.SyncPdfScrollTopWithSignage(value);
            }
        }


        /// <summary>
        /// Builds the document submenu of an agenda item the first time it is opened. Clicks on
        /// document entries, whose DataContext is a Document, are ignored, and a menu that already
        /// has items is left unchanged.
        /// </summary>
        private void AgendaItemSelecteDocument(MenuItem sender)
        {
            if (sender == null || sender.DataContext is Document)
            {
                return;
            }
            if (sender.Items.Count > 0)
            {
                return;
            }
            // Documents are listed in ascending Id order. Enabled ones get the inverted agenda
            // icon so they stand out from disabled ones.
            foreach (var doc in ViewModel.Document.AllDocuments.OrderBy(doc => doc.Id))
            {
                var item = new MenuItem { Header = doc.Name, DataContext = doc };
                item.Click += AddDocumentToAgenda;
                if (doc.IsEnable)
                {
                    item.Icon = this.FindResource("AgendaIconInverted");
                }
                sender.Items.Add(item);
            }
            // Opens the parent drop-down after filling it, so the new items are visible without a
            // second click.
            var dropDownButton = sender.Parent as DropDownButton;
            if (dropDownButton != null)
            {
                dropDownButton.IsDropDownOpen = true;
            }
        }

        /// <summary>
        /// Attaches the clicked document to the selected agenda item. It does nothing, apart from
        /// logging, when no item is selected, the item has no document list, or the document is
        /// already in that list.
        /// </summary>
        private void AddDocumentToAgenda(object sender, RoutedEventArgs routedEventArgs)
        {
            var document = (sender as MenuItem).DataContext as Document;
            if (this.AgendaControl.SelectedItem == null)
            {
                logger.Warn("AgendaControl.SelectedItem is null.");
                return;
            }
            if (this.AgendaControl.SelectedItem.Documents == null)
            {
                logger.Warn("AgendaControl.SelectedItem.Documents is null.");
                return;
            }
            if (this.AgendaControl.SelectedItem.Documents.Contains(document))
            {
                logger.Warn("document exists.");
                return;
            }

            // SelectedDocument is set first; AddToAgenda itself receives only the agenda item's
            // Id. A false return shows the localized AddDocumentFail alert.
            ViewModel.Document.SelectedDocument = document;
            if (!ViewModel.Document.AddToAgenda(this.AgendaControl.SelectedItem.Id))
            {
                logger.Error("add document failed.");
                LocalTextHelper.AlertError("AddDocumentFail", "AddDocumentFail");
            }
        }

        /// <summary>
        /// Lets the operator pick one or more PDFs and uploads them one after another, converting
        /// each one. The busy overlay stays up for the whole batch.
        /// </summary>
        private async void ButtonAddDocument_Click(object sender, RoutedEventArgs e)
        {
            var fileDialog = new OpenFileDialog { Filter = $"{LocalTextHelper.GetLocText("File")} | *.pdf", Multiselect = true };
            bool? isChoose = fileDialog.ShowDialog();
            // A cancelled or closed dialog returns false or null, and both end the handler.
            if (!isChoose.GetValueOrDefault())
            {
                logger.Debug("file dialog getValueOrDefault return null.");
                return;
            }

            if (fileDialog.FileNames.Count() == 0)
            {
                logger.Debug("no file choosed.");
                return;
            }

            var errorFiles = new List<string>();
            try
            {
                ShowDocumentProcess(true);
                // Each file has its own try, so a failure on one file does not stop the rest.
                // Conversion failures are collected for one summary message; other errors are only
                // logged.
                foreach (string f in fileDialog.FileNames)
                {
                    try
                    {
                        // The display name comes from the last path segment, with spaces turned
                        // into "-" and "#" into "Sharp". For example, "C:\docs\My Report#1.pdf"
                        // gives the name "My-ReportSharp1", and the stored file name is a new GUID
                        // plus ".pdf". A file name without a dot makes Substring throw, which the
                        // per-file catch logs.
                        string filefullname = f.Split('\\').Last().Replace(" ", "-");
                        filefullname = filefullname.Replace("#", "Sharp");
                        DocumentFileInfo doc = new DocumentFileInfo
                        {
                            Name = filefullname.Substring(0, filefullname.LastIndexOf(".")),
                            FileSrc = f,
                            FileName = Guid.NewGuid().ToString() + filefullname.Substring(filefullname.LastIndexOf("."))
                        };

                        this.ShowDocumentProcess(filefullname);

                        // Duplicates are detected by display name only, compared exactly against
                        // every existing document.
                        var existDoc = this.ViewModel.Document.AllDocuments.FirstOrDefault(x => x.Name == doc.Name.Split('\\').Last());

                        if (existDoc != null)
                        {
                            var result = CoCosMessageBox.Show("Do you want to overwrite the existing document: " + doc.Name + ", otherwise will add the new document with a different name?", "", MessageButtonOption.YesNo, MessageType.Ask, this.Title);
                            // Yes overwrites the existing document: its stored file and the
                            // matching .tar file are deleted, the new source is copied under the
                            // new GUID name, FileName and Size are updated, and the document is
                            // converted again under its existing entry.
                            if (result == MessageBoxResult.Yes)
                            {
                                CoCoSFileHelper.DeleteFile(existDoc.FileName);
                                string tarFileName = Path.GetFileNameWithoutExtension(existDoc.FileName) + ".tar";
                                CoCoSFileHelper.DeleteFile(tarFileName);
                                CoCoSFileHelper.CopyFileToDesireLocation(doc.FileSrc, doc.FileName);
                                existDoc.FileName = doc.FileName;
                                existDoc.Size = new FileInfo(doc.FileSrc).Length.ToString();
                                await this.ViewModel.Document.ConvertPdf(existDoc);
                            }
                            else if (result == MessageBoxResult.No)
                            {
                                // No keeps both documents: the new one gets a name from
                                // AutoRemaneDocument. Like a first-time upload, it starts with Id
                                // -1, a fresh TempID and no language.
                                doc.Name = this.ViewModel.Document.AutoRemaneDocument(doc.Name);
                                CoCoSFileHelper.CopyFileToDesireLocation(doc.FileSrc, doc.FileName);
                                var newDoc = new Document()
                                {
                                    Id = -1,
                                    TempID = Guid.NewGuid(),
                                    FileName = doc.FileName,
                                    Name = doc.Name,
                                    Size = new FileInfo(doc.FileSrc).Length.ToString(),
                                    Language = this.ViewModel.Document.NoLanguage
                                };
                                await this.ViewModel.Document.ConvertPdf(newDoc);
                            }
                        }
                        else
                        {
                            CoCoSFileHelper.CopyFileToDesireLocation(doc.FileSrc, doc.FileName);
                            Document newDoc = new Document()
                            {
                                Id = -1,
                                TempID = Guid.NewGuid(),
                                FileName = doc.FileName,
                                Name = doc.Name,
                                Size = new FileInfo(doc.FileSrc).Length.ToString(),
                                Language = ViewModel.Document.NoLanguage
                            };
                            await this.ViewModel.Document.ConvertPdf(newDoc);
                        }
                    }
                    catch (PdfConversionException ex)
                    {
                        // The file name carried by the exception is collected so that all failed
                        // uploads are reported together after the loop.
                        errorFiles.Add(ex.FileName);
                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
            finally
            {
                // The overlay is hidden before the failure summary is shown, so the message box
                // does not appear on top of the busy screen.
                ShowDocumentProcess(false);
            }
            if (errorFiles.Any())
            {
                CoCosMessageBox.Show($"Upload files {string.Join(",", errorFiles).ToString()} failed, please try again", "", MessageButtonOption.OK, MessageType.Ask, this.Title);
            }
        }

        /// <summary>
        /// Shows or hides the busy overlay. ShowBusy receives the same status whether PDF
        /// conversion is enabled or not.
        /// </summary>
        private void ShowDocumentProcess(bool status)
        {
            if (ViewModel.Document.PdfConfiguration.IsConversionEnabled)
            {
                ShowBusy(status);
            }
            else
            {
                ShowBusy(status);
            }
        }

        /// <summary>
        /// Puts the busy overlay up with the file name in quotes, so the operator can see which
        /// file of a batch is being converted.
        /// </summary>
        private void ShowDocumentProcess(string fileName)
        {
            ShowBusy(true, @"Pdf is converting, """ + fileName + @"""");
        }

        /// <summary>
        /// Switches the form to edit mode on a copy of the selected document, so the stored
        /// instance in AllDocuments stays unchanged until the change is saved.
        /// </summary>
        private void ButtonEditDocument_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.Document.IsReadOnlyMode = false;
            var languages = new ObservableCollection<Language>(ViewModel.Translate.AllLanguages);
            Document doc = new Document();
            doc.Copy(ViewModel.Document.SelectedDocument);
            // Id is set separately after Copy, so the copy can still be matched to the stored
            // document by Id on save or cancel.
            doc.Id = ViewModel.Document.SelectedDocument.Id;
            // The language is replaced with the entry of the same name from AllLanguages, so it
            // matches an item of the language list rather than the original instance.
            doc.Language = languages.FirstOrDefault(x => x.Name == ViewModel.Document.SelectedDocument.Language.Name);
            ViewModel.Document.SelectedDocument = doc;
        }

        /// <summary>
        /// Validates and saves the document being edited, then returns the form to read-only mode
        /// if the save succeeds.
        /// </summary>
        private void SaveDcoumentBtn_OnClick(object sender, RoutedEventArgs e)
        {
            logger.Info("=====>Save dcoument button clicked");
            var doc = ViewModel.Document.SelectedDocument;
            if (string.IsNullOrEmpty(doc.FileName) || string.IsNullOrEmpty(doc.Name))
            {
                logger.Warn("====>Document's fileName or name is null or empty");
                CoCosMessageBox.Show(LocalTextHelper.GetLocText("EmptyFileName"), "", MessageButtonOption.OK, MessageType.Warning, this.Title);
                return;
            }
            // The trimmed name is compared with the names of every other document, since the
            // document's own Id is excluded. For example, "Agenda " counts as a repeat of an
            // existing "Agenda", and the name box gets focus so it can be corrected.
            if (ViewModel.Document.AllDocuments.Where(x => x.Id != doc.Id).Select(s => s.Name).Contains(doc.Name.Trim()))
            {
                logger.Debug("file name repeated.");
                LocalTextHelper.AlertError("FileNameRepeated");
                this.TBDocumentName.Focus();
                return;
            }

            // The document is tied to the opened meeting before EditDocument runs. If the save
            // fails, the form stays in edit mode and an alert is shown.
            doc.MeetingId = ViewModel.MeetingData.OpenedMeeting.Id;
            if (ViewModel.Document.EditDocument())
            {
                ViewModel.Document.IsReadOnlyMode = true;
            }
            else
            {
                LocalTextHelper.AlertError("EditDocumentFail");
            }
        }

        /// <summary>
        /// Discards the edit by reselecting the stored document with the same Id and rebinding the
        /// PDF viewer to it. If no document has that Id, the selection becomes null.
        /// </summary>
        private void ButtonCancelDocument_Click(object sender, RoutedEventArgs e)
        {
            logger.Info("====>Cancel add document button cliecked");
            ViewModel.Document.IsReadOnlyMode = true;
            Document doc = ViewModel.Document.SelectedDocument;
            ViewModel.Document.SelectedDocument = ViewModel.Document.AllDocuments.FirstOrDefault(x => x.Id == doc.Id);
            BindPdfViewer();
        }

        /// <summary>
        /// Selects every row in the document list. Only the view's selection changes.
        /// </summary>
        private void ButtonSelectDocument_Click(object sender, RoutedEventArgs e)
        {
            logger.Info("======>Select all document button clicked");
            this.AllDocumentViewer.SelectAll();
        }

        /// <summary>
        /// Clears the selection of every row in the document list.
        /// </summary>
        private void ButtonUnselectDocument_Click(object sender, RoutedEventArgs e)
        {
            logger.Info("======>UnSelect all document button clicked");
            this.AllDocumentViewer.UnSelectAll();
        }


    }
}
