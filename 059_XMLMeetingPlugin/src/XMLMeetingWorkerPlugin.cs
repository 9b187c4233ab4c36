/*
 * Saves a meeting to an indented XML file and loads such a file back as a new meeting, using
 * DataContractSerializer in both directions. Saving works on a deep copy made by serializing the
 * meeting and reading it back. It then strips voting details, rooms and agenda keys before
 * writing. Loading resets the meeting's state and rebinds each attendee to an existing delegate
 * matched by Name and FirstName. Attendees that cannot be bound are reported through three out
 * lists, and the meeting is placed on viewModel.MeetingData.OpenedMeeting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using ClientPluginShared;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Service;
using ObjectState = SolnoRia.DataAccess.ObjectState;
using TimeStamp = SolnoRia.DataAccess.TimeStamp;
using NLog;

namespace XMLMeetingPlugin
{
    /// <summary>
    /// Exported through MEF under the contract name "ImportExportMeetingPlugin" with IMeetingPlugin
    /// as the contract type.
    /// </summary>
    [Export("ImportExportMeetingPlugin", typeof(IMeetingPlugin))]
    public class XMLMeetingWorkerPlugin : IMeetingPlugin
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Set from the arguments at the start of each LoadMeeting call, together with the two
        /// lists below.
        /// </summary>
        private ClientViewModel _viewModel;
        /// <summary>
        /// Delegates that imported attendees are matched against, by exact Name and FirstName.
        /// </summary>
        private List<User> _allDelegates;
        /// <summary>
        /// Existing groups, compared only by Name when an unmatched attendee's groups are checked.
        /// </summary>
        private List<Group> _allGroups;

        public PluginType Type => PluginType.ImportExportMeeting;

        /// <summary>
        /// Returned as a wildcard pattern rather than a bare extension.
        /// </summary>
        public string FileExtension => "*.xml";

        public void SaveMeeting(Meeting OpenedMeeting, string filename)
        {
            Meeting MeetingToSave;

            // Round-tripping through a MemoryStream gives an independent copy, so the clearing
            // below changes only MeetingToSave and not the meeting the caller passed in.
            using (var ms = new MemoryStream())
            {
                var serializer = new DataContractSerializer(typeof(Meeting));
                serializer.WriteObject(ms, OpenedMeeting);
                ms.Position = 0;
                MeetingToSave = (Meeting)serializer.ReadObject(ms);
                ms.Close();
            }

            if (MeetingToSave.MeetingUsers != null)
            {
                foreach (var mu in MeetingToSave.MeetingUsers)
                {
                    mu.VotingDetail = null;

                    // A picture record whose Data is null gets an empty array; a User with no
                    // PictureData is left as is.
                    if (mu.User != null && mu.User.PictureData != null && mu.User.PictureData.Data == null)
                    {
                        mu.User.PictureData.Data = new byte[0];
                    }
                }
            }

            // Rooms are not written; LoadMeeting gives imported meetings an empty room collection.
            MeetingToSave.MeetingRooms = null;

            var defaultLanguage = MeetingToSave.DefaultLanguage;
            if (defaultLanguage != null && defaultLanguage.IconData != null && defaultLanguage.IconData.Data == null)
            {
                defaultLanguage.IconData.Data = new byte[0];
            }

            // A meeting without an Agenda has no agenda items to strip.
            if (MeetingToSave.Agenda != null && MeetingToSave.Agenda.AgendaItems != null)
            {
                // Count is read on each pass, so an item that RemoveIdsFromAgendaItem appends to
                // AgendaItems is also visited by this loop.
                for (int n = 0; n < MeetingToSave.Agenda.AgendaItems.Count; n++)
                {
                    this.RemoveIdsFromAgendaItem(MeetingToSave.Agenda.AgendaItems[n], MeetingToSave);
                }
            }

            var serializer2 = new DataContractSerializer(typeof(Meeting));
            var settings = new XmlWriterSettings
            {
                Indent = true
            };
            // XmlWriter.Create opens the path for writing and replaces an existing file; disposing
            // the writer flushes and closes it.
            using (XmlWriter writer = XmlWriter.Create(filename, settings))
            {
                serializer2.WriteObject(writer, MeetingToSave);
            }
        }

        /// <summary>
        /// Always returns null; results go to viewModel.MeetingData.OpenedMeeting and to the three
        /// out lists, which are created fresh on every call and stay empty when the file has no
        /// attendees.
        /// </summary>
        public ICollection<DelegateInfo> LoadMeeting(
            string filename,
            ClientViewModel viewModel,
            List<User> allDelegates,
            List<Group> allGroups,
            out List<DelegateInfo> missingDelegates,
            out List<DelegateInfo> duplicatedDelegates,
            out List<GroupInfo> missingGroups)
        {
            this._viewModel = viewModel;
            this._allDelegates = allDelegates;
            this._allGroups = allGroups;

            missingDelegates = new List<DelegateInfo>();
            duplicatedDelegates = new List<DelegateInfo>();
            missingGroups = new List<GroupInfo>();

            var serializer = new DataContractSerializer(typeof(Meeting));
            var fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read);
            Meeting OpenedMeeting = (Meeting)serializer.ReadObject(fileStream);
            fileStream.Flush();
            fileStream.Close();
            fileStream.Dispose();
            // Id 0 and the Added edit state make the imported meeting a new record rather than one
            // tied to the Id stored in the file.
            OpenedMeeting.Id = 0;
            OpenedMeeting.CoCoSEditState = ObjectState.Added;
            OpenedMeeting.State = "New";
            // Paused timestamps and rooms from the file are discarded; this also replaces the null
            // rooms written by SaveMeeting.
            OpenedMeeting.PausedTimeStamps = new System.Collections.ObjectModel.ObservableCollection<TimeStamp>();
            OpenedMeeting.MeetingRooms = new System.Collections.ObjectModel.ObservableCollection<MeetingRoom>();

            // An authentication type of 0 becomes 1; any other value is kept.
            if (OpenedMeeting.LoginAuthenticationType == 0)
            {
                OpenedMeeting.LoginAuthenticationType = 1;
            }

            if (OpenedMeeting.Agenda != null && OpenedMeeting.Agenda.AgendaItems.Count > 0)
            {
                // Each item returned by GetAllAgendaItems for the top-level list is reset to
                // "notstarted" and gets default speech time settings when none were stored.
                List<AgendaItem> allItems = viewModel.MeetingData.GetAllAgendaItems(OpenedMeeting.Agenda.AgendaItems).ToList();
                foreach (AgendaItem ai in allItems)
                {
                    ai.State = "notstarted";

                    ai.AgendaItemSpeechTimeSettings = ai.AgendaItemSpeechTimeSettings ?? AgendaItemSpeechTimeSettings.CreateDefaultSetting();

                    // Voting items lose their votes, result and option links so voting starts
                    // again as "New"; lecturer items lose their assigned users.
                    if (ai is VotingAgendaItem)
                    {
                        (ai as VotingAgendaItem).VoteState = "New";
                        (ai as VotingAgendaItem).VotingDetails = new System.Collections.ObjectModel.ObservableCollection<VotingDetail>();

                        // votingItem is the same object as ai cast once; both names are used for
                        // it below.
                        var votingItem = ai as VotingAgendaItem;
                        (ai as VotingAgendaItem).VotingAgendaTimeSetting = (ai as VotingAgendaItem).VotingAgendaTimeSetting ?? (VotingAgendaTimeSettings)new VotingAgendaTimeSettings().Copy(AgendaItemSpeechTimeSettings.CreateDefaultSetting());

                        votingItem.VotingAgendaItemResult = null;

                        foreach (VotingOption vo in votingItem.VotingOptions)
                        {
                            vo.VotingOptionVoteDetail = null;
                            vo.VotingDetail_VotedOption = null;
                        }
                    }
                    else if (ai is LecturerAgendaItem)
                    {
                        (ai as LecturerAgendaItem).Users.Clear();
                    }
                }
            }

            if (OpenedMeeting.MeetingUsers != null)
            {
                // Walking backwards lets attendees be removed without shifting the indices still
                // to visit; ToArray copies the collection so it can be indexed by position.
                for (int m = OpenedMeeting.MeetingUsers.Count - 1; m >= 0; m--)
                {
                    MeetingUser meetingUser = OpenedMeeting.MeetingUsers.ToArray()[m];
                    meetingUser.VotingDetail = null;

                    // A lazy query: Count() and SingleOrDefault below each enumerate _allDelegates
                    // again, and Equals makes both name comparisons exact and case-sensitive.
                    IEnumerable<User> matchingUsers = this._allDelegates.Where(x => x.Name.Equals(meetingUser.User.Name) && x.FirstName.Equals(meetingUser.User.FirstName));
                    // With more than one delegate of this name the attendee cannot be bound, so it
                    // is counted and removed; two attendees whose shared name matches two
                    // delegates give one DelegateInfo with Count 1, raised to 2, and both are
                    // dropped.
                    if (matchingUsers.Count() > 1)
                    {
                        var duplDelegate = duplicatedDelegates.SingleOrDefault(x => x.Name.Equals(meetingUser.User.Name) && x.FirstName.Equals(meetingUser.User.FirstName));
                        if (duplDelegate == null)
                        {
                            var duplDel = new DelegateInfo() { FirstName = meetingUser.User.FirstName, Name = meetingUser.User.Name, Count = 1 };
                            duplicatedDelegates.Add(duplDel);
                        }
                        else
                        {
                            duplDelegate.Count++;
                        }

                        OpenedMeeting.MeetingUsers.Remove(meetingUser);
                        continue;
                    }

                    // At most one match remains here, so this yields that delegate or null.
                    User matchingUser = matchingUsers.SingleOrDefault(x => x.Name.Equals(meetingUser.User.Name) && x.FirstName.Equals(meetingUser.User.FirstName));

                    if (matchingUser != null)
                    {
                        // The attendee now points at the existing delegate and its Id instead of
                        // the User read from the file.
                        meetingUser.User = matchingUser;
                        meetingUser.UserId = matchingUser.Id;

                        // remove in groups that are not present anymore
                        for (int n = meetingUser.MeetingGroups.Count - 1; n >= 0; n--)
                        {
                            MeetingGroup meetingGroup = meetingUser.MeetingGroups[n];

                            // A meeting group is kept only while the bound delegate still has a
                            // group of the same name.
                            if (!meetingUser.User.Groups.Any(x => x.Name == meetingGroup.Group.Name))
                            {
                                meetingUser.MeetingGroups.Remove(meetingGroup);
                            }
                        }
                    }
                    else
                    {
                        // Another attendee of this name is already in missingDelegates, so this
                        // one is removed and the name is reported once.
                        if (missingDelegates.Any(x => x.Name.Equals(meetingUser.User.Name) && x.FirstName.Equals(meetingUser.User.FirstName)))
                        {
                            OpenedMeeting.MeetingUsers.Remove(meetingUser);
                            continue;
                        }

                        if (meetingUser.User.Groups != null && meetingUser.User.Groups.Count > 0)
                        {
                            // True when every group of the attendee exists by name: only the
                            // delegate is missing.
                            bool allGroupsExist = meetingUser.User.Groups.All(x => this._allGroups.Select(g => g.Name).Contains(x.Name));
                            // Every group exists, so only the delegate is reported, and the
                            // attendee's meeting groups are cleared.
                            if (allGroupsExist)
                            {
                                var missingDel = new DelegateInfo() { Name = meetingUser.User.Name, FirstName = meetingUser.User.FirstName, MeetingUserId = meetingUser.Id, User = meetingUser.User };
                                missingDelegates.Add(missingDel);
                                meetingUser.MeetingGroups.Clear();
                            }
                            else
                            {
                                // In this branch the attendee is not added to missingDelegates; it
                                // stays in MeetingUsers and is listed under each of its missing
                                // groups instead.
                                foreach (var userGroup in meetingUser.User.Groups)
                                {
                                    // True when no existing group has this name, so the group is
                                    // missing.
                                    bool groupMissing = this._allGroups.All(g => g.Name != userGroup.Name);
                                    if (groupMissing)
                                    {
                                        // The first attendee of a missing group name creates the
                                        // GroupInfo, whose Group is that attendee's group object
                                        // with a new Users collection holding only this user;
                                        // later attendees are appended to that entry.
                                        bool notInMissingGroups = missingGroups.All(x => x.Name != userGroup.Name);
                                        if (notInMissingGroups)
                                        {
                                            var missingGroup = new GroupInfo() { Name = userGroup.Name, Color = userGroup.Color, Group = userGroup, Users = new List<DelegateInfo>() };
                                            missingGroup.Group.Users = new System.Collections.ObjectModel.ObservableCollection<User> { meetingUser.User };
                                            missingGroup.Users.Add(new DelegateInfo() { Name = meetingUser.User.Name, FirstName = meetingUser.User.FirstName, MeetingUserId = meetingUser.Id, User = meetingUser.User });
                                            missingGroups.Add(missingGroup);
                                        }
                                        else
                                        {
                                            var missingGroup = missingGroups.First(x => x.Name == userGroup.Name);
                                            missingGroup.Group.Users.Add(meetingUser.User);
                                            missingGroup.Users.Add(new DelegateInfo() { Name = meetingUser.User.Name, FirstName = meetingUser.User.FirstName, MeetingUserId = meetingUser.Id, User = meetingUser.User });
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // An attendee without groups is reported as a missing delegate
                            // directly.
                            var missingDel = new DelegateInfo() { Name = meetingUser.User.Name, FirstName = meetingUser.User.FirstName, MeetingUserId = meetingUser.Id, User = meetingUser.User };
                            missingDelegates.Add(missingDel);
                        }

                        // Runs for every unmatched attendee still in the meeting; the DelegateInfo
                        // entries hold this same User object, so they also see the emptied Groups.
                        meetingUser.User.Groups?.Clear();
                    }
                }
            }

            // With nameplates enabled, FrontBitmap and BackBitmap are set to 1 and 2 whatever the
            // file held.
            if (OpenedMeeting.NameplateEnabled)
            {
                OpenedMeeting.FrontBitmap = 1;
                OpenedMeeting.BackBitmap = 2;
            }

            // The meeting is handed to the view model only after all attendees are processed.
            viewModel.MeetingData.OpenedMeeting = OpenedMeeting;

            return null;
        }

        /// <summary>
        /// Empties Documents on each item and on all its Children, depth-first; any exception ends
        /// the walk silently and leaves the remaining items unchanged.
        /// </summary>
        private void ClearDocumentsInAgendaItem(System.Collections.ObjectModel.ObservableCollection<AgendaItem> items)
        {
            try
            {
                foreach (AgendaItem item in items)
                {
                    if (item.Documents != null)
                    {
                        item.Documents.Clear();
                    }

                    if (item.Children != null)
                    {
                        this.ClearDocumentsInAgendaItem(item.Children);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Children are processed before the item itself, so the whole subtree below an item is
        /// cleared first; SaveMeeting calls this on its copy.
        /// </summary>
        private void RemoveIdsFromAgendaItem(AgendaItem agendaItem, Meeting meeting)
        {
            foreach (var a in agendaItem.Children)
            {
                this.RemoveIdsFromAgendaItem(a, meeting);
            }

            // Keys and the Agenda link are reset to their defaults on the exported item.
            agendaItem.Id = default;
            agendaItem.EntityKey = default;
            agendaItem.Agenda = default;
            agendaItem.AgendaId = default;

            // Only root items lose ParentId; child items keep theirs.
            if (agendaItem.Parent == null)
            {
                agendaItem.ParentId = null;
            }

            if (agendaItem.AgendaItemSpeechTimeSettings != null)
            {
                agendaItem.AgendaItemSpeechTimeSettings.Id = 0;
                agendaItem.AgendaItemSpeechTimeSettings.EntityKey = default;
            }

            // A root item not yet in the top-level list is appended to it.
            if (!meeting.Agenda.AgendaItems.Contains(agendaItem) && agendaItem.Parent == null)
            {
                meeting.Agenda.AgendaItems.Add(agendaItem);
            }

            // Lecturer users keep their other data but lose EntityKey and Groups before export.
            if (agendaItem is LecturerAgendaItem)
            {
                if (((LecturerAgendaItem)agendaItem).Users != null)
                {
                    foreach (var user in ((LecturerAgendaItem)agendaItem).Users)
                    {
                        user.EntityKey = default;
                        user.Groups = null;
                    }
                }
            }
        }
    }
}
