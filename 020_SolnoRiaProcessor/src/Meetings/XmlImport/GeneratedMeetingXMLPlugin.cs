/*
 * Reads a meeting from an XML file with DataContractSerializer and prepares it to be stored as a
 * new meeting. Identifiers and states are reset, and users and seats are relinked to the delegates
 * and seats passed in by the caller. LoadMeeting deserializes the file, then runs
 * InitialMeetingProfile, InitialAgenda and InitialMeetingUsers in that order on the same object
 * graph. GetAllAgendaItems flattens the nested agenda so every item, children included, is reset.
 * A small generic IfNotNull extension sits alongside.
 */
namespace SolnoRia.Processor.Meetings.XmlImport
{
    using System;
    using System.Collections.Generic;
    using System.Data.Objects.DataClasses;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization;

    using SolnoRia.DataAccess;

    using NLog;

    /// <summary>
    /// Generated meeting xml.
    /// </summary>
    public class GeneratedMeetingXMLPlugin : XMLMeetingPlugin
    {
        /// <summary>
        /// Gets the logger.
        /// </summary>
        private static new readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <inheritdoc />
        public override Meeting LoadMeeting(string filename, List<SolnoRia.DataAccess.User> delegates, List<VotingTemplate> votingTemplates, List<Seat> seats, List<ConferenceService> coconService)
        {
            try
            {
                Meeting meeting = null;
                // The file is opened read-only and closed by the using block before any remapping
                // starts; a missing file or malformed XML throws and lands in the catch below.
                using (var fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
                {
                    DataContractSerializer serializer = new DataContractSerializer(typeof(Meeting));
                    meeting = (Meeting)serializer.ReadObject(fs);

                }

                if (meeting != null)
                {
                    // Meeting-level groups from the file are discarded rather than remapped.
                    meeting.MeetingGroups.Clear();
                    this.InitialMeetingProfile(meeting);
                    this.InitialAgenda(meeting.Agenda, delegates);
                    this.InitialMeetingUsers(meeting.MeetingUsers.ToList(), delegates, seats);
                }

                return meeting;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }

            // Any read or remap failure is logged and null is returned, which the caller reports
            // as a failed import.
            return null;
        }

        /// <summary>
        /// The initial meeting profile.
        /// </summary>
        /// <param name="meeting">
        /// The meeting.
        /// </param>
        private void InitialMeetingProfile(Meeting meeting)
        {
            // Resetting Id to 0 together with the Added edit state and the "New" state marks the
            // meeting as a new entity rather than the one it was exported from.
            meeting.Id = 0;
            meeting.CoCoSEditState = ObjectState.Added;
            meeting.State = "New";
            // DataContractSerializer does not run constructors, so collections missing from the
            // XML can come back null; each one is replaced with an empty EntityCollection.
            if (meeting.PausedTimeStamps == null)
            {
                meeting.PausedTimeStamps = new EntityCollection<TimeStamp>();
            }

            if (meeting.MeetingRooms == null)
            {
                meeting.MeetingRooms = new EntityCollection<MeetingRoom>();
            }

            if (meeting.MeetingUsers == null)
            {
                meeting.MeetingUsers = new EntityCollection<MeetingUser>();
            }

            if (meeting.MeetingGroups == null)
            {
                meeting.MeetingGroups = new EntityCollection<MeetingGroup>();
            }

            // Each speech-time setting that is present is replaced by the result of
            // CopyThisInstance; null settings stay null.
            if (meeting.MeetingSpeechTimeSettings != null)
            {
                meeting.MeetingSpeechTimeSettings = meeting.MeetingSpeechTimeSettings.CopyThisInstance();
            }

            if (meeting.AgendaItemSpeechTimeSettings != null)
            {
                meeting.AgendaItemSpeechTimeSettings = meeting.AgendaItemSpeechTimeSettings.CopyThisInstance();
            }

            if (meeting.IndividualSpeechTimeSettings != null)
            {
                meeting.IndividualSpeechTimeSettings = meeting.IndividualSpeechTimeSettings.CopyThisInstance();
            }

            if (meeting.GroupSpeechTimeSettings != null)
            {
                meeting.GroupSpeechTimeSettings = meeting.GroupSpeechTimeSettings.CopyThisInstance();
            }
        }

        /// <summary>
        /// The initial agenda.
        /// </summary>
        /// <param name="agenda">
        /// The agenda.
        /// </param>
        /// <param name="delegates">
        /// The delegates.
        /// </param>
        private void InitialAgenda(Agenda agenda, List<SolnoRia.DataAccess.User> delegates)
        {
            // A null agenda or one with no top-level items leaves everything unchanged.
            if (agenda != null && agenda.AgendaItems.Count > 0)
            {
                // The flattened list is used so nested child items are reset as well, not just
                // top-level ones.
                foreach (var item in this.GetAllAgendaItems(agenda.AgendaItems.ToList()))
                {
                    item.State = "notstarted";
                    if (item is VotingAgendaItem)
                    {
                        var vitem = item as VotingAgendaItem;
                        vitem.VoteState = "New";

                        if (vitem.VotingDetails == null)
                        {
                            vitem.VotingDetails = new EntityCollection<VotingDetail>();
                        }

                        // The result and the per-option vote links are cleared so vote data in the
                        // file is not carried into the new meeting.
                        vitem.VotingAgendaItemResult = null;
                        foreach (var vOption in vitem.VotingOptions)
                        {
                            vOption.VotingOptionVoteDetail = null;
                            vOption.VotingDetail_VotedOption = null;
                        }
                    }
                    else if (item is LecturerAgendaItem)
                    {
                        var litem = item as LecturerAgendaItem;
                        var lecturers = litem.Users;
                        if (lecturers != null)
                        {
                            try
                            {
                                // The loop walks a ToList snapshot because its body removes from
                                // and adds to lecturers; changing the live collection during
                                // enumeration would throw InvalidOperationException.
                                foreach (var lecturer in lecturers.ToList())
                                {
                                    // 若是用 dispatcher 中已有的 delegates upload 產生的 Xml，則 delegates 的 id 不為 0
                                    // 此時有關 users 的處理可以跳過
                                    if (lecturer.Id == 0)
                                    {
                                        // Lecturers are matched to delegates on both Name and
                                        // FirstName. With duplicate names the first delegate wins,
                                        // and a lecturer with no match keeps the user object from
                                        // the file.
                                        var user = delegates.FirstOrDefault(y => y.Name == lecturer.Name && y.FirstName == lecturer.FirstName);
                                        if (user != null)
                                        {
                                            lecturers.Remove(lecturer);
                                            lecturers.Add(user);
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // A failure is logged and processing continues with the next
                                // agenda item; lecturers already swapped for this item stay
                                // swapped.
                                logger.Error(ex, ex.Message);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The initial meeting users.
        /// </summary>
        /// <param name="mUserList">
        /// The m user list.
        /// </param>
        /// <param name="delegates">
        /// The delegates.
        /// </param>
        /// <param name="seats">
        /// The seats.
        /// </param>
        private void InitialMeetingUsers(IEnumerable<MeetingUser> mUserList, List<SolnoRia.DataAccess.User> delegates, List<Seat> seats)
        {
            foreach (var mu in mUserList)
            {
                mu.Id = 0;
                mu.EntityKey = null;
                mu.UserId = mu.User != null ? mu.User.Id : 0;
                mu.VotingDetail = null;
                mu.MeetingGroups.Clear();

                if (mu.Seat != null)
                {
                    // Seats are matched on Number only. If there is no match, SeatId becomes null.
                    // The Seat reference is always dropped, so any seat link goes through SeatId
                    // alone.
                    var skey = seats.FirstOrDefault(y => y.Number == mu.Seat.Number);
                    if (skey != null)
                    {
                        mu.SeatId = skey.Id;
                    }
                    else
                    {
                        mu.SeatId = null;
                    }

                    mu.Seat = null;
                }

                if (mu.User != null)
                {
                    // A user who appears in the file as Name "Lee", FirstName "Ann" is linked to
                    // the first delegate with those same two names: UserId takes that delegate's
                    // Id and the file's User object is dropped. An unmatched user keeps its User
                    // object, and its groups are cleared below.
                    var y = delegates.FirstOrDefault(s => s.Name == mu.User.Name && s.FirstName == mu.User.FirstName);
                    if (y != null)
                    {
                        mu.UserId = y.Id;
                        mu.User = null;
                    }
                }

                if (mu.User != null && mu.User.Groups != null)
                {
                    mu.User.Groups.Clear();
                }

                foreach (var g in mu.MeetingGroups.ToList())
                {
                    g.Id = 0;
                    g.EntityKey = null;
                    g.Meeting.EntityKey = null;
                    if (g.Group != null)
                    {
                        g.GroupId = g.Group.Id;
                        g.Group = null;
                    }

                    if (g.MeetingUsers != null)
                        g.MeetingUsers.Clear();
                }

                // Individual settings not flagged IsDifferent are dropped entirely; only settings
                // that are flagged are kept, as a CopyThisInstance result.
                if (mu.IndividualSpeechTimeSettings != null && !mu.IndividualSpeechTimeSettings.IsDifferent)
                {
                    mu.IndividualSpeechTimeSettings = null;
                }

                if (mu.IndividualSpeechTimeSettings != null)
                {
                    mu.IndividualSpeechTimeSettings = mu.IndividualSpeechTimeSettings.CopyThisInstance();
                }
            }
        }

        /// <summary>
        /// 依照 Sequence 排序取得所有議程項目（包含子項目），以得到一致的結果
        /// </summary>
        /// <param name="items">
        /// The items.
        /// </param>
        /// <returns>
        /// The <see cref="List"/>.
        /// </returns>
        public List<AgendaItem> GetAllAgendaItems(List<AgendaItem> items)
        {
            // Builds a depth-first, pre-order list in which each item is followed by all its
            // descendants before its next sibling, with siblings sorted by Sequence. For top items
            // A (Sequence 2) and B (Sequence 1), where B has children C (2) and D (1), the result
            // is B, D, C, A.
            var list = new List<AgendaItem>();
            if (items != null && items.Count > 0)
            {
                // A null or empty input returns an empty list rather than null.
                foreach (var item in items.OrderBy(y => y.Sequence).ToList())
                {
                    list.Add(item);
                    GetDescendants(item, list);
                }
            }
            return list;
        }

        /// <summary>
        /// The get descendants.
        /// </summary>
        /// <param name="item">The agenda item.</param>
        /// <param name="descendants">The descendants.</param>
        private void GetDescendants(AgendaItem item, List<AgendaItem> descendants)
        {
            // Items with no children end the recursion; recursion depth equals the nesting depth
            // of the agenda.
            if (item.Children == null || item.Children.Count == 0)
            {
                return;
            }

            foreach (var i in item.Children.OrderBy(y => y.Sequence).ToList())
            {
                descendants.Add(i);
                this.GetDescendants(i, descendants);
            }
        }
    }

    /// <summary>
    /// The MethodExtention class.
    /// </summary>
    public static class MethodExtention
    {
        /// <summary>
        /// The if not null.
        /// </summary>
        /// <param name="obj">
        /// The obj.
        /// </param>
        /// <param name="selector">
        /// The selector.
        /// </param>
        /// <param name="defaultValue">
        /// The default value.
        /// </param>
        /// <typeparam name="TSource">
        /// The first parameter.
        /// </typeparam>
        /// <typeparam name="TResult">
        /// The result parameter.
        /// </typeparam>
        /// <returns>
        /// The data result.
        /// </returns>
        public static TResult IfNotNull<TSource, TResult>(this TSource obj, Func<TSource, TResult> selector, TResult defaultValue)
        {
            // Returns selector(obj) when obj is non-null and defaultValue otherwise; for example,
            // user.IfNotNull(u => u.Id, 0) yields 0 for a null user. For a non-nullable value-type
            // TSource the check is always true, so the selector always runs.
            if (obj != null)
            {
                return selector(obj);
            }

            return defaultValue;
        }
    }
}
