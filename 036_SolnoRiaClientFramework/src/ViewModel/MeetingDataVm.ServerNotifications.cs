/*
 * Keeps the client's copy of the opened meeting, its agenda and the room's seats in step with
 * notifications pushed from the server, and sends some operator actions back through the
 * discussion and meeting services. Most notification methods first check the application mode on
 * the calling thread. They then queue the real work on UIDispatcher, where they check that
 * OpenedMeeting is still the meeting the notification names before changing the meeting's user,
 * group and agenda collections. The three Handle methods receive seat priority and microphone
 * events from the event aggregator and update the matching seat nodes directly. The remaining
 * methods call the services synchronously through Service<T>.Use, or write the badge log to an XML
 * file.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Xml.Linq;
using Caliburn.Micro;
using SolnoRia.ClientFramework.Event;
using SolnoRia.ClientFramework.Event.Meeting;
using SolnoRia.ClientFramework.EventPublisher;
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.Mapping;
using SolnoRia.ClientFramework.Service;
using SolnoRia.ClientFramework.Services;
using SolnoRia.ClientFramework.Services.Discussion;
using SeatPriorityTemporaryChanged = SolnoRia.ClientFramework.Services.EventPublisher.SeatPriorityTemporaryChanged;
using SeatMicrophoneStateChanged = SolnoRia.ClientFramework.Services.EventPublisher.SeatMicrophoneStateChanged;
using SeatPriorityChanged = SolnoRia.ClientFramework.Services.EventPublisher.SeatPriorityChanged;
using IndividualSpeechTimeSettings = SolnoRia.ClientFramework.Service.IndividualSpeechTimeSettings;
using Meeting = SolnoRia.ClientFramework.Service.Meeting;

namespace SolnoRia.ClientFramework.ViewModel
{
    using SeatRoleType = SolnoRia.ClientFramework.Services.Discussion.SeatRoleType;
    using ProcessorState = SolnoRia.ProcessorState;
    using SolnoRia.ClientFramework.Service;
    public partial class MeetingDataVm : ViewModelBase,
        IHandle<SeatPriorityTemporaryChanged>,
        IHandle<SeatMicrophoneStateChanged>,
        IHandle<SeatPriorityChanged>
    {
        #region ViewModel "Tasks"

        /// <summary>
        /// Each pair's Key is a meeting user id and its Value a meeting group id. For the pair (7,
        /// 3), user 7 loses group 3 and group 3 loses user 7. If group 3 then has no users left, it
        /// is removed from the meeting. Pairs whose user or group is unknown are skipped. Only the
        /// operator and signage applications apply this.
        /// </summary>
        public void MeetingUserFromMeetingGroupRemoved(int meetingId, ObservableCollection<KeyValuePair<int, int>> usersGroups)
        {
            if (ViewModel.AppMod.Equals(ApplicationMode.OperatorApp) || ViewModel.AppMod.Equals(ApplicationMode.SignageApp))
            {
                // The meeting id is compared inside the dispatched action, so a notification is
                // dropped if another meeting is open by the time it runs.
                UIDispatcher.BeginInvoke(new Action(() =>
                {
                    if (OpenedMeeting.Id == meetingId)
                    {
                        foreach (var userGroup in usersGroups)
                        {
                            var user = OpenedMeeting.MeetingUsers.FirstOrDefault(x => x.Id == userGroup.Key);
                            if (user == null) continue;

                            var group = OpenedMeeting.MeetingGroups.FirstOrDefault(x => x.Id == userGroup.Value);
                            if (group == null) continue;

                            // The link is removed from both sides so that the user's group list
                            // and the group's user list stay consistent.
                            user.MeetingGroups.Remove(group);
                            group.MeetingUsers.Remove(user);

                            if (group.MeetingUsers.Count < 1)
                            {
                                OpenedMeeting.MeetingGroups.Remove(group);

                            }
                        }
                    }
                }));
            }
        }

        /// <summary>
        /// Users whose id is already in the opened meeting are skipped, so a repeated notification
        /// adds nothing twice.
        /// </summary>
        public void UsersInMeetingAdded(int meetingId, IEnumerable<MeetingUser> meetingUsers)
        {
            if (ViewModel.AppMod.Equals(ApplicationMode.OperatorApp) || ViewModel.AppMod.Equals(ApplicationMode.SignageApp))
            {
                UIDispatcher.BeginInvoke(new Action(() =>
                {
                    if (OpenedMeeting.Id == meetingId)
                    {
                        foreach (var meetingUser in meetingUsers)
                        {
                            if (OpenedMeeting.MeetingUsers.Any(x => x.Id == meetingUser.Id)) continue;

                            OpenedMeeting.MeetingUsers.Add(meetingUser);

                        }

                        // Raised once after the loop, and also when every user was already
                        // present.
                        OnUsersInMeetingUpdated();
                    }
                }));
            }
        }

        /// <summary>
        /// For each id, removes the user from the meeting, clears the user's seat, and takes the
        /// user out of every group. Groups left empty are then removed from the meeting.
        /// </summary>
        public void UsersInMeetingRemoved(int meetingId, IEnumerable<int> meetingUserIds)
        {

            if (ViewModel.AppMod.Equals(ApplicationMode.OperatorApp) || ViewModel.AppMod.Equals(ApplicationMode.SignageApp))
            {
                UIDispatcher.BeginInvoke(new Action(() =>
                {
                    if (OpenedMeeting.Id == meetingId)
                    {
                        // Empty groups are collected here and removed after the loop, because
                        // removing them from MeetingGroups while it is being enumerated would
                        // throw.
                        var groupsToRemove = new List<MeetingGroup>();
                        foreach (var meetingUserId in meetingUserIds)
                        {
                            var exists = OpenedMeeting.MeetingUsers.FirstOrDefault(x => x.Id == meetingUserId);
                            if (exists != null)
                            {
                                if (exists.Seat != null)
                                {
                                    // Clears every meeting user from that seat, not only the one
                                    // being removed.
                                    exists.Seat.MeetingUsers.Clear();
                                }

                                OpenedMeeting.MeetingUsers.Remove(exists);

                                OnUsersInMeetingUpdated();
                            }

                            // The group cleanup runs even when the id is not among the meeting's
                            // users.
                            foreach (var meetingGroup in OpenedMeeting.MeetingGroups)
                            {
                                var user = meetingGroup.MeetingUsers.FirstOrDefault(y => y.Id == meetingUserId);
                                if (user != null)
                                {
                                    meetingGroup.MeetingUsers.Remove(user);
                                    if (meetingGroup.MeetingUsers.Count == 0)
                                    {
                                        groupsToRemove.Add(meetingGroup);
                                    }
                                }
                            }
                        }

                        foreach (var meetingGroup in groupsToRemove)
                        {
                            OpenedMeeting.MeetingGroups.Remove(meetingGroup);
                        }
                    }
                }));
            }
        }

        /// <summary>
        /// The service is queried on the calling thread, and the seat allocations then run one
        /// after another on the dispatcher. The try covers only the query and the queuing. Errors
        /// from the awaited allocations arise later, inside the dispatched action.
        /// </summary>
        public void RefreshMeetingUsersOnSeat()
        {
            try
            {
                var meetingUsers = Service<ICoCoSService>.Use(service => service.GetMeetingUsersOnSeat());

                UIDispatcher.BeginInvoke(new Action(async () =>
                {
                    foreach (var meetingUserOnSeat in meetingUsers)
                    {
                        await AllocateMeetingUserOnSeat(meetingUserOnSeat.MeetingUser.Translate<MeetingUser>(), meetingUserOnSeat.SeatNumber);
                    }
                }));
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
            }
        }

        /// <summary>
        /// Groups are matched by id rather than by reference, so the incoming objects need not be
        /// the ones held by OpenedMeeting.
        /// </summary>
        public void GroupsInMeetingRemoved(int meetingId, ObservableCollection<MeetingGroup> meetingGroups)
        {
            if (ViewModel.AppMod.Equals(ApplicationMode.OperatorApp) || ViewModel.AppMod.Equals(ApplicationMode.SignageApp))
            {
                UIDispatcher.BeginInvoke(new Action(() =>
                {
                    if (OpenedMeeting.Id == meetingId)
                    {
                        foreach (var meetingGroup in meetingGroups)
                        {
                            var exists = OpenedMeeting.MeetingGroups.FirstOrDefault(x => x.Id == meetingGroup.Id);
                            if (exists != null)
                            {
                                OpenedMeeting.MeetingGroups.Remove(exists);
                            }
                        }
                    }
                }));
            }
        }

        public void AgendaItemsStateChanged(int activeAgendaItemId)
        {
            // Order matters here: the agenda item states are changed first, then the cached active
            // and voting items are recomputed, and only then are subscribers told the new active
            // id. Any failure is logged, and AgendaItemActivated is then not published.
            UIDispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    UpdateAgendaItemStates(activeAgendaItemId);
                    UpdateActiveAgendaItemCache();
                    EventAggregatorUtility.GetInstance().Publish(new AgendaItemActivated() { Id = activeAgendaItemId });

                }
                catch (Exception e)
                {
                    logger.Error(e, "Error while changing agenda item states");
                }

            }));
        }

        public void AdvancedSpeechTimerChanged(int agendaItemId)
        {
            UIDispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    EventAggregatorUtility.GetInstance().Publish(new AdvancedSpeechTimerChanged
                    { AgendaItemId = agendaItemId });

                }
                catch (Exception e)
                {
                    logger.Error(e);
                }
            }));
        }

        /// <summary>
        /// Deactivates the item that is currently active, unless it is the new one, and activates
        /// the item with the given id. SingleOrDefault throws if more than one item matches, so two
        /// other active items raise an exception, which the callers log. An id that matches nothing
        /// only deactivates the old item.
        /// </summary>
        private void UpdateAgendaItemStates(int activeAgendaItemId)
        {
            if (OpenedMeeting != null &&
                OpenedMeeting.Agenda != null &&
                OpenedMeeting.Agenda.AgendaItems != null)
            {
                var agendaItems = OpenedMeeting.Agenda.GetAllAgendaItems();
                agendaItems.SingleOrDefault(o => o.IsActive && o.Id != activeAgendaItemId)?.Deactivate();
                agendaItems.SingleOrDefault(o => o.Id == activeAgendaItemId)?.Activate();
            }
        }

        /// <summary>
        /// Recomputes Agenda.ActiveAgendaItem. ActiveVotingAgendaItem is set only when that item is
        /// a VotingAgendaItem and is null otherwise. The voting result is cleared every time.
        /// </summary>
        private void UpdateActiveAgendaItemCache()
        {
            ViewModel.OnAgendaItemsChanged();
            OpenedMeeting.Agenda.ActiveAgendaItem = OpenedMeeting.Agenda.GetActiveAgendaItem(OpenedMeeting.Agenda.AgendaItems);
            if (OpenedMeeting.Agenda.ActiveAgendaItem is VotingAgendaItem)
            {
                OpenedMeeting.Agenda.ActiveVotingAgendaItem =
                    OpenedMeeting.Agenda.ActiveAgendaItem as VotingAgendaItem;
            }
            else
            {
                OpenedMeeting.Agenda.ActiveVotingAgendaItem = null;
            }
            ViewModel.Voting.ClearVotingResult();
        }

        /// <summary>
        /// The active id is fetched on the calling thread and applied through the blocking Invoke.
        /// Only the item states are updated; the cache is not refreshed and no event is published.
        /// </summary>
        public void RefreshAgendaItemStates()
        {
            try
            {
                var activeItemId = Service<ICoCoSService>.Use(service => service.GetActiveAgendaItem());
                UIDispatcher.Invoke(() =>
                {
                    try
                    {
                        UpdateAgendaItemStates(activeItemId);
                    }
                    catch (Exception e)
                    {
                        logger.Error(e, "Error while changing agenda item states");
                    }

                });
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
            }
        }

        public void VotingOptionDescriptionChanged(int agendaItemId, int optionId, string description)
        {
            UIDispatcher.BeginInvoke(new Action(() =>
            {
                if (OpenedMeeting != null &&
                    OpenedMeeting.Agenda != null &&
                    OpenedMeeting.Agenda.AgendaItems != null)
                {
                    // Searches all agenda items returned by GetAllAgendaItems, keeping only voting
                    // items, for the one with this id.
                    var votingAgendaItem = OpenedMeeting.Agenda.GetAllAgendaItems().OfType<VotingAgendaItem>().SingleOrDefault(o => o.Id == agendaItemId);
                    if (votingAgendaItem != null &&
                        votingAgendaItem.VotingOptions != null)
                    {
                        var votingOption = votingAgendaItem.VotingOptions.SingleOrDefault(o => o.Id == optionId);
                        if (votingOption != null)
                        {
                            // The handler is detached while Description is set, so the server's
                            // own change does not reach VotingOptionPropertyChanged, and it is
                            // attached again afterwards.
                            votingOption.PropertyChanged -= VotingOptionPropertyChanged;
                            votingOption.Description = description;
                            votingOption.PropertyChanged += VotingOptionPropertyChanged;
                        }
                    }
                }
            }));
        }

        /// <summary>
        /// Blocks the caller for the duration of the service call.
        /// </summary>
        public ICollection<SeatPriorityState> FetchSeatPriorityStates()
        {
            return Service<IDiscussionService>.Use(service => service.GetSeatPriorities());
        }

        /// <summary>
        /// Nothing is sent for an unknown seat or for a seat with a broken unit. When the
        /// microphone is off or in an intercom session, the priority change is sent directly.
        /// Otherwise the user is asked to confirm, and a No sends nothing.
        /// </summary>
        public void SetSeatPriority(int seatNumber, SeatRoleType to)
        {
            Seat seat = ViewModel.RoomData.GetSeatByNumber(seatNumber);
            if (seat == null)
            {
                return;
            }
            //Broken Units Seat cannot RequestToSpeak or something.
            else if (seat.Units.Any(unit => unit.IsBroken))
            {
                return;
            }
            if (MicrophoneState.Off == seat.MicrophoneState || MicrophoneState.IntercomSession == seat.MicrophoneState)
            {
                Service<IDiscussionService>.Use(service => service.ChangeSeatPriority(new SeatPriorityState
                {
                    SeatId = seatNumber,
                    Role = to
                }));
                return;
            }

            var result = OnMessageBox(LocalTextHelper.GetLocText("Operator_ChangeSeatPriority_WarningMessage"), "", System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Exclamation);

            if (result == MessageBoxResult.Yes)
            {
                // Both requests share one service use: the microphone is switched off first and
                // then the priority is changed, so the change is made in the same state as on the
                // direct path.
                Service<IDiscussionService>.Use(service =>
                {
                    var seatMicrophoneState = MicrophoneState.Off.Translate<SeatMicrophoneState>();
                    seatMicrophoneState.SeatNumber = seatNumber;
                    service.ChangeSeatMicrophoneState(seatMicrophoneState);
                    service.ChangeSeatPriority(new SeatPriorityState
                    {
                        SeatId = seatNumber,
                        Role = to
                    });
                });
            }
        }

        #endregion

        #region Event Aggregator

        public void DocumentSyncStateChanged(DocumentSyncState state)
        {
            UIDispatcher.BeginInvoke(new Action(() =>
            {
                this.SyncState = state;
                // Sending documents is disabled only while the sync state is Proceed.
                this.CanSendDocuments = SyncState != DocumentSyncState.Proceed;
            }));
        }

        /// <summary>
        /// Returns true only when the service reports ProcessorState.Ok.
        /// </summary>
        public bool SetTemplateMeetingAsAutostart(int meetingId, bool enable)
        {
            return
                Service<ICoCoSService>.Use(
                    service => service.SetTemplateMeetingAsAutostart(meetingId, enable).State == ProcessorState.Ok);
        }

        public void DocumentNotExistFault(ObservableCollection<string> fileNames)
        {
            // The names are copied into a new List before the event is raised.
            this.OnDocumentNotExistEvent(new List<string>(fileNames));
        }

        public void UpdateCurrentVolume(int volume)
        {
            UIDispatcher.BeginInvoke(new Action(() =>
            {
                this.CurrentVolume = volume;
            }));
        }

        /// <summary>
        /// Applied only in the MeetingManager application. The removed user is replaced by the
        /// delegate with addedUserId in the lecture item's user list. The lecture is looked up
        /// among the top-level AgendaItems only. Single throws when the lecture or the delegate is
        /// missing; the inner catch logs that. The outer catch covers only the queuing of the
        /// action.
        /// </summary>
        public void LectureUsersUpdated(int removedUserId, int addedUserId, int lectureId)
        {
            try
            {
                UIDispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                    if (ViewModel.AppMod.Equals(ApplicationMode.MeetingManager))
                    {
                        var lectureAgendaItem = OpenedMeeting.Agenda.AgendaItems.OfType<LecturerAgendaItem>()
                            .Single(o => o.Id == lectureId);

                        var userToRemove = lectureAgendaItem.Users.SingleOrDefault(o => o.Id == removedUserId);
                        lectureAgendaItem.Users.Remove(userToRemove);

                        var userAtIndex = ViewModel.Delegate.AllDelegates.Single(o => o.Id == addedUserId);
                        lectureAgendaItem.Users.Add(userAtIndex);
                    }
                    }
                    catch (Exception e)
                    {
                        logger.Error(e, e.Message);
                    }
                }));
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Finds the synoptic node whose seat number is the message's seat id and sets that seat's
        /// priority from the message's Role by a direct cast. SpeakPriority becomes 10 for a
        /// chairman and 1 for any other seat. The microphone view's speaker number is then
        /// recomputed.
        /// </summary>
        public void Handle(SeatPriorityTemporaryChanged message)
        {
            if (ViewModel?.RoomData?.CurrentRoomSynopticNodes == null)
            {
                return;
            }

            var roomSynopticNode =
                ViewModel.RoomData.CurrentRoomSynopticNodes.SingleOrDefault(
                    o => o.SeatNode != null && o.SeatNode.Number == message.SeatId);

            if (roomSynopticNode == null)
            {
                return;
            }
            // The cast assumes Role's numeric values line up with SeatRoleType, whereas the
            // permanent-change handler below maps its value with Translate.
            roomSynopticNode.SeatNode.SeatPriority = (SeatRoleType)message.Role;
            roomSynopticNode.SeatNode.SpeakPriority = roomSynopticNode.SeatNode.IsChairman ? 10 : 1;
            ViewModel.Microphone.UpdateSpeakerNumber();
        }

        /// <summary>
        /// Same as the temporary-change handler, except that Priority is converted with Translate.
        /// For a non-chairman seat, SpeakPriority ends up as 1.
        /// </summary>
        public void Handle(SeatPriorityChanged message)
        {
            if (ViewModel?.RoomData?.CurrentRoomSynopticNodes == null)
            {
                return;
            }

            var roomSynopticNode =
                ViewModel.RoomData.CurrentRoomSynopticNodes.SingleOrDefault(
                    o => o.SeatNode != null && o.SeatNode.Number == message.SeatId);

            if (roomSynopticNode == null)
            {
                return;
            }

            roomSynopticNode.SeatNode.SeatPriority = message.Priority.Translate<SeatRoleType>();
            roomSynopticNode.SeatNode.SpeakPriority = roomSynopticNode.SeatNode.IsChairman ? 10 : 1;
            ViewModel.Microphone.UpdateSpeakerNumber();
        }

        /// <summary>
        /// Ignored in the MeetingManager application and before the room's seat nodes are loaded.
        /// The seat is looked up by the number carried in the microphone state, and unknown seats
        /// are skipped.
        /// </summary>
        public void Handle(SeatMicrophoneStateChanged message)
        {
            if (ViewModel.AppMod == ApplicationMode.MeetingManager)
            {
                return;
            }

            if (this.ViewModel?.RoomData?.SeatNodesInCurrentRoomSynoptic == null)
            {
                return;
            }

            var seat = ViewModel.RoomData.GetSeatByNumber(message.MicrophoneState.SeatNumber);
            if (seat != null)
            {
                seat.MicrophoneState = message.MicrophoneState.Translate<MicrophoneState>();
            }
        }

        /// <summary>
        /// Does nothing when no meeting is open; otherwise sends the settings for the opened
        /// meeting's id.
        /// </summary>
        public void ApplyTimersOnMeetingUsers(IndividualSpeechTimeSettings timerSetting)
        {
            if (this.OpenedMeeting != null)
            {
                Service<ICoCoSService>.Use(service => service.SetMeetingUserTimerOnMeeting(OpenedMeeting.Id, timerSetting.CopyThisInstance()));
            }
        }

        public void ApplyTimersOnMeetingGroups(GroupSpeechTimeSettings timerSetting)
        {
            if (this.OpenedMeeting != null)
            {
                Service<ICoCoSService>.Use(service => service.SetMeetingGroupTimerOnMeeting(OpenedMeeting.Id, timerSetting.CopyThisInstance()));
            }

        }
        /// <summary>
        /// Ignored when no meeting is open or its State is "New", "Edited" or "Ended" (exact,
        /// case-sensitive matches). Only users already in the opened meeting receive the new
        /// settings; unknown ids are skipped.
        /// </summary>
        public void HandleTimerOnMeetingUserUpdate(ICollection<MeetingUser> meetingUsers)
        {
            UIDispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    if (OpenedMeeting == null ||
                        OpenedMeeting.State == "New" ||
                        OpenedMeeting.State == "Edited" ||
                        OpenedMeeting.State == "Ended")
                    {
                        return;
                    }

                    foreach (var meetingUser in meetingUsers)
                    {
                        var localMeetingUser = OpenedMeeting.MeetingUsers.SingleOrDefault(o => o.Id == meetingUser.Id);
                        if (localMeetingUser != null)
                        {
                            localMeetingUser.IndividualSpeechTimeSettings =
                                meetingUser.IndividualSpeechTimeSettings;
                        }
                    }
                }
                catch (Exception e)
                {
                    logger.Error(e);
                }
            }));
        }

        /// <summary>
        /// Same rules as for meeting users, applied to the opened meeting's groups by id.
        /// </summary>
        public void HandleTimerOnMeetingGroupUpdate(ICollection<MeetingGroup> meetingGroups)
        {
            UIDispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    if (OpenedMeeting == null ||
                        OpenedMeeting.State == "New" ||
                        OpenedMeeting.State == "Edited" ||
                        OpenedMeeting.State == "Ended")
                    {
                        return;
                    }

                    foreach (var meetingGroup in meetingGroups)
                    {
                        var localMeetingGroup =
                            OpenedMeeting.MeetingGroups.SingleOrDefault(o => o.Id == meetingGroup.Id);
                        if (localMeetingGroup != null)
                        {
                            localMeetingGroup.GroupSpeechTimeSettings =
                                meetingGroup.GroupSpeechTimeSettings;
                        }
                    }
                }
                catch (Exception e)
                {
                    logger.Error(e);
                }
            }));
        }

        public void MeetingInstantSpeechTimerChanged(int meetingId, bool isInstant)
        {
            // The async lambda runs on the dispatcher, so the update starts on the UI thread.
            UIDispatcher.BeginInvoke(new Action(async () => await UpdateInstantAdvancedSpeechTimerAsync(meetingId, isInstant)));
        }

        #endregion

        /// <summary>
        /// Copies each seat's SensitivityOffset onto every synoptic node of that seat in the room.
        /// Seats that are not in the room are skipped.
        /// </summary>
        private void UpdateMeetingSeatData(Meeting meeting)
        {
            foreach (var meetingSeat in meeting.MeetingSeatDetails)
            {
                Seat currentSeat = ViewModel.RoomData.GetSeatByNumber(meetingSeat.SeatNumber);

                if (currentSeat != null)
                {
                    foreach (var roomSynopticNode in currentSeat.RoomSynopticNodes)
                    {
                        roomSynopticNode.SensitivityOffset = meetingSeat.SensitivityOffset;
                    }
                }
            }
        }

        public void OperatorAppModeUpdated()
        {
            GetClientsInEditMode();
        }

        public void ExportBadgeLogs()
        {
            try
            {
                var badgeLog = this.ViewModel.Badge.GetBadgeLog();

                // The root always holds the meeting title. The badge log section is added only
                // when a log exists.
                XElement xmlBadgeLog = new XElement(MeetingInfo_Tag,
                   new XElement(MeetingTitle_Tag, OpenedMeeting.Title));
                if (badgeLog != null)
                {
                    var seatLogBuilder = new XElement(BadgeLog_Tog);
                    AddBadgeLogUserIntoXml(seatLogBuilder, badgeLog);
                    xmlBadgeLog.Add(seatLogBuilder);
                }
                // SHGetKnownFolderPath returns an HRESULT, and a negative value means failure, in
                // which case no file is written. The file name is
                // Year-Month-Day_Hour-Minute-Second followed by "Statistic.xml", with no zero
                // padding, so a single-digit month or minute is written as one digit.
                if (SHGetKnownFolderPath(new Guid(downloadFolderGuid), 0x00004000, new IntPtr(0), out var outPath) >= 0)
                    xmlBadgeLog.Save(Marshal.PtrToStringUni(outPath) + @"\" +
                        DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-" + DateTime.Now.Day.ToString() + "_" +
                        DateTime.Now.Hour.ToString() + "-" + DateTime.Now.Minute.ToString() + "-" + DateTime.Now.Second.ToString() +
                        "Statistic.xml");
            }
            catch (Exception e)
            {
                // Errors, including a failed save, are only logged and are not passed to the
                // caller.
                logger.Error(e);
                return;
            }
        }
    }
}
