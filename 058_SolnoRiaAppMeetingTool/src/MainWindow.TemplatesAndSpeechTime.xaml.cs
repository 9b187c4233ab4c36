/*
 * Validates the opened meeting and saves it as a template, and keeps the speech-time and timer
 * controls of the meeting editor in step with the meeting data. SaveAsTemplate runs a fixed chain
 * of checks: title, date order, duration, documents, members missing from the global lists, and
 * voting agenda items. Each failed check either stops the save with a warning or, after the user
 * agrees, corrects the data. It then takes enabled services and document settings into the meeting
 * and saves it, either over a template with the same title or as a new one, inline or on a worker
 * thread. The other handlers match ribbon tabs to the selected tab, set localized toggle headers
 * from IsChecked, and rebuild Start, End and SpeechTime whenever a start or end time changes.
 */
using Caliburn.Micro;
using SolnoRia.ClientControls;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Model;
using SolnoRia.ClientFramework.Print;
using SolnoRia.ClientFramework.Service;
using SolnoRia.ClientFramework.Services;
using SolnoRia.ClientFramework.Services.EventPublisher;
using Fluent;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using SolnoRia.ClientFramework.Event.AdvancedTimer;
using SolnoRia.ClientFramework.Event.Document;
using SolnoRia.ClientFramework.Event.Health;
using SolnoRia.ClientFramework.Event.Meeting;
using SolnoRia.ClientFramework.Event.PreMeeting;
using WPFLocalizeExtension.Extensions;

namespace SolnoRia.App.MeetingTool
{
    public partial class MainWindow : RibbonWindow, INotifyPropertyChanged, IHandle<SeatPriorityChanged>,
        IHandle<DocumentConverting>, IHandle<DocumentConverted>, IHandle<DocumentReplaced>, IHandle<AdvancedSpeechTimerTemplateUpdated>,
        IHandle<DelegatesRemovedFromGroup>, IHandle<CoconServiceConnectionChanged>, IHandle<MeetingStateChanged>
    {
        /// <summary>
        /// Every check runs on the UI thread before any data is written, so early returns leave the
        /// stored templates untouched. When async is true only the final save goes to Task.Run, and
        /// any error dialogs from it are sent back through Dispatcher.BeginInvoke.
        /// </summary>
        private void SaveAsTemplate(bool async)
        {
            // A title that is only whitespace counts as missing, because the template list below
            // is matched by exact title.
            if (string.IsNullOrWhiteSpace(ViewModel.MeetingData.OpenedMeeting.Title))
            {
                string strWarningTextKey = "Localization:Clients:EnterMeetingTitle";
                string caption;
                string message;
                new LocTextExtension(strWarningTextKey).ResolveLocalizedValue(out caption);
                new LocTextExtension("Localization:Clients:ValidationRemark").ResolveLocalizedValue(out message);
                CoCosMessageBox.Show(caption, message, MessageButtonOption.Ok, MessageType.Warn, Title);
                // Clears the busy flag so an earlier caller that set it does not leave the window
                // marked busy after this early exit.
                IsBusy = false;
                return;
            }
            // 验证开始和结束日期
            if (ViewModel.MeetingData.OpenedMeeting.Start > ViewModel.MeetingData.OpenedMeeting.End)
            {
                // Only a Start strictly later than End stops the save; equal values pass.
                string strText;
                string strCaption;
                new LocTextExtension("Localization:Clients:MeetingDateIncorrect").ResolveLocalizedValue(out strText);
                new LocTextExtension("Localization:Clients:ValidationRemark").ResolveLocalizedValue(out strCaption);
                CoCosMessageBox.Show(strText, strCaption, MessageButtonOption.Ok, MessageType.Warn, Title);
                IsBusy = false;
                return;
            }
            //Verify the meeting duration
            if (ViewModel.MeetingData.OpenedMeeting.MeetingSpeechTimeSettings?.SpeechTime
                > new TimeSpan(23, 59, 59))
            {
                // Reached only when SpeechTime is longer than 23:59:59. When
                // MeetingSpeechTimeSettings is null the lifted comparison is false and the check
                // passes. A range spanning days, such as the 2.01:30:00 that
                // UpdateMeetingSpeechTime can store, ends up here.
                string strWarningTextKey = "Localization:Clients:MeetingDurationRemark";
                string caption;
                new LocTextExtension(strWarningTextKey).ResolveLocalizedValue(out caption);
                string message;
                new LocTextExtension("Localization:Clients:ValidationRemark").ResolveLocalizedValue(out message);
                CoCosMessageBox.Show(caption, message, MessageButtonOption.Ok, MessageType.Warn, Title);
                IsBusy = false;
                return;
            }
            // Nothing here reads a result from ValidateDocuments, so the checks below run after it
            // whatever it finds.
            ValidateDocuments();

            // Verify missing Meetingusers
            List<int> missingMeetingUsers = new List<int>();
            // These lists hold the Ids of the meeting's own entries, not the global user or group
            // Ids they point to. That lets the removal helpers find the exact entries to drop.
            List<int> missingMeetingGroups = new List<int>();
            List<int> missingLecturers = new List<int>();
            if (ViewModel.MeetingData.OpenedMeeting.MeetingUsers != null)
            {
                foreach (var meetingUser in ViewModel.MeetingData.OpenedMeeting.MeetingUsers)
                {
                    // A meeting user counts as missing when no delegate in AllDelegates has its
                    // User.Id. The Contains check stops the same entry Id from being recorded
                    // twice.
                    if (ViewModel.Delegate.AllDelegates.Where(x => x.Id == meetingUser.User.Id).Count() <= 0)
                    {
                        if (!missingMeetingUsers.Contains(meetingUser.Id))
                        {
                            missingMeetingUsers.Add(meetingUser.Id);
                        }
                    }
                }
            }
            //verify Meetingroups
            if (ViewModel.MeetingData.OpenedMeeting.MeetingGroups != null)
            {
                foreach (var meetingGroup in ViewModel.MeetingData.OpenedMeeting.MeetingGroups)
                {
                    // Same rule for groups: the group is compared by Group.Id against AllGroups,
                    // and meetingGroup.Id is recorded.
                    if (ViewModel.Delegate.AllGroups.Where(x => x.Id == meetingGroup.Group.Id).Count() <= 0)
                    {
                        if (!missingMeetingGroups.Contains(meetingGroup.Id))
                        {
                            missingMeetingGroups.Add(meetingGroup.Id);
                        }
                    }
                    // Users nested in a group are checked even when the group itself still exists.
                    // They go into the same missingMeetingUsers list, so one removal pass covers
                    // direct and grouped members.
                    if (meetingGroup.MeetingUsers != null)
                    {
                        foreach (var meetingUser in meetingGroup.MeetingUsers)
                        {
                            if (ViewModel.Delegate.AllDelegates.Where(x => x.Id == meetingUser.User.Id)
                                    .Count() <= 0)
                            {
                                if (!missingMeetingUsers.Contains(meetingUser.Id))
                                {
                                    missingMeetingUsers.Add(meetingUser.Id);
                                }
                            }
                        }
                    }
                }
            }
            //verify Lecturers
            AreLecturersMissing(ViewModel.MeetingData.OpenedMeeting.Agenda.AgendaItems, ref missingLecturers);
            // Missing users, groups or lecturers each trigger the prompt.
            if (missingMeetingUsers.Count > 0 || missingMeetingGroups.Count > 0 || missingLecturers.Count > 0)
            {
                string strText;
                new LocTextExtension("Localization:Clients:MeetingSaveMissingDelegates").ResolveLocalizedValue(out strText);
                // Yes removes all three kinds of missing entries from the meeting and continues
                // validation with the pruned data. No returns and leaves the meeting unchanged.
                if (CoCosMessageBox.Show(strText, "", MessageButtonOption.YesNo, MessageType.Question, Title) ==
                    MessageBoxResult.Yes)
                {
                    RemoveMissingMeetingusers(missingMeetingUsers);
                    RemoveMissingMeetinggroups(missingMeetingGroups);
                    // Lecturer Ids were gathered through the ref list by AreLecturersMissing over
                    // the same AgendaItems tree that is pruned here.
                    RemoveMissingLecturers(ViewModel.MeetingData.OpenedMeeting.Agenda.AgendaItems, missingLecturers);
                }
                else return;
            }

            //Verify VotingAgendaItems
            if (ViewModel.MeetingData.OpenedMeeting.Agenda.AgendaItems != null)
            {
                List<AgendaItem> agendaItems = new List<AgendaItem>();
                // GetAllAgendaItems fills the local list, and both the per-item loop and the
                // abstain check below walk that list.
                ViewModel.MeetingData.GetAllAgendaItems(agendaItems);
                foreach (AgendaItem agendaItem in agendaItems)
                {
                    if (agendaItem is VotingAgendaItem votingAgendaItem)
                    {
                        // With login method 1 or 3, re-login before a vote is switched off. This
                        // change is made before the checks below, so it stays even if a later item
                        // stops the save.
                        if (ViewModel.MeetingData.OpenedMeeting.MeetingLoginMethod == 1 ||
                            ViewModel.MeetingData.OpenedMeeting.MeetingLoginMethod == 3)
                        {
                            votingAgendaItem.IsReLoginBeforeVote = false;
                        }

                        if (votingAgendaItem.VotingOptions != null)
                        {
                            // A single option without an OptionChoice blocks the save. The message
                            // is the warning text plus ".\n", the AgendaSequence caption, ": " and
                            // the item's SequenceString.
                            if (votingAgendaItem.VotingOptions.Any(option => !option.OptionChoice.HasValue))
                            {
                                string strWarningTextKey = "Localization:Clients:VotingOptionChoiceNull";
                                string strWarningText, strCaption;
                                new LocTextExtension(strWarningTextKey).ResolveLocalizedValue(out strWarningText);
                                new LocTextExtension("Localization:Clients:AgendaSequence").ResolveLocalizedValue(out strCaption);
                                strWarningText += ".\n" + strCaption + ": " + votingAgendaItem.SequenceString;
                                CoCosMessageBox.Show(strWarningText, "", MessageButtonOption.Ok, MessageType.Info,
                                    this.Title);
                                // Switches to the agenda tab and expands and selects the item so
                                // the user lands on it. The return means items after the first
                                // failing one are not checked.
                                this.tiAgenda.IsSelected = true;
                                votingAgendaItem.IsExpanded = true;
                                votingAgendaItem.IsSelected = true;
                                return;
                            }
                        }

                        Meeting meetingData = ViewModel.MeetingData.OpenedMeeting;
                        // Because && binds tighter than ||, the save is blocked in three cases:
                        // BadgeOption unset; BadgeOption 3 with authentication mode 0; or
                        // authentication mode 1 with BadgeOption 1 or 3. For example, BadgeOption
                        // 2 with mode 1 passes, while BadgeOption 3 with mode 1 is rejected.
                        if (!votingAgendaItem.BadgeOption.HasValue ||
                            votingAgendaItem.BadgeOption == 3 && meetingData.MeetingAuthenticationMod == 0 ||
                            meetingData.MeetingAuthenticationMod == 1 &&
                            (votingAgendaItem.BadgeOption == 1 || votingAgendaItem.BadgeOption == 3))
                        {
                            string strJoinErrorText, strTitleCaption;
                            new LocTextExtension("Localization:Clients:VotingJoinOptionError")
                                .ResolveLocalizedValue(out strJoinErrorText);
                            new LocTextExtension("Localization:Clients:Title").ResolveLocalizedValue(out strTitleCaption);
                            strJoinErrorText += " " + strTitleCaption + ": " + votingAgendaItem.Title;
                            CoCosMessageBox.Show(strJoinErrorText, "", MessageButtonOption.Ok, MessageType.Info,
                                this.Title);
                            this.tiAgenda.IsSelected = true;
                            votingAgendaItem.IsExpanded = true;
                            votingAgendaItem.IsSelected = true;
                            return;
                        }
                    }
                }

                // Runs only after every voting item has passed the checks above. It looks for
                // items with AllocateAbstainOption 3 and no SelectedVotingOption.
                if (agendaItems.Any(x =>
                    x is VotingAgendaItem item && item.AllocateAbstainOption == 3 && item.SelectedVotingOption == null))
                {
                    string strWarningTextKey = "Localization:Clients:InsertIndexError";
                    string strWarningText;
                    new LocTextExtension(strWarningTextKey).ResolveLocalizedValue(out strWarningText);
                    MessageBoxResult boxResult = CoCosMessageBox.Show(strWarningText, "", MessageButtonOption.YesNo,
                        MessageType.Info,
                        this.Title);
                    // No cancels the save; the items are left as they were.
                    if (boxResult == MessageBoxResult.No)
                    {
                        return;
                    }

                    if (boxResult == MessageBoxResult.Yes)
                    {
                        // Yes moves every matching item to AllocateAbstainOption 1 and the save
                        // continues.
                        List<VotingAgendaItem> votingAgendaItems = agendaItems.Where(x =>
                                x is VotingAgendaItem item && item.AllocateAbstainOption == 3 &&
                                item.SelectedVotingOption == null)
                            .Select(x => x as VotingAgendaItem).ToList();
                        for (int i = 0; i < votingAgendaItems.Count; i++)
                        {
                            votingAgendaItems[i].AllocateAbstainOption = 1;
                        }
                    }
                }
            }

            //Add enabled Services to Meeting
            IEnumerable<ConferenceService> enabledServices =
                this.ViewModel.CoConService.AllServices.Where(s => s.IsEnable);
            // Services are replaced by a new collection of the services enabled at this moment, so
            // services disabled since the last save do not stay on the template.
            this.ViewModel.MeetingData.OpenedMeeting.Services =
                new System.Collections.ObjectModel.ObservableCollection<ConferenceService>(enabledServices);

            //Add LanguageSettings to Documents
            foreach (Document document in this.ViewModel.MeetingData.OpenedMeeting.Documents)
            {
                // Each document is linked back to the meeting being saved. A Language with a
                // negative Id is cleared to null before the save.
                document.Meeting = this.ViewModel.MeetingData.OpenedMeeting;
                if (document.Language != null && document.Language.Id < 0)
                {
                    document.Language = null;
                }
            }

            //Handle create template in backgroup
            this.IsBusy = true;
            // The meeting is marked as new, and then the template list is reloaded so the title
            // comparison below sees what is stored now.
            ViewModel.MeetingData.MarkOpenedMeetingAsNew();
            ViewModel.MeetingData.GetTemplateMeetings();
            // The title match is an exact, case-sensitive string comparison.
            if (ViewModel.MeetingData.TemplateMeetings.Where(x => x.Title == ViewModel.MeetingData.OpenedMeeting.Title)
                    .Count() > 0)
            {
                string strText, strConfirm;
                new LocTextExtension("Localization:Clients:TemplateAlreadyExists").ResolveLocalizedValue(out strText);
                new LocTextExtension("Localization:Clients:ConfirmOverwrite").ResolveLocalizedValue(out strConfirm);
                if (CoCosMessageBox.Show(strText, strConfirm, MessageButtonOption.YesNo, MessageType.Question,
                        this.Title) == MessageBoxResult.Yes)
                {
                    // Overwrite path: the opened meeting takes the Id of the first stored template
                    // with the same title, so SaveOpenedMeeting writes over that record. The title
                    // lookup is repeated inside the action, so it uses the title as it is when the
                    // action runs.
                    Action action = () =>
                    {
                        try
                        {
                            Meeting localMeeting = ViewModel.MeetingData.TemplateMeetings
                                .Where(x => x.Title == ViewModel.MeetingData.OpenedMeeting.Title).FirstOrDefault();
                            ViewModel.MeetingData.OpenedMeeting.Id = localMeeting.Id;
                            ViewModel.MeetingData.OpenedMeeting.IsTemplateMeeting = true;
                            ProcessorResult result = ViewModel.MeetingData.SaveOpenedMeeting();
                            if (result.State != ProcessorState.Ok)
                            {
                                // Dialogs are sent through the Dispatcher because in async mode
                                // this code runs on a worker thread, not the UI thread.
                                this.Dispatcher.BeginInvoke((Action)delegate
                                {
                                    string strErrorText;
                                    new LocTextExtension("Localization:Clients:MeetingSaveError")
                                        .ResolveLocalizedValue(out strErrorText);
                                    string strCaption;
                                    new LocTextExtension("Localization:Clients:Error")
                                        .ResolveLocalizedValue(out strCaption);
                                    CoCosMessageBox.Show(strErrorText, strCaption, MessageButtonOption.Ok, MessageType.Warn,
                                        this.Title);
                                });
                            }
                        }
                        catch (Exception ex)
                        {
                            // The exception is logged, and the user sees the same save-error
                            // dialog as for a failed ProcessorResult.
                            _logger.Error(ex, ex.Message);
                            this.Dispatcher.BeginInvoke((Action)delegate
                            {
                                string strErrorText = LocalTextHelper.GetLocText("MeetingSaveError");
                                string strCaption = LocalTextHelper.GetLocText("Error");
                                CoCosMessageBox.Show(strErrorText, strCaption, MessageButtonOption.Ok, MessageType.Warn,
                                    this.Title);
                            });
                        }

                        // Placed after the try/catch so the busy flag is cleared on success, on
                        // failed results and on exceptions alike.
                        IsBusy = false;
                    };
                    // With async the action is started and not awaited, so SaveAsTemplate returns
                    // before the save finishes. Without it the save runs on the calling thread and
                    // has ended when the method returns.
                    if (async)
                    {
                        Task.Run(action);
                    }
                    else action();
                }
                else { IsBusy = false; return; }
            }
            else
            {
                Action action = () =>
                {
                    try
                    {
                        // New path: Id 0 makes the save create a new record. Autostart is cleared
                        // here; the overwrite path leaves that flag as it was.
                        ViewModel.MeetingData.OpenedMeeting.Id = 0;
                        ViewModel.MeetingData.OpenedMeeting.IsTemplateMeeting = true;
                        ViewModel.MeetingData.OpenedMeeting.IsAutostartTemplateMeeting = false;
                        ProcessorResult result = ViewModel.MeetingData.SaveOpenedMeeting();
                        if (result.State != ProcessorState.Ok)
                        {
                            this.Dispatcher.BeginInvoke((Action)delegate
                            {
                                string strText = LocalTextHelper.GetLocText("MeetingSaveError");
                                string strCaption = LocalTextHelper.GetLocText("Error");
                                CoCosMessageBox.Show(strText, strCaption, MessageButtonOption.Ok, MessageType.Warn,
                                    this.Title);
                            });
                        }
                    }
                    catch (Exception ex)
                    {
                        // In this branch an exception is only logged; no dialog is shown.
                        _logger.Error(ex, ex.Message);
                    }

                    IsBusy = false;
                };
                if (async)
                {
                    Task.Run(action);
                }
                else action();
            }

        }

        private void btnSaveAsTemplate_Click(object sender, RoutedEventArgs e)
        {
            // Because the save is handed to Task.Run, the expanded agenda items are collapsed
            // right away, possibly while the save is still running. This also happens when
            // validation stopped the save.
            SaveAsTemplate(true);
            AgendaControl.RemoveAllExpandItems();
        }

        private void miDeleteTemplate_Click(object sender, RoutedEventArgs e)
        {
            // The template comes from the DataContext of the clicked menu item. Any other
            // DataContext type makes this cast throw.
            Meeting meeting = (Meeting)((System.Windows.Controls.MenuItem)sender).DataContext;
            string strQuestion;
            new LocTextExtension("Localization:Clients:SureToDeleteTemplate").ResolveLocalizedValue(out strQuestion);
            string strCaption;
            new LocTextExtension("Localization:Clients:ConfirmDelete").ResolveLocalizedValue(out strCaption);
            if (CoCosMessageBox.Show(strQuestion, strCaption, MessageButtonOption.YesNo, MessageType.Question,
                    this.Title) == MessageBoxResult.Yes)
            {
                // After deleting by Id, the template list is reloaded so the menu no longer shows
                // the deleted template.
                ViewModel.MeetingData.DeleteMeeting(meeting.Id);
                ViewModel.MeetingData.GetTemplateMeetings();
            }
        }

        private void TabControl_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // SelectionChanged is a routed event, so selections in nested controls also arrive
            // here. Their added item matches none of the tabs and is ignored. Only the first added
            // item is looked at.
            if (e.AddedItems.Count > 0)
            {
                if (e.AddedItems[0] == this.tiAgenda)
                {
                    // Each tab first refreshes the field types of its viewers from the view model,
                    // then selects the ribbon tab that goes with it.
                    this.LecturersViewer.GetFieldsTypes(this.ViewModel);
                    this.rtiAgenda.IsSelected = true;
                }
                else if (e.AddedItems[0] == this.tiSpeechtime)
                {
                    this.rtiSpeechtime.IsSelected = true;
                }
                else if (e.AddedItems[0] == this.tiDelegatesList)
                {
                    this.MeetingDelegatesViewer.GetFieldsTypes(this.ViewModel);
                    this.AllDelegatesViewer.GetFieldsTypes(this.ViewModel);
                    this.home.IsSelected = true;
                }
                else if (e.AddedItems[0] == this.tiOfflineSynoptic)
                {
                    // The offline synoptic tab only refreshes its viewer; no ribbon tab is
                    // switched.
                    this.OfflineMeetingDelegateView.GetFieldsTypes(this.ViewModel);
                }
                else if (e.AddedItems[0] == this.tiSynoptic)
                {
                    this.MeetingDelegatesViewerSynoptic.GetFieldsTypes(this.ViewModel);
                    this.rtiSynoptic.IsSelected = true;
                    // The zoom is applied only after the synoptic tab has been selected.
                    SetSliderScaleFromConfigFile();
                }
            }
        }

        private void SetSliderScaleFromConfigFile()
        {
            try
            {
                if (this.SynopticEditor != null)
                {
                    double zoomScale = 0;
                    // Reads the ZoomScale setting from the meeting-manager configuration.
                    string readZoomScale = SettingsHelper.GetInstance(SettingsHelper.CONFIGMEETINGMANAGER).GetSetting("ZoomScale");
                    // If the value is "1.5", TryParse gives 1.5. If it is empty or not a number,
                    // zoomScale stays 0, and the else branch passes that 0 along. TryParse uses
                    // the current culture.
                    if (!string.IsNullOrEmpty(readZoomScale) && double.TryParse(readZoomScale, out zoomScale) == true)
                    {
                        this.SynopticEditor.ZoomToFitForMeetingManager(zoomScale);
                    }
                    else
                    {
                        this.SynopticEditor.ZoomToFitForMeetingManager(zoomScale);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from reading settings or zooming is only logged, so a tab switch
                // never fails because of it.
                _logger.Error(ex.Message);
            }
        }

        private void mniGlobalGroupCanExceed_Checked(object sender, RoutedEventArgs e)
        {
            // Letting groups exceed their time turns off automatic switch-off for group speech
            // time. The null checks make this do nothing when no meeting or group settings are
            // loaded.
            if (this.ViewModel.MeetingData.OpenedMeeting != null && this.ViewModel.MeetingData.OpenedMeeting.GroupSpeechTimeSettings != null)
            {
                this.ViewModel.MeetingData.OpenedMeeting.GroupSpeechTimeSettings.AutoSwitchOff = false;
            }
        }

        private void mniGlobalDelegateCanExceed_Checked(object sender, RoutedEventArgs e)
        {
            // Same for individual delegates: allowing overrun clears AutoSwitchOff on the
            // individual settings.
            if (this.ViewModel.MeetingData.OpenedMeeting != null && this.ViewModel.MeetingData.OpenedMeeting.IndividualSpeechTimeSettings != null)
            {
                this.ViewModel.MeetingData.OpenedMeeting.IndividualSpeechTimeSettings.AutoSwitchOff = false;
            }
        }

        private void btnDelegateSpeechtimeOverride_Checked(object sender, RoutedEventArgs e)
        {
            // The settings are applied first, and then the header is set to match the new checked
            // state.
            this.ChangeDelegateSpeechtimeSettings();
            this.btnDelegateSpeechtimeOverride_UpdateLanguage();
        }

        private void btnDelegateSpeechtimeOverride_Loaded(object sende, RoutedEventArgs e)
        {
            // Sets the starting header when the button loads, so it matches IsChecked before the
            // first click.
            this.btnDelegateSpeechtimeOverride_UpdateLanguage();
        }

        private void btnDelegateSpeechtimeOverride_UpdateLanguage()
        {
            // A null button or an indeterminate IsChecked leaves the header as it is.
            if (this.btnDelegateSpeechtimeOverride == null || this.btnDelegateSpeechtimeOverride.IsChecked == null)
            {
                return;
            }

            // Checked shows the UnspecifyDelegateTimer text; unchecked shows SpecifyDelegateTimer.
            if ((bool)this.btnDelegateSpeechtimeOverride.IsChecked)
            {
                string strKey = "Localization:Clients:UnspecifyDelegateTimer";
                new LocTextExtension(strKey).ResolveLocalizedValue(out string strValue);
                this.btnDelegateSpeechtimeOverride.Header = strValue;
            }
            else
            {
                string strKey = "Localization:Clients:SpecifyDelegateTimer";
                new LocTextExtension(strKey).ResolveLocalizedValue(out string strValue);
                this.btnDelegateSpeechtimeOverride.Header = strValue;
            }
        }

        private void btnOverallGroupSpeechtime_Checked(object sender, RoutedEventArgs e)
        {
            // Sets the header for both checked states, so the same text logic applies whichever
            // event calls it. A null IsChecked leaves the header alone.
            if (this.btnOverallGroupSpeechtime == null || this.btnOverallGroupSpeechtime.IsChecked == null)
            {
                return;
            }

            // Checked shows SpeechTimerOff; otherwise SpeechTimerOn.
            if ((bool)this.btnOverallGroupSpeechtime.IsChecked)
            {
                string strKey = "Localization:Clients:SpeechTimerOff";
                new LocTextExtension(strKey).ResolveLocalizedValue(out string strValue);
                this.btnOverallGroupSpeechtime.Header = strValue;
            }
            else
            {
                string strKey = "Localization:Clients:SpeechTimerOn";
                new LocTextExtension(strKey).ResolveLocalizedValue(out string strValue);
                this.btnOverallGroupSpeechtime.Header = strValue;
            }
        }

        private void btnOverallDelegateSpeechtime_Checked(object sender, RoutedEventArgs e)
        {
            // Same pattern as the group button, for the overall delegate speech timer.
            if (this.btnOverallDelegateSpeechtime == null || this.btnOverallDelegateSpeechtime.IsChecked == null)
            {
                return;
            }

            if ((bool)this.btnOverallDelegateSpeechtime.IsChecked)
            {
                string strKey = "Localization:Clients:SpeechTimerOff";
                new LocTextExtension(strKey).ResolveLocalizedValue(out string strValue);
                this.btnOverallDelegateSpeechtime.Header = strValue;
            }
            else
            {
                string strKey = "Localization:Clients:SpeechTimerOn";
                new LocTextExtension(strKey).ResolveLocalizedValue(out string strValue);
                this.btnOverallDelegateSpeechtime.Header = strValue;
            }
        }

        private void btnMeetingTimerEnabled_Checked(object sender, RoutedEventArgs e)
        {
            // Same pattern for the meeting timer: checked shows MeetingTimerOff, unchecked
            // MeetingTimerOn.
            if (this.btnMeetingTimerEnabled == null || this.btnMeetingTimerEnabled.IsChecked == null)
            {
                return;
            }

            if ((bool)this.btnMeetingTimerEnabled.IsChecked)
            {
                string strKey = "Localization:Clients:MeetingTimerOff";
                new LocTextExtension(strKey).ResolveLocalizedValue(out string strValue);
                this.btnMeetingTimerEnabled.Header = strValue;
            }
            else
            {
                string strKey = "Localization:Clients:MeetingTimerOn";
                new LocTextExtension(strKey).ResolveLocalizedValue(out string strValue);
                this.btnMeetingTimerEnabled.Header = strValue;
            }
        }

        private void MeetingStartTime_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A change to either the start or the end selector recomputes both timestamps and the
            // meeting SpeechTime.
            this.UpdateMeetingSpeechTime();
        }

        private void MeetingEndTime_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.UpdateMeetingSpeechTime();
        }

        private void UpdateMeetingSpeechTime()
        {
            // Does nothing until a meeting with speech-time settings is loaded and both Start and
            // End have values.
            if (this.ViewModel.MeetingData.OpenedMeeting != null && this.ViewModel.MeetingData.OpenedMeeting.MeetingSpeechTimeSettings != null)
            {
                if (this.ViewModel.MeetingData.OpenedMeeting.Start != null)
                {
                    if (this.ViewModel.MeetingData.OpenedMeeting.End != null)
                    {
                        // Combines the date of Start with the clock time of StartTime. For
                        // example, day 1 at 00:00 with a StartTime of 09:15:30 becomes day 1 at
                        // 09:15:30. Fractions of a second are dropped.
                        this.ViewModel.MeetingData.OpenedMeeting.Start = new DateTime(Convert.ToDateTime(this.ViewModel.MeetingData.OpenedMeeting.Start).Year, Convert.ToDateTime(this.ViewModel.MeetingData.OpenedMeeting.Start).Month, Convert.ToDateTime(this.ViewModel.MeetingData.OpenedMeeting.Start).Day, Convert.ToDateTime(this.ViewModel.MeetingData.OpenedMeeting.StartTime).Hour, Convert.ToDateTime(this.ViewModel.MeetingData.OpenedMeeting.StartTime).Minute, Convert.ToDateTime(this.ViewModel.MeetingData.OpenedMeeting.StartTime).Second);
                        // End is rebuilt the same way, from its own date and the time of EndTime.
                        this.ViewModel.MeetingData.OpenedMeeting.End = new DateTime(Convert.ToDateTime(this.ViewModel.MeetingData.OpenedMeeting.End).Year, Convert.ToDateTime(this.ViewModel.MeetingData.OpenedMeeting.End).Month, Convert.ToDateTime(this.ViewModel.MeetingData.OpenedMeeting.End).Day, Convert.ToDateTime(this.ViewModel.MeetingData.OpenedMeeting.EndTime).Hour, Convert.ToDateTime(this.ViewModel.MeetingData.OpenedMeeting.EndTime).Minute, Convert.ToDateTime(this.ViewModel.MeetingData.OpenedMeeting.EndTime).Second);

                        // If End is before Start, the difference is negative. SaveAsTemplate's
                        // date check later stops such a meeting from being saved.
                        TimeSpan timeSpan = this.ViewModel.MeetingData.OpenedMeeting.End.Value - this.ViewModel.MeetingData.OpenedMeeting.Start.Value;

                        // Days, Hours, Minutes and Seconds of the difference are kept. For example,
                        // a start of 09:00 on day 1 and an end of 10:30 on day 3 gives 2.01:30:00.
                        this.ViewModel.MeetingData.OpenedMeeting.MeetingSpeechTimeSettings.SpeechTime = new TimeSpan(timeSpan.Days, timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
                    }
                }
            }
        }
    }
}
