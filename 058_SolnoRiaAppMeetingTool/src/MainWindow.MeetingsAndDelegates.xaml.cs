/*
 * Handles the main window's meeting list and delegate assignment: opening, creating and deleting
 * meetings, adding or removing delegates and groups, and pruning lecturers from agenda trees.
 * Every change goes through ViewModel.MeetingData.OpenedMeeting, whose MeetingUsers,
 * MeetingGroups, seat nodes and agenda lecturer lists are updated together so they stay
 * consistent. Handlers that load data await FetchPreMeetingData before building the meeting, and
 * they hand later UI work back to the Dispatcher. Deleting runs on a background task, and the busy
 * indicator is cleared through the Dispatcher when it finishes. In offline mode, adding delegates
 * recalculates the allocation count and creating a meeting clears the offline seats.
 */
#region using

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Serialization;
using SolnoRia.ClientControls;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Event.AdvancedTimer;
using SolnoRia.ClientFramework.Event.Document;
using SolnoRia.ClientFramework.Event.Health;
using SolnoRia.ClientFramework.Event.Meeting;
using SolnoRia.ClientFramework.Event.PreMeeting;
using SolnoRia.ClientFramework.Service;
using SolnoRia.ClientFramework.Services.EventPublisher;
using Fluent;
using Microsoft.Win32;
using Microsoft.Windows.Controls;
using NLog;

#endregion

using ObjectState = SolnoRia.DataAccess.ObjectState;
namespace SolnoRia.App.MeetingTool
{
    public partial class MainWindow
    {
        #region event handlers

        private void ExitApp_Click(object sender, RoutedEventArgs e)
        {
            // Kills the process at once, so window Closed handlers and finally blocks elsewhere do
            // not run for this exit path.
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }

        private void RibbonWindow_Closed(object sender, EventArgs e)
        {
            // Exceptions while closing the delegate windows are logged and swallowed, so they
            // cannot escape from the Closed event.
            try
            {
                // The backing field is tested rather than the property, so this window is only
                // touched when it already exists; the offline window is closed unconditionally
                // below.
                if (_delegateManagement != null)
                {
                    // ForceClosing is set before Close so the flag is already in place when that
                    // window's own close logic runs.
                    DelegateManagement.ForceClosing = true;
                    DelegateManagement.Close();
                }
                OfflineDelegateManagement.ForceClosing = true;
                OfflineDelegateManagement.Close();
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }

        /// <summary>
        /// A meeting in Prepared, Running, New, Ended or Editing state is refused with a message.
        /// Only New is compared case-insensitively; the other states must match exactly.
        /// </summary>
        private async void btnOpenExistingMeeting_Click(object sender, RoutedEventArgs e)
        {
            var meeting = (Meeting) lstMeetingSelection.SelectedItem;
            // With nothing selected the handler returns at once, so the later "meeting != null"
            // tests never see a null here.
            if (meeting == null) return;
            // Prepared, Running and New share one message, while Ended and Editing each get their
            // own text below.
            if ((meeting.State == MeetingStatus.Prepared.ToString()) || 
                (meeting.State == MeetingStatus.Running.ToString()) || 
                (meeting.State.Equals(MeetingStatus.New.ToString(), StringComparison.InvariantCultureIgnoreCase)))
            {
                CoCosMessageBox.Show(LocalTextHelper.GetLocText("ActivatedMeetingCannotEdit"), Title);
                return;
            }
            if (meeting != null && meeting.State == MeetingStatus.Ended.ToString())
            {
                CoCosMessageBox.Show(LocalTextHelper.GetLocText("EndedMeetingCannotEdit"), Title);
                return;
            }
            if (meeting != null && meeting.State == MeetingStatus.Editing.ToString())
            {
                CoCosMessageBox.Show(LocalTextHelper.GetLocText("EditedMeetingCannotEdit"), Title);
                return;
            }

            try
            {
                // The backstage is unlocked and closed and the meeting tab is selected before
                // loading, so the loaded meeting appears on the meeting tab.
                IsBusy = true;
                BackStageWindow.IsLocked = false;
                BackStageWindow.IsOpen = false;
                tiMeeting.IsSelected = true;
                AgendaControl.RemoveAllExpandItems();

                // Pre-meeting data is awaited first, so the prepared meeting is loaded against
                // fresh reference data.
                await FetchPreMeetingData();
                ViewModel.LoadPreparedMeetingAsync((Meeting) lstMeetingSelection.SelectedItem, () =>
                {
                    // The completion callback is marshalled to the UI thread because it updates
                    // seat properties and the opened meeting.
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        UpdateSeatProperties();

                        // A template meeting gets Id 0 and the Added state, so it is handled as a
                        // new object and not as the template itself.
                        if (ViewModel.MeetingData.OpenedMeeting != null && ViewModel.MeetingData.OpenedMeeting.IsTemplateMeeting)
                        {
                            ViewModel.MeetingData.OpenedMeeting.Id = 0;
                            ViewModel.MeetingData.OpenedMeeting.CoCoSEditState = ObjectState.Added;
                        }
                    }));
                }, true, true);
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private void btnDeleteExistingMeetings_Click(object sender, RoutedEventArgs e)
        {
            // Several meetings can be selected; each one goes through the state filter below.
            var meetings = lstMeetingSelection.SelectedItems.OfType<Meeting>().ToList();

            string str;
            var sureToDeleteText = new WPFLocalizeExtension.Extensions.LocTextExtension("Localization:Clients:SureToDelete");

            sureToDeleteText.ResolveLocalizedValue(out str);

            var meetingsText = new WPFLocalizeExtension.Extensions.LocTextExtension("Localization:Clients:Meetings");
            meetingsText.ResolveLocalizedValue(out var meetingstr);

            var confirmDeleteText = new WPFLocalizeExtension.Extensions.LocTextExtension("Localization:Clients:ConfirmDelete");
            confirmDeleteText.ResolveLocalizedValue(out var confirmDeleteStr);

            // The first confirmation counts every selected meeting. For example, with 3 selected
            // it reads the "sure to delete" text followed by "3 meetings?". Cancel stops before
            // anything is deleted.
            if (CoCosMessageBox.Show(str + " " + meetings.Count + " " + meetingstr.ToLower() + "?", confirmDeleteStr,
                    MessageButtonOption.OkCancel, MessageType.Warning, Title) != MessageBoxResult.OK) return;

            // Only the states New and Ended can be deleted, and they are compared case-sensitively
            // with literal strings.
            var notDeletableMeetings = meetings.Where((x) => !x.State.Equals("New") && !x.State.Equals("Ended")).ToList();

            // When some meetings cannot be deleted, a second dialog lists their titles. For
            // example, with 3 selected and one Running, that one title is listed and OK deletes
            // the other two.
            if (notDeletableMeetings is {Count: > 0})
            {
                var notDelStringText = new WPFLocalizeExtension.Extensions.LocTextExtension("Localization:Clients:NotDeletableMeetings");
                notDelStringText.ResolveLocalizedValue(out str);
                str += "\n\n";

                foreach (var m in notDeletableMeetings)
                {
                    str += "- " + m.Title + "\n";
                }

                if (CoCosMessageBox.Show(str, confirmDeleteStr, MessageButtonOption.OkCancel, MessageType.Stop, Title) != MessageBoxResult.OK) return;

                DeleteMeetings(meetings.Where((x) => x.State.Equals("New") || x.State.Equals("Ended")).ToList());

                // Returning here keeps the unfiltered list from also reaching DeleteMeetings
                // below.
                return;
            }

            // Only reached when every selected meeting is New or Ended.
            DeleteMeetings(meetings);
        }

        private void DeleteMeetings(List<Meeting> meetings)
        {
            // Only the ids are passed to the data layer; the Meeting objects are kept to count
            // them in the failure message.
            var ids = new ObservableCollection<int>();
            foreach (var m in meetings)
            {
                ids.Add(m.Id);
            }
            
            SolnoRiaBussyIndicator_prepared.IsBusy = true;

            // Deletion and the list refresh run off the UI thread; every UI change inside goes
            // through the Dispatcher.
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                var ok = ViewModel.MeetingData.DeleteMeetings(ids);

                // The message uses the number of meetings requested, not how many actually failed.
                if (!ok)
                {
                    // Meetings konnten nicht alle gelöscht werden
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        var strText = new WPFLocalizeExtension.Extensions.LocTextExtension("Localization:Clients:MeetingCannotRemove");
                        strText.ResolveLocalizedValue(out var str);

                        CoCosMessageBox.Show(meetings.Count + " " + str.ToLower(), "", MessageButtonOption.Ok, MessageType.Stop, Title);
                    }));
                }

                // Refreshes using the window's current from/until selection dates, whether or not
                // the delete succeeded.
                ViewModel.MeetingData.RefreshAllMeetings(MeetingSelectionFromDate, MeetingSelectionUntilDate);

                // The busy indicator is cleared synchronously on the UI thread after the refresh.
                Dispatcher?.Invoke(() =>
                {
                    SolnoRiaBussyIndicator_prepared.IsBusy = false;                    
                });
            });
        }

        /// <summary>
        /// Adds the user as a MeetingUser, seats them when a seat number is given, and links them
        /// to each of their groups, creating a MeetingGroup for any group not yet in the meeting. A
        /// null user or one already in the meeting is ignored.
        /// </summary>
        private void AddDelegateToCurrentMeeting(User user, int? seatNumber = null)
        {
            if (user == null) return;

            if (ViewModel.MeetingData.OpenedMeeting.MeetingUsers == null)
            {
                ViewModel.MeetingData.OpenedMeeting.MeetingUsers = new ObservableCollection<MeetingUser>();
            }

            if (ViewModel.MeetingData.UserAlreadyInMeeting(user))
            {
                // User is already in meeting
                return;
            }

            // The new id is one more than the largest existing id, not the count. For example, ids
            // 1 and 4 give 5; an empty list gives 1.
            var id = 1;
            if (ViewModel.MeetingData.OpenedMeeting.MeetingUsers.Count > 0)
            {
                id = ViewModel.MeetingData.OpenedMeeting.MeetingUsers.Max(x => x.Id) + 1;
            }

            var mu = new MeetingUser(id, ViewModel.MeetingData.OpenedMeeting, user);
            ViewModel.MeetingData.OpenedMeeting.MeetingUsers.Add(mu);

            // The seat is matched by its Number within the current room synoptic. A number with no
            // matching seat leaves the user unseated, with Seat and SeatId both null.
            if (seatNumber != null)
            {
                var seat = ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic.FirstOrDefault(y => y.Number == seatNumber);

                if (seat != null)
                {
                    // The link is written on both sides: the seat lists the user and the user
                    // points to the seat.
                    seat.MeetingUsers.Add(mu);
                    mu.Seat = seat;

                    mu.SeatId = seat.Id;
                }
                else
                {
                    mu.Seat = null;
                    mu.SeatId = null;
                }
            }

            if (user.Groups != null && user.Groups.Count > 0)
            {
                if (ViewModel.MeetingData.OpenedMeeting.MeetingGroups == null)
                {
                    ViewModel.MeetingData.OpenedMeeting.MeetingGroups = new ObservableCollection<MeetingGroup>();
                }

                // For a group already in the meeting, the user is added to that MeetingGroup's
                // users and the group to the user's groups; collections that are null are created
                // first.
                foreach (var group in user.Groups)
                {
                    if (!ViewModel.MeetingData.GroupAlreadyInMeeting(group))
                    {
                        MeetingGroup meetingGroup = ViewModel.MeetingData.GenerateLocalMeetingGroup(group, mu);
                        ViewModel.MeetingData.AddLocalMeetingGroupToMeeting(meetingGroup, mu);
                    }
                    else 
                    {
                        // Find group already in meeting
                        var meetingGroup = ViewModel.MeetingData.OpenedMeeting.MeetingGroups.Where(x => x.Group.Id == group.Id)
                            .FirstOrDefault();

                        if (meetingGroup != null)
                        {
                            if (meetingGroup.MeetingUsers == null)
                            {
                                meetingGroup.MeetingUsers = new ObservableCollection<MeetingUser>();
                            }
                            meetingGroup.MeetingUsers.Add(mu);

                            if (mu.MeetingGroups == null)
                            {
                                mu.MeetingGroups = new ObservableCollection<MeetingGroup>();
                            }
                            mu.AddMeetingGroup(meetingGroup);
                        }

                    }
                }
            }
        }

        private void AddDelegateToMeeting_Click(object sender, RoutedEventArgs e)
        {
            // Each selected user goes through AddDelegateToCurrentMeeting, which skips users
            // already in the meeting.
            if (AllDelegatesViewer.SelectedDelegates == null) return;

            foreach (var user in AllDelegatesViewer.SelectedDelegates)
            {
                AddDelegateToCurrentMeeting(user);
            }

            // Offline, the allocated-delegates count is recalculated after the additions.
            if(!IsConnectedToServer)
            {
                OfflinecalculateNrOfDelegatesAllocated();
            }
        }



        /// <summary>
        /// Collects only the checked users from each group and resolves them by Id to the instances
        /// in AllDelegates. Users with no match there are skipped.
        /// </summary>
        private void AddGroupsToMeeting(ObservableCollection<Group> groups)
        {
            if (groups == null) return;
            var userList = new List<User>();
            foreach (var group in groups)
            {
                foreach (var user in group.Users)
                {
                    if (user.IsChecked)
                    {
                        var userFromServer = ViewModel.Delegate.AllDelegates.FirstOrDefault(o => o.Id == user.Id);
                        if (userFromServer != null)
                        {
                            userList.Add(userFromServer);
                        }
                    }
                }
            }
            // A user checked in two groups resolves to the same AllDelegates object, so Distinct
            // keeps it once; AddDelegateToCurrentMeeting also rejects users already in the
            // meeting.
            foreach (var user in userList.Distinct())
            {
                AddDelegateToCurrentMeeting(user);
            }
        }
        private void AddGroupToMeeting_Click(object sender, RoutedEventArgs e)
        {
            AddGroupsToMeeting(AllGroupsViewer.SelectedGroups);
        }

        /// <summary>
        /// Depth-first search of the visual tree. A child is tested before its own children are
        /// searched, so the first match in pre-order is returned, or null if none is found.
        /// </summary>
        private childItem FindVisualChild<childItem>(DependencyObject obj) where childItem : DependencyObject
        {
            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                var child = VisualTreeHelper.GetChild(obj, i);
                if (child != null && child is childItem)
                {
                    return (childItem)child;
                }
                else
                {
                    var childOfChild = FindVisualChild<childItem>(child);
                    if (childOfChild != null)
                        return childOfChild;
                }
            }
            return null;
        }

        /// <summary>
        /// Recursively removes the meeting user from every lecturer's MeetingUsers list in this
        /// item and all of its descendants.
        /// </summary>
        private void RemoveMuInLec(MeetingUser mu, AgendaItem item)
        {
            if (item is LecturerAgendaItem)
            {
                var li = item as LecturerAgendaItem;

                if (li.Users != null)
                {
                    foreach (var delegateInTalk in li.Users)
                    {
                        if (delegateInTalk.MeetingUsers != null && delegateInTalk.MeetingUsers.Contains(mu))
                        {
                            delegateInTalk.MeetingUsers.Remove(mu);
                        }
                    }
                }
            }

            if (item.Children is {Count: > 0})
            {
                foreach (var child in item.Children)
                {
                    RemoveMuInLec(mu, child);
                }
            }

        }


        //Remove delegates who are in talks in agenda
        private void RemoveMeetingUserInLec(MeetingUser mu)
        {
            // Top-level agenda items are handled here, and their children are handed to
            // RemoveMuInLec, so the whole agenda tree is covered.
            foreach (var item in ViewModel.MeetingData.OpenedMeeting.Agenda.AgendaItems)
            {
                if (item is LecturerAgendaItem)
                {
                    var li = item as LecturerAgendaItem;

                    if (li.Users != null)
                    {
                        foreach (var delegateInTalk in li.Users)
                        {
                            if (delegateInTalk.MeetingUsers != null && delegateInTalk.MeetingUsers.Contains(mu))
                            {
                                delegateInTalk.MeetingUsers.Remove(mu);
                            }
                        }
                    }
                }

                if (item.Children is {Count: > 0})
                {
                    foreach (var child in item.Children)
                    {
                        RemoveMuInLec(mu, child);
                    }
                }
            }
        }

        /// <summary>
        /// The loop reads MeetingDelegatesViewer.SelectedDelegates directly; the click handler
        /// passes that same collection, and the parameter is only tested for null.
        /// </summary>
        private void RemoveDelegatesFromMeeting(ObservableCollection<MeetingUser> meetingUsers)
        {
            if (meetingUsers == null) return;

            foreach (var user in MeetingDelegatesViewer.SelectedDelegates)
            {
                if (ViewModel.MeetingData.OpenedMeeting.MeetingUsers != null)
                {
                    // Selected rows are matched to meeting users by Id.
                    var mu = ViewModel.MeetingData.OpenedMeeting.MeetingUsers.FirstOrDefault(x => x.Id == user.Id);
                    if (mu != null)
                    {
                        // The user is first taken off the seat node in the room synoptic, found by
                        // seat Id, before the data layer clears all users from that seat.
                        if (mu.Seat != null)
                        {
                            var seat = ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic.FirstOrDefault(y => y.Id == mu.Seat.Id);
                            if (seat != null)
                            {
                                var seatMu = seat.MeetingUsers.FirstOrDefault(y => y.Id == mu.Id);
                                if (seatMu != null)
                                {
                                    seat.MeetingUsers.Remove(seatMu);
                                }
                            }

                            ViewModel.MeetingData.RemoveAllUsersFromSeatNode(mu.Seat);
                        }

                        ViewModel.MeetingData.OpenedMeeting.MeetingUsers.Remove(mu);

                        if (ViewModel.MeetingData.OpenedMeeting.MeetingGroups != null)
                        {
                            // ToList takes a copy, so groups can be removed from MeetingGroups
                            // inside the loop. A group is dropped once no other meeting user
                            // belongs to it.
                            foreach (var meetingGroup in ViewModel.MeetingData.OpenedMeeting.MeetingGroups.ToList())
                            {
                                meetingGroup.MeetingUsers.Remove(
                                    meetingGroup.MeetingUsers.FirstOrDefault(x => x.User.Id == mu.User.Id));

                                if (!ViewModel.MeetingData.OtherMeetingUsersInMeetingGroup(mu, meetingGroup))
                                {
                                    ViewModel.MeetingData.OpenedMeeting.MeetingGroups.Remove(meetingGroup);
                                }
                            }
                        }

                        // Remove mu in lecs
                        RemoveMeetingUserInLec(mu);
                    }
                }
            }

            // Row headers are refreshed once, after all removals.
            MeetingDelegatesViewer.UpdateAllRowHeaders();
        }

        private void RemoveDelegateFromMeeting_Click(object sender, RoutedEventArgs e)
        {
            RemoveDelegatesFromMeeting(MeetingDelegatesViewer.SelectedDelegates);
        }

        private async void btnCreateNewMeeting_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A meeting that is open and unsaved needs a Yes before it is replaced; any other
                // answer leaves it open.
                if (ViewModel.MeetingData.OpenedMeeting != null && ViewModel.MeetingData.OpenedMeeting.HasBeenSaved == false)
                {
                    if (CoCosMessageBox.Show(LocalTextHelper.GetLocText("UnsavedMeetingWarning"), LocalTextHelper.GetLocText("AreYouSure"), MessageButtonOption.YesNo, MessageType.Stop, Title) != MessageBoxResult.Yes)
                    {
                        return;
                    }
                }

                IsBusy = true;
                BackStageWindow.IsLocked = false;
                BackStageWindow.IsOpen = false;
                // The tab panel stays disabled while the new meeting is built and is enabled again
                // before the first ribbon tab is selected.
                spTab.IsEnabled = false;

                AgendaControl.RemoveAllExpandItems();

                // Pre-meeting data is only fetched while the service is connected; offline, the
                // new meeting is created from what is already loaded.
                if (ViewModel.IsServiceConnected)
                {
                    await FetchPreMeetingData();
                }

                CreateNewMeeting(false);

                if (!IsConnectedToServer)
                {
                    OfflineSeatCollection?.Clear();
                }

                spTab.IsEnabled = true;
                zalrorenRibbon.SelectedTabIndex = 0;
            }
            catch (Exception ex)
            {
                // The exception is written to the console and rethrown. Because the handler is
                // async void, it surfaces through the dispatcher after the finally block clears
                // IsBusy.
                Console.WriteLine(ex);
                throw;
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Collects the Ids of lecturers in the agenda tree that are not in AllDelegates, visiting
        /// children before the item itself. A null list is created first, and an Id appears once
        /// for each place the lecturer occurs.
        /// </summary>
        private void AreLecturersMissing(ObservableCollection<AgendaItem> items, ref List<int> lecturerIds)
        {
            if (lecturerIds == null)
            {
                lecturerIds = new List<int>();
            }

            if (items == null) return;

            foreach (var item in items)
            {
                AreLecturersMissing(item.Children, ref lecturerIds);

                if (item is LecturerAgendaItem lai && lai.Users != null)
                {
                    foreach (var user in lai.Users)
                    {
                        if (ViewModel.Delegate.AllDelegates.Where(x => x.Id == user.Id).Count() <= 0)
                        {
                            lecturerIds.Add(user.Id);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks the tree in the same child-first order. For each collected Id it removes the first
        /// matching lecturer from each LecturerAgendaItem, so a lecturer listed twice in one item
        /// loses only one entry per call.
        /// </summary>
        private void RemoveMissingLecturers(ObservableCollection<AgendaItem> items, List<int> lecturerIds)
        {
            if (lecturerIds == null) return;
            if (items == null) return;

            foreach (var item in items)
            {
                RemoveMissingLecturers(item.Children, lecturerIds);

                if (item is LecturerAgendaItem lai && lai.Users != null)
                {
                    foreach (var lecId in lecturerIds)
                    {
                        var deletableLecurer = lai.Users.Where(x => x.Id == lecId).FirstOrDefault();
                        if(deletableLecurer != null)
                        {
                            lai.Users.Remove(deletableLecurer);
                        }
                    }
                }
            }

        }

        #endregion
    }
}
