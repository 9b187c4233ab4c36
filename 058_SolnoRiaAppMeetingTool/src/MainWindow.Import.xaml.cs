/*
 * Imports a meeting from a file the user picks in a dialog that lists the meeting plugins. The
 * chosen plugin loads the meeting into the view model and returns delegates, unknown delegates and
 * groups. The code then does one of several things, depending on the plugin type and whether the
 * client is connected to the server. It may create delegates and groups on the server or in the
 * offline lists. It re-links meeting users to those delegates and drops groups that no user
 * belongs to. It then puts meeting users on seats and asks about unknown delegates. The shared
 * state is ViewModel.MeetingData.OpenedMeeting, the current room's seats and
 * OfflineSeatCollection, and IsBusy stays true while this runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Caliburn.Micro;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Event.AdvancedTimer;
using SolnoRia.ClientFramework.Event.Document;
using SolnoRia.ClientFramework.Event.Health;
using SolnoRia.ClientFramework.Event.Meeting;
using SolnoRia.ClientFramework.Event.PreMeeting;
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.Model;
using SolnoRia.ClientFramework.Service;
using SolnoRia.ClientFramework.Services.EventPublisher;
using SolnoRia.ClientFramework.ViewModel;
using Microsoft.Win32;
using ClientPluginShared;
using NLog;


namespace SolnoRia.App.MeetingTool
{
    public partial class MainWindow : Fluent.RibbonWindow, INotifyPropertyChanged, IHandle<SeatPriorityChanged>,
        IHandle<DocumentConverting>, IHandle<DocumentConverted>,
        IHandle<DocumentReplaced>, IHandle<AdvancedSpeechTimerTemplateUpdated>,
        IHandle<DelegatesRemovedFromGroup>, IHandle<CoconServiceConnectionChanged>,
        IHandle<MeetingStateChanged>
    {
        /// <summary>
        /// Runs on the UI thread as async void. Every awaited server call sits inside the try
        /// below, so its exceptions reach the error message box instead of escaping the method.
        /// </summary>
        private async void ImportMeeting()
        {
            var openFileDialog = new OpenFileDialog() { Title = LocalTextHelper.GetLocText("ImportMeeting") };
            string filter = "";
            // A copy is taken so that unlicensed plugins can be removed from it while the loop
            // walks the router's own sequence. Afterwards the plugins list and the filter entries
            // share one order.
            var plugins = MeetingPluginRouter.Plugins.ToList();
            foreach (var pluginContainer in MeetingPluginRouter.Plugins)
            {
                var plugin = (IMeetingPlugin) pluginContainer.PluginObject;

                // Without the configurable import/export license, External and Int plugins are
                // dropped from both the list and the filter. For example, router [Xml, Int, Csv]
                // gives plugins [Xml, Csv] and two filter entries.
                if (!ViewModel.ExportStatistic.IsConfigureableImportExportLicensed)
                {
                    if (plugin.Type == ClientPluginShared.PluginType.External ||
                        plugin.Type == ClientPluginShared.PluginType.Int)
                    {
                        plugins.Remove(pluginContainer);
                        continue;
                    }
                }

                if (filter.Length > 0)
                {
                    filter += "|";
                }

                // Each entry is a description and pattern pair joined by a bar. Entries are also
                // separated by bars, as the dialog filter syntax expects.
                filter += $"{plugin.Type.GetDescription()} | {plugin.FileExtension}";
            }

            openFileDialog.Filter = filter;

            var result = openFileDialog.ShowDialog();
            // ShowDialog returns a nullable bool. Cancel gives false or null, and the method
            // returns before any state is touched.
            if (!result.GetValueOrDefault())
            {
                return;
            }

            // FilterIndex is 1-based, so the second filter entry maps to plugins[1]. This holds
            // only because the filter entries were built in the same order as the plugins that
            // remain in the list.
            var selectedPlugin = (IMeetingPlugin) plugins[openFileDialog.FilterIndex - 1].PluginObject;

            try
            {
                // IsBusy stays set until the finally block, which also runs on the early return
                // below and on any exception.
                IsBusy = true;
                if (IsConnectedToServer)
                {
                    // Only when connected, the opened meeting is marked as new before the plugin
                    // is called.
                    ViewModel.MeetingData.MarkOpenedMeetingAsNew();
                }

                List<DelegateInfo> delegatesFromFile = null;
                List<DelegateInfo> unknownDelegates = null;
                List<GroupInfo> groupsFromFile = null;

                // The plugin gets the server or offline delegate and group lists to match against,
                // depending on the connection. It returns meeting users with seat numbers and
                // fills three out lists: delegates from the file, unknown delegates and groups.
                ICollection<DelegateInfo> meetingUserData = selectedPlugin.LoadMeeting(openFileDialog.FileName,
                    ViewModel,
                    IsConnectedToServer
                        ? ViewModel.Delegate.AllDelegates.ToList()
                        : ViewModel.Delegate.OfflineDelegates.ToList(),
                    IsConnectedToServer
                        ? ViewModel.Delegate.AllGroups.ToList()
                        : ViewModel.Delegate.OfflineGroups.ToList(), out delegatesFromFile, out unknownDelegates,
                    out groupsFromFile);


                // When the load leaves no opened meeting, nothing further is done and the finally
                // block clears IsBusy.
                if (ViewModel.MeetingData.OpenedMeeting == null)
                {
                    return;
                }

                ViewModel.MeetingData.OpenedMeeting.MeetingAuthenticationType = 0;

                // Int and External plugins act here only when connected; when offline, nothing
                // else is changed after the load.
                if (selectedPlugin.Type == ClientPluginShared.PluginType.Int ||
                    selectedPlugin.Type == ClientPluginShared.PluginType.External)
                {
                    if (IsConnectedToServer)
                    {
                        // Seats are emptied first so that only delegates from this import end up
                        // on them.
                        foreach (var seatCol in ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic)
                        {
                            seatCol.MeetingUsers.Clear();
                        }

                        if (meetingUserData != null)
                        {
                            foreach (var delegateInfo in meetingUserData)
                            {
                                // Matching is by Name and FirstName. SingleOrDefault gives null
                                // when nothing matches and throws when two delegates match, which
                                // ends in the error message box.
                                AddDelegateToCurrentMeeting(
                                    ViewModel.Delegate.AllDelegates.SingleOrDefault(x =>
                                    x.Name.Equals(delegateInfo.Name) && x.FirstName.Equals(delegateInfo.FirstName)),
                                    delegateInfo.SeatNumber);
                            }
                        }

                        if (delegatesFromFile != null)
                        {
                            foreach (var delegateInfo in delegatesFromFile)
                            {
                                // Each delegate from the file is created on the server one at a
                                // time, registered with the view model, and then placed on its
                                // seat number.
                                var user = await ViewModel.Delegate.AddDelegateAsync(new User()
                                {
                                    Name = delegateInfo.Name,
                                    FirstName = delegateInfo.FirstName
                                });
                                ViewModel.Delegate.HandleDelegateAdded(user);
                                AddDelegateToCurrentMeeting(user, delegateInfo.SeatNumber);
                            }
                        }

                        // The confirmation window is modal. Delegates picked there are looked up
                        // by Id and added without a seat.
                        if (unknownDelegates != null && unknownDelegates.Any())
                        {
                            //unknown delegates -> ask

                            var wind = new DelegateConfirmationWindow(unknownDelegates,
                                ViewModel.Delegate.AllDelegates);
                            wind.ShowDialog();
                            
                            var selectedDelegates = wind.SelectedDelegates;
                            if (selectedDelegates.Any())
                            {
                                foreach (var delegateModel in selectedDelegates)
                                {
                                    AddDelegateToCurrentMeeting(
                                        ViewModel.Delegate.AllDelegates.SingleOrDefault(x =>
                                            x.Id == delegateModel.Id), null);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Every other plugin type goes here. When connected, the order is: groups,
                    // then ungrouped delegates, then pruning of empty groups, then seat mapping,
                    // and last the unknown delegates.
                    if (IsConnectedToServer)
                    {
                        // user group info from file
                        if (groupsFromFile != null)
                        {
                            foreach (var groupInfo in groupsFromFile)
                            {
                                // The group and its users lose the meeting links they carried in
                                // the file before the group is sent to AddGroupAsync.
                                groupInfo.Group.MeetingGroups.Clear();
                                foreach (var usr in groupInfo.Group.Users)
                                {
                                    usr.MeetingUsers.Clear();
                                }

                                var group = await ViewModel.Delegate.AddGroupAsync(groupInfo.Group);
                                ViewModel.Delegate.HandleGroupAdded(@group.Id);

                                // Each meeting user listed for the group is re-pointed to the
                                // server delegate with the same UserId. If either the meeting user
                                // or the delegate is not found, the entry is skipped.
                                foreach (var userInfo in groupInfo.Users)
                                {
                                    var meetingUser = ViewModel.MeetingData.OpenedMeeting.MeetingUsers.SingleOrDefault(
                                        x => x.Id == userInfo.MeetingUserId);
                                    var user = ViewModel.Delegate.AllDelegates.SingleOrDefault(x =>
                                        x.UserId == userInfo.User.UserId);
                                    if (meetingUser != null && user != null)
                                    {
                                        meetingUser.User = user;
                                        meetingUser.UserId = user.Id;
                                    }
                                }
                            }
                        }

                        // add delegates not in any group to delegates
                        if (delegatesFromFile != null)
                        {
                            foreach (var userInfo in delegatesFromFile)
                            {
                                // Delegates not in any group are created on the server. The new
                                // user replaces the file's user on the meeting user whose Id the
                                // file recorded.
                                var user = await ViewModel.Delegate.AddDelegateAsync(new User()
                                {
                                    Name = userInfo.Name,
                                    FirstName = userInfo.FirstName
                                });
                                ViewModel.Delegate.HandleDelegateAdded(user);

                                var meetingUser = ViewModel.MeetingData.OpenedMeeting.MeetingUsers.SingleOrDefault(x =>
                                    x.Id == userInfo.MeetingUserId);
                                if (meetingUser != null)
                                {
                                    meetingUser.User = user;
                                    meetingUser.UserId = user.Id;
                                }
                            }
                        }

                        // remove groups without any user from delegateInfo
                        for (int i = ViewModel.MeetingData.OpenedMeeting.MeetingGroups.Count - 1; i >= 0; i--)
                        {
                            // Walking from the end keeps the indices valid while removing. A
                            // meeting group survives only if some meeting user's User has a group
                            // with the same name; for example, group "A" is removed when no user
                            // belongs to a group named "A".
                            var meetingGroup = ViewModel.MeetingData.OpenedMeeting.MeetingGroups[i];
                            if (!ViewModel.MeetingData.OpenedMeeting.MeetingUsers.Any(x =>
                                (x.User != null && x.User.Groups.Select(g => g.Name).Contains(meetingGroup.Group.Name))))
                            {
                                ViewModel.MeetingData.OpenedMeeting.MeetingGroups.Remove(meetingGroup);
                            }
                        }

                        // Seats are cleared and then refilled from the meeting users whose seat
                        // number exists in the current room.
                        foreach (var seatCol in ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic)
                        {
                            seatCol.MeetingUsers.Clear();
                        }

                        foreach (var meetingUser in ViewModel.MeetingData.OpenedMeeting.MeetingUsers)
                        {
                            if (meetingUser.Seat != null)
                            {
                                // The file's seat object is swapped for the room seat with the
                                // same Number. A number not present in the room leaves the meeting
                                // user unseated, with Seat and SeatId null.
                                var seat = ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic.FirstOrDefault(y =>
                                    y.Number == meetingUser.Seat.Number);
                                if (seat != null)
                                {
                                    seat.MeetingUsers.Add(meetingUser);
                                    meetingUser.Seat = seat;
                                    meetingUser.SeatId = seat.Id;
                                }
                                else
                                {
                                    meetingUser.Seat = null;
                                    meetingUser.SeatId = null;
                                }
                            }
                        }

                        // As in the Int/External branch, the delegates the user picks are looked
                        // up by Id and added to the meeting without a seat.
                        if (unknownDelegates != null && unknownDelegates.Any())
                        {
                            //unknown delegates -> ask
                            var wind = new DelegateConfirmationWindow(unknownDelegates,
                                ViewModel.Delegate.AllDelegates);
                            wind.ShowDialog();

                            var selectedDelegates = wind.SelectedDelegates;
                            if (selectedDelegates.Any())
                            {
                                foreach (var delegateModel in selectedDelegates)
                                {
                                    AddDelegateToCurrentMeeting(
                                        ViewModel.Delegate.AllDelegates.SingleOrDefault(x =>
                                            x.Id == delegateModel.Id), null);
                                }
                            }
                        }
                    }
                    else
                    {
                        // OfflineSeatCollection is created on first use and emptied on every
                        // import, so it holds only seats referenced by this meeting.
                        if (OfflineSeatCollection == null)
                        {
                            OfflineSeatCollection = new ObservableCollection<Seat>();
                        }

                        OfflineSeatCollection.Clear();

                        // delegates
                        if (delegatesFromFile != null)
                        {
                            foreach (var delegateInfo in delegatesFromFile)
                            {
                                // Offline users get a fresh UserId from Guid.NewGuid and go only
                                // into OfflineDelegates, with no server call.
                                var user = new User()
                                {
                                    Name = delegateInfo.Name,
                                    FirstName = delegateInfo.FirstName,
                                    UserId = Guid.NewGuid()
                                };
                                ViewModel.Delegate.OfflineDelegates.Add(user);

                                var meetingUser = ViewModel.MeetingData.OpenedMeeting.MeetingUsers.SingleOrDefault(x =>
                                    x.Id == delegateInfo.MeetingUserId);
                                if (meetingUser != null)
                                {
                                    meetingUser.User = user;
                                    meetingUser.UserId = user.Id;
                                }
                            }
                        }

                        // user group info from file
                        if (groupsFromFile != null)
                        {
                            foreach (var groupInfo in groupsFromFile)
                            {
                                groupInfo.Group.MeetingGroups.Clear();
                                foreach (var usr in groupInfo.Group.Users)
                                {
                                    usr.MeetingUsers.Clear();
                                }

                                // The new offline group copies only the file group's Name and
                                // Color.
                                var group = new SolnoRia.ClientFramework.Service.Group()
                                {
                                    Name = groupInfo.Name,
                                    Color = groupInfo.Color
                                };
                                ViewModel.Delegate.OfflineGroups.Add(group);

                                foreach (var userInfo in groupInfo.Users)
                                {
                                    var meetingUser = ViewModel.MeetingData.OpenedMeeting.MeetingUsers.SingleOrDefault(
                                        x => x.Id == userInfo.MeetingUserId);
                                    // The offline lookup matches OfflineDelegates by UserId
                                    // against the user recorded for the group in the file.
                                    var user = ViewModel.Delegate.OfflineDelegates.SingleOrDefault(x =>
                                        x.UserId == userInfo.User.UserId);
                                    if (meetingUser != null && user != null)
                                    {
                                        meetingUser.User = user;
                                        meetingUser.UserId = user.Id;
                                    }
                                }
                            }
                        }

                        // remove groups without any user from delegateInfo
                        for (int i = ViewModel.MeetingData.OpenedMeeting.MeetingGroups.Count - 1; i >= 0; i--)
                        {
                            // Same pruning rule as the connected path: a meeting group is kept
                            // only while some meeting user's User has a group of the same name.
                            var meetingGroup = ViewModel.MeetingData.OpenedMeeting.MeetingGroups[i];
                            if (!ViewModel.MeetingData.OpenedMeeting.MeetingUsers.Any(x =>
                                (x.User != null && x.User.Groups.Select(g => g.Name).Contains(meetingGroup.Group.Name))))
                            {
                                ViewModel.MeetingData.OpenedMeeting.MeetingGroups.Remove(meetingGroup);
                            }
                        }

                        // associate delegates with seats
                        foreach (var meetingUser in ViewModel.MeetingData.OpenedMeeting.MeetingUsers)
                        {
                            // Unlike the connected path, the offline path keeps the file's own
                            // seat objects instead of mapping them to room seats by number.
                            if (meetingUser.Seat != null)
                            {
                                // Offline seats may arrive without a collection. Each seat is
                                // cleared once and then given every meeting user that references it.
                                if (meetingUser.Seat.MeetingUsers == null)
                                {
                                    meetingUser.Seat.MeetingUsers = new ObservableCollection<MeetingUser>();
                                }

                                if (!OfflineSeatCollection.Contains(meetingUser.Seat))
                                {
                                    meetingUser.Seat.MeetingUsers.Clear();
                                    // Each seat is added only once to the offline seat collection.
                                    OfflineSeatCollection.Add(meetingUser.Seat);
                                }

                                // A seat referenced by two meeting users ends up holding both, in
                                // the order of the meeting's user list.
                                meetingUser.Seat.MeetingUsers.Add(meetingUser);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception from the plugin, the server calls or the lookups shows one
                // localized error naming the file. Changes already applied before the exception
                // stay in place.
                CoCosMessageBox.Show($"{LocalTextHelper.GetLocText("ErrorLoadMeetingFrom")} {openFileDialog.FileName}",
                    "", MessageButtonOption.Ok, MessageType.Error, Title);

            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
