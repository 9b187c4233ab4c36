/*
 * Prepares and saves the opened meeting, exports it through a meeting plug-in, and handles the
 * agenda delete buttons. SaveMeeting first validates the title, documents and voting items. It
 * then checks meeting users, groups and lecturers against the delegate lists and, if the user
 * agrees, strips the missing ones. Only then does it call SaveOpenedMeeting, either on a
 * background task or through the dispatcher. All of these methods read and change the shared
 * ViewModel.MeetingData.OpenedMeeting and set IsBusy while a save runs. SaveMeetingAs keeps a
 * plug-in list in step with the save dialog's filter so the chosen filter picks the plug-in.
 */
using SolnoRia.ClientControls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using NLog;
using Microsoft.Win32;
using System.IO;
using System.Runtime.Serialization.Json;
using System.ComponentModel;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Services;
using SolnoRia.ClientFramework.Services.EventPublisher;
using SolnoRia.ClientFramework.Extensions;
using System.Threading;
using System.Threading.Tasks;
using SolnoRia.ClientFramework.Service;
using System.Windows.Threading;
using ClientPluginShared;
using SolnoRia.ClientFramework.Event.Document;
using SolnoRia.ClientFramework.Event.AdvancedTimer;
using SolnoRia.ClientFramework.Event.PreMeeting;
using SolnoRia.ClientFramework.Event.Health;
using SolnoRia.ClientFramework.Event.Meeting;
using Caliburn.Micro;
using ClientPluginRouter;
using WPFLocalizeExtension.Extensions;

namespace SolnoRia.App.MeetingTool
{
    public partial class MainWindow : INotifyPropertyChanged, IHandle<SeatPriorityChanged>, IHandle<DocumentConverting>,
        IHandle<DocumentConverted>, IHandle<DocumentReplaced>,
        IHandle<AdvancedSpeechTimerTemplateUpdated>, IHandle<DelegatesRemovedFromGroup>, IHandle<CoconServiceConnectionChanged>,
        IHandle<MeetingStateChanged>
    {
        /// <summary>
        /// Takes MeetingUser ids, not delegate User ids. A null list returns at once and an empty
        /// list changes nothing. Each id found in the meeting's users is unlinked from seats, the
        /// meeting and its groups. A second pass then strips the same ids from every meeting group,
        /// so members that exist only inside a group are removed too.
        /// </summary>
        private void RemoveMissingMeetingusers(List<int> meetinguserIds)
        {
            if (meetinguserIds == null)
                return;
            if (ViewModel.MeetingData.OpenedMeeting.MeetingUsers != null)
            {
                foreach (int id in meetinguserIds)
                {
                    // Ids with no matching meeting user are skipped silently, so the list may hold
                    // ids collected from group members only.
                    MeetingUser mu = ViewModel.MeetingData.OpenedMeeting.MeetingUsers.Where(x => x.Id == id).FirstOrDefault();
                    if (mu != null)
                    {
                        // The seat cleanup runs while the user is still in the meeting, before the
                        // removal further down.
                        if (mu.Seat != null)
                            ViewModel.MeetingData.RemoveAllUsersFromSeatNode(mu.Seat);
                        if (ViewModel.RoomData.CurrentRoomSynoptic != null)
                        {
                            // Every seat of the current synoptic is searched by meeting-user id,
                            // not only the seat held in mu.Seat, so stray references on other
                            // seats are cleared as well.
                            foreach (Seat seat in ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic)
                            {
                                if (seat != null && seat.MeetingUsers != null)
                                    seat.MeetingUsers.Remove(seat.MeetingUsers.Where(x => x.Id == mu.Id).FirstOrDefault());
                            }
                        }

                        ViewModel.MeetingData.OpenedMeeting.MeetingUsers.Remove(mu);
                        // Group cleanup runs only when both the user and the meeting have at least
                        // one group.
                        if (mu.MeetingGroups != null && mu.MeetingGroups.Count > 0 && ViewModel.MeetingData.OpenedMeeting.MeetingGroups != null && ViewModel.MeetingData.OpenedMeeting.MeetingGroups.Count > 0)
                        {
                            foreach (var g in mu.MeetingGroups)
                            {
                                // A meeting group is matched when its Group.Id equals the Id of
                                // the user's group entry; inside that group the member is matched
                                // by User.Id, not by MeetingUser.Id.
                                MeetingGroup meetingGroup = ViewModel.MeetingData.OpenedMeeting.MeetingGroups.Where(x => x.Group.Id == g.Id).FirstOrDefault();
                                if (meetingGroup != null)
                                    meetingGroup.MeetingUsers.Remove(meetingGroup.MeetingUsers.Where(x => x.User.Id == mu.User.Id).FirstOrDefault());
                                // The meeting group is dropped from the meeting once
                                // OtherMeetingUsersInMeetingGroup reports that no other meeting
                                // user remains in it.
                                if (!ViewModel.MeetingData.OtherMeetingUsersInMeetingGroup(mu, meetingGroup))
                                    ViewModel.MeetingData.OpenedMeeting.MeetingGroups.Remove(meetingGroup);
                            }
                        }
                    }
                }
            }

            //Remove User in Meeting Group
            if (ViewModel.MeetingData.OpenedMeeting.MeetingGroups != null)
            {
                // This pass needs no guard on the meeting's user list, so it still runs when
                // MeetingUsers is null and catches group-only members.
                foreach (MeetingGroup g in ViewModel.MeetingData.OpenedMeeting.MeetingGroups)
                {
                    if (g.MeetingUsers != null)
                    {
                        foreach (int id in meetinguserIds)
                        {
                            MeetingUser mu = g.MeetingUsers.Where(x => x.Id == id).FirstOrDefault();
                            if (mu != null)
                                g.MeetingUsers.Remove(mu);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes each meeting group whose MeetingGroup.Id is in the list; unknown ids and a null
        /// group collection are ignored.
        /// </summary>
        private void RemoveMissingMeetinggroups(List<int> meetinggroupIds)
        {
            if (meetinggroupIds == null)
                return;
            if (ViewModel.MeetingData.OpenedMeeting.MeetingGroups != null)
            {
                foreach (int id in meetinggroupIds)
                {
                    MeetingGroup g = ViewModel.MeetingData.OpenedMeeting.MeetingGroups.Where(x => x.Id == id).FirstOrDefault();
                    if (g != null)
                        ViewModel.MeetingData.OpenedMeeting.MeetingGroups.Remove(g);
                }
            }

        }


        /// <summary>
        /// Drops every document whose file is missing from the PDF folder and shows one warning,
        /// however many documents are affected.
        /// </summary>
        private void ValidateDocuments()
        {

            // The path is PdfFilePath and FileName joined with no separator added. ToList takes a
            // snapshot, so the removal loop below does not change the sequence it is enumerating.
            var docWithNoFile = ViewModel.MeetingData.OpenedMeeting.Documents.Where(o => !File.Exists(CoCoSFileHelper.PdfFilePath + o.FileName)).ToList();

            if (docWithNoFile.Any())
            {
                CoCosMessageBox.Show(LocalTextHelper.GetLocText("DocumentNotFoundWarning"));
            }


            foreach (var document in docWithNoFile)
            {
                // The back-reference to the meeting is cleared before the document leaves the
                // collection.
                document.Meeting = null;
                ViewModel.MeetingData.OpenedMeeting.Documents.Remove(document);
            }

        }

        /// <summary>
        /// Saves an opened Meeting in the CoCoN database
        /// </summary>
        /// <param name="assync">if set the savingoperation will be performed in a asynchrone task</param>
        private void SaveMeeting(Boolean assync)
        {
            // A blank or whitespace-only title stops the save before any other check or change is
            // made.
            if (string.IsNullOrWhiteSpace(ViewModel.MeetingData.OpenedMeeting.Title))
            {
                LocalTextHelper.AlertError("EnterMeetingTitle", "ValidationRemark");
                return;
            }
            UpdateMeetingSpeechTime();

            ValidateDocuments();

            // Voting checks run only when the agenda has an item collection. GetAllAgendaItems
            // fills the empty list passed to it, and that list is then checked.
            if (ViewModel.MeetingData.OpenedMeeting.Agenda.AgendaItems != null)
            {
                List<AgendaItem> allAgendaItems = new List<AgendaItem>();
                ViewModel.MeetingData.GetAllAgendaItems(allAgendaItems);


                // Items are checked in order and the first failing item ends the save. Changes
                // already made to earlier items, such as the relogin flag, are kept.
                foreach (var agendaitem in allAgendaItems)
                {
                    if (agendaitem is VotingAgendaItem)
                    {
                        VotingAgendaItem voteItem = agendaitem as VotingAgendaItem;

                        //check if relogin required
                        if (ViewModel.MeetingData.OpenedMeeting.MeetingLoginMethod == 1 || ViewModel.MeetingData.OpenedMeeting.MeetingLoginMethod == 3)
                        {
                            // With login method 1 or 3 the relogin flag is forced off, even if the
                            // save is later cancelled.
                            voteItem.IsReLoginBeforeVote = false;
                        }

                        //check if all voters has a choise.
                        if (voteItem.VotingOptions != null && voteItem.VotingOptions.Any(option => option.OptionChoice == null))
                        {
                            var caption = LocalTextHelper.GetLocText("VotingOptionChoiceNull");
                            var sequence = LocalTextHelper.GetLocText("AgendaSequence");
                            // Builds the text as the localized error, a period and a line break,
                            // the localized sequence label, a colon and the item's SequenceString.
                            caption += ".\n" + sequence + ":" + voteItem.SequenceString;
                            CoCosMessageBox.Show(caption, "", MessageButtonOption.OK, MessageType.Information, Title);

                            // Switches to the agenda tab so the user can fix the item.
                            tiAgenda.IsSelected = true;
                            return;
                        }

                        //check bageregistering
                        var meeting = ViewModel.MeetingData.OpenedMeeting;
                        // Worked cases: authentication mode 0 rejects only badge option 3. Mode 1
                        // rejects options 1 and 3. So mode 1 with option 2 passes, and mode 0 with
                        // option 1 passes.
                        if ((voteItem.BadgeOption == 3 && meeting.MeetingAuthenticationMod == 0) ||
                            (meeting.MeetingAuthenticationMod == 1 && (voteItem.BadgeOption == 1 || voteItem.BadgeOption == 3)))
                        {
                            String msg = LocalTextHelper.GetLocText("VotingJoinOptionError") + ": " + voteItem.SequenceString;
                            CoCosMessageBox.Show(msg, "", MessageButtonOption.OK, MessageType.Information, Title);

                            tiAgenda.IsSelected = true;
                            // Also selects the offending voting item, not just the agenda tab.
                            voteItem.IsSelected = true;
                            return;
                        }

                    }
                }

                //CheckSelectionAbstain
                if (allAgendaItems.Any(x =>
                {
                    if (x is VotingAgendaItem)
                    {
                        return (x as VotingAgendaItem).AllocateAbstainOption == 3 && (x as VotingAgendaItem).SelectedVotingOption == null;
                    }
                    else
                    {
                        return false;
                    }
                }))
                {
                    MessageBoxResult result = CoCosMessageBox.Show(LocalTextHelper.GetLocText("InsertIndexError"), "", MessageButtonOption.YesNo, MessageType.Information, Title);
                    // No cancels the save. Yes resets those items to allocation 1 and continues.
                    // Any other result continues without changing them.
                    if (result == MessageBoxResult.No)
                    {
                        return;
                    }
                    else if (result == MessageBoxResult.Yes)
                    {
                        // Uses the same test as the check above, then casts the matches to
                        // VotingAgendaItem so the allocation can be set.
                        List<VotingAgendaItem> selected = allAgendaItems.Where(x =>
                        {
                            if (x is VotingAgendaItem)
                            {
                                return (x as VotingAgendaItem).AllocateAbstainOption == 3 && (x as VotingAgendaItem).SelectedVotingOption == null;
                            }
                            else
                            {
                                return false;
                            }
                        }).Select(x =>
                        {
                            return x as VotingAgendaItem;
                        }).ToList();

                        for (int i = 0; i < selected.Count; i++)
                        {
                            selected[i].AllocateAbstainOption = 1;
                        }
                    }
                }
            }

            // Only enabled services are copied into a new collection that replaces the meeting's
            // service list.
            var services = ViewModel.CoConService.AllServices.Where(s => s.IsEnable);

            ViewModel.MeetingData.OpenedMeeting.Services = new ObservableCollection<ConferenceService>(services);
            // The meeting's documents are replaced by the full document list, and each one is then
            // pointed back at the opened meeting.
            ViewModel.MeetingData.OpenedMeeting.Documents = ViewModel.Document.AllDocuments;

            foreach (Document doc in ViewModel.MeetingData.OpenedMeeting.Documents)
            {
                doc.Meeting = ViewModel.MeetingData.OpenedMeeting;
                // A language with a negative Id is cleared to null before saving.
                if (doc.Language != null && doc.Language.Id < 0)
                    doc.Language = null;
            }
            #region Delegate integrity


            //check delegates to be removed
            List<int> missingUsers = new List<int>();
            // The missing lists hold MeetingUser.Id and MeetingGroup.Id values, while the lookups
            // compare User.Id and Group.Id against the delegate and group lists. Contains keeps
            // each id to a single entry.
            List<int> missingGroups = new List<int>();
            List<int> missingLecturers = new List<int>();
            if (ViewModel.MeetingData.OpenedMeeting.MeetingUsers != null)
            {
                foreach (MeetingUser user in ViewModel.MeetingData.OpenedMeeting.MeetingUsers)
                {
                    if (ViewModel.Delegate.AllDelegates.Where(x => x.Id == user.User.Id).Count() <= 0 && !missingUsers.Contains(user.Id))
                        missingUsers.Add(user.Id);
                }
            }

            // Group members are checked as well, so a delegate found only inside a group is still
            // reported.
            if (ViewModel.MeetingData.OpenedMeeting.MeetingGroups != null)
            {
                foreach (MeetingGroup group in ViewModel.MeetingData.OpenedMeeting.MeetingGroups)
                {
                    if (ViewModel.Delegate.AllGroups.Where(x => x.Id == group.Group.Id).Count() <= 0 && !missingGroups.Contains(group.Id))
                        missingGroups.Add(group.Id);
                    if (group.MeetingUsers != null)
                    {
                        foreach (MeetingUser user in group.MeetingUsers)
                        {
                            //check if delegate exists
                            if (ViewModel.Delegate.AllDelegates.Where(x => x.Id == user.User.Id).Count() <= 0 && !missingUsers.Contains(user.Id))
                                missingUsers.Add(user.Id);
                        }
                    }
                }
            }

            // AreLecturersMissing adds the missing lecturers it finds in the agenda items to
            // missingLecturers through the ref parameter.
            AreLecturersMissing(ViewModel.MeetingData.OpenedMeeting.Agenda.AgendaItems, ref missingLecturers);

            // Missing users, groups or lecturers each prompt the user. Answering No cancels the
            // whole save.
            if (missingUsers.Count > 0 || missingGroups.Count > 0 || missingLecturers.Count > 0)
            {
                // On No, the changes made before this prompt stay in place: cleared relogin flags,
                // reset abstain options, removed documents and replaced service and document
                // lists.
                if (CoCosMessageBox.Show(LocalTextHelper.GetLocText("MeetingSaveMissingDelegates"), "", MessageButtonOption.YesNo, MessageType.Question, Title)
                        == MessageBoxResult.Yes)
                {
                    //User will Remove Missing Delegates
                    RemoveMissingMeetingusers(missingUsers);
                    // Users are removed before groups, and users removed from groups can already
                    // delete emptied groups, so some group ids may no longer be found here.
                    RemoveMissingMeetinggroups(missingGroups);
                    RemoveMissingLecturers(ViewModel.MeetingData.OpenedMeeting.Agenda.AgendaItems, missingLecturers);
                }
                else
                {
                    return;
                }

            }

            #endregion Delegate integrity


            // In the async path IsBusy is reset when the save returns; an exception is logged,
            // reported to the user and also resets it.
            IsBusy = true;
            // The async path runs SaveOpenedMeeting on a task, and message boxes go back to the UI
            // thread through Dispatcher.Invoke. HasBeenSaved is set only on this path and only
            // when the result is Ok.
            if (assync)
            {

                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        ProcessorResult result = ViewModel.MeetingData.SaveOpenedMeeting();
                        // TcastFail shows its own warning text. Any other non-Ok state shows the
                        // general save error. Both use the warning icon.
                        if (result.State == ProcessorState.TcastFail)
                        {
                            string msg, caption;
                            Dispatcher.Invoke((Action)(() =>
                            {
                                // Only the localized text returned through the out parameter is
                                // used.
                                var message = new LocTextExtension("Localization:Clients:TcastFail").ResolveLocalizedValue(out msg);
                                var warning = new LocTextExtension("Localization:Clients:Warning").ResolveLocalizedValue(out caption);
                                CoCosMessageBox.Show(msg, caption, MessageButtonOption.OK, MessageType.Warning, Title);
                            }));
                        }
                        else if (result.State != ProcessorState.Ok)
                        {
                            string msg, caption;
                            Dispatcher.Invoke((Action)(() =>
                            {
                                var message = new LocTextExtension("Localization:Clients:MeetingSaveError").ResolveLocalizedValue(out msg);
                                var error = new LocTextExtension("Localization:Clients:Error").ResolveLocalizedValue(out caption);
                                CoCosMessageBox.Show(msg, caption, MessageButtonOption.OK, MessageType.Warning, Title);
                            }));
                        }
                        else if (result.State == ProcessorState.Ok)
                        {
                            ViewModel.MeetingData.OpenedMeeting.HasBeenSaved = true;
                        }
                        // Dispatcher.Invoke blocks until the message box is closed, so IsBusy
                        // stays true until the user dismisses it.
                        IsBusy = false;
                    }
                    catch (Exception ex)
                    {
                        // Logs the exception, resets IsBusy, then shows the general save error on
                        // the UI thread.
                        _logger.Error(ex, ex.Message);
                        IsBusy = false;
                        Dispatcher.Invoke((Action)(() =>
                        {
                            string msg, caption;
                            new LocTextExtension("Localization:Clients:MeetingSaveError").ResolveLocalizedValue(out msg);
                            new LocTextExtension("Localization:Clients:Error").ResolveLocalizedValue(out caption);
                            CoCosMessageBox.Show(msg, caption, MessageButtonOption.OK, MessageType.Warning, Title);
                        }));
                    }
                }).ContinueWith((result) =>
                {
                    try
                    {
                        ViewModel.Badge.GetInsertedBadges();
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex, ex.Message);
                    }
                });
            }
            else
            {
                // The synchronous path hands the whole save to the dispatcher at Background
                // priority and waits for it. The nested Invoke calls then already run on the UI
                // thread.
                Dispatcher.Invoke((Action)(() =>
                {
                    try
                    {
                        ProcessorResult result = ViewModel.MeetingData.SaveOpenedMeeting();
                        if (result.State == ProcessorState.TcastFail)
                        {
                            string msg, caption;
                            Dispatcher.Invoke((Action)(() =>
                            {
                                var message = new LocTextExtension("Localization:Clients:TcastFail").ResolveLocalizedValue(out msg);
                                var warning = new LocTextExtension("Localization:Clients:Warning").ResolveLocalizedValue(out caption);
                                CoCosMessageBox.Show(msg, caption, MessageButtonOption.OK, MessageType.Warning, Title);
                            }));
                        }
                        else if (result.State != ProcessorState.Ok)
                        {
                            string msg, caption;
                            Dispatcher.Invoke((Action)(() =>
                            {
                                var message = new LocTextExtension("Localization:Clients:MeetingSaveError").ResolveLocalizedValue(out msg);
                                var error = new LocTextExtension("Localization:Clients:Error").ResolveLocalizedValue(out caption);
                                CoCosMessageBox.Show(msg, caption, MessageButtonOption.OK, MessageType.Warning, Title);
                            }));
                        }
                    }
                    catch (Exception ex)
                    {
                        // Here an exception is only logged; no message is shown, and finally still
                        // resets IsBusy.
                        _logger.Error(ex, ex.Message);
                    }
                    finally
                    {
                        IsBusy = false;
                    }
                }), System.Windows.Threading.DispatcherPriority.Background);
            }
        }

        /// <summary>
        /// Saves the opened meeting in the default plugin
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Starts the background save and returns straight away, so the expanded agenda items
            // are removed without waiting for the save to finish.
            SaveMeeting(true);
                       
            AgendaControl.RemoveAllExpandItems();

        }

        /// <summary>
        /// Saves the current opened Meeting in a given savePath.
        /// </summary>
        private void SaveMeetingAs()
        {
            // Exports the opened meeting to a file chosen by the user, using the plug-in that
            // matches the selected file-type filter.
            SaveFileDialog dialog = new SaveFileDialog();
            string CaptionExportMeeting;
            var captexportMeeting = new LocTextExtension("Localization:Clients:ExportMeeting").ResolveLocalizedValue(out CaptionExportMeeting);
            dialog.Title = CaptionExportMeeting;

            //Filter
            String filter = "";
            // availablePlugins must stay in the same order as the filter entries. Example:
            // plug-ins Cocon, B and C without the license give the filter entries B and C, and
            // FilterIndex 2 selects availablePlugins[1], which is C.
            List<ClientPlugin> availablePlugins = MeetingPluginRouter.Plugins.ToList();
            foreach (ClientPlugin cpl in MeetingPluginRouter.Plugins)
            {
                IMeetingPlugin p = (IMeetingPlugin)cpl.PluginObject;
                // Without the configurable import/export license, plug-ins of type CoconConfig or
                // Cocon are removed from both the list and the filter.
                if (!ViewModel.ExportStatistic.IsConfigureableImportExportLicensed)
                {
                    if (p.Type == PluginType.CoconConfig || p.Type == PluginType.Cocon)
                    {
                        availablePlugins.Remove(cpl);
                        continue;
                    }
                }

                if (filter.Length > 0)
                    filter += "|";
                // Each entry is the type description and the plug-in's FileExtension joined by a
                // bar surrounded by spaces; entries are separated by a plain bar.
                filter += p.Type.GetDescription() + " | " + p.FileExtension;
            }
            dialog.Filter = filter;

            // ShowDialog returns a nullable bool; cancelling or closing the dialog gives anything
            // but true and ends the export.
            if (dialog.ShowDialog() != true)
                return;

            //Get selected plugin
            IMeetingPlugin selectedplugin = (IMeetingPlugin)availablePlugins[dialog.FilterIndex - 1].PluginObject;

            // IsBusy is set before the task starts and reset in its finally block, whether or not
            // the save succeeds.
            IsBusy = true;
            Task.Factory.StartNew(() =>
            {
                System.Threading.Thread.Sleep(500);

                try
                {
                    // The plugin save runs on the UI thread through Invoke, which blocks until it
                    // completes, so exceptions thrown inside it reach the surrounding try.
                    Dispatcher.Invoke((Action)delegate ()
                    {
                        selectedplugin.SaveMeeting(ViewModel.MeetingData.OpenedMeeting, dialog.FileName);
                    });
                }
                catch (System.Exception)
                {
                    // BeginInvoke queues the error message without waiting, so finally resets
                    // IsBusy before the user closes the box.
                    Dispatcher.BeginInvoke((Action)delegate ()
                    {
                        CoCosMessageBox.Show(LocalTextHelper.GetLocText("ErrorSaveMeetingTo") + " " + dialog.FileName, "", MessageButtonOption.OK, MessageType.Warning, Title);
                    });

                }
                finally
                {
                    IsBusy = false;
                }
            });
        }

        private void btnSaveAs_Click(object sender, RoutedEventArgs e)
        {
            SaveMeetingAs();
        }

        /// <summary>
        /// Opens a meeting from a file through the meeting plug-ins (ImportMeeting).
        /// </summary>
        private void btnOpen_Click(object sender, RoutedEventArgs e)
        {
            ImportMeeting();
        }

        /// <summary>
        /// Asks for confirmation, then deletes the selected agenda item by Id, clears the selection
        /// and hands the remaining top-level items, sorted by their current Sequence, to
        /// ResetAgendaSequences. Nothing happens when no item is selected.
        /// </summary>
        private void RemoveAgendaItem_Click(object sender, RoutedEventArgs e)
        {
            AgendaItem selectedItem = AgendaControl.SelectedItem;
            if (selectedItem != null)
            {
                string caption, text;
                var captiontxt = new LocTextExtension("Localization:Clients:SureToDeleteAgendaItem").ResolveLocalizedValue(out text);
                var captdelete = new LocTextExtension("Localization:Clients:ConfirmDelete").ResolveLocalizedValue(out caption);
                if (CoCosMessageBox.Show(text, caption, MessageButtonOption.OKCancel, MessageType.Question, Title)
                    == MessageBoxResult.OK)
                {
                    ViewModel.MeetingData.RemoveAgendaItem(selectedItem.Id);
                    AgendaControl.ClearAgendaSelection();
                    //sequenz neu
                    ViewModel.MeetingData.ResetAgendaSequences(ViewModel.MeetingData.OpenedMeeting.Agenda.AgendaItems.OrderBy(x => x.Sequence).ToList());
                }
            }
        }

        /// <summary>
        /// After confirmation, clears the whole agenda and every document's agenda item links, so
        /// no document keeps a reference to a deleted item.
        /// </summary>
        private void RemoveAllAgendaItems_Click(object sender, RoutedEventArgs e)
        {
            string caption, text;
            var captiontxt = new LocTextExtension("Localization:Clients:SureToClearAgenda").ResolveLocalizedValue(out text);
            var captdelete = new LocTextExtension("Localization:Clients:ConfirmDelete").ResolveLocalizedValue(out caption);
            if (CoCosMessageBox.Show(text, caption, MessageButtonOption.OKCancel, MessageType.Question, Title) == MessageBoxResult.OK)
            {
                // The agenda is cleared only when the meeting, its agenda and its item collection
                // all exist.
                if (ViewModel.MeetingData.OpenedMeeting != null && ViewModel.MeetingData.OpenedMeeting.Agenda != null && ViewModel.MeetingData.OpenedMeeting.Agenda.AgendaItems != null)
                {
                    ViewModel.MeetingData.OpenedMeeting.Agenda.AgendaItems.Clear();
                }

                if (ViewModel.MeetingData.OpenedMeeting.Documents != null)
                {
                    foreach (var doc in ViewModel.MeetingData.OpenedMeeting.Documents)
                    {
                        doc.AgendaItems.Clear();
                    }
                }
            }
        }

    }
}
