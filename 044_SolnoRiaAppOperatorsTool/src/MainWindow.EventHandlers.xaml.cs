/*
 * Reacts to messages from the Caliburn.Micro event aggregator and to button clicks on the operator
 * main window. It keeps the opened meeting's speech timers, group membership, room custom buttons,
 * meeting list, nameplate progress and seat sensitivity in step with the pushed events, and it
 * drives meeting prepare, start and pause. Most handlers queue their work on the UI dispatcher, so
 * they return before the update runs. State shared between methods includes the cached
 * _AdvancedSpeechTimerTemplates, the numberOfNameplatesGenerted counter (reset in PrepareMeeting
 * and incremented per generated nameplate) and the _isToStartMeeting flag set by StartMeeting.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using SolnoRia.ClientControls;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Event;
using SolnoRia.ClientFramework.Event.AdvancedTimer;
using SolnoRia.ClientFramework.Event.Document;
using SolnoRia.ClientFramework.Event.Health;
using SolnoRia.ClientFramework.Event.Meeting;
using SolnoRia.ClientFramework.Event.Room;
using SolnoRia.ClientFramework.Event.PreMeeting;
using SolnoRia.ClientFramework.EventPublisher;
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.Services.EventPublisher;
using Fluent;
using NLog;
using SolnoRia.ClientFramework.Service;
using Button = System.Windows.Controls.Button;
using ListViewer = SolnoRia.ClientControls.ListViewer;
using MeetingState = SolnoRia.ClientFramework.ViewModel.MeetingState;
using MessageBox = System.Windows.MessageBox;

namespace SolnoRia.App.OperatorsTool
{
    using MeetingStatus = SolnoRia.ClientFramework.Service.MeetingStatus;
    using CustomButton = SolnoRia.ClientFramework.Service.CustomButton;
    using ServerShared.Dto;
    public partial class MainWindow
        : IHandle<CentralUnitConnectionChanged>,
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
            IHandle < MeetingProgressChanged >,
            IHandle < MeetingStateChanged >,
            IHandle<SeatSensitivityOffsetChanged>
    {
        /// <inheritdoc />
        public void Handle(DocumentReplaced message)
        {
            // The message content is not read; the PDF viewer is simply bound again so it picks up
            // the replaced document.
            BindPdfViewer();
        }

        /// <summary>
        /// Replaces the cached collection with a new instance from a synchronous fetch, so any
        /// agenda item holding the old instance has to be reloaded against the new one, as the
        /// template-updated handler does.
        /// </summary>
        private void GetAdvancedSpeechTimerTemplates()
        {
            _AdvancedSpeechTimerTemplates = new ObservableCollection<AdvancedSpeechTimerTemplate>(ViewModel.AdvancedSpeechTimer.GetTemplatesSync());
        }

        /// <inheritdoc />
        public void Handle(AdvancedSpeechTimerTemplateUpdated message)
        {
            // BeginInvoke queues the refresh on the UI thread and returns at once; the
            // null-conditional drops the work entirely when there is no dispatcher.
            Dispatcher?.BeginInvoke(new Action(() =>
            {
                GetAdvancedSpeechTimerTemplates();
                // Templates are refreshed even with no meeting open; only the per-item reselection
                // needs an opened meeting.
                if (ViewModel.MeetingData.OpenedMeeting == null)
                    return;
                foreach (var agendaItem in ViewModel.MeetingData.OpenedMeeting.Agenda.GetAllAgendaItems())
                {
                    // Each agenda item resolves its selected template against the new collection,
                    // scoped by the logged-in room id.
                    agendaItem.LoadSelectedAdvancedSpeechTimerTemplate(_AdvancedSpeechTimerTemplates, ViewModel.RoomData.LoggedInRoomId);
                }
            }));
        }

        /// <inheritdoc />
        public void Handle(AgendaItemActivated message)
        {
            // Runs on the publishing thread without a dispatcher hop, and logs and returns on a
            // missing meeting or agenda before touching VoteTabHeaderVisibility.
            if (ViewModel.MeetingData.OpenedMeeting == null)
            {
                logger.Warn("ViewModel.MeetingData.OpenedMeeting is null.");
                return;
            }

            if (ViewModel.MeetingData.OpenedMeeting.Agenda == null)
            {
                logger.Warn("ViewModel.MeetingData.OpenedMeeting.Agenda is null");
                return;
            }

            // The tab header is shown only when both conditions hold; for example, an active
            // voting item with IsVotingMgmtShow false collapses it.
            if (ViewModel.MeetingData.OpenedMeeting.Agenda.ActiveVotingAgendaItem != null && ViewModel.IsVotingMgmtShow)
            {
                this.VoteTabHeaderVisibility = Visibility.Visible;
            }
            else
            {
                this.VoteTabHeaderVisibility = Visibility.Collapsed;
            }
        }

        /// <inheritdoc />
        public void Handle(AdvancedSpeechTimerChanged message)
        {
            // The order matters: the previous current timer item is cleared before the agenda item
            // from the message is applied.
            ViewModel.MeetingData.OpenedMeeting.ResetCurrentAdvancedTimerItem();
            ViewModel.MeetingData.OpenedMeeting.ApplyCurrentAdvancedTimerItem(message.AgendaItemId);

            // With the instant timer on, only the current item marker changes; delegate and group
            // timers are left as they are.
            if (ViewModel.MeetingData.OpenedMeeting.UseInstantAdvancedSpeechTimer == true)
                return;

            // Timers are cleared before either source is applied, so no values remain from the
            // other mode.
            ViewModel.MeetingData.OpenedMeeting.ResetAdvancedSpeechTimers();

            if (ViewModel.MeetingData.OpenedMeeting.IsAdvancedSpeechTimerUsed)
            {
                ApplyAdvancedSpeechTimers();
            }
            else
            {
                ApplyMeetingSpeechTimers();
            }
        }

        /// <summary>
        /// Ignores the instant flag and only re-applies timers by IsAdvancedSpeechTimerUsed; the
        /// meeting-timer branch also raises the change notification for that property so bindings
        /// re-read it.
        /// </summary>
        public void Handle(MeetingInstantSpeechTimerChanged message)
        {
            ViewModel.MeetingData.OpenedMeeting.ResetAdvancedSpeechTimers();

            if (ViewModel.MeetingData.OpenedMeeting.IsAdvancedSpeechTimerUsed)
            {
                ApplyAdvancedSpeechTimers();
            }
            else
            {
                ViewModel.MeetingData.OpenedMeeting.IsAdvancedSpeechTimerUsedRaisePropertyChanged();
                ApplyMeetingSpeechTimers();
            }
        }


        /// <summary>
        /// Fetches delegate and group timers synchronously for Agenda.CurrentAdvancedTimerItemId,
        /// so it relies on the current item set earlier, for example by
        /// ApplyCurrentAdvancedTimerItem, and then refreshes the selected seat's display.
        /// </summary>
        private void ApplyAdvancedSpeechTimers()
        {
            ViewModel.MeetingData.OpenedMeeting.ApplyDelegateAdvancedSpeechTimers(ViewModel.AdvancedSpeechTimer.GetDelegateAdvancedSpeechTimersSync(ViewModel.MeetingData.OpenedMeeting.Agenda.CurrentAdvancedTimerItemId));
            ViewModel.MeetingData.OpenedMeeting.ApplyGroupAdvancedSpeechTimers(ViewModel.AdvancedSpeechTimer.GetGroupAdvancedSpeechTimersSync(ViewModel.MeetingData.OpenedMeeting.Agenda.CurrentAdvancedTimerItemId));
            DelegateSeatListOnSelectionChanged();
        }

        /// <summary>
        /// Same flow as the advanced variant, but it takes meeting-wide timers from the microphone
        /// service instead of per-agenda-item timers.
        /// </summary>
        private void ApplyMeetingSpeechTimers()
        {
            ViewModel.MeetingData.OpenedMeeting.ApplyMeetingUserSpeechTimers(ViewModel.Microphone.GetDelegateTimers());
            ViewModel.MeetingData.OpenedMeeting.ApplyMeetingGroupSpeechTimers(ViewModel.Microphone.GetGroupTimers());
            DelegateSeatListOnSelectionChanged();
        }

        private void AdvancedGroupTimerList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The pattern match skips a null selection and any item that is not a MeetingGroup.
            if (AdvancedGroupTimerList.SelectedItem is MeetingGroup selectedMeetingGroup)
            {
                UpdateAdvancedGroupSpeechTimer(selectedMeetingGroup.AdvancedSpeechTimer);
            }
        }

        /// <inheritdoc />
        public void Handle(AdvancedDelegateSpeechTimersUpdated message)
        {
            Dispatcher?.BeginInvoke(new Action(() =>
            {
                // Timers whose MeetingUserId matches no user in the opened meeting yield null from
                // SingleOrDefault and are skipped by the null-conditional.
                foreach (var timer in message.Timers)
                {
                    var delegateUser = ViewModel.MeetingData.OpenedMeeting.MeetingUsers.SingleOrDefault(mu => mu.Id == timer.MeetingUserId);
                    delegateUser?.AdvancedSpeechTimer.Apply(timer);
                }

                // The first meeting user of the selected seat drives the detail panel; if the
                // message has no timer for that user, null is passed to
                // UpdateAdvancedDelegateSpeechTimer.
                var selectedMeetingUser = DelegateSeatList.SelectedItem?.MeetingUsers.FirstOrDefault();

                if (selectedMeetingUser != null)
                {
                    UpdateAdvancedDelegateSpeechTimer(message.Timers.SingleOrDefault(t => t.MeetingUserId == selectedMeetingUser.Id));
                }
            }));
        }

        /// <inheritdoc />
        public void Handle(AdvancedGroupSpeechTimersUpdated message)
        {
            Dispatcher?.BeginInvoke(new Action(() =>
            {
                // Same pattern for groups: match on MeetingGroupId, apply each timer, then refresh
                // the detail view for the group selected in AdvancedGroupTimerList.
                foreach (var timer in message.Timers)
                {
                    var group = ViewModel.MeetingData.OpenedMeeting.MeetingGroups.SingleOrDefault(mg => mg.Id == timer.MeetingGroupId);
                    group?.ApplyAdvancedSpeechTimer(timer);
                }

                if (AdvancedGroupTimerList.SelectedItem is MeetingGroup selectedMeetingGroup)
                {
                    UpdateAdvancedGroupSpeechTimer(message.Timers.SingleOrDefault(t => t.MeetingGroupId == selectedMeetingGroup.Id));
                }
            }));
        }

        /// <summary>
        /// Send to central unit when instant speech timer turn on
        /// </summary>
        private async void MeetingInstantAdvancedSpeechTimer_OnChecked(object sender, RoutedEventArgs e)
        {
            // Returns when there is no meeting or the flag is already true, so a request goes out
            // only when the local state differs from the one being requested.
            if (ViewModel.MeetingData?.OpenedMeeting == null || ViewModel.MeetingData.OpenedMeeting.UseInstantAdvancedSpeechTimer == true)
                return;
            
            await ViewModel.AdvancedSpeechTimer.ChangeMeetingInstantAdvancedSpeechTimer(ViewModel.MeetingData.OpenedMeeting.Id, true);
        }

        /// <summary>
        /// Send to central unit when instant speech timer turn off
        /// </summary>
        private async void MeetingInstantAdvancedSpeechTimer_OnUnchecked(object sender, RoutedEventArgs e)
        {
            // Mirror of the check handler: false is sent only when the flag is currently exactly
            // true, and a null flag counts as off.
            if (ViewModel.MeetingData?.OpenedMeeting == null || ViewModel.MeetingData.OpenedMeeting.UseInstantAdvancedSpeechTimer != true)
                return;

            await ViewModel.AdvancedSpeechTimer.ChangeMeetingInstantAdvancedSpeechTimer(ViewModel.MeetingData.OpenedMeeting.Id, false);
        }

        /// <inheritdoc />
        public void Handle(DelegatesRemovedFromGroup message)
        {
            Dispatcher?.BeginInvoke(new Action(() =>
            {
                // Runs inside the dispatcher callback, so any exception is logged here instead of
                // leaving the callback.
                try
                {
                    // If no group matches, nothing is removed, but OnDelegatesChanged below still
                    // fires.
                    var group = ViewModel.Delegate.AllGroups.Where(x => x.Id == message.GroupId).FirstOrDefault();

                    if (group != null)
                    {
                        foreach (var delegateId in message.DelegateIds)
                        {
                            // Delegate ids that are not in the group are skipped.
                            var groupDelegate = group.Users.FirstOrDefault(x => x.Id == delegateId);
                            if (groupDelegate != null)
                            {
                                group.Users.Remove(groupDelegate);

                                //Syncing in the room data delegates
                                var del = ViewModel.Delegate.AllDelegates.FirstOrDefault(x => x.Id == groupDelegate.Id);
                                if (del != null)
                                {
                                    // Removes the group from the delegate's own Groups list as
                                    // well, so both sides of the membership agree, and then tells
                                    // the meeting data about the removal by group id.
                                    del.Groups.Remove(del.Groups.FirstOrDefault(x => x.Id == group.Id));
                                    ViewModel.MeetingData.DelegateRemovedFromGroup(del, message.GroupId);
                                }
                            }
                        }
                    }

                    // Raised once after the whole batch rather than once per removed delegate.
                    ViewModel.Delegate.OnDelegatesChanged();
                }
                catch (Exception ex)
                {
                    logger.Error(ex, ex.Message);
                }
            }));
        }

        public void Handle(CoconServiceConnectionChanged message)
        {
            // The busy overlay is shown while disconnected and cleared on reconnect; this call
            // runs outside the dispatcher.
            ShowBusy(!message.IsConnected);

            if (!message.IsConnected)
            {
                Dispatcher?.BeginInvoke(new Action(() =>
                {
                    // The warning appears only on disconnect and is queued on the UI thread.
                    CoCosMessageBox.Show("CoconServiceStoppedMessage".GetLocText(), "Operator Application");
                }));
            }
        }

        private void FetchRoom()
        {
            // If the fetch returns null, the previous buttons and labels stay in place.
            var room = ViewModel.RoomData.FetchCoConRoom(ViewModel.RoomData.LoggedInRoomId);
            if (room != null)
            {
                RoomCustomButtons = room.CustomButtons;
                RoomCustomLabels = room.CustomLabels;
                // Raised by hand so bindings re-read CanShowOperatorCustomization after the
                // buttons and labels change.
                RaisePropertyChanged(nameof(CanShowOperatorCustomization));
            }
        }

        private async void CustomButton_Click(object sender, RoutedEventArgs e)
        {
            // The clicked button's DataContext is expected to be a CustomButton; any other sender
            // or context is ignored, and the event is raised with that button's Id.
            var button = sender as Button;
            if (button != null)
            {
                var customButton = button.DataContext as CustomButton;
                if (customButton != null)
                {
                    await ViewModel.RoomData.RaiseCustomButtonEvent(customButton.Id);
                }
            }
        }

        public void Handle(RoomUpdated message)
        {
            // The message content is not read; the whole room is fetched again.
            FetchRoom();
        }

        public void Handle(MeetingDeleted message)
        {
            // Only a deletion of the currently opened meeting is acted on.
            if (ViewModel.MeetingData.OpenedMeeting != null)
            {
                if (ViewModel.MeetingData.OpenedMeeting.Id == message.MeetingId)
                {
                    Dispatcher?.BeginInvoke(new Action(() =>
                    {
                        // After the user dismisses the warning, the synoptic link is detached, the
                        // opened meeting is cleared and the window goes back to the file view, in
                        // that order.
                        CoCosMessageBox.Show("Operator_MeetingChanged_WarningMessage".GetLocText(), string.Empty, MessageButtonOption.OK, MessageType.Warning);

                        ViewModel.RoomData.SeparateMeetingWithSynoptic();
                        ViewModel.MeetingData.OpenedMeeting = null;
                        BackToFileWindow();
                    }));
                }
            }
        }

        public void Handle(MeetingsUpdated message)
        {
            Dispatcher?.BeginInvoke(new Action(() =>
            {
                // Reloads meetings for the date range currently set in MeetingBackStage, then
                // reloads the template meetings.
                ViewModel.MeetingData.RefreshAllMeetings(MeetingBackStage.FromDate, MeetingBackStage.TillDate);
                ViewModel.MeetingData.GetTemplateMeetings();                
            }));
        }

        private async Task PrepareMeeting(int meetingId)
        {
            try
            {
                // Nameplate-enabled meetings whose State string equals "Ended" (case-insensitive)
                // take the nameplate path with the progress counter reset to 0; every other
                // meeting is set to Prepared through the service. Errors are logged and swallowed,
                // so callers such as StartMeeting carry on.
                if (ViewModel.MeetingData.OpenedMeeting.NameplateEnabled == true
                    && ViewModel.MeetingData.OpenedMeeting.State.Equals(MeetingStatus.Ended.ToString(),
                        StringComparison.InvariantCultureIgnoreCase))
                {
                    numberOfNameplatesGenerted = 0;

                    await PrepareNameplateMeeting(meetingId);
                }
                else
                {
                    await Service<ICoCoSService>.UseAsync(async (service) => await service.SetMeetingStateAsync(meetingId, MeetingStatus.Prepared));
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        private async Task PrepareNameplateMeeting(int meetingId)
        {
            var hostAddress = ViewModel.GetHostAddress();
            // Builds a PUT with an empty body against the host address, the meeting id and the
            // MeetingState.Preparing value.
            var request = WebRequest.Create($"http://{hostAddress}:{9000}/api/v2/meetings/{meetingId}/state/{MeetingState.Preparing}");
            request.Method = "PUT";
            request.ContentLength = 0;

            // Progress text is shown only when the meeting has users; for example, with 12 users
            // it starts as "0/12" followed by the localized text, and each
            // DelegateNameplateGenerated raises the first number.
            if (ViewModel.MeetingData.OpenedMeeting.MeetingUsers.Any())
            {
                await this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    ShowBusy(
                        true,
                        $"{numberOfNameplatesGenerted}/{ViewModel.MeetingData.OpenedMeeting.MeetingUsers.Count} {"Operator_Generating_Nameplate".GetLocText()}");
                }));
            }

            // HttpWebRequest raises WebException for error status codes, and PrepareMeeting
            // catches and logs it.
            await request.GetResponseAsync();
        }

        private async void btnPrepare_Click(object sender, RoutedEventArgs e)
        {
            logger.Info("=============>Prepare meeting clicked");

            // Only Ended or Paused meetings go on to be prepared; anything else, including no
            // opened meeting, returns here.
            if (ViewModel.MeetingData.OpenedMeeting == null
                || (ViewModel.MeetingData.OpenedMeeting.StateParsed != MeetingStatus.Ended
                && ViewModel.MeetingData.OpenedMeeting.StateParsed != MeetingStatus.Paused))
            {
                return;
            }

            if(ViewModel.MeetingData.OpenedMeeting != null && ViewModel.MeetingData.OpenedMeeting.StateParsed == MeetingStatus.Running)
            {
                if (ViewModel.Voting.TriggerStopVote("VotingOngoingPauseMeeting".GetLocText()))
                {
                    await PauseMeeting();
                }
            }
            else
            {
                await PrepareMeeting(ViewModel.MeetingData.OpenedMeeting.Id);
            }
        }

        private async void btnStartPause_Click(object sender, RoutedEventArgs e)
        {
            // A running meeting is paused only if TriggerStopVote, given the localized
            // ongoing-vote message, returns true; in every other state a start is attempted.
            if (ViewModel.MeetingData.OpenedMeeting != null && ViewModel.MeetingData.OpenedMeeting.StateParsed == MeetingStatus.Running)
            {
                if (ViewModel.Voting.TriggerStopVote("VotingOngoingPauseMeeting".GetLocText()))
                {
                    await PauseMeeting();
                }
            }
            else 
            {
                await StartMeeting();
            }
        }

        public async Task PauseMeeting()
        {
            try
            {
                // The busy overlay covers the whole pause and is cleared in finally even when the
                // pause fails.
                ShowBusy(true);

                // Unsync synoptic
                if (IsSyncWithSignage)
                {
                    ViewModel.Document.UnSyncDocumentWithSignage();
                }

                // Unsync ssd
                if (this.IsSyncWithDelegate)
                {
                    ViewModel.Document.SetDelegateUnitSynchronization(false);
                }

                await ViewModel.MeetingData.PauseMeeting();
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
            finally
            {
                ShowBusy(false);
            }
        }

        public async Task StartMeeting()
        {
            try
            {
                ShowBusy(true);

                // If the conference is not MeetingActivated, the flag records that a start was
                // asked for and the meeting is prepared first; otherwise it is started directly.
                if (ViewModel.MeetingData.ConferenceInRoomState != ConferenceStatus.MeetingActivated)
                {
                    _isToStartMeeting = true;
                    await PrepareMeeting(ViewModel.MeetingData.OpenedMeeting.Id);
                }
                else
                {
                    await ViewModel.MeetingData.StartMeeting();
                }

            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
            finally
            {
                ShowBusy(false);
            }
        }

        public void Handle(DelegateNameplateGenerated message)
        {
            // Events for other meetings, or arriving with no meeting open, are ignored.
            if (ViewModel.MeetingData.OpenedMeeting == null || ViewModel.MeetingData.OpenedMeeting.Id != message.MeetingId)
            {
                return;
            }

            // Runs on the publishing thread; after the third event with 12 users the text reads
            // "3/12" followed by the localized text.
            this.numberOfNameplatesGenerted++;

            ShowBusy(
                        true,
                        $"{numberOfNameplatesGenerted}/{ViewModel.MeetingData.OpenedMeeting.MeetingUsers.Count} {"Operator_Generating_Nameplate".GetLocText()}");
        }

        /// <inheritdoc />
        public void Handle(MeetingProgressChanged message)
        {
            if (ViewModel.MeetingData.OpenedMeeting == null || ViewModel.MeetingData.OpenedMeeting.Id != message.MeetingId)
            {
                return;
            }

            // Only the SendingNameplateToCenterUnit step changes the busy text; other progress
            // values are ignored.
            if (message.Progress == MeetingProgress.SendingNameplateToCenterUnit)
            {
                ShowBusy(true, 
                    $"{"Operator_Sending_Nameplate".GetLocText()}");
            }
        }

        public void Handle(MeetingStateChanged message)
        {
            logger.Info("Meeting state changed: " + message.State);

            // Both updates run in order on the UI thread: the active flag first, then the
            // conference state.
            this.Dispatcher?.BeginInvoke(new Action(() => 
            {
                //update meeting active flag
                ViewModel.MeetingData.UpdateIsOpenedMeetingActive(message.MeetingId, message.State);

                ViewModel.MeetingData.ConferenceStateChanged(message.MeetingId, message.State);
            }));                                   
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "AsyncConverter.AsyncMethodNamingHighlighting")]
        public void Handle(SeatSensitivityOffsetChanged message)
        {
            this.Dispatcher?.BeginInvoke(new Action(() =>
            {
                // MeetingId arrives as a string and is parsed to compare it with the opened
                // meeting's integer Id.
                if (ViewModel.MeetingData.OpenedMeeting == null || ViewModel.MeetingData.OpenedMeeting.Id != int.Parse(message.MeetingId))
                {
                    return;
                }

                // An unknown seat number returns null and changes nothing; otherwise every
                // synoptic node of the seat gets the same offset.
                var seat = ViewModel.RoomData.GetSeatByNumber(message.SeatNumber);
                if (seat != null)
                {
                    foreach (var synopticNode in seat.RoomSynopticNodes)
                    {
                        synopticNode.SensitivityOffset = message.SensitivityOffset;
                    }
                }
            }));
        }
    }
}
