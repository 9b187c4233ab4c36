/*
 * Runs the opened meeting's lifecycle against ICoCoSService. Start, pause and stop requests set
 * the meeting state on the service, show a localized message box for results that are not Ok, and
 * on success raise the started or finished notifications. Conference state updates go through
 * SetActiveMeeting, which copies server values into OpenedMeeting, releases seats when the meeting
 * is paused or ended, then loads or clears ActiveMeetingInRoom and stops all timers. Helpers link
 * meeting users to seat nodes, reset per-seat speech time settings and fetch delegate pictures;
 * several seat and user changes run inside UIDispatcher.Invoke, and most service failures are
 * logged rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Diagnostics;
using System.Windows;
using SolnoRia.ClientFramework.Service;
using System.Collections.ObjectModel;
using AutoMapper;
using Caliburn.Micro;
using SolnoRia.ClientFramework.Services.EventPublisher;
using Microsoft.Win32;
using WPFLocalizeExtension.Extensions;
using SolnoRia.ClientFramework.Extensions;
namespace SolnoRia.ClientFramework.ViewModel
{
    using ProcessorState = SolnoRia.ProcessorState;
    using SolnoRia.ClientFramework.Service;
    public partial class MeetingDataVm : ViewModelBase, IHandle<SeatPriorityTemporaryChanged>, IHandle<SeatMicrophoneStateChanged>, IHandle<SeatPriorityChanged>
    {
        /// <summary>
        /// Leaves every seat in the synoptic with at least one speech time entry. Occupied seats
        /// are reset to a copy of the meeting's individual settings; empty seats keep only entries
        /// for the opened meeting and fall back to that copy when none remain.
        /// </summary>
        private void FilterSeatSpeechTimes(RoomSynoptic defaultSynoptic)
        {
            // Creates default individual settings when the meeting has none, so the copies made
            // below never start from null.
            OpenedMeeting.IndividualSpeechTimeSettings = OpenedMeeting.IndividualSpeechTimeSettings ?? new IndividualSpeechTimeSettings();
            foreach (var node in defaultSynoptic.RoomNodes.Select(o => o.RoomNode).OfType<Seat>())
            {
                // An occupied seat loses all its stored entries, and continue skips the timer sync
                // at the end of the loop, so its SpeechTimer keeps whatever values it already had.
                if (node.MeetingUsers != null && node.MeetingUsers.Count > 0)
                {
                    // set seat time settings to meeting speech time settings
                    node.SeatSpeechTimeSettings = new ObservableCollection<SeatSpeechTimeSettings>() { OpenedMeeting.IndividualSpeechTimeSettings.CopyThisInstanceToSeatSpeechTimeSettings() };
                    continue;
                }
                // Filtering builds a new collection instead of changing the old one. For example,
                // entries for meetings 3 and 7 with OpenedMeeting.Id 7 leave only the meeting 7
                // entry, and a null collection becomes empty.
                node.SeatSpeechTimeSettings = node.SeatSpeechTimeSettings != null ? new ObservableCollection<SeatSpeechTimeSettings>(node.SeatSpeechTimeSettings.Where(x => x.MeetingId == OpenedMeeting.Id)) : new ObservableCollection<SeatSpeechTimeSettings>();
                if (node.SeatSpeechTimeSettings.Count == 0)
                {
                    node.SeatSpeechTimeSettings.Add(OpenedMeeting.IndividualSpeechTimeSettings.CopyThisInstanceToSeatSpeechTimeSettings());
                }
                // The steps above leave at least one entry, so the first entry seeds both the
                // allowed speech time and the time already used on the seat's timer.
                if ( node.SeatSpeechTimeSettings != null && node.SeatSpeechTimeSettings.Count > 0)
                {
                    node.SpeechTimer.SpeechTime = node.SeatSpeechTimeSettings[0].SpeechTime;
                    node.SpeechTimer.SpeechTimeUsed = node.SeatSpeechTimeSettings[0].SpeechTimeUsed;
                }
            }
        }
        // 연사의 이미지 파일 요청
        private void GetLecturerPictures(List<AgendaItem> items)
        {
            if (items is null) return;

            // ToList snapshots each level, so the loop runs over a copy of the item list while the
            // recursion descends.
            foreach (var item in items.ToList())
            {
                // Only lecturer items carry users whose pictures are loaded; other item types are
                // still searched for lecturer children.
                if (item is LecturerAgendaItem speakerAgendaItem)
                {
                    if (speakerAgendaItem.Users != null)
                        foreach (var user in speakerAgendaItem.Users)
                        {
                            // Invoke is synchronous, so each user's picture is fetched and
                            // assigned on the UI thread before the next user is handled.
                            UIDispatcher.Invoke(new Action(() =>
                            {
                                SetDelegatePicture(user);
                            }));
                        }
                }
                // Children are visited depth first, after the item's own users.
                GetLecturerPictures(item.Children.ToList());
            }
        }

        /// <summary>
        /// Sets the opened meeting back to New on the service. Nothing happens when no meeting is
        /// opened or its Id is not positive, and service errors are only logged.
        /// </summary>
        public void MarkOpenedMeetingAsNew()
        {
            if (OpenedMeeting != null && OpenedMeeting.Id > 0)
            {
                try
                {
                    Service<ICoCoSService>.Use((service) =>
                    {
                        service.SetMeetingState(OpenedMeeting.Id, MeetingStatus.New);
                    });
                }
                catch (Exception ex)
                {
                    logger.Error(ex, ex.Message);
                }
            }
        }
        /// <summary>
        /// Fetches the delegate's picture bytes and decodes them into a BitmapSource on
        /// user.Picture. A failed fetch is logged and treated like an empty picture, and
        /// PicturePath is cleared in every path that reaches it.
        /// </summary>
        private void SetDelegatePicture(User user)
        {
            try
            {
                BinaryData picture = null;

                // Try/catch to avoid app crashing if the image is null
                try
                {
                    picture = Service<ICoCoSService>.Use(service =>
                    {
                        var binaryData = service.GetDelegatePicture(user.Id);
                        return binaryData;
                    });
                }
                catch (Exception e)
                {
                    logger.Error(e, "Unable to get picture of delegate");
                }
                // PictureData is assigned even when null, so a failed fetch also clears any
                // earlier picture data.
                user.PictureData = picture;
                user.PicturePath = null;
                // Missing or zero-length data takes the else branch and clears Picture. A decoding
                // error from Image.FromStream goes to the outer catch and leaves Picture as it
                // was.
                if (picture != null && picture.Data != null && picture.Data.Length != 0)
                {

                    // The bitmap is turned into a BitmapSource before the stream is closed.
                    MemoryStream memoryStream = new MemoryStream(user.PictureData.Data);
                    memoryStream.Position = 0;

                    System.Drawing.Image temp = System.Drawing.Image.FromStream(memoryStream);
                    user.Picture = Base64StringToImageConverter.ToBitmapSource((Bitmap)temp);
                    memoryStream.Close();
                    memoryStream.Dispose();
                }
                else
                {
                    user.Picture = null;
                }
            }
            catch (Exception e2)
            {
                logger.Error(e2, e2.Message);
            }
        }

        /// <summary>
        /// Returns the service's result. If the call throws, the preset ExecutionError result is
        /// returned and the exception is discarded, so callers learn of the failure only through
        /// State.
        /// </summary>
        public ProcessorResult CreateMeeting(Meeting meeting)
        {
            ProcessorResult processorResult = new ProcessorResult { State = ProcessorState.ExecutionError };
            try
            {
                processorResult = Service<ICoCoSService>.Use(service => service.CreateMeeting(meeting));
            }
            catch (Exception)
            {

            }
            return processorResult;
        }
        /// <summary>
        /// Returns true when the start should be aborted. That happens only when IsTCasted is set
        /// and true and the user answers No to the warning; null or false returns false without a
        /// prompt.
        /// </summary>
        private bool CheckTCasted()
        {
            bool returnFromStartMeeting = false;
            if (OpenedMeeting.IsTCasted != null)
            {
                if (OpenedMeeting.IsTCasted.Value)
                {
                    // Invoke blocks until the prompt has been answered, so the captured flag is
                    // already set when it is returned.
                    UIDispatcher.Invoke(new Action(() =>
                    {
                        if (OnMessageBox(LocalTextHelper.GetLocText("CurrentTcastNotReadyWantStart"), "", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.No)
                            returnFromStartMeeting = true;
                    }));
                }
            }
            return returnFromStartMeeting;
        }
        /// <summary>
        /// Removes meeting users with Id -1 from the current room's seats and from the opened
        /// meeting, and resets each affected seat's badge status to NotInsert.
        /// </summary>
        private void ClearFakeMeetingUser()
        {
            try
            {
                var seats = this.ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic;

                if (seats != null)
                {
                    // ToList materializes the matching seats first, because the loop below removes
                    // users from those same seats' collections.
                    var seatList = seats.Where(y => y.MeetingUsers.Any(x => x.Id == -1)).ToList();

                    for (int i = 0, loop = seatList.Count; i < loop; i++)
                    {
                        var seat = seatList[i];

                        // Only the first user with Id -1 on each seat is removed.
                        var delUser = seat.MeetingUsers.FirstOrDefault(y => y.Id == -1);
                        if (delUser != null)
                        {
                            // The seat, user and group collections are changed on the UI thread.
                            UIDispatcher.Invoke(new Action(() =>
                            {
                                seat.MeetingUsers.Remove(delUser);
                                seat.BadgeInsertStatus = BadgeStatus.NotInsert;
                                delUser.Seat = null;
                                delUser.SeatId = null;

                                if (OpenedMeeting != null)
                                {
                                    // Group cleanup runs only when the user belonged to the opened
                                    // meeting's user list.
                                    if (OpenedMeeting.MeetingUsers.Contains(delUser))
                                    {
                                        OpenedMeeting.MeetingUsers.Remove(delUser);

                                        if (delUser.MeetingGroups.Count > 0)
                                        {
                                            for (int j = 0; j < delUser.MeetingGroups.Count; j++)
                                            {
                                                var gp = delUser.MeetingGroups[j];

                                                // A group whose only member is this user is removed
                                                // from the meeting by Id. A larger group just loses
                                                // the user, for example {delUser, A} becomes {A}. An
                                                // empty group is left untouched.
                                                if (gp.MeetingUsers.Count == 1)
                                                {
                                                    OpenedMeeting.MeetingGroups.Remove(OpenedMeeting.MeetingGroups.FirstOrDefault(group => group.Id == gp.Id));
                                                }
                                                else if (gp.MeetingUsers.Count > 1)
                                                {
                                                    gp.MeetingUsers.Remove(delUser);
                                                }
                                            }
                                        }
                                    }
                                }
                            }));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "clear fake MeetingUsers failed!");
            }
        }
        /// <summary>
        /// Asks the service to send the active meeting information again through
        /// SendActiveMeetingInfoToCu. Failures are only logged.
        /// </summary>
        public void ReSendMeetingInfomation()
        {
            try
            {
                Service<ICoCoSService>.Use(service => service.SendActiveMeetingInfoToCu());

            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }
        /// <summary>
        /// A negative answer to the T-Cast prompt aborts before anything changes. Otherwise users
        /// with Id -1 are cleared, inserted badges are read, and the state is set to Running; local
        /// follow-up runs only for an Ok result.
        /// </summary>
        public async Task StartMeeting()
        {
            if (CheckTCasted() == true)
                return;

            ClearFakeMeetingUser();

            ProcessorResult pr;
            try
            {
                logger.Info("Request meeting start");
                // The state is captured before the request, so the follow-up can tell a resume
                // from Paused apart from a first start from New.
                string oldState = OpenedMeeting.State;
                this.ViewModel.Badge.GetInsertedBadges();
                pr = await Service<ICoCoSService>.UseAsync(async service => await service.SetMeetingStateAsync(OpenedMeeting.Id, MeetingStatus.Running));
                if (pr.State == ProcessorState.Ok)
                {
                    logger.Info("meeting started OK");

                    if (OpenedMeeting.End != null)
                    {
                        // An end earlier than the start is replaced by the current time. For
                        // example, Start 10:00 with End 09:00 sets End to now.
                        if (DateTime.Compare((DateTime)OpenedMeeting.End, (DateTime)OpenedMeeting.Start) < 0)
                        {
                            OpenedMeeting.End = DateTime.Now;
                        }
                    }

                    // Resuming from Paused does not raise the started notification a second time.
                    if (oldState != "Paused")
                    {
                        OnMeetingStarted();
                    }

                    // Only a first start loads the microphone default volume and applies it as the
                    // meeting's current volume.
                    if (oldState.Equals("New"))
                    {
                        this.ViewModel.Microphone.GetDefaultVolume();
                        this.ViewModel.MeetingData.SetCurrentVolume(this.ViewModel.Microphone.DefaultVolume);
                    }

                    // The five timer enable flags are refreshed in one service scope, one awaited
                    // call after another.
                    await Service<ICoCoSService>.UseAsync(async service =>
                    {
                        IsAllTimersEnabled = await service.GetAllTimersStateAsync();
                        IsMeetingTimersEnabled = await service.GetMeetingTimersStateAsync();
                        IsAgendaItemTimersEnabled = await service.GetAgendaItemTimersStateAsync();
                        IsGroupTimersEnabled = await service.GetGroupTimersStateAsync();
                        IsIndividualTimersEnabled = await service.GetndividualTimersStateAsync();
                    });
                }
                else if (pr.State == ProcessorState.TcastFail)
                {
                    logger.Info("Could not start meeting: " + pr.State.ToString());
                    // The awaited dispatcher operation completes after the message delegate has
                    // run on the UI thread, so the method does not return earlier.
                    await UIDispatcher.BeginInvoke(new Action(() => OnMessageBox(LocalTextHelper.GetLocText("TcastNotStarted") + pr.Message, "", MessageBoxButton.OK, MessageBoxImage.Warning)));
                 }
                else
                {
                    logger.Info("Could not start meeting: " + pr.State.ToString());
                    await UIDispatcher.BeginInvoke(new Action(() => OnMessageBox(LocalTextHelper.GetLocText("MeetingStateCannotChange") + pr.Message, "", MessageBoxButton.OK, MessageBoxImage.Error)));
                }
            }
            catch (Exception ex)
            {
                // Failures from the badge read, the service calls or the follow-up steps all end
                // here and are only logged.
                logger.Error(ex, "StartMeeting failed!");
            }
        }

        /// <summary>
        /// Requests Paused and shows the MeetingStateCannotChange message with the server's text
        /// for any result that is not Ok. Exceptions are logged only at Trace level.
        /// </summary>
        public async Task PauseMeeting()
        {
            ProcessorResult pr;
            try
            {
                logger.Trace($"=== PauseMeeting Meeting Id = {OpenedMeeting.Id} ===");
                pr = await Service<ICoCoSService>.UseAsync(async service => await service.SetMeetingStateAsync(OpenedMeeting.Id, MeetingStatus.Paused));
                if (pr.State != ProcessorState.Ok)
                {
                    logger.Warn("Could not pause meeting: " + pr.State.ToString());
                    await UIDispatcher.BeginInvoke(new Action(() => OnMessageBox(LocalTextHelper.GetLocText("MeetingStateCannotChange") + pr.Message, "", MessageBoxButton.OK, MessageBoxImage.Error)));
                }
            }
            catch (Exception ex)
            {
                logger.Trace(ex, $"=== PauseMeeting Error, Meeting Id = {OpenedMeeting.Id} ===");
            }
        }

        /// <summary>
        /// Ends the meeting inside one service scope without asking the user. Any voting that is
        /// not idle is cleared first, then the state is set to Ended and the finished notification
        /// is raised only for an Ok result.
        /// </summary>
        public void StopMeetingWithoutAsking()
        {
            try
            {
                Service<ICoCoSService>.Use((service) =>
                {
                    if (ViewModel.Voting.VotingStatus != VotingStatus.VotingIdle)
                    {
                        // A stopped or present-checking vote only needs its result cleared through
                        // the voting view model. Any other active vote is first stopped on the
                        // service with false and its result cleared there.
                        if (ViewModel.Voting.VotingStatus == VotingStatus.VotingStopped || ViewModel.Voting.VotingStatus == VotingStatus.VotingPresentChecking)
                        {
                            ViewModel.Voting.ClearVotingResult();
                        }
                        else
                        {
                            service.StopVoting(false);
                            service.ClearVotingResult();
                        }
                    }

                    ProcessorResult pr = service.SetMeetingState(OpenedMeeting.Id, MeetingStatus.Ended);

                    if (pr.State != ProcessorState.Ok)
                    {
                        logger.Info("Could not stop meeting: " + pr.State.ToString() + pr.Message);
                        string text;
                        // The message text is resolved through LocTextExtension by its full
                        // resource key, unlike the other paths, which use LocalTextHelper.
                        new LocTextExtension("Localization:Clients:MeetingStateCannotChange").ResolveLocalizedValue(out text);
                        // The message box is shown directly inside the service scope, not through
                        // the dispatcher.
                        OnMessageBox(text
                           + pr.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    else
                    {
                        // Unlike StopMeeting, this path does not set OpenedMeeting.End.
                        OnMeetingFinished();
                    }
                });
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }
        public void StopMeeting()
        {
            try
            {
                logger.Debug("request stop meeting.");

                // check voting ongoing
                if (!this.ViewModel.Voting.SwitchVotingState(LocalTextHelper.GetLocText("VotingOngoingStopMeeting")))
                {
                    return;
                }

                ProcessorResult pr = Service<ICoCoSService>.Use(service => service.SetMeetingState(OpenedMeeting.Id, MeetingStatus.Ended));
                // Only Ok records the end time and raises the finished notification. TcastFail
                // shows a warning with the server message, and any other result shows a generic
                // error without it.
                if (pr != null && pr.State == ProcessorState.Ok)
                {
                    if (OpenedMeeting != null)
                    {
                        OpenedMeeting.End = DateTime.Now;
                    }

                    OnMeetingFinished();
                }
                else if (pr != null && pr.State == ProcessorState.TcastFail)
                {
                    logger.Info("Could not stop T-Cast of the meeting: " + pr.State.ToString());
                    // BeginInvoke is not awaited here, so StopMeeting can return before the
                    // message box appears.
                    UIDispatcher.BeginInvoke(new Action(() =>
                    {
                        string text = LocalTextHelper.GetLocText("TcastStopFail");
                        OnMessageBox(text + pr.Message, "", MessageBoxButton.OK, MessageBoxImage.Warning);
                    }));
                }
                else
                {
                    logger.Info("Could not stop meeting..." + pr.State.ToString() + pr.Message.ToString());
                    UIDispatcher.BeginInvoke(new Action(() =>
                    {
                        string text = LocalTextHelper.GetLocText("MeetingStateCannotChange");
                        OnMessageBox(text, "", MessageBoxButton.OK, MessageBoxImage.Error);
                    }));
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "StopMeeting failed!");
            }
        }

        /// <summary>
        /// Rebuilds each seat's MeetingUsers on the UI thread from the meeting users whose SeatId
        /// equals the seat's Id, and points each of those users back at its seat.
        /// </summary>
        private void CoupleMeetingWithSynoptic(Meeting meeting, RoomSynoptic roomSynoptic)
        {
            try
            {
                UIDispatcher.Invoke(new Action(() =>
                {
                    foreach (var node in roomSynoptic.RoomNodes.Select(o => o.RoomNode).OfType<Seat>())
                    {
                        // Clearing first keeps users from an earlier meeting off the seats; a seat
                        // with no matching users stays empty.
                        node.MeetingUsers.Clear();

                        foreach (var mu in meeting.MeetingUsers.Where(x => x.SeatId == node.Id))
                        {
                            node.MeetingUsers.Add(mu);
                            mu.Seat = node;
                            // Only the first group of a user that has groups gets SetColorBrush
                            // called.
                            if (mu.User.Groups is object && mu.User.Groups.Any())
                            {
                                mu.User.Groups.FirstOrDefault().SetColorBrush();
                            }
                        }
                    }
                }));
            }
            catch (Exception ex)
            {
                logger.Error(ex, "CoupleMeetingWithSynoptic failed!");
            }
        }

        /// <summary>
        /// Reads the conference state and the room's meeting in one service call and passes both to
        /// SetActiveMeeting, with Id 0 when no meeting came back. Returns that meeting, or null
        /// after any error.
        /// </summary>
        public Meeting UpdateActiveMeetingInRoom()
        {
            try
            {
                Meeting meeting = null;
                var status = Service<ICoCoSService>.Use(service =>
                {
                    var getConferenceStateResponse = service.GetConferenceState(new GetConferenceStateRequest());
                    // The meeting is captured through the closure because Use returns only the
                    // status value.
                    meeting = getConferenceStateResponse.meeting;
                    return getConferenceStateResponse.GetConferenceStateResult;
                });

                if (meeting is object)
                {
                    SetActiveMeeting(meeting.Id, meeting, status);
                }
                else
                {
                    SetActiveMeeting(0, meeting, status);
                }
                return meeting;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Fetches the meeting by Id, applies the new state, then updates seat data. Unlike
        /// UpdateActiveMeetingInRoom, service errors reach the caller.
        /// </summary>
        public void ConferenceStateChanged(int meetingId, ConferenceStatus state)
        {
            var meeting = Service<ICoCoSService>.Use(service => service.GetMeeting(meetingId, MeetingOptions.NoOptions));
            SetActiveMeeting(meetingId, meeting, state);
            UpdateMeetingSeatData(meeting);
        }

        /// <summary>
        /// Applies a conference state to the view model. It syncs OpenedMeeting when the server
        /// meeting is the same one, switches on the state to clear or load ActiveMeetingInRoom,
        /// then stores the state and stops all timers.
        /// </summary>
        public void SetActiveMeeting(int meetingId, Meeting meeting, ConferenceStatus state)
        {
            if (meeting is object)
            {
                // A non-null meeting replaces the Id passed in, so that Id only matters when
                // meeting is null.
                meetingId = meeting.Id;
                // Update meeting start time.
                if (OpenedMeeting is object && OpenedMeeting.Id == meetingId)
                {
                    // Start time and parsed state are copied only when the opened meeting is the
                    // same meeting.
                    OpenedMeeting.Start = meeting.Start;
                    OpenedMeeting.StateParsed = meeting.StateParsed;
                    if (OpenedMeeting.IsEnded)
                    {

                        // When the meeting ends, agenda items without a stored template name take
                        // the selected template's name, or null if no template is selected.
                        foreach (var node in OpenedMeeting.Agenda.GetAllAgendaItems().Where(o => string.IsNullOrEmpty(o.AdvancedSpeechTimerTemplateName)))
                        {
                            node.AdvancedSpeechTimerTemplateName = node.SelectedAdvancedSpeechTimerTemplate?.Name;
                        }        
                    }
                    if (OpenedMeeting.IsPaused || OpenedMeeting.IsEnded)
                    {
                        // Modify seat value
                        foreach (var node in this.ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic)
                        {
                            // Unseating is reported only when the meeting allows it outside the
                            // active state and the seat is not scheduled; a null seat number is
                            // sent as 0.
                            if( OpenedMeeting.CanUnseatingInNonActiveStatus && !node.IsScheduled)
                            {
                                MeetingDelegateUnseated(OpenedMeeting.Id, node.Number ?? 0);
                            }
                            // Every seat's badge status is reset, whether or not the seat was
                            // unseated.
                            node.BadgeInsertStatus = BadgeStatus.NotInsert;
                        }
                    }
                    // The notification fires for any state once the opened meeting matches, not
                    // only for paused or ended.
                    OnOpenedMeetingStateChanged(OpenedMeeting.StateParsed);
                }
            }

            switch (state)
            {
                case ConferenceStatus.NoMeetingActive:
                    // The stopped notification fires only when the room's active meeting was the
                    // opened one, and it fires before ActiveMeetingInRoom is cleared.
                    if (ActiveMeetingInRoom is object && OpenedMeeting is object && ActiveMeetingInRoom.Id == OpenedMeeting.Id)
                    {
                        OnOpenedMeetingStopped(OpenedMeeting);
                    }

                    ActiveMeetingInRoom = null;

                    // Pending service requests on seats are cleared only in the operator
                    // application.
                    if (ViewModel.AppMod == ApplicationMode.OperatorApp)
                    {
                        ClearServiceRequests();
                    }
                    break;
                case ConferenceStatus.MeetingPrepared:
                    LoadActiveMeeting(meeting, meetingId);
                    break;
                case ConferenceStatus.MeetingActivated:
                    LoadActiveMeeting(meeting, meetingId);
                    // Activation also refreshes microphone data after the meeting is loaded.
                    this.ViewModel.Microphone.RefreshData();
                    break;
                // An unrecognized state is logged, but the steps after the switch still run.
                default:
                    logger.Warn("Unknown meeting state");
                    break;
            }

            // Stored for every state, including unrecognized ones.
            ConferenceInRoomState = state;

            // Timers are stopped on every call, whatever the state.
            StopAllTimer();
        }

        /// <summary>
        /// Sets ActiveMeetingInRoom from the given meeting, or fetches it by Id when none is given,
        /// then reloads screen settings if screen control exists. Errors are only logged.
        /// </summary>
        private void LoadActiveMeeting(Meeting meeting, int meetingId)
        {
            logger.Info("New meeting has been activated in the room. MeetingId = " + meetingId);
            try
            {
                if (meeting is null)
                {
                    ActiveMeetingInRoom = Service<ICoCoSService>.Use(service => service.GetMeeting(meetingId, MeetingOptions.NoOptions));
                }
                else
                {
                    ActiveMeetingInRoom = meeting;
                    // A given meeting without a title borrows the opened meeting's title.
                    if (ActiveMeetingInRoom.Title is null && OpenedMeeting is object)
                    {
                        ActiveMeetingInRoom.Title = OpenedMeeting.Title;
                    }
                }

                if (ViewModel.ScreenControl is object)
                {
                    ViewModel.ScreenControl.GetScreenSettings();
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Clears the service requests of each seat in the current synoptic.
        /// </summary>
        public void ClearServiceRequests()
        {
            foreach (var seatNode in this.ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic)
            {
                // The null-conditional calls skip seats or servicers that are null.
                seatNode?.SeatServicer?.Clear();
            }
        }
    }
}
