/*
 * Keeps the opened meeting's HasBeenSaved flag in step with edits by hooking PropertyChanged and
 * CollectionChanged handlers onto the meeting, its speech time and conference settings, its users
 * and its groups; most changes they report set the flag to false. Hooks are added when the owning
 * property is raised, so a replaced settings object or collection is only tracked after its
 * property change has been raised. Changes to global speech timer settings are also forwarded to
 * OnOverallSpeechTimeChanged. The run-time methods keep the meeting's users, groups, seats and
 * lecturer agenda items consistent when delegates or groups are removed, copied or updated, and
 * load a meeting together with its voting details.
 */
using Caliburn.Micro;
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.Service;
using SolnoRia.ClientFramework.Services.EventPublisher;
using NLog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;

namespace SolnoRia.ClientFramework.ViewModel
{
    using SolnoRia.ClientFramework.Service;
    public partial class MeetingDataVm : ViewModelBase
        , IHandle<SeatPriorityTemporaryChanged>
        , IHandle<SeatMicrophoneStateChanged>
        , IHandle<SeatPriorityChanged>
    {
        /// <summary>
        /// Runs for every property change on the opened meeting. Any property other than
        /// HasBeenSaved marks the meeting unsaved. The exclusion matters if Meeting raises
        /// PropertyChanged for HasBeenSaved itself: otherwise setting it to true after a save would
        /// re-enter here and reset it to false.
        /// </summary>
        private void OpenedMeeting_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var openedMeeting = sender as Meeting;

            if (openedMeeting != null)
            {
                if (e.PropertyName != "HasBeenSaved")
                {
                    openedMeeting.HasBeenSaved = false;
                }

                if (e.PropertyName == "MeetingSpeechTimeSettings" && OpenedMeeting.MeetingSpeechTimeSettings != null)
                {
                    // Removing before adding leaves exactly one subscription on this settings
                    // object, even when the same property is raised more than once.
                    OpenedMeeting.MeetingSpeechTimeSettings.PropertyChanged -= MeetingSaveState_PropertyChanged;
                    OpenedMeeting.MeetingSpeechTimeSettings.PropertyChanged += MeetingSaveState_PropertyChanged;
                }

                if (e.PropertyName == "IndividualSpeechTimeSettings" && OpenedMeeting.IndividualSpeechTimeSettings != null)
                {
                    OpenedMeeting.IndividualSpeechTimeSettings.PropertyChanged -= MeetingSaveState_PropertyChanged;
                    OpenedMeeting.IndividualSpeechTimeSettings.PropertyChanged += MeetingSaveState_PropertyChanged;

                    // Subscribe to property changes from a global speech timer setting.
                    OpenedMeeting.IndividualSpeechTimeSettings.PropertyChanged -= OverallSpeechTimeSettingChanged;
                    OpenedMeeting.IndividualSpeechTimeSettings.PropertyChanged += OverallSpeechTimeSettingChanged;
                }

                // Unlike the neighbouring branches, this one does not test GroupSpeechTimeSettings
                // for null before subscribing.
                if (e.PropertyName == "GroupSpeechTimeSettings")
                {
                    OpenedMeeting.GroupSpeechTimeSettings.PropertyChanged -= MeetingSaveState_PropertyChanged;
                    OpenedMeeting.GroupSpeechTimeSettings.PropertyChanged += MeetingSaveState_PropertyChanged;
                }

                if (e.PropertyName == "ConferenceSettings" && OpenedMeeting.ConferenceSettings != null)
                {
                    OpenedMeeting.ConferenceSettings.PropertyChanged -= MeetingSaveState_PropertyChanged;
                    OpenedMeeting.ConferenceSettings.PropertyChanged += MeetingSaveState_PropertyChanged;
                }

                // Each user and its individual speech time settings are hooked, and so is the
                // collection, so edits on a user, on its settings, or adding or removing users all
                // mark the meeting unsaved.
                if (e.PropertyName == "MeetingUsers" && OpenedMeeting.MeetingUsers != null)
                {
                    foreach (var meetingUser in OpenedMeeting.MeetingUsers)
                    {
                        meetingUser.PropertyChanged += MeetingUser_PropertyChanged;
                        if (meetingUser.IndividualSpeechTimeSettings != null)
                        {
                            meetingUser.IndividualSpeechTimeSettings.PropertyChanged += MeetingSaveState_PropertyChanged;
                        }
                    }
                    OpenedMeeting.MeetingUsers.CollectionChanged += MeetingUsers_CollectionChanged;
                }
            }

            // Groups are wired the same way as users: each group, its group speech time settings
            // and the collection itself. This block reads OpenedMeeting rather than the sender.
            if (e.PropertyName == "MeetingGroups" && OpenedMeeting.MeetingGroups != null)
            {
                foreach (var meetingGroup in OpenedMeeting.MeetingGroups)
                {
                    meetingGroup.PropertyChanged += MeetingGroup_PropertyChanged;
                    if (meetingGroup.GroupSpeechTimeSettings != null)
                    {
                        meetingGroup.GroupSpeechTimeSettings.PropertyChanged += MeetingSaveState_PropertyChanged;
                    }
                }
                OpenedMeeting.MeetingGroups.CollectionChanged += MeetingGroups_CollectionChanged;
            }
        }

        /// <summary>
        /// Only an Add hooks the new users' PropertyChanged; every action, including Remove,
        /// Replace, Move and Reset, marks the meeting unsaved.
        /// </summary>
        private void MeetingUsers_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                var meetingUsers = e.NewItems;
                if (meetingUsers != null)
                {
                    foreach (var user in meetingUsers)
                    {
                        (user as MeetingUser).PropertyChanged += MeetingUser_PropertyChanged;
                    }
                }
            }
            OpenedMeeting.HasBeenSaved = false;
        }




        /// <summary>
        /// Mirrors MeetingUsers_CollectionChanged for groups: added groups are hooked and any
        /// change marks the meeting unsaved.
        /// </summary>
        private void MeetingGroups_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                var groups = e.NewItems;
                if (groups != null)
                {
                    foreach (var group in groups)
                    {
                        (group as MeetingGroup).PropertyChanged += MeetingGroup_PropertyChanged;
                    }
                }
            }
            OpenedMeeting.HasBeenSaved = false;
        }

        /// <summary>
        /// A change to IsSelected leaves the save state alone; every other user property marks the
        /// meeting unsaved.
        /// </summary>
        private void MeetingUser_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var meetingUser = sender as MeetingUser;

            if (OpenedMeeting != null && e.PropertyName != "IsSelected")
            {
                OpenedMeeting.HasBeenSaved = false;
            }

            // When a user's settings object is replaced, the new object is hooked so that its
            // later edits also mark the meeting unsaved.
            if (e.PropertyName == "IndividualSpeechTimeSettings" && meetingUser != null)
            {
                meetingUser.IndividualSpeechTimeSettings.PropertyChanged += MeetingSaveState_PropertyChanged;
            }
        }

        /// <summary>
        /// Every group property change, with no exclusions, marks the meeting unsaved.
        /// </summary>
        private void MeetingGroup_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var meetingGroup = sender as MeetingGroup;

            if (OpenedMeeting != null)
            {
                OpenedMeeting.HasBeenSaved = false;
            }


            if (e.PropertyName == "GroupSpeechTimeSettings" && meetingGroup != null)
            {
                meetingGroup.GroupSpeechTimeSettings.PropertyChanged += MeetingSaveState_PropertyChanged;
            }
        }

        /// <summary>
        /// Shared handler for all the settings objects hooked above; it ignores which property
        /// changed.
        /// </summary>
        private void MeetingSaveState_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            OpenedMeeting.HasBeenSaved = false;
        }

        #region speech timer
        /// <summary>
        /// Respond to property changes from the IndividualSpeechTimerSetting.
        /// If any of the properties, that use a global speechtimer to display the remaining time for speakers, are changed we need
        /// to let the listeners (views and view models that use the global speech timer) know.
        /// </summary>
        /// <param name="sender">The speechtimer setting.</param>
        /// <param name="e">The property that has changed.</param>
        private void OverallSpeechTimeSettingChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Property names are compared as strings, so renaming one of these properties on the
            // settings class would stop it triggering. Changes to any other property are ignored
            // here.
            if (e.PropertyName == "IsEnabled"
                || e.PropertyName == "IncludeChairman"
                || e.PropertyName == "CanGoNegative"
                || e.PropertyName == "AutoSwitchOff"
                || e.PropertyName == "ResetAfterTurnOff"
                || e.PropertyName == "SpeechTime"
                || e.PropertyName == "WarningTime"
                || e.PropertyName == "CountDown"
                || e.PropertyName == "IsIndicateWarningOnMicrophone")
            {
                OnOverallSpeechTimeChanged();
            }
        }
        #endregion

        #region Run-time logic
        /// <summary>
        /// The out value is filled only when the room state is MeetingActivated and
        /// ActiveMeetingInRoom is set, while the return value depends on the state alone. An
        /// activated room with no ActiveMeetingInRoom therefore returns true with a null meeting.
        /// </summary>
        public bool IsMeetingActiveInRoom(out Meeting meeting)
        {
            meeting = null;

            if (ConferenceInRoomState == ConferenceStatus.MeetingActivated && ActiveMeetingInRoom != null)
                meeting = ActiveMeetingInRoom;

            return IsMeetingActive;
        }

        public bool IsMeetingActive
        {
            get { return ConferenceInRoomState == ConferenceStatus.MeetingActivated; }
        }

        /// <summary>
        /// Reacts to this view model's own OpenedMeeting being replaced, syncing the services and
        /// documents views with the new meeting.
        /// </summary>
        private void MeetingDataVm_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "OpenedMeeting" && OpenedMeeting != null)
            {
                if (this.ViewModel != null)
                {
                    // Services are matched by Id against the meeting's Services. For example, a
                    // meeting with services 2 and 5 enables only services 2 and 5 in this loop. A
                    // meeting with no services disables every service in the list.
                    if (OpenedMeeting.Services != null && OpenedMeeting.Services.Count > 0)
                    {
                        foreach (var service in ViewModel.CoConService.AllServices.Where(s => ViewModel.MeetingData.OpenedMeeting.Services.Select(x => x.Id).Contains(s.Id)))
                        {
                            service.IsEnable = true;
                        }


                        // An existing selection is kept; the first service is chosen only when
                        // nothing is selected yet.
                        if (ViewModel.CoConService.AllServices != null && ViewModel.CoConService.AllServices.Count > 0)
                            ViewModel.CoConService.SelectedService =
                                ViewModel.CoConService.SelectedService ??  ViewModel.CoConService.AllServices.First();
                    }
                    else
                    {
                        foreach (var service in ViewModel.CoConService.AllServices)
                        {
                            service.IsEnable = false;
                        }
                    }
                    // Points the document view model at the opened meeting's Documents.
                    ViewModel.Document.AllDocuments = OpenedMeeting.Documents;
                }
            }
        }

        /// <summary>
        /// Removes the link between a user and a group from both sides: the user leaves the group's
        /// MeetingUsers, and the group leaves the user's MeetingGroups. It returns silently at the
        /// first lookup that finds nothing. SingleOrDefault throws InvalidOperationException if
        /// more than one item matches.
        /// </summary>
        public void DelegateRemovedFromGroup(User user, int groupId)
        {
            if (user == null) 
                return;

            if (OpenedMeeting == null || OpenedMeeting.MeetingUsers == null || OpenedMeeting.MeetingGroups == null)
                return;

            var meetingGroup = OpenedMeeting.MeetingGroups.SingleOrDefault(mg => mg.GroupId == groupId);

            if (meetingGroup == null)
                return;

            var meetingUser = meetingGroup.MeetingUsers.SingleOrDefault(md => md.UserId == user.Id);

            if (meetingUser == null)
                return;

            meetingGroup.MeetingUsers.Remove(meetingUser);

            var otherMeetingGroup = meetingUser.MeetingGroups.SingleOrDefault(o => o.GroupId == groupId);
            if (otherMeetingGroup == null)
                return;
            meetingUser.MeetingGroups.Remove(otherMeetingGroup);
        }

        public void DelegateAddedToGroup(User user, int groupId)
        {
            if (user == null) 
                return;

            if (OpenedMeeting == null || OpenedMeeting.MeetingUsers == null || OpenedMeeting.MeetingGroups == null)
                return;

            Service<ICoCoSService>.Use(service =>
            {
            });
        }

        /// <summary>
        /// Replaces an old delegate with its copy in the opened meeting. meetingUserIds must be
        /// non-empty, or the method returns early, even though only the saved-meeting branch reads
        /// it. Exceptions are logged and swallowed.
        /// </summary>
        public void DelegateCopied(int oldDelegateId, int newDelegateId, IEnumerable<int> meetingUserIds)
        {
            try
            {
                var user = ViewModel.Delegate.GetDelegate(newDelegateId);

                if (user == null || !meetingUserIds.Any())
                    return;

                if (OpenedMeeting == null || OpenedMeeting.MeetingUsers == null)
                    return;

                // An Id of 0 takes the unsaved-meeting path, where matches are made by the old
                // delegate id. A saved meeting instead rebinds the meeting users listed in
                // meetingUserIds, which are MeetingUser ids, not user ids.
                if (OpenedMeeting.Id == 0)
                {
                    var allLecturerAgendaItems = new List<LecturerAgendaItem>();

                    // Collects the lecturer agenda items of the opened meeting's agenda into the
                    // list.
                    ViewModel.MeetingData.ExtractLectureAgendaItem(ViewModel.MeetingData.OpenedMeeting.Agenda.AgendaItems, allLecturerAgendaItems);

                    foreach (var lecturerAgendaItem in allLecturerAgendaItems)
                    {
                        var existingUser = lecturerAgendaItem.Users.SingleOrDefault(d => d.Id == oldDelegateId);

                        if (existingUser != null)
                        {
                            // Remove then Add moves the replacement to the end of Users. For
                            // example, with old id 7 and new id 12, [7, 9] becomes [9, 12].
                            lecturerAgendaItem.Users.Remove(existingUser);
                            lecturerAgendaItem.Users.Add(user);
                        }
                    }

                    var currentMeetingUser = OpenedMeeting.MeetingUsers.SingleOrDefault(o => o.UserId == oldDelegateId);

                    if (currentMeetingUser != null)
                    {
                        currentMeetingUser.UserId = newDelegateId;
                        currentMeetingUser.User = user;
                    }
                }
                else
                {
                    foreach (var meetingUserId in meetingUserIds)
                    {
                        var existingUser = OpenedMeeting.MeetingUsers.SingleOrDefault(x => x.Id == meetingUserId);
                        if (existingUser != null)
                        {
                            existingUser.UserId = user.Id;
                            existingUser.User = user;
                        }
                    }
                }

                // Only these two application modes rebuild the user's group memberships after the
                // copy.
                if (ViewModel.AppMod == ApplicationMode.MeetingManager || ViewModel.AppMod == ApplicationMode.OperatorApp)
                {
                    UpdateMeetingUser(user);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Rebinds the meeting user whose UserId matches user.Id to the given user and rebuilds its
        /// MeetingGroups from user.Groups. OpenedMeeting and its MeetingUsers are dereferenced
        /// without a null check.
        /// </summary>
        public void UpdateMeetingUser(User user)
        {
            var meetingUser = OpenedMeeting.MeetingUsers.SingleOrDefault(x => x.UserId == user.Id);
            if (meetingUser != null)
            {
                meetingUser.UserId = user.Id;
                meetingUser.User = user;

                if (meetingUser.MeetingGroups == null)
                {
                    meetingUser.MeetingGroups = new ObservableCollection<MeetingGroup>();
                }

                // Cleared so the user's groups end up matching user.Groups exactly.
                meetingUser.MeetingGroups.Clear();

                foreach (var group in user.Groups)
                {
                    // A group not yet in the meeting gets a new local meeting group linked to this
                    // user. Otherwise the existing meeting group is linked in both directions.
                    if (!GroupAlreadyInMeeting(group))
                    {
                        var newMeetingGroup = GenerateLocalMeetingGroup(group, meetingUser);
                        AddLocalMeetingGroupToMeeting(newMeetingGroup, meetingUser);
                    }
                    else
                    {
                        var existingGroup =
                            OpenedMeeting.MeetingGroups.SingleOrDefault(x => x.Group.Id == group.Id);

                        if (existingGroup != null)
                        {
                            if (existingGroup.MeetingUsers == null)
                            {
                                existingGroup.MeetingUsers = new ObservableCollection<MeetingUser>();
                            }

                            // Checked by UserId so that a user already in the group is not added a
                            // second time.
                            if (!existingGroup.MeetingUsers.Any(y => y.UserId == meetingUser.UserId))
                            {
                                existingGroup.MeetingUsers.Add(meetingUser);
                            }

                            if (meetingUser.MeetingGroups == null)
                            {
                                meetingUser.MeetingGroups = new ObservableCollection<MeetingGroup>();
                            }

                            meetingUser.AddMeetingGroup(existingGroup);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Purges the given user ids from the opened meeting's users, groups, seats and lecturer
        /// agenda items. It acts only on template meetings or meetings whose State is "New" or
        /// "Editing". Exceptions are logged and swallowed.
        /// </summary>
        public void DelegatesRemoved(List<int> ids)
        {
            try
            {
                if (OpenedMeeting == null)
                    return;

                if (!OpenedMeeting.IsTemplateMeeting && (OpenedMeeting.State != "New" && OpenedMeeting.State != "Editing"))
                    return;

                // The seats are collected once before the loop. A missing synoptic gives an empty
                // list, so the seat step does nothing.
                var seatsInSynoptic = ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic != null
                    ? ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic.Where(s => s.MeetingUsers != null).ToList()
                    : new List<Seat>();

                foreach (var id in ids)
                {
                    if (OpenedMeeting.MeetingUsers != null)
                    {
                        var meetingUser = OpenedMeeting.MeetingUsers.FirstOrDefault(x => x.UserId == id);
                        if (meetingUser != null)
                        {
                            OpenedMeeting.MeetingUsers.Remove(meetingUser);
                        }
                    }

                    if (OpenedMeeting.MeetingGroups != null)
                    {
                        // Emptied groups are gathered first and removed after the loop, because
                        // removing from MeetingGroups while the Where query enumerates it would
                        // throw. For example, a group holding users 3 and 5 with ids [3, 5] still
                        // has user 5 after id 3 and is dropped once id 5 empties it.
                        var groupsToRemove = new List<MeetingGroup>();

                        foreach (var group in OpenedMeeting.MeetingGroups.Where(y => y.MeetingUsers != null && y.MeetingUsers.Any(x => x.UserId == id)))
                        {
                            group.MeetingUsers.Remove(group.MeetingUsers.FirstOrDefault(mu => mu.UserId == id));

                            if (group.MeetingUsers.Count == 0)
                            {
                                groupsToRemove.Add(group);
                            }
                        }

                        if (groupsToRemove.Count > 0)
                        {
                            groupsToRemove.ForEach(x => OpenedMeeting.MeetingGroups.Remove(x));
                        }
                    }

                    foreach (var seat in seatsInSynoptic)
                    {
                        // Only the first entry with this UserId is removed from each seat.
                        var buffer = seat.MeetingUsers.FirstOrDefault(x => x.UserId == id); 
                        if (buffer != null)
                        {
                            seat.MeetingUsers.Remove(buffer);
                        }
                    }

                    // Passes the whole ids list, so every removed id is stripped from every
                    // lecturer agenda item.
                    RemoveLecturersFromAgendaItems(ids, GetAllAgendaItems().OfType<LecturerAgendaItem>());
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Same state gate as DelegatesRemoved. For each group id, it drops the matching meeting
        /// groups and removes that group from users' and seats' MeetingGroups. Any exception is
        /// discarded without logging.
        /// </summary>
        public void GroupsRemoved(List<int> ids)
        {
            try
            {
                if (OpenedMeeting == null)
                    return;

                if (!OpenedMeeting.IsTemplateMeeting && (OpenedMeeting.State != "New" && OpenedMeeting.State != "Editing"))
                    return;

                var seatsInSynoptic = ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic != null
                ? ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic.Where(s => s.MeetingUsers != null).ToList()
                : new List<Seat>();

                foreach (var id in ids)
                {
                    if (OpenedMeeting.MeetingGroups != null &&
                        OpenedMeeting.MeetingGroups.Any())
                    {
                        // ToList snapshots the matches so that Remove does not modify the
                        // collection being enumerated.
                        foreach (var meetingGroup in OpenedMeeting.MeetingGroups.Where(x => x.Group.Id == id).ToList())
                        {
                            OpenedMeeting.MeetingGroups.Remove(meetingGroup);
                        }
                    }

                    if (OpenedMeeting.MeetingUsers != null)
                    {
                        // Iterating MeetingUsers while editing each user's own MeetingGroups is
                        // allowed, because those are separate collections. A user with null
                        // MeetingGroups throws here, and the catch ends the whole operation.
                        foreach (var meetingUser in OpenedMeeting.MeetingUsers.Where(o => o.MeetingGroups.Any(u => u.Group.Id == id)))
                        {
                            meetingUser.MeetingGroups.Remove(
                                meetingUser.MeetingGroups.First(
                                    o => o.Group.Id == id));
                        }
                    }

                    foreach (var seat in seatsInSynoptic)
                    {
                        // Only the first meeting user on each seat is checked.
                        var meetingUser = seat.MeetingUsers.FirstOrDefault();
                        if (meetingUser != null && meetingUser.MeetingGroups.Any(o => o.Group.Id == id))
                        {
                            meetingUser.MeetingGroups.Remove(meetingUser.MeetingGroups.First(o => o.Group.Id == id));
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// For each item, removes the first user whose Id matches each id. Null items are skipped,
        /// and a null ids list or item list does nothing.
        /// </summary>
        private void RemoveLecturersFromAgendaItems(List<int> ids, IEnumerable<LecturerAgendaItem> items)
        {
            if (items == null || ids == null)
                return;

            foreach (var item in items)
            {
                if (item == null)
                    continue;

                foreach (var userId in ids)
                {
                    var existingUser = item.Users.FirstOrDefault(x => x.Id == userId);

                    if (existingUser != null)
                    {
                        item.Users.Remove(existingUser);
                    }
                }
            }
        }

        /// <summary>
        /// Loads a meeting with all options and then, inside the same service use, fetches voting
        /// details for each voting agenda item with one call per item, attaching them before the
        /// meeting is returned.
        /// </summary>
        public Meeting GetMeeting(int meetingId)
        {
            return Service<ICoCoSService>.Use(service =>
            {
                var meeting = service.GetMeeting(meetingId, MeetingOptions.AllOptions);

                var votingItems = GetAllAgendaItems(meeting).OfType<VotingAgendaItem>();

                foreach (var item in votingItems)
                {
                    item.VotingDetails = service.GetVotingDetails(item.Id);
                }

                return meeting;
            });
        }
        #endregion
    }
}
