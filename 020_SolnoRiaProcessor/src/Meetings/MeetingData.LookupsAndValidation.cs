/*
 * Loads meeting data from the Entity Framework store, keeps meeting and agenda state consistent,
 * and pushes the results to clients and the central system through Data.Dealer. Most reads open a
 * short-lived context, eager-load or explicitly load every relation a caller will need, and return
 * entities that stay usable after the context is disposed. Agenda navigation marks items "ended"
 * or "active", persists that through DeactivateAgendaItem and ActivateAgendaItem, then notifies
 * clients and publishes events on the shared event aggregator. Meeting and agenda states are
 * stored as enum names produced by the two state-string helpers.
 */
using NLog;
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;
using SolnoRia.Processor.InternalEventShared.MeetingEvents;
using SolnoRia.Processor.Caliburn.Micro;
using CodeProject.Data.Entity;
using System.Data.Objects;
using System.Data.Objects.DataClasses;

namespace SolnoRia.Processor.Meetings
{
    public partial class MeetingData
    {
        /// <summary>
        /// Attaches a meeting that came from elsewhere to a fresh unit of work, then explicitly
        /// loads users, seats, units, groups and speech settings. It also fills per-user counters
        /// and latest timestamps. The counts read meeting.SpeakBehaviors and meeting.Requests as
        /// they stand on the entity; of the behaviour collections, only the login and logout ones
        /// are loaded here.
        /// </summary>
        public void LoadMeetingUsers(Meeting meeting)
        {
            using (EfUnitOfWork uow = new EfUnitOfWork())
            {
                uow.Context.Attach(meeting);
                meeting.MeetingUsers.Load();
                meeting.DelegateLoginBehaviors.Load();
                meeting.DelegateLogoutBehaviors.Load();
                foreach (var mu in meeting.MeetingUsers)
                {
                    mu.SeatReference.Load();
                    if (mu.Seat != null)
                    {
                        mu.Seat.Units.Load();
                    }

                    mu.UserReference.Load();
                    if (mu.User != null)
                    {
                        mu.User.Groups.Load();
                        mu.User.OptionalFields.Load();
                    }

                    mu.IndividualSpeechTimeSettingsReference.Load();
                    mu.MeetingGroups.Load();
                    foreach (var mg in mu.MeetingGroups)
                    {
                        mg.GroupReference.Load();
                    }

                    // Each Count check keeps Max off an empty sequence, which throws for
                    // non-nullable values. A user with no matching rows keeps whatever Last...Time
                    // value it already had.
                    mu.MicActivationNum = meeting.SpeakBehaviors.Count(x => x.MeetingUserId == mu.Id);
                    if (mu.MicActivationNum > 0)
                    {
                        mu.LastMicActivationStartTime = meeting.SpeakBehaviors.Where(x => x.MeetingUserId == mu.Id).Max(x => x.StartTime);
                    }

                    mu.MicRequestNum = meeting.Requests.Count(x => x.MeetingUserId == mu.Id);
                    if (mu.MicRequestNum > 0)
                    {
                        mu.LastMicRequestStartTime = meeting.Requests.Where(x => x.MeetingUserId == mu.Id).Max(x => x.TimeStamp);
                    }

                    mu.LoginNum = meeting.DelegateLoginBehaviors.Count(x => x.MeetingUserId == mu.Id);
                    if (mu.LoginNum > 0)
                    {
                        mu.LastLoginStartTime = meeting.DelegateLoginBehaviors.Where(x => x.MeetingUserId == mu.Id).Max(x => x.TimeStamp);
                    }
                }

                meeting.MeetingGroups.Load();
                foreach (var meetingGroup in meeting.MeetingGroups)
                {
                    meetingGroup.GroupReference.Load();
                    meetingGroup.GroupSpeechTimeSettingsReference.Load();
                }
            }
        }
        /// <summary>
        /// Loads the meeting's rooms, then repairs the link to the workstation's active room. If
        /// Data.ActiveRoom is set and no MeetingRoom points to it, the first MeetingRoom is
        /// re-pointed at the active room and saved. For example, a meeting stored with room 4
        /// opened while ActiveRoom is 7 ends up with room 7. Nothing changes when the meeting has
        /// no rooms or room 7 does not exist.
        /// </summary>
        private void LoadMeetingRoom(Meeting meeting)
        {
            using (EfUnitOfWork uow = new EfUnitOfWork())
            {
                uow.Context.Attach(meeting);
                meeting.MeetingRooms.Load();
                foreach (var room in meeting.MeetingRooms)
                {
                    room.DefaultSynopticReference.Load();
                    room.RoomReference.Load();
                    room.Room.RoomSynoptics.Load();
                }
#pragma warning disable CC0015, CC0001 // Find duplicate from using or import expressions and delete redundant using or import expressions
                if (Data.ActiveRoom != 0 && meeting.MeetingRooms.Where(mr => mr.RoomId == Data.ActiveRoom).Count() == 0)
                {
                    MeetingRoom roomMeeting = meeting.MeetingRooms.FirstOrDefault();
                    if (roomMeeting != null)
                    {
                        roomMeeting.RoomId = Data.ActiveRoom;
                        Room room1 = uow.Context.RoomSet
                            .Include("RoomSynoptics")
                            .FirstOrDefault(r => r.Id == Data.ActiveRoom);
                        if (room1 != null)
                        {
                            roomMeeting.Room = room1;
                            // Becomes null when the active room has no synoptic with
                            // Data.ActiveSynoptic as its id.
                            roomMeeting.DefaultSynoptic = room1.RoomSynoptics.FirstOrDefault(y => y.Id == Data.ActiveSynoptic);
                            uow.Context.SaveChanges();
                        }
                    }
                }
#pragma warning restore CC0015, CC0001 // Find duplicate from using or import expressions and delete redundant using or import expressions
            }
        }
        public List<VotingDetail> GetVotingDetails(int votingAgendaItemId)
        {
            using (EfUnitOfWork uow = new EfUnitOfWork())
            {
                // ToList runs the query before the unit of work is disposed. The includes leave
                // the item, voter and chosen option readable on the detached results.
                return uow.Context.VotingDetailSet
                      .Include("VotingAgendaItem")
                      .Include("VoteUser")
                      .Include("VotedOption")
                      .Where(x => x.VotingAgendaItem.Id == votingAgendaItemId).ToList();
            }
        }
        
        /// <summary>
        /// If more than one meeting in the active room is in the Running state, every one of them
        /// is set to Ended, not just the extras. With one or zero running meetings nothing is
        /// written. The filter uses Data.ActiveRoom. Failures are logged and not rethrown.
        /// </summary>
        public void ValidateDBMeetings(int roomId)
        {
            try
            {
                // Computed outside the query so the LINQ provider receives a plain string.
                // GetMeetingStateDBString returns null for an undefined enum value, which the
                // state != null test covers.
                string state = this.GetMeetingStateDBString(MeetingStatus.Running);
                using (CoCoSEntities coCoSEntity = new CoCoSEntities())
                {
                    // With lazy loading off, the meetings are only changed through their State
                    // property; no related data is loaded.
                    coCoSEntity.ContextOptions.LazyLoadingEnabled = false;
                    IQueryable<Meeting> openedMeetings = coCoSEntity.MeetingSet.Where<Meeting>(m => state != null && m.State == state && m.MeetingRooms.Where<MeetingRoom>(x => x.RoomId == this.Data.ActiveRoom).Count<MeetingRoom>() > 0);
                    if (openedMeetings.Count<Meeting>() <= 1)
                        return;
                    
                    foreach (Meeting meeting in openedMeetings)
                        meeting.State = this.GetMeetingStateDBString(MeetingStatus.Ended);
                    coCoSEntity.SaveChangesWithRetry(3);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }
       
        /// <summary>
        /// Moves the live agenda item to the one whose id matches agendaItemId. The comparison is
        /// on Id.ToString(), so "12" matches item 12. Any currently active item is first set to
        /// "ended", deactivated and announced. The target is then set to "active". Both changes go
        /// to the central system in one list. Only then is the target persisted as active and the
        /// change announced to clients and the timer. An unknown id still ends the current item.
        /// Errors are logged as warnings.
        /// </summary>
        public void GoToAgendaItemById(int agendaId, string agendaItemId)
        {
            try
            {
                Agenda agenda1 = this.GetAgenda(agendaId);
                if (agenda1 == null || agenda1.AgendaItems == null)
                    return;
                // The target is looked up in the list GetSortedItems builds from the root items,
                // not in agenda1.AgendaItems directly.
                List<AgendaItem> ordered = this.GetSortedItems(agenda1.AgendaItems.Where<AgendaItem>(x => x.Parent == null).ToList<AgendaItem>(), new List<AgendaItem>());
                AgendaItem activeSpeaker = agenda1.AgendaItems.Where<AgendaItem>(x => x.State == "active").FirstOrDefault<AgendaItem>();
                List<AgendaItem> agendaItemList = new List<AgendaItem>();
                if (activeSpeaker != null)
                {
                    activeSpeaker.State = "ended";
                    agendaItemList.Add(activeSpeaker);
                    this.DeactivateAgendaItem(activeSpeaker.Id);
                    this.Data.Dealer.NotifyToClients.AgendaItemsStateChanged(activeSpeaker.Agenda.Meeting.Id, new List<AgendaItem>()
                    {
                        activeSpeaker
                    });
                    EventAggregatorUtility.GetInstance().Publish(new AgendaItemDeactivated());
                }
                AgendaItem data = ordered.Where<AgendaItem>(x => x.Id.ToString() == agendaItemId).FirstOrDefault<AgendaItem>();
                if (data != null)
                {
                    data.State = "active";
                    agendaItemList.Add(data);
                    this.Data.Dealer.NotifyToClients.AgendaItemsStateChanged(data.Agenda.Meeting.Id, new List<AgendaItem>()
                    {
                        data
                    });
                    EventAggregatorUtility.GetInstance().Publish(new AgendaItemActivated()
                    {
                        Data = data
                    });
                }
                // Sends a single combined message holding the ended item, the activated item, or
                // both.
                if (agendaItemList.Count > 0)
                    this.Data.Dealer.NotifyToSystem.NotifyAgendaItemStateToCd(agendaItemList);
                if (data == null)
                    return;
                this.ActivateAgendaItem(data.Id);
                EventAggregatorUtility.GetInstance().Publish(new AgendaItemChanged()
                {
                    ActiveItem = data
                });
                this.Data.Dealer.NotifyToClients.ActiveAgendaItemChanged(data.Id, data.SequenceString);
                // Sends the agenda item id held by the timer cache, not necessarily data.Id.
                this.Data.Dealer.NotifyToClients.ActiveAdvancedSpeechTimerChanged(this.Data.Dealer.TimerManager.CacheFactory.GetAgendaItemId());
            }
            catch (Exception ex)
            {
                MeetingData.logger.Warn(ex, "Error while going to agenda item by id");
            }
        }
        /// <summary>
        /// Forwards to the single-argument overload with agendaId.
        /// </summary>
        public void GoToNextAgendaItem(int agendaId, int unitId)
        {
            this.GoToNextAgendaItem(agendaId);
        }
        public void GoToPreviousAgendaItem(int agendaId, int unitId)
        {
            this.GoToPreviousAgendaItem(agendaId);
        }
        /// <summary>
        /// Sends the full agenda of the active meeting to the central system and then re-sends the
        /// current selection. Voting options, voting time settings and lecturer users are loaded
        /// while the context is open, because the agenda is used after disposal. SingleOrDefault
        /// throws if the meeting has more than one agenda.
        /// </summary>
        public void NotifyAgendaToCdFromItemChanged()
        {
            VotingManagement votingMgt = Data.Dealer.VotingManager;
            Agenda agenda1 = null;
            using (CoCoSEntities coCoSEntities = new CoCoSEntities())
            {
                agenda1 = coCoSEntities.AgendaSet.Include("AgendaItems.Documents").Include(s => s.Meeting).SingleOrDefault(s => s.Meeting.Id == Data.ActiveMeetingId);
                if (agenda1 != null)
                {
                    foreach (AgendaItem item in agenda1.AgendaItems)
                    {
                        if (item is VotingAgendaItem)
                        {
                            VotingAgendaItem votingAgendaItem1 = (item as VotingAgendaItem);
                            votingAgendaItem1.VotingOptions.Load();
                            votingAgendaItem1.VotingAgendaTimeSettingReference.Load();
                        }
                        else if (item is LecturerAgendaItem)
                            (item as LecturerAgendaItem).Users.Load();
                    }
                }
            }
            if (agenda1 == null)
                return;
            // Copies the live voting status onto the matching item so the central system sees a
            // running vote on the right item.
            if (votingMgt.VotingStatus != VotingStatus.VotingIdle && votingMgt.CurrentVotingAgendaItem != null)
            {
                VotingAgendaItem votingAgendaItem = agenda1.AgendaItems.OfType<VotingAgendaItem>().FirstOrDefault(s => s.Id == votingMgt.CurrentVotingAgendaItem.Id);
                if (votingAgendaItem != null)
                    votingAgendaItem.VotingStatus = votingMgt.VotingStatus;
            }
            // Rebuilds the top-level collection from root items only, so the agenda sent carries
            // parents directly and children only through them.
            List<AgendaItem> agendaItemList = agenda1.AgendaItems.Where(x => !x.ParentId.HasValue).ToList();
            agenda1.AgendaItems.Clear();
            foreach (AgendaItem agendaItem in agendaItemList)
                agenda1.AgendaItems.Add(agendaItem);
            // SortAgendaItems orders by descending Sequence at every level before sending.
            this.SortAgendaItems(agenda1.AgendaItems);
            Data.Dealer.NotifyToSystem.NotifyAgendaToCd(agenda1);
            SelectAgendaItem();
        }
        public void SelectAgendaItem()
        {
            // Sends id 0 when no item is current.
            if (CurrentAgendaItem != null)
            {
                Data.Dealer.NotifyToSystem.NotifySelectAgendaItemToCd(CurrentAgendaItem.Id, false, false);
                return;
            }
            Data.Dealer.NotifyToSystem.NotifySelectAgendaItemToCd(0, false, false);
        }
        /// <summary>
        /// Recomputes SequenceString for every descendant of item, depth first, and records each id
        /// with its new string and Sequence. For example, a parent "2" with a child whose Sequence
        /// is 3 gives "2.3", and that child's children then get "2.3.x". Dictionary.Add throws on
        /// an id already present, and nothing here catches it, so the dictionary must not already
        /// hold any descendant.
        /// </summary>
        public void ParentSequenceChanged(AgendaItem item, Dictionary<int, KeyValuePair<string, decimal>> idSequenceDictionary)
        {
            if (item == null)
                return;
            item.Children.LoadWithRetry(3);
            if (item.Children == null)
                return;

            foreach (AgendaItem child in item.Children)
            {
                child.SequenceString = child.Parent.SequenceString + "." + child.Sequence.ToString();
                idSequenceDictionary.Add(child.Id, new KeyValuePair<string, decimal>(child.SequenceString, child.Sequence));
                this.ParentSequenceChanged(child, idSequenceDictionary);
            }
        }

        /// <summary>
        /// Picks the voting-right and total counters that match the meeting's authentication mode.
        /// Only the fixed-seat-with-self-authentication mode uses its own total counter. Any other
        /// mode leaves both values at 0, and clients still receive (0, 0).
        /// </summary>
        public void NotifyDelegateNumberWithVotingRight()
        {
            try
            {
                var delegateNumberWithVotingRight = 0;
                var totalMeetingUserNumber = 0;
                switch (Data.ActiveMeetingIdentifyOption)
                {
                    case MeetingAuthenticationMode.FreeSeat:
                        delegateNumberWithVotingRight = GetMeetingUserNumberWithVotingRightForFreeSeat();
                        totalMeetingUserNumber = GetTotalMeetingUserNumber();
                        break;
                    case MeetingAuthenticationMode.FixedSeatAuthenticateSelf:
                        delegateNumberWithVotingRight = GetMeetingUserNumberWithVotingRightForFixSeatWithBadge();
                        totalMeetingUserNumber = GetTotalMeetingUserNumberForFixSeatWithBadge();
                        break;
                    case MeetingAuthenticationMode.FixedSeatNoAuthentication:
                        delegateNumberWithVotingRight = GetMeetingUserNumberWithVotingRightForFixSeatWithoutBadge();
                        totalMeetingUserNumber = GetTotalMeetingUserNumber();
                        break;
                }

                Data.Dealer.NotifyToClients.DelegateNumberWithVotingRight(totalMeetingUserNumber, delegateNumberWithVotingRight);
            }
            catch (Exception e)
            {
                logger.Error(e, "NotifyDelegateNumberWithVotingRight failed.");
            }
        }

        /// <summary>
        /// Returns the seat's meeting user for the given meeting, with user, speech-time settings,
        /// groups and their Group entities loaded before the context closes. Null means either no
        /// such user or a logged failure.
        /// </summary>
        public MeetingUser GetMeetingUserFromSeat(Guid seatId, int meetingId)
        {
            try
            {
                using (CoCoSEntities coCoS = new CoCoSEntities())
                {
                    var mu = coCoS.MeetingUserSet.Include("Seat").FirstOrDefault(x => x.MeetingId == meetingId && x.SeatId == seatId);
                    if (mu == null) return null;

                    mu.UserReference.LoadWithRetry(3);
                    mu.IndividualSpeechTimeSettingsReference.LoadWithRetry(3);
                    mu.MeetingGroups.LoadWithRetry(3);
                    foreach (var mg in mu.MeetingGroups)
                    {
                        mg.GroupReference.LoadWithRetry(3);
                    }

                    return mu;
                }
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns a meeting-group id for the user on the given seat in the active meeting, or 0
        /// when there is none or the query fails. The where clause on u columns drops rows with no
        /// matching user. FirstOrDefault takes whichever row the database returns first, since the
        /// query has no ORDER BY.
        /// </summary>
        public int GetMeetingUserMeetingGroupIdBySeatId(Guid seatId)
        {
            int meetingUserMeetingGroupId = 0;
            try
            {
                string query = @"select g.MeetingGroups_Id from MeetingUserMeetingGroup g
                            left join MeetingUserSet u on g.MeetingUsers_id = u.Id
                            where u.seatId = @SeatId and u.meetingId = @MeetingId";

                // Values go in as SQL parameters; the names match the @SeatId and @MeetingId
                // placeholders.
                System.Data.Common.DbParameter[] parameters = { new System.Data.SqlClient.SqlParameter() { ParameterName = "SeatId", Value = seatId },
                                                            new System.Data.SqlClient.SqlParameter() { ParameterName = "MeetingId", Value = Data.ActiveMeetingId }
                                                          };
                using (CoCoSEntities coCoS = new CoCoSEntities())
                {
                    meetingUserMeetingGroupId = coCoS.ExecuteStoreQuery<int>(query, parameters).FirstOrDefault();
                }
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
            }

            return meetingUserMeetingGroupId;
        }

        /// <summary>
        /// Unlike GetMeetingUserFromSeat, this always uses the active meeting. It loads only what
        /// the speech timer reads: individual settings and each group's speech-time settings.
        /// </summary>
        public MeetingUser GetMeetingUserBySeatForTimer(Seat seat)
        {
            try
            {
                using (CoCoSEntities coCoSEntity = new CoCoSEntities())
                {
                    MeetingUser meetingUser = coCoSEntity.MeetingUserSet.Include("Seat").Where<MeetingUser>(y => y.MeetingId == Data.ActiveMeetingId).FirstOrDefault(x => x.SeatId == seat.Id);
                    if (meetingUser == null)
                        return null;

                    meetingUser.IndividualSpeechTimeSettingsReference.LoadWithRetry(3);
                    meetingUser.MeetingGroups.LoadWithRetry(3);
                    if (meetingUser.MeetingGroups != null && meetingUser.MeetingGroups.Count > 0)
                    {
                        foreach (var mg in meetingUser.MeetingGroups)
                        {
                            mg.GroupSpeechTimeSettingsReference.LoadWithRetry(3);
                        }
                    }

                    return meetingUser;
                }
            }
            catch (Exception e)
            {
                MeetingData.logger.Error(e, e.Message);
                return null;
            }
        }

        /// <summary>
        /// One eager-loading query brings users and their picture data together. The result is null
        /// when the meeting is missing or the query fails, and an empty list when the meeting has
        /// no users.
        /// </summary>
        public List<MeetingUser> GetMeetingDelegatesPictureData(int meetingId)
        {
            try
            {
                using (CoCoSEntities coCoSEntity = new CoCoSEntities())
                {
                    Meeting meeting = coCoSEntity.MeetingSet.Include("MeetingUsers.User.PictureData").Where<Meeting>(m => m.Id == meetingId).FirstOrDefault<Meeting>();
                    if (meeting == null)
                        return null;
                    else
                        return meeting.MeetingUsers.ToList<MeetingUser>();
                }
            }
            catch (Exception ex)
            {
                MeetingData.logger.Error(ex, ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns a new instance on each call, with a five-minute counting-down speech time and a
        /// one-minute warning.
        /// </summary>
        public GroupSpeechTimeSettings MakeDefaultSpeechTimeGroup()
        {
            return new GroupSpeechTimeSettings()
            {
                IncludeChairman = false,
                IsGlobal = false,
                CountDown = true,
                IsRunning = true,
                ResetAfterTurnOff = true,
                SpeechTime = new TimeSpan(0, 5, 0),
                WarningTime = new TimeSpan(0, 1, 0),
                IsDifferent = true
            };
        }
        /// <summary>
        /// Fills defaults on a meeting before it is stored. A template never keeps Start or End. A
        /// normal meeting gets "now" for a missing Start or End. State always becomes New, whatever
        /// state the meeting had. The agenda is either created or has its dates and state reset,
        /// and the active room is added when the meeting has no room.
        /// </summary>
        private void validateMeeting(ref Meeting meeting)
        {
            if (!meeting.IsTemplateMeeting)
            {

                DateTime? nullable = meeting.Start;
                if (!nullable.HasValue)
                    meeting.Start = new DateTime?(DateTime.Now);
                nullable = meeting.End;
                if (!nullable.HasValue)
                    meeting.End = new DateTime?(DateTime.Now);
            }
            else
            {
                meeting.Start = new DateTime?();
                meeting.End = new DateTime?();
            }
            if (meeting.Title == null)
            {
                if (!meeting.IsTemplateMeeting)
                    meeting.Title = "New meeting";
                else
                    meeting.Title = "New meeting template";
            }
            // Validation always resets the state to New, whatever state the meeting had
            // before.
            meeting.State = this.GetMeetingStateDBString(MeetingStatus.New);
            if (meeting.DefaultLanguageId == 0)
            {
                // Copies the id and clears the navigation property, so only the foreign key is
                // kept on the meeting. Without a language, the workstation default is used.
                if (meeting.DefaultLanguage != null)
                {
                    meeting.DefaultLanguageId = meeting.DefaultLanguage.Id;
                    meeting.DefaultLanguage = null;
                }
                else
                    meeting.DefaultLanguageId = Data.DefaultLanguageId;
            }
            if (meeting.Agenda == null)
            {
                meeting.Agenda = new Agenda()
                {
                    Title = "Agenda for " + meeting.Title,
                    DateCreated = DateTime.Now,
                    DateLastModified = DateTime.Now,
                    State = this.GetAgendaStateDBString(MeetingData.AgendaStatusDB.None),
                    CoCoSEditState = ObjectState.Added
                };
            }
            else
            {
                meeting.Agenda.DateLastModified = DateTime.Now;
                meeting.Agenda.State = this.GetAgendaStateDBString(MeetingData.AgendaStatusDB.None);
                // DateCreated is reset as well, so an existing agenda is treated as newly created.
                meeting.Agenda.DateCreated = DateTime.Now;
            }
            // Picks the active room's first synoptic as the default view and marks this room as
            // the master room.
            if (meeting.MeetingRooms.Count == 0 && Data.ActiveRoom != 0)
                meeting.MeetingRooms.Add(new MeetingRoom()
                {
                    RoomId = Data.ActiveRoom,
                    DefaultSynopticId = new int?(Data.Rooms.GetRoom(Data.ActiveRoom).RoomSynoptics.FirstOrDefault<RoomSynoptic>().Id),
                    IsMasterRoom = true,
                    CoCoSEditState = ObjectState.Added
                });
        }

        public string GetMeetingStateDBString(MeetingStatus state)
        {
            // States are stored as enum names, so MeetingStatus.Running is stored as "Running".
            return Enum.GetName(typeof(MeetingStatus), state);
        }

        /// <summary>
        /// Same enum-name mapping as GetMeetingStateDBString, for agenda states.
        /// </summary>
        private string GetAgendaStateDBString(MeetingData.AgendaStatusDB state)
        {
            return Enum.GetName(typeof(MeetingData.AgendaStatusDB), state);
        }
        #region Agenda

        /// <summary>
        /// Sorts depth first: each item's Children are sorted before the collection itself. It then
        /// orders by descending Sequence, so sequences 1, 2, 3 become 3, 2, 1. Clearing and
        /// re-adding is how the new order is written back, because an EntityCollection has no
        /// in-place sort.
        /// </summary>
        public void SortAgendaItems(EntityCollection<AgendaItem> unsortedItems)
        {

            foreach (var item in unsortedItems)
                SortAgendaItems(item.Children);

            List<AgendaItem> sortedItems = unsortedItems.OrderByDescending(item => item.Sequence).ToList();
            unsortedItems.Clear();
            foreach (var item in sortedItems)
                unsortedItems.Add(item);
        }
        #endregion
    }
}
