/*
 * Handles the operator window's agenda editing, voting-control buttons, PDF printing, vote and
 * session master toggles, and the adding of delegates or groups to the opened meeting. Agenda and
 * voting changes are passed to ViewModel.MeetingData and ViewModel.Voting. Move and level
 * operations capture the selected item, show the busy indicator, then call the model on a worker
 * task after a half-second pause. Each print handler builds an IPrint and hands it to SaveAsPdf,
 * which asks for a target file, writes the PDF and opens the result in Explorer. Dropped or
 * selected groups are reduced to their checked users, and the users not yet in the meeting are
 * added on a worker task.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Web.UI;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;
using Caliburn.Micro;
using SolnoRia.ClientControls;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Event;
using SolnoRia.ClientFramework.Event.AdvancedTimer;
using SolnoRia.ClientFramework.Event.Document;
using SolnoRia.ClientFramework.Event.Health;
using SolnoRia.ClientFramework.Event.Meeting;
using SolnoRia.ClientFramework.Event.PreMeeting;
using SolnoRia.ClientFramework.Event.Room;
using SolnoRia.ClientFramework.Print;
using SolnoRia.ClientFramework.Services;
using SolnoRia.ClientFramework.Services.EventPublisher;
using SolnoRia.ClientFramework.Service;
using SolnoRia.ClientFramework.ViewModel;
using Fluent;
using Microsoft.Win32;
using NLog;
using WPFLocalizeExtension.Extensions;
using AgendaItem = SolnoRia.ClientFramework.Service.AgendaItem;
using Environment = System.Environment;
using Group = SolnoRia.ClientFramework.Service.Group;
using Meeting = SolnoRia.ClientFramework.Service.Meeting;
using File = System.IO.File;
using User = SolnoRia.ClientFramework.Service.User;

#endregion

namespace SolnoRia.App.OperatorsTool
{
    using VotingStatus = SolnoRia.ClientFramework.Service.VotingStatus;
    using ObjectState = SolnoRia.DataAccess.ObjectState;
    /// <summary>
    ///     Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow
        : RibbonWindow,
            INotifyPropertyChanged,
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
        #region Private Methods

        /// <summary>
        /// Builds an item of the requested kind but does not add it to the agenda; AddNewAgendaItem
        /// does that. Each listed kind starts with empty text fields, state "notstarted" and edit
        /// state Added. Any other enum value keeps the bare AgendaItem from the next line without
        /// those settings. The Voting case dereferences template, so it needs a non-null template.
        /// </summary>
        private AgendaItem CreateAgendaItem(VotingTemplate template, NewAgendaItemType type, bool useParentAdvancedSpeechTimer)
        {
            AgendaItem newItem = new AgendaItem();
            switch (type)
            {
                case NewAgendaItemType.Standard:
                    newItem = new AgendaItem
                    {
                        Title = "",
                        Description = "",
                        State = "notstarted",
                        SequenceString = "",
                        IsShowReference = false,
                        Reference = "",
                        CoCoSEditState = ObjectState.Added
                    };
                    break;

                case NewAgendaItemType.Lecturer:
                    newItem = new LecturerAgendaItem
                    {
                        Title = "",
                        Description = "",
                        State = "notstarted",
                        SequenceString = "",
                        IsShowReference = false,
                        Reference = "",
                        CoCoSEditState = ObjectState.Added
                    };
                    break;

                case NewAgendaItemType.Voting:
                    // Strips both casings of the suffix, so "Budget_Template" becomes "Budget";
                    // other casings such as "_TEMPLATE" stay in the title.
                    newItem = new VotingAgendaItem(template)
                    {
                        Title = template.Title.Replace("_Template", "").Replace("_template", ""),
                        Description = "",
                        State = "notstarted",
                        VoteState = "New",
                        SequenceString = "",
                        IsShowReference = false,
                        Reference = "",
                        CoCoSEditState = ObjectState.Added
                    };
                    VotingAgendaItem item = (VotingAgendaItem) newItem;
                    // Voting and badge options are copied from the template only after the item
                    // exists, because both calls take the finished item.
                    ViewModel.MeetingData.AutoAdaptVotingOptionFromTemplate(item);
                    ViewModel.MeetingData.AutoAdaptBadgeOptionFromTemplate(item);
                    break;
            }

            // Default speech timing applies only when the item has no settings yet: a running
            // 5-minute countdown with a warning at 1 minute, chairman excluded.
            if (newItem.AgendaItemSpeechTimeSettings == null)
            {
                newItem.AgendaItemSpeechTimeSettings = new AgendaItemSpeechTimeSettings
                {
                    IncludeChairman = false,
                    IsGlobal = false,
                    CountDown = true,
                    IsRunning = true,
                    SpeechTime = new TimeSpan(0, 5, 0),
                    WarningTime = new TimeSpan(0, 1, 0)
                };
            }

            // The change-begin notice is raised before the advanced timer choices are written onto
            // the item.
            ViewModel.MeetingData.OnAgendaItemChangeBegin();

            newItem.SetUseParentAdvancedSpeechTimer(useParentAdvancedSpeechTimer);
            // The advanced timer template is picked from the cached template list for the room
            // that is logged in.
            newItem.SetSelectedAdvancedSpeechTimerTemplate(_AdvancedSpeechTimerTemplates,
                                                           ViewModel.RoomData.LoggedInRoomId);

            return newItem;
        }

        /// <summary>Adds a new AgendaItem.</summary>
        private async Task<int> AddNewAgendaItem(AgendaItem relatedItem, NewAgendaItemPosition position, AgendaItem newItem)
        {
            // Three placements are handled: as the last child of relatedItem, after relatedItem,
            // or appended at top level when there is no related item. The result of AddAgendaItem
            // is returned.
            if (relatedItem != null && position == NewAgendaItemPosition.AfterChild)
            {
                if (relatedItem.Children.Count > 0)
                {
                    // A new child goes one past the highest existing child sequence. Children 1, 2
                    // and 4 give 5; with no children it gets 1. A parent string "3" then gives
                    // "3.5".
                    newItem.Sequence = relatedItem.Children.Max(x => x.Sequence) + decimal.One;
                }
                else
                {
                    newItem.Sequence = decimal.One;
                }

                newItem.SequenceString = relatedItem.SequenceString + "." + newItem.Sequence.ToString();
                return await ViewModel.MeetingData.AddAgendaItem(newItem, relatedItem.Id, true,
                                                                 ViewModel.MeetingData.OpenedMeeting.Id);
            }

            if (relatedItem != null && position == NewAgendaItemPosition.AfterItem)
            {
                // For a sibling placement, neither Sequence nor SequenceString is set here; both
                // are left as CreateAgendaItem produced them.
                return await ViewModel.MeetingData.AddAgendaItem(newItem, relatedItem.Id, false,
                                                                 ViewModel.MeetingData.OpenedMeeting.Id);
            }

            if (relatedItem == null && position == NewAgendaItemPosition.AfterItem)
            {
                // Top-level items are numbered from the count of the agenda's items. With 4 items
                // the new one gets sequence 5. It is passed with parent id -1 and starts expanded.
                newItem.Sequence = ViewModel.MeetingData.OpenedMeeting.Agenda.AgendaItems.Count + 1;
                newItem.SequenceString = newItem.Sequence.ToString() ?? "";
                newItem.IsExpanded = true;
                return await ViewModel.MeetingData.AddAgendaItem(newItem, -1, true,
                                                                 ViewModel.MeetingData.OpenedMeeting.Id);
            }

            // Any other combination, such as a null related item with AfterChild, adds nothing and
            // returns 0.
            return 0;
        }

        /// <summary>Do remove.</summary>
        private void RemoveAgendaItem_Click(object sender, RoutedEventArgs e)
        {
            logger.Debug("remove agenda item.");
            AgendaItem selectedItem = AgendaControl.SelectedItem;
            // Nothing is removed without a selection and an OK in the confirmation box.
            if (selectedItem != null)
            {
                string msg;
                new LocTextExtension("Localization:Clients:SureToDeleteAgendaItem").ResolveLocalizedValue(out msg);
                // Every line break pair in the localized text gets the quoted title inserted after
                // it. "Sure?\r\nContinue" becomes "Sure?\r\n"Title"\r\n\r\nContinue".
                msg = msg.Replace("\r\n", "\r\n\"" + selectedItem.Title + "\"\r\n\r\n");
                string caption;
                new LocTextExtension("Localization:Clients:ConfirmDelete").ResolveLocalizedValue(out caption);

                if (CoCosMessageBox.Show(msg, caption, MessageButtonOption.OKCancel, MessageType.Question, Title) ==
                    MessageBoxResult.OK)
                {
                    logger.Debug("confirm to remove agenda item, id = " + selectedItem.Id);
                    // After the item is removed from the model, its expand state and the list
                    // selection are cleared so the control does not keep referring to the removed
                    // id.
                    ViewModel.MeetingData.RemoveAgendaItemInOpp(selectedItem.Id);
                    AgendaControl.RemoveExpandItem(selectedItem.Id);
                    AgendaControl.ClearAgendaSelection();
                }
                else
                {
                    logger.Debug("cancel removing agenda item, id = " + selectedItem.Id);
                }
            }
            else
            {
                logger.Debug("remove agenda item, selected item is null.");
            }
        }

        private void RemoveAllAgendaItems_Click(object sender, RoutedEventArgs e)
        {
            logger.Debug("remove all agenda items.");
            // Each missing level (meeting, agenda, item list) ends the handler with a warning
            // before any prompt is shown.
            if (ViewModel.MeetingData.OpenedMeeting == null)
            {
                logger.Warn("OpenedMeeting is null");
                return;
            }
            if (ViewModel.MeetingData.OpenedMeeting.Agenda == null)
            {
                logger.Warn("OpenedMeeting.Agenda is null");
                return;
            }
            if (ViewModel.MeetingData.OpenedMeeting.Agenda.AgendaItems == null)
            {
                logger.Warn("OpenedMeeting.Agenda.AgendaItems is null");
                return;
            }
            var votingItem = ViewModel.MeetingData.OpenedMeeting.Agenda.ActiveVotingAgendaItem;
            // The voting variant of the prompt is used when a voting item is active and voting is
            // neither idle nor stopped.
            var msg = LocalTextHelper.GetLocText(votingItem != null &&
                                                 ViewModel.Voting.VotingStatus != VotingStatus.VotingIdle &&
                                                 ViewModel.Voting.VotingStatus != VotingStatus.VotingStopped
                                                     ? "SureToClearAgendaWithVoting"
                                                     : "SureToClearAgenda");
            var caption = LocalTextHelper.GetLocText("ConfirmDelete");

            if (CoCosMessageBox.Show(msg, caption, MessageButtonOption.OKCancel, MessageType.Question, Title) !=
                MessageBoxResult.OK)
            {
                logger.Debug("cancel to remove all agenda items.");
                return;
            }
            var status = ViewModel.Voting.VotingStatus;

            // Voting is stopped first unless it is already Stopped or Retrieved. In every non-idle
            // case, clearing the result is handed to the waiting task below.
            if (ViewModel.MeetingData.OpenedMeeting.Agenda.ActiveVotingAgendaItem != null)
            {
                if (status != VotingStatus.VotingIdle)
                {
                    if (status != VotingStatus.VotingRetrieved && status != VotingStatus.VotingStopped)
                    {
                        logger.Debug("stop voting before removing all agenda items.");
                        ViewModel.Voting.StopVoting();
                    }
                    // Clearing the result has to wait until voting reports Stopped or
                    // Retrieved, so the status is polled once a second on a worker thread. If
                    // the status never reaches either state, this loop never exits.
                    Task.Factory.StartNew(() =>
                    {
                        do
                        {
                            Thread.Sleep(1 * 1000);
                            status = ViewModel.Voting.VotingStatus;
                        } while (status != VotingStatus.VotingStopped && status != VotingStatus.VotingRetrieved);
                        // One more second passes after the awaited state is reached before the
                        // result is cleared.
                        Thread.Sleep(1 * 1000);
                        ViewModel.Voting.ClearVotingResult();
                    });
                }

            }


            // The agenda is cleared at once on this thread. The background task is not awaited, so
            // the voting result may be cleared after the items are gone.
            ViewModel.MeetingData.RemoveAllAgendaItemInOpp();
            AgendaControl.RemoveAllExpandItems();
        }

        /// <summary>Save changes.</summary>
        private void SaveSelectedAgendaItemClick(object sender, RoutedEventArgs e)
        {
            logger.Debug("save agenda item.");
            AgendaItem selectedItem = AgendaControl.SelectedItem;
            if (selectedItem == null)
            {
                logger.Warn("selected agenda item is null.");
                return;
            }

            // A voting item whose options fail validation prompts the operator. Yes sets
            // AllocateAbstainOption to 1. Either answer still saves the item below.
            if (selectedItem is VotingAgendaItem)
            {
                VotingAgendaItem vItem = selectedItem as VotingAgendaItem;
                if (!vItem.ValidOptions())
                {
                    if (CoCosMessageBox.Show(LocalTextHelper.GetLocText("InsertIndexError"), "", MessageButtonOption.YesNo, MessageType.Question, Title)
                        == MessageBoxResult.Yes)
                    {
                        vItem.AllocateAbstainOption = 1;
                    }
                }
            }

            ViewModel.MeetingData.UpdateSelectedItem(selectedItem, false);
        }

        private void MoveAgendaItemUp_Click(object sender, RoutedEventArgs e)
        {
            logger.Debug("agenda item move up.");
            ShowBusy(true);
            // The item is read on the UI thread before the task starts, so a later change of
            // selection does not change which id is moved.
            AgendaItem selectedItem = AgendaControl.SelectedItem;
            if (selectedItem != null)
            {
                // After a 500 ms pause the move runs on a worker thread. The busy indicator is
                // cleared here only when the move returns false, and that ShowBusy call runs on
                // the worker thread. When the move returns true, this method leaves the indicator
                // on.
                Task.Factory.StartNew(() =>
                {
                    Thread.Sleep(500);
                    if (!ViewModel.MeetingData.MoveAgendaItemUpInOpp(selectedItem.Id))
                    {
                        ShowBusy(false);
                    }
                });
            }
            else
            {
                // The busy indicator was already shown above and is cleared on this path.
                logger.Warn("selected agenda item is null.");
                ShowBusy(false);
            }
        }

        private void MoveAgendaItemDown_Click(object sender, RoutedEventArgs e)
        {
            logger.Debug("agenda item move down.");
            ShowBusy(true);
            AgendaItem selectedItem = AgendaControl.SelectedItem;
            if (selectedItem != null)
            {
                // Same flow as moving up. Only a false result from the model clears the busy
                // indicator here.
                Task.Factory.StartNew(() =>
                {
                    Thread.Sleep(500);
                    if (!ViewModel.MeetingData.MoveAgendaItemDownInOpp(selectedItem.Id))
                    {
                        ShowBusy(false);
                    }
                });
            }
            else
            {
                logger.Warn("selected agenda item is null.");
                ShowBusy(false);
            }
        }

        private void LevelUpAgendaItem_Click(object sender, RoutedEventArgs e)
        {
            logger.Debug("agenda item level up.");
            ShowBusy(true);
            AgendaItem selectedItem = AgendaControl.SelectedItem;
            if (selectedItem != null)
            {
                // Same pause, worker and busy pattern as the move handlers, applied to raising the
                // item's level.
                Task.Factory.StartNew(() =>
                {
                    Thread.Sleep(500);
                    if (!ViewModel.MeetingData.LevelUpAgendaItemInOpp(selectedItem.Id))
                    {
                        ShowBusy(false);
                    }
                });
            }
            else
            {
                logger.Warn("selected agenda item is null.");
                ShowBusy(false);
            }
        }

        private void LevelDownAgendaItem_Click(object sender, RoutedEventArgs e)
        {
            logger.Debug("agenda item level down.");
            ShowBusy(true);
            AgendaItem selectedItem = AgendaControl.SelectedItem;
            if (selectedItem != null)
            {
                Task.Factory.StartNew(() =>
                {
                    Thread.Sleep(500);
                    if (!ViewModel.MeetingData.LevelDownAgendaItemInOpp(selectedItem.Id))
                    {
                        ShowBusy(false);
                    }
                });
                // The expand entry is removed on the UI thread right after the task starts, so it
                // is removed before the level change has run.
                AgendaControl.RemoveExpandItem(selectedItem.Id);
            }
            else
            {
                logger.Warn("selected agenda item is null.");
                ShowBusy(false);
            }
        }

        private void btnPauseVoting_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                logger.Info("=====>Pause voting button clicked");
                // The button acts as a toggle. Paused resumes, Started pauses, and any other state
                // does nothing. The calls run on worker tasks, so exceptions thrown inside them do
                // not reach the catch block below.
                if (ViewModel.Voting.VotingStatus == VotingStatus.VotingPaused)
                {
                    logger.Info("=====>Resume voting");
                    Task.Factory.StartNew(() =>
                    {
                        ViewModel.Voting.ResumeVoting();
                    });
                }
                else if (ViewModel.Voting.VotingStatus == VotingStatus.VotingStarted)
                {
                    logger.Info("=====>Pause voting");
                    Task.Factory.StartNew(() =>
                    {
                        ViewModel.Voting.PauseVoting();
                    });
                }
            }
            catch (Exception error)
            {
                logger.Error(error, "Pause voting failed");
            }
        }

        private void btnClearVoting_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                logger.Info("=====>Clear voting button clicked");
                // From Stopped, the result tab is swapped for the synoptic tab if it is showing,
                // so the cleared result is not left in view. The clear then runs on a worker task.
                if (ViewModel.Voting.VotingStatus == VotingStatus.VotingStopped)
                {
                    if (tiVotingResult.IsSelected)
                    {
                        tiSynoptic.IsSelected = true;
                    }
                    logger.Info("=====>Clear voting");
                    Task.Factory.StartNew(() =>
                    {
                        ViewModel.Voting.ClearVotingResult();
                    });
                    return;
                }

                Meeting meeting = ViewModel.MeetingData.OpenedMeeting;
                if (meeting != null
                    && meeting.Agenda != null
                    && meeting.Agenda.ActiveVotingAgendaItem != null
                    && meeting.Agenda.ActiveVotingAgendaItem.VoteState == "Ended")
                {
                    // For an item whose vote state is "Ended", the button works as a toggle:
                    // idle fetches the result and Retrieved withdraws it again.
                    if (ViewModel.Voting.VotingStatus == VotingStatus.VotingIdle)
                    {
                        logger.Info("======>Retrieve voting esult");
                        Task.Factory.StartNew(() =>
                        {
                            ViewModel.Voting.RetrieveVotingResult();
                        });
                    }
                    else if (ViewModel.Voting.VotingStatus == VotingStatus.VotingRetrieved)
                    {
                        if (tiVotingResult.IsSelected)
                        {
                            tiSynoptic.IsSelected = true;
                        }
                        logger.Info("====>UnRetrieve voting result");
                        Task.Factory.StartNew(() =>
                        {
                            ViewModel.Voting.UnRetrieveVotingResult();
                        });
                    }
                }
            }
            catch (Exception exception)
            {
                // Failures here are logged at Info level, not Error.
                logger.Info(exception, "Clear voting results failed");
            }
        }

        public async void PrintSelectedVoteResult(object sender, RoutedEventArgs arg)
        {
            try
            {

                // Prints only when the agenda selection is a voting item. Any other selection
                // returns silently.
                VotingAgendaItem selectedAgeneItem = AgendaControl.SelectedItem as VotingAgendaItem;

                if (selectedAgeneItem == null)
                {
                    return;
                }

                // PrintSortedBy is cast to ResultSortType. The printer is disposed once SaveAsPdf
                // finishes, including when the dialog is cancelled.
                using (IPrint printer = new VotingResultPrinter(ViewModel, (ResultSortType)PrintSortedBy,
                                                                selectedAgeneItem))
                {
                    string originalFileName = ViewModel.MeetingData.OpenedMeeting?.Title ?? string.Empty;
                    // The file name is the meeting title, a hyphen and the sequence, such as
                    // "Budget-3.2". The ?? applies to the whole concatenation, so a null sequence
                    // gives "Budget-".
                    originalFileName += "-" + selectedAgeneItem.SequenceString ?? string.Empty;

                    await SaveAsPdf(originalFileName, true, printer);
                }
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
        }

        /// <summary>
        ///  15-2 Create voting result based on current fliter, format and sorting
        /// </summary>
        private async void PrintToPDF(object sender, RoutedEventArgs routedEventArgs)
        {
            try
            {
                // Unlike PrintSelectedVoteResult, this prints the agenda's active voting item,
                // whatever is selected. An exception from building the printer is caught and
                // logged below.
                using (IPrint printer = new VotingResultPrinter(ViewModel, (ResultSortType)PrintSortedBy, ViewModel.MeetingData.OpenedMeeting.Agenda.ActiveVotingAgendaItem))
                {
                    string originalFileName = ViewModel.MeetingData.OpenedMeeting?.Title ?? string.Empty;
                    originalFileName += "-" + ViewModel.MeetingData.OpenedMeeting?.Agenda?.ActiveVotingAgendaItem?.SequenceString ?? string.Empty;

                    await SaveAsPdf(originalFileName, true, printer);
                }
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
        }

        private async Task SaveAsPdf(string fileName, bool openFileNeeded, IPrint print)
        {
            // The dialog asks for a .pdf path and prompts before overwriting. If the operator
            // cancels, CreatePdf is never called.
            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "PDF document (*.pdf)|*.pdf";
            saveFileDialog.FileName = fileName;
            saveFileDialog.DefaultExt = ".pdf";
            saveFileDialog.AddExtension = true;
            saveFileDialog.OverwritePrompt = true;
            saveFileDialog.Title = "Save Print Output As";
            var result = saveFileDialog.ShowDialog();

            if (result == true)
            {
                if (await print.CreatePdf(saveFileDialog.FileName))
                    logger.Trace("Succeed to save file " + saveFileDialog.FileName + " ...");
                else
                    logger.Error("Failed to save file " + saveFileDialog.FileName + " ...");
                // The file is opened whenever it exists at the chosen path, whatever CreatePdf
                // returned. Disposing the returned Process releases only the handle; Explorer
                // keeps running.
                if (openFileNeeded && File.Exists(saveFileDialog.FileName))
                    Process.Start("explorer", "\"" + saveFileDialog.FileName + "\"")?.Dispose();

            }
        }

        public async void PrintEntireAgenda(object sender, RoutedEventArgs routedEventArgs)
        {
            try
            {
                // The busy indicator stays on for the whole flow, including while the save dialog
                // is open, and the finally block clears it even on failure.
                ShowBusy(true);
                logger.Info("=====>Print entire agenda button clicked");

                // The whole agenda is printed in Recent order using the current culture string.
                using (IPrint entire = new EntirePDFResolver(ViewModel, ResultSortType.Recent, ViewModel.CurrentCultureString))
                {
                    string originalFileName = ViewModel.MeetingData.OpenedMeeting?.Title ?? string.Empty;
                    originalFileName += "-EntirePrinter";

                    await SaveAsPdf(originalFileName, true, entire);
                }
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
            finally
            {
                ShowBusy(false);
            }
        }

        public async void PrintBadgeLog(object sender, RoutedEventArgs routedEventArgs)
        {
            try
            {
                logger.Info("=====>Print badge log button clicked");

                // Badge logs are requested before the printer is built. Exceptions are caught and
                // logged below.
                ViewModel.Badge.GetUserBadgeLogs();
                // The badge log printer uses the current culture, and its file name ends in
                // "-BadgeLog".
                using (var badgeLogPrinter = new BadgeLog(ViewModel, ViewModel.CurrentCultureString))
                {
                    string originalFileName = ViewModel.MeetingData.OpenedMeeting?.Title ?? string.Empty;
                    originalFileName += "-BadgeLog";

                    await SaveAsPdf(originalFileName, true, badgeLogPrinter);
                }
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
        }

        public void ExportBadgeLogToXml(object sender, RoutedEventArgs routedEventArgs)
        {
            // The information box is shown first. The export then runs through Dispatcher.Invoke,
            // which runs synchronously on this UI thread.
            CoCosMessageBox.Show(LocalTextHelper.GetLocText("ExportBadgeToXml"),MessageButtonOption.OK,MessageType.Information,"");
            Dispatcher.Invoke(() =>
            {
                ViewModel.MeetingData.ExportBadgeLogs();
            });
        }

        public void VoteMasterUsed(object sender, RoutedEventArgs routedEventArgs)
        {
            logger.Info("=====>Vote master toggle button checked");
            // The opened meeting's fields are updated directly, then the change is sent to the
            // model with this machine's name. Canceling does the same with false and null.
            ViewModel.MeetingData.OpenedMeeting.IsVoteMasterUsed = true;
            ViewModel.MeetingData.OpenedMeeting.VoteMaster = Environment.MachineName;
            ViewModel.MeetingData.UpdateVoteMaster(true, Environment.MachineName);
        }
        public void VoteMasterCanceled(object sender, RoutedEventArgs routedEventArgs)
        {
            logger.Info("=====>Vote master toggle button unchecked");
            ViewModel.MeetingData.OpenedMeeting.IsVoteMasterUsed = false;
            ViewModel.MeetingData.OpenedMeeting.VoteMaster = null;
            ViewModel.MeetingData.UpdateVoteMaster(false,null);
        }

        public void ReqestSessionMasterUsed(object sender, RoutedEventArgs routedEventArgs)
        {
            logger.Info("=====>Reqest Session Master toggle button checked");
            // A session master request goes through the view model and is not stored on the
            // meeting object.
            ViewModel.UpdateReqestSessionMaster(true,Environment.MachineName);
        }

        public void RequestSessionMasterCanceled(object sender, RoutedEventArgs routedEventArgs)
        {
            logger.Info("=====>Reqest Session Master toggle button unchecked");
            ViewModel.UpdateReqestSessionMaster(false, null);
        }

        #endregion

        #region Add Group&Delegates

        private void AddGroupsToMeeting(ObservableCollection<Group> groups)
        {
            // A null group collection adds nothing.
            if (groups == null)
            {
                return;
            }

            // Only users marked as checked in each group are collected. Distinct compares them by
            // the User type's equality before they are passed on.
            List<User> users = new List<User>();
            foreach (Group group in groups)
            {
                foreach (User u in group.Users)
                {
                    if (u.IsChecked)
                    {
                        users.Add(u);
                    }
                }
            }
            IEnumerable<User> distinctUser = users.Distinct();

            AddDelegatesToCurrentMeeting(new ObservableCollection<User>(distinctUser));
        }

        private void AddDelegatesToCurrentMeeting(ObservableCollection<User> users)
        {
            // Users whose Id already appears among the meeting's users are dropped. The Id query
            // is lazy, so ToList enumerates the meeting's users once for each candidate, on the UI
            // thread.
            var usersInCurrentMeeting = ViewModel.MeetingData.OpenedMeeting.MeetingUsers.Select(x => x.User.Id);
            var usersPlanToAdd = users.Where(x => !usersInCurrentMeeting.Contains(x.Id)).ToList();
            // When every candidate is already in the meeting, the method returns before the busy
            // indicator is shown.
            if (!usersPlanToAdd.Any())
            {
                return;
            }

            ShowBusy(true);
            Task.Factory.StartNew(() =>
            {
                if (usersPlanToAdd.Count > 0)
                {
                    // The remaining ids are added in one call on a worker thread. A false result
                    // is only logged as a warning.
                    if (!ViewModel.MeetingData.AddUserToOpenedMeeting(
                        new ObservableCollection<int>(usersPlanToAdd.Select(x => x.Id))))
                    {
                        logger.Warn("AddUserToOpenedMeeting: ", "Failed to excute!");
                    }
                }
            })
                .ContinueWith(task =>
                {
                    Dispatcher.Invoke(() =>
                    {
                        ShowBusy(false);
                    });
                });

        }

        private void MeetingDelegatesViewer_Drop(object sender, System.Windows.DragEventArgs e)
        {
            // Drops are accepted only on the meeting delegate view. A delegate view payload is
            // checked before a group collection, and each takes the same adding path as its
            // button.
            if (sender is MeetingDelegateView)
            {
                if (e.Data.GetDataPresent(typeof(DelegateView)))
                {
                    DelegateView dv = (DelegateView)e.Data.GetData(typeof(DelegateView));
                    if (dv.SelectedDelegates == null) return;

                    AddDelegatesToCurrentMeeting(dv.SelectedDelegates);
                }
                else if (e.Data.GetDataPresent(typeof(ObservableCollection<Group>)))
                {
                    ObservableCollection<Group> groups =
                        (ObservableCollection<Group>)e.Data.GetData(typeof(ObservableCollection<Group>));

                    AddGroupsToMeeting(groups);
                }
            }

        }

        private void AddDelegateToMeeting_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Without a selection in the delegates list, nothing is added.
            if (AllDelegatesViewer.SelectedDelegates == null) return;

            AddDelegatesToCurrentMeeting(AllDelegatesViewer.SelectedDelegates);
        }

        private void AddGroupToMeeting_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Selected groups go through the same checked-user reduction as dropped groups.
            AddGroupsToMeeting(AllGroupsViewer.SelectedGroups);
        }

        #endregion
    }
}
