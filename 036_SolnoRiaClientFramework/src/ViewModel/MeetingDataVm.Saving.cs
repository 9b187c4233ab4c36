/*
 * Copies a meeting and sends the copy to the meeting service for storage, either as the opened
 * meeting itself or as a template copy. Each save path clones the meeting with a
 * DataContractSerializer round trip while CoConServerHelper.IsLocalSerialize is raised. It then
 * walks the copy, setting Ids to 0 and EntityKeys to null and replacing navigation objects with
 * their foreign-key Ids. Group and user rewrites run through UIDispatcher.Invoke, and agenda items
 * share RemoveIdsFromAgendaItem. Template saving re-reads the stored meeting, passes it to
 * SaveOperatorMeeting and can then delete the older stored template.
 */
using SolnoRia.ClientFramework.Model;
using Caliburn.Micro;
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.Service;
using SolnoRia.ClientFramework.Services;
using SolnoRia.ClientFramework.Services.EventPublisher;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Threading;
using TimeStamp = SolnoRia.DataAccess.TimeStamp;
using static SolnoRia.ClientFramework.Service.ICoCoSService;


namespace SolnoRia.ClientFramework.ViewModel
{
    using ObjectState = SolnoRia.DataAccess.ObjectState;
    using ProcessorState = SolnoRia.ProcessorState;
    using SolnoRia.ClientFramework.Service;
    public partial class MeetingDataVm : ViewModelBase, IHandle<SeatPriorityTemporaryChanged>, IHandle<SeatMicrophoneStateChanged>, IHandle<SeatPriorityChanged>
    {
        /// <summary>
        /// Saves a clone of OpenedMeeting rather than OpenedMeeting itself, so the live object
        /// keeps its keys while the clone is stripped. On success the meeting is reloaded from the
        /// returned Id. If the service call throws, result stays null and the method returns an
        /// ExecutionError result.
        /// </summary>
        public ProcessorResult SaveOpenedMeeting()
        {
            Meeting m = null;


            // The flag stays raised for the whole write and read, and is lowered again only after
            // the temp file is deleted. An exception in between leaves it raised.
            CoConServerHelper.IsLocalSerialize = true;

            // Serializing and deserializing with the same Meeting contract produces a separate
            // object graph, so every later change touches only the copy.
            var serializer = new DataContractSerializer(typeof(Meeting));
            string tempFile = Path.Combine(SettingsHelper.CONFIGFILEFOLDER, "temp.bin");
            if (File.Exists(tempFile))
                File.Delete(tempFile);

            // Any old temp.bin is deleted first because OpenWrite does not truncate, and a longer
            // leftover file would leave stale bytes after the new XML.
            using (FileStream fs = File.OpenWrite(tempFile))
            {
                serializer.WriteObject(fs, OpenedMeeting);
                fs.Close();
            }

            // The file is read back only after the write stream is disposed, so the reader sees
            // the complete document.
            using (FileStream fs = File.OpenRead(tempFile))
            {
                m = (Meeting)serializer.ReadObject(fs);
                fs.Close();
            }

            if (File.Exists(tempFile))
                File.Delete(tempFile);

            CoConServerHelper.IsLocalSerialize = false;

            ProcessorResult result = null;

            // Id 0 marks a meeting that has never been stored, so it is sent as Added. Any other
            // Id is sent as Modified with its EntityKey cleared.
            if (m.Id == 0)
            {
                m.CoCoSEditState = ObjectState.Added;
            }
            else
            {
                m.CoCoSEditState = ObjectState.Modified;
                m.EntityKey = null;
            }

            // Without an authentication licence the login authentication type is forced to 0 on
            // the copy only.
            if (!ViewModel.Badge.IsAuthenticationLicensed)
            {
                m.LoginAuthenticationType = 0;
            }

            // The agenda loses its key, Id and back-reference to the meeting, and every item
            // reached through GetAllAgendaItems is reset by RemoveIdsFromAgendaItem.
            if (m.Agenda != null)
            {
                m.Agenda.EntityKey = null;
                m.Agenda.Id = 0;
                m.Agenda.Meeting = null;

                foreach (var agendaItem in GetAllAgendaItems(m.Agenda.AgendaItems))
                {
                    RemoveIdsFromAgendaItem(agendaItem, m);
                }
            }

            // Room, synoptic, room-node and unit keys are cleared for both the room's synoptics
            // and the default synoptic. Seat meeting-user lists are emptied so seats carry no user
            // links in the saved graph.
            if (m.MeetingRooms != null)
            {
                foreach (var meetingRoom in m.MeetingRooms)
                {
                    if (meetingRoom.Room != null)
                    {
                        foreach (var synoptic in meetingRoom.Room.RoomSynoptics)
                        {
                            synoptic.EntityKey = null;
                            foreach (var roomNode in synoptic.RoomNodes)
                            {
                                // Only room nodes that are Seats have units and meeting users to
                                // reset. Every node, seat or not, loses its EntityKey.
                                Seat seat = roomNode.RoomNode as Seat;
                                if (seat != null)
                                {
                                    foreach (var unit in seat.Units)
                                    {
                                        unit.EntityKey = null;
                                    }

                                    seat.MeetingUsers.Clear();
                                }
                                roomNode.EntityKey = null;
                            }

                        }

                        meetingRoom.Room.EntityKey = null;
                    }

                    meetingRoom.EntityKey = null;

                    if (meetingRoom.DefaultSynoptic != null)
                    {
                        meetingRoom.DefaultSynoptic.EntityKey = null;

                        foreach (var roomNode in meetingRoom.DefaultSynoptic.RoomNodes)
                        {
                            Seat seat = roomNode.RoomNode as Seat;
                            if (seat != null)
                            {
                                foreach (var unit in seat.Units)
                                {
                                    unit.EntityKey = null;
                                }

                                seat.MeetingUsers.Clear();
                            }
                            roomNode.EntityKey = null;
                        }
                    }
                }
            }

            // Invoke runs the group and user rewrites synchronously on the UI dispatcher and waits
            // for them, so the save call below sees the finished copy. An exception here is thrown
            // outside the try block.
            UIDispatcher.Invoke(() =>
            {
                // ToList takes a snapshot, so removing an unmatched group from m.MeetingGroups
                // inside the loop does not break the enumeration.
                foreach (var mg in m.MeetingGroups.ToList())
                {
                    mg.EntityKey = null;
                    mg.MeetingUsers = null;

                    if (mg.Group != null)
                    {

                        // A group is matched against AllGroups by Id first and then by Name. For
                        // example, a group with Id 7 that no longer exists but has the same name
                        // as group 12 gets GroupId 12.
                        var gr = ViewModel.Delegate.AllGroups.FirstOrDefault(x => x.Id == mg.Group.Id);
                        if (gr == null)
                        {
                            gr = ViewModel.Delegate.AllGroups.FirstOrDefault(x => x.Name == mg.Group.Name);
                        }

                        if (gr != null)
                        {
                            mg.GroupId = gr.Id;
                        }
                        else
                        {
                            // A group found by neither Id nor Name is dropped from the saved
                            // meeting. Its remaining fields are still reset on the detached
                            // object.
                            m.MeetingGroups.Remove(mg);
                        }
                    }
                    // Only GroupId links the meeting group to its group from here on. A group
                    // whose Group was already null keeps whatever GroupId it had.
                    mg.Group = null;


                    mg.Id = 0;

                    mg.Meeting.EntityKey = null;

                    // Speech time settings that are not marked IsDifferent are removed. Differing
                    // ones get Id 0 and no key, so they are stored as a new row.
                    if (mg.GroupSpeechTimeSettings != null && !mg.GroupSpeechTimeSettings.IsDifferent)
                    {
                        mg.GroupSpeechTimeSettings = null;
                    }

                    if (mg.GroupSpeechTimeSettings != null)
                    {
                        mg.GroupSpeechTimeSettingsId = 0;
                        mg.GroupSpeechTimeSettings.Id = 0;
                        mg.GroupSpeechTimeSettings.EntityKey = null;
                    }
                }

                // Every meeting user must have a User, because its Id is read without a null
                // check. A null User throws a NullReferenceException out of the dispatcher call.
                foreach (var meetingUser in m.MeetingUsers)
                {
                    meetingUser.UserId = meetingUser.User.Id;
                    meetingUser.User = null;
                    meetingUser.EntityKey = null;

                    // The seat is kept only as SeatId. Users without a seat keep their existing
                    // SeatId.
                    if (meetingUser.Seat != null)
                    {
                        meetingUser.SeatId = meetingUser.Seat.Id;
                        meetingUser.Seat = null;
                    }

                    if (meetingUser.IndividualSpeechTimeSettings != null && !meetingUser.IndividualSpeechTimeSettings.IsDifferent)
                    {
                        meetingUser.IndividualSpeechTimeSettings = null;
                    }

                    if (meetingUser.IndividualSpeechTimeSettings != null)
                    {
                        meetingUser.IndividualSpeechTimeSettings.Id = 0;
                        meetingUser.IndividualSpeechTimeSettings.EntityKey = null;
                    }

                    // A missing group list is replaced by an empty collection. Existing groups
                    // lose their Id, key, Group object and member list, keeping only GroupId.
                    if (meetingUser.MeetingGroups == null)
                    {
                        meetingUser.MeetingGroups = new ObservableCollection<MeetingGroup>();
                    }
                    else
                    {
                        foreach (var gr in meetingUser.MeetingGroups)
                        {
                            gr.Id = 0;
                            gr.EntityKey = null;
                            gr.Meeting.EntityKey = null;

                            if (gr.Group != null)
                            {
                                gr.GroupId = gr.Group.Id;
                                gr.Group = null;
                            }

                            if (gr.MeetingUsers != null)
                            {
                                gr.MeetingUsers.Clear();
                            }

                        }

                    }

                    // These meeting-level settings resets sit inside the user loop, so they run
                    // once per meeting user. With no meeting users they are left as they are.
                    if (m.MeetingSpeechTimeSettings != null)
                    {
                        m.MeetingSpeechTimeSettings.Id = 0;
                        m.MeetingSpeechTimeSettings.EntityKey = null;

                        if (m.MeetingSpeechTimeSettings.Meetings != null)
                        {
                            m.MeetingSpeechTimeSettings.Meetings.Clear();
                        }
                    }

                    if (m.AgendaItemSpeechTimeSettings != null)
                    {
                        m.AgendaItemSpeechTimeSettings.Id = 0;
                        m.AgendaItemSpeechTimeSettings.EntityKey = null;
                        m.AgendaItemSpeechTimeSettings.Meeting = null;
                    }
                }
            });

            try
            {
                if (result == null || result.State == ProcessorState.Ok)
                {

                    // Picture data of lecturer users on top-level agenda items is cleared before
                    // sending, which keeps image bytes out of the service call.
                    if (m.Agenda != null && m.Agenda.AgendaItems != null)
                    {
                        foreach (var agendaItem in m.Agenda.AgendaItems.OfType<LecturerAgendaItem>())
                        {
                            foreach (var user in agendaItem.Users)
                            {
                                user.PictureData = null;
                            }
                        }
                    }

                    // Documents are handed to the document view model for transfer before the
                    // meeting itself is saved.
                    if (m.Documents.Any())
                    {
                        ViewModel.Document.TransferDocuments(m.Documents);
                    }

                    // This is the only place result gets a value inside the try block.
                    result = Service<ICoCoSService>.Use(service => service.SaveMeeting(m));

                    // HasBeenSaved is set whenever SaveMeeting returns without throwing, even if
                    // the returned state is not Ok.
                    OpenedMeeting.HasBeenSaved = true;
                }
                else
                {
                    return result;
                }


            }
            catch (Exception ex)
            {
                // The exception is only logged. Result stays null, so the final else turns it into
                // an ExecutionError.
                logger.Error(ex, ex.Message);
            }


            // Reloading needs both a non-zero Id and an Ok or TcastFail state. An Ok result with
            // Id 0 is replaced by ExecutionError.
            if (result != null && result.State == ProcessorState.Ok && result.Id != 0)
            {
                LoadMeetingById(result.Id);
            }
            else if (result != null && result.State == ProcessorState.TcastFail && result.Id != 0)
            {
                //會議(暫存)存檔成功，但存入Tcast會議室會議失敗，需讀取暫存會議
                LoadMeetingById(result.Id);
                UIDispatcher.Invoke(() => OnMessageBox(LocalTextHelper.GetLocText("TcastSaveFail"), "", MessageBoxButton.OK, MessageBoxImage.Exclamation));
            }
            else
            {
                // This result replaces a null result and also any other service state, so callers
                // see only Ok, TcastFail or ExecutionError here.
                result = new ProcessorResult()
                {
                    State = ProcessorState.ExecutionError,
                };
            }

            return result;
        }

        /// <summary>
        /// 用現場已存檔的會議另存一份為「操作者會議」，並刪除舊檔
        /// </summary>
        public ProcessorResult SaveOperatorMeeting(Meeting copyOpenMeeting, int idNu)
        {
            // A null meeting returns a default ProcessorResult without calling the service.
            if(copyOpenMeeting == null)
            {
                return new ProcessorResult();
            }

            // The clone here goes through a MemoryStream instead of a file, with the position
            // rewound to 0 before reading. It is then marked as a new, non-temporary template.
            Meeting m = null;
            CoConServerHelper.IsLocalSerialize = true;
            using (var stream = new MemoryStream())
            {
                var serializer = new DataContractSerializer(typeof(Meeting));
                serializer.WriteObject(stream, copyOpenMeeting);
                stream.Position = 0;
                m = (Meeting)serializer.ReadObject(stream);
                stream.Close();
            }
            m.IsTemplateMeeting = true;
            m.IsTemporary = false;
            m.State = "New";
            CoConServerHelper.IsLocalSerialize = false;

            ProcessorResult result = null;

            // The copy keeps idNu as its Id but is still sent as Added. idNu is the Id of an
            // existing template with the same title, or 0.
            m.Id = idNu;
            m.CoCoSEditState = ObjectState.Added;

            // Documents are detached from the source meeting so they are stored as new rows for
            // the template.
            if(m.Documents != null)
            {
                foreach (var doc in m.Documents)
                {
                    doc.EntityKey = null;
                    doc.Id = 0;
                    doc.Meeting = null;
                }
            }

            if (m.Agenda != null)
            {
                m.Agenda.EntityKey = null;
                m.Agenda.Id = 0;
                m.Agenda.Meeting = null;
                // Paused time stamps and meeting rooms are replaced only when an agenda exists.
                // For such meetings the room loop below walks an empty collection.
                m.PausedTimeStamps = new ObservableCollection<TimeStamp>();
                m.MeetingRooms = new ObservableCollection<MeetingRoom>();

                foreach (var agendaItem in GetAllAgendaItems(m.Agenda.AgendaItems))
                {
                    // Run-time data is wiped so the template starts fresh: items become
                    // notstarted, speech timers are emptied, and votes lose their state, details,
                    // result and per-option vote links.
                    agendaItem.State = "notstarted";
                    agendaItem.DelegateSpeechTimers = new ObservableCollection<AgendaDelegateSpeechTimer>();
                    agendaItem.GroupSpeechTimers = new ObservableCollection<AgendaGroupSpeechTimer>();

                    if (agendaItem is VotingAgendaItem)
                    {
                        var voteItem = (VotingAgendaItem)agendaItem;
                        voteItem.VoteState = "New";
                        voteItem.VotingDetails = new ObservableCollection<VotingDetail>();
                        voteItem.VotingAgendaItemResult = null;
                        foreach (var option in voteItem.VotingOptions)
                        {
                            option.VotingOptionVoteDetail = null;
                            option.VotingDetail_VotedOption = null;
                        }
                    }

                    // Identity stripping is shared with SaveOpenedMeeting through
                    // RemoveIdsFromAgendaItem after the template-specific resets.
                    RemoveIdsFromAgendaItem(agendaItem, m);
                }
            }

            // Voting details held on meeting users are dropped so the template carries no cast
            // votes.
            if (m.MeetingUsers != null)
            {
                foreach (var u in m.MeetingUsers)
                {
                    u.VotingDetail = null;
                }
            }

            // This is the same key clearing as in SaveOpenedMeeting: rooms, synoptics, nodes and
            // units lose their keys, and seats lose their meeting users.
            if(m.MeetingRooms != null)
            {
                foreach(var mr in m.MeetingRooms)
                {
                    if (mr.Room != null)
                    {
                        foreach (var synoptic in mr.Room.RoomSynoptics)
                        {
                            synoptic.EntityKey = null;
                            foreach (var roomNode in synoptic.RoomNodes)
                            {
                                Seat seat = roomNode.RoomNode as Seat;
                                if (seat != null)
                                {
                                    foreach (var unit in seat.Units)
                                    {
                                        unit.EntityKey = null;
                                    }

                                    seat.MeetingUsers.Clear();
                                }
                                roomNode.EntityKey = null;
                            }

                        }

                        mr.Room.EntityKey = null;
                    }

                    mr.EntityKey = null;

                    if (mr.DefaultSynoptic != null)
                    {
                        mr.DefaultSynoptic.EntityKey = null;

                        foreach (var roomNode in mr.DefaultSynoptic.RoomNodes)
                        {
                            Seat seat = roomNode.RoomNode as Seat;
                            if (seat != null)
                            {
                                foreach (var unit in seat.Units)
                                {
                                    unit.EntityKey = null;
                                }

                                seat.MeetingUsers.Clear();
                            }
                            roomNode.EntityKey = null;
                        }
                    }
                }
            }

            UIDispatcher.Invoke(() =>
            {
                foreach (var mg in m.MeetingGroups.ToList())
                {
                    mg.EntityKey = null;
                    mg.MeetingUsers = null;
                    // A group without a meeting is pointed at OpenedMeeting, and the next line
                    // then clears OpenedMeeting's own EntityKey.
                    if(mg.Meeting == null)
                    {
                        mg.Meeting = OpenedMeeting;
                    }
                    mg.Meeting.EntityKey = null;
                    // Unlike SaveOpenedMeeting, the group is not looked up in AllGroups. Its own
                    // Group Id is kept as GroupId, and no group is removed.
                    if (mg.Group != null)
                    {
                        mg.GroupId = mg.Group.Id;
                    }
                    mg.Group = null;

                    mg.Id = 0;

                    if (mg.GroupSpeechTimeSettings != null && !mg.GroupSpeechTimeSettings.IsDifferent)
                    {
                        mg.GroupSpeechTimeSettings = null;
                    }

                    if(mg.GroupSpeechTimeSettings != null)
                    {
                        mg.GroupSpeechTimeSettingsId = 0;
                        mg.GroupSpeechTimeSettings.Id = 0;
                        mg.GroupSpeechTimeSettings.EntityKey = null;
                    }
                }

                foreach (var meetingUser in m.MeetingUsers)
                {
                    meetingUser.UserId = meetingUser.User.Id;
                    meetingUser.User = null;
                    meetingUser.EntityKey = null;

                    if (meetingUser.Seat != null)
                    {
                        meetingUser.SeatId = meetingUser.Seat.Id;
                        meetingUser.Seat = null;
                    }

                    if (meetingUser.IndividualSpeechTimeSettings != null && !meetingUser.IndividualSpeechTimeSettings.IsDifferent)
                    {
                        meetingUser.IndividualSpeechTimeSettings = null;
                    }

                    if(meetingUser.IndividualSpeechTimeSettings != null)
                    {
                        meetingUser.IndividualSpeechTimeSettings.Id = 0;
                        meetingUser.IndividualSpeechTimeSettings.EntityKey = null;
                    }

                    if(meetingUser.MeetingGroups == null)
                    {
                        meetingUser.MeetingGroups = new ObservableCollection<MeetingGroup>();
                    }
                    else
                    {
                        foreach (var gr in meetingUser.MeetingGroups)
                        {
                            gr.Id = 0;
                            gr.EntityKey = null;
                            // A group without a meeting is pointed at OpenedMeeting, whose
                            // EntityKey is then cleared as well.
                            if(gr.Meeting == null)
                            {
                                gr.Meeting = OpenedMeeting;
                            }
                            gr.Meeting.EntityKey = null;

                            if (gr.Group != null)
                            {
                                gr.GroupId = gr.Group.Id;
                                gr.Group = null;
                            }

                            if (gr.MeetingUsers != null)
                            {
                                gr.MeetingUsers.Clear();
                            }

                        }

                    }
                
                    if (m.MeetingSpeechTimeSettings != null)
                    {
                        m.MeetingSpeechTimeSettings.Id = 0;
                        m.MeetingSpeechTimeSettings.EntityKey = null;

                        if(m.MeetingSpeechTimeSettings.Meetings != null)
                        {
                            m.MeetingSpeechTimeSettings.Meetings.Clear();
                        }
                    }

                    if (m.AgendaItemSpeechTimeSettings != null)
                    {
                        m.AgendaItemSpeechTimeSettings.Id = 0;
                        m.AgendaItemSpeechTimeSettings.EntityKey = null;
                        m.AgendaItemSpeechTimeSettings.Meeting = null;
                    }
                }

            });

            try
            {
                // Any exception from saving or deleting is logged and swallowed, and result is
                // returned as it stands, possibly null.
                result = Service<ICoCoSService>.Use(service => service.SaveMeeting(m));

                // The source meeting is flagged as saved once SaveMeeting returns, whatever state
                // it reports.
                copyOpenMeeting.HasBeenSaved = true;

                //刪除現場電腦電腦已存檔的會議
                if (idNu != 0 && result != null && result.State == ProcessorState.Ok && result.Id != idNu)
                {
                    // The old template idNu is deleted only after a successful save that produced
                    // a different Id, so a failed save leaves the previous template in place.
                    Service<ICoCoSService>.Use(service =>
                    {
                        service.DeleteMeeting(idNu);
                    });
                }
            }
            catch (System.Exception ex)
            {
                logger.Error(ex, ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Stores OpenedMeeting as a template, asking for confirmation when a template with the
        /// same title exists. The callback runs in every path except an exception thrown by the
        /// lookup or the message box.
        /// </summary>
        public void SaveOpenedMeetingAsTemplate(bool async, Action callback = null)
        {

            // Refreshes TemplateMeetings before the title comparison. The comparison uses exact
            // title equality and takes the first match.
            GetTemplateMeetings();
            var existingMeeting = TemplateMeetings.FirstOrDefault(s => s.Title == OpenedMeeting.Title);
            int templateMtId = 0;
            if (existingMeeting != null)
            {
                templateMtId = existingMeeting.Id;
                string title = LocalTextHelper.GetLocText("TemplateAlreadyExists");
                string message = LocalTextHelper.GetLocText("ConfirmOverwrite");
                var ret = OnMessageBox(title, message, MessageBoxButton.YesNo, MessageBoxImage.Question);
                // Any answer other than Yes cancels the save, but the callback still runs.
                if (ret != MessageBoxResult.Yes)
                {
                    callback?.Invoke();
                    return;
                }
            }

            // The action takes the target template Id: the existing template's Id for an
            // overwrite, or 0 for a new one.
            var saveAction = new Action<int>((s) =>
            {
                try
                {
                    logger.Trace($"=== SaveOpperatorMeeting Meeting Id = {OpenedMeeting.Id} ===");
                    // 重新讀取現場電腦已存檔的會議
                    var result = Service<ICoCoSService>.Use(service => service.GetMeeting(OpenedMeeting.Id, MeetingOptions.AllOptions));
                    // The meeting is re-read from the service with all options rather than taken
                    // from OpenedMeeting, so the template copies the stored meeting. A null read
                    // returns a default result from SaveOperatorMeeting.
                    var pr = SaveOperatorMeeting(result, s);

                    // A null result from SaveOperatorMeeting throws here and ends up in the catch
                    // below, which only writes a trace log.
                    if (pr.State != ProcessorState.Ok)
                    {
                        LocalTextHelper.AlertError("MeetingSaveError", "Error");
                    }
                }
                catch (Exception ex)
                {

                    logger.Trace(ex, $"=== SaveOpperatorMeeting Error, Meeting Id = {OpenedMeeting.Id} ===");
                }
            });

            // In async mode the save runs on a pool thread. The callback is posted to the
            // synchronization context captured here, and badges are refreshed afterwards on the
            // default scheduler.
            if (async)
            {

                Task.Factory.StartNew(() => saveAction.Invoke(templateMtId))
                    .ContinueWith((s) => callback?.Invoke(), TaskScheduler.FromCurrentSynchronizationContext())
                    .ContinueWith((result) => ViewModel.Badge.GetInsertedBadges());
            }
            else
            {
                // In sync mode the save and the callback run in order on the calling thread, and
                // badges are not refreshed.
                saveAction.Invoke(templateMtId);
                callback?.Invoke();
            }
        }

        /// <summary>
        /// Passes the flag and optional vote master to the service for the opened meeting's Id and
        /// returns the service result unchanged.
        /// </summary>
        public ProcessorResult UpdateVoteMaster(bool isused, string votemaster = null)
        {
            var result = Service<ICoCoSService>.Use(service => service.UpdateVoteMaster(isused, votemaster, OpenedMeeting.Id));

            return result;
        }

        /// <summary>
        /// Prepares one agenda item for insertion as a new row by clearing its Id, key, agenda and
        /// parent links. It assumes meeting.Agenda and its AgendaItems are not null.
        /// </summary>
        private void RemoveIdsFromAgendaItem(AgendaItem agendaItem, Meeting meeting)
        {
            agendaItem.Id = 0;
            agendaItem.EntityKey = null;
            agendaItem.Agenda = null;
            agendaItem.AgendaId = 0;
            // ParentId is cleared only when there is no Parent object. An item with a Parent keeps
            // its ParentId while the Parent object is dropped.
            if (agendaItem.Parent == null)
            {
                agendaItem.ParentId = null;
            }
            agendaItem.Parent = null;

            if (agendaItem.AgendaItemSpeechTimeSettings != null)
            {
                agendaItem.AgendaItemSpeechTimeSettings.Id = 0;
                agendaItem.AgendaItemSpeechTimeSettings.EntityKey = null;
            }

            // Any item not already in the top-level list is added to it, so nested items reached
            // by the caller end up in meeting.Agenda.AgendaItems. Contains prevents duplicates.
            if (!meeting.Agenda.AgendaItems.Contains(agendaItem))
            {
                meeting.Agenda.AgendaItems.Add(agendaItem);
            }


            // Lecturer users lose their key, groups and picture data before the item is sent.
            if (agendaItem is LecturerAgendaItem)
            {
                if (((LecturerAgendaItem)agendaItem).Users != null)
                {
                    foreach (var user in ((LecturerAgendaItem)agendaItem).Users)
                    {
                        user.EntityKey = null;
                        user.Groups = null;
                        user.PictureData = null;
                    }
                }
            }

            // Each voting option is reset to a new row, and its back-references are replaced with
            // an empty collection.
            if (agendaItem is VotingAgendaItem)
            {
                var votingItem = agendaItem as VotingAgendaItem;
                if (votingItem.VotingOptions != null)
                {
                    foreach (var votingOption in votingItem.VotingOptions)
                    {
                        votingOption.Id = 0;
                        votingOption.EntityKey = null;
                        votingOption.VotingAgendaItems = new ObservableCollection<VotingAgendaItem>();
                    }
                }
            }

        }

        /// <summary>
        /// Replaces a default meeting title with the current localized text. A title that differs
        /// from the stored default is left unchanged.
        /// </summary>
        public void TranslateStandardMeetingTitleIfNecessary()
        {
            if (OpenedMeeting != null)
            {
                // OpenedMeeting.Title must not be null, because Equals is called on it. The
                // template branch and the ordinary branch compare against separate stored
                // defaults.
                if (OpenedMeeting.IsTemplateMeeting && OpenedMeeting.Title.Equals(_standardNewTemplateMeetingTitle))
                {
                    string title;
                    new WPFLocalizeExtension.Extensions.LocTextExtension("Localization:Clients:NewTemplateMeeting").ResolveLocalizedValue(out title);
                    OpenedMeeting.Title = title;
                    _standardNewTemplateMeetingTitle = OpenedMeeting.Title;
                }
                else if (!OpenedMeeting.IsTemplateMeeting && OpenedMeeting.Title.Equals(_standardNewMeetingTitle))
                {
                    string title;
                    new WPFLocalizeExtension.Extensions.LocTextExtension("Localization:Clients:NewMeeting").ResolveLocalizedValue(out title);
                    // An ordinary meeting's default title gets today's short date appended, for
                    // example the localized text followed by " - " and the date.
                    OpenedMeeting.Title = title + " - " + DateTime.Now.ToShortDateString();
                    // The new title is stored as the default, so a later call still recognises the
                    // unedited title and translates it again.
                    _standardNewMeetingTitle = OpenedMeeting.Title;
                }
            }

        }
    }
}
