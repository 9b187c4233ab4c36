/*
 * Removes meeting users, their group memberships and meeting groups from a meeting, seats and
 * unseats meeting users, finds the meeting that is running or prepared in the active room, and
 * loads a meeting with optional related data. The removal methods each open their own context,
 * mark entities deleted, call SaveChanges once, and then publish internal events and notify
 * clients. The seating methods use an EfUnitOfWork with lazy loading and throw domain exceptions
 * instead of returning a result. GetMeeting gets a detached meeting from GetBasicMeeting and then
 * lets each Load helper attach it to a fresh unit of work to fill in related data. Data.ActiveRoom
 * scopes the seat, running-meeting and template lookups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;
using SolnoRia.DataAccess.Repository.Meetings;
using SolnoRia.DataAccess.Repository.Rooms;
using CodeProject.Data;
using CodeProject.Data.Entity;
using SolnoRia.Processor.Extensions;
using SolnoRia.Processor.InternalEventShared.MeetingEvents;
using SolnoRia.Processor.Meetings.Specifications;
using SolnoRia.Processor.Rooms;
using SolnoRia.Processor.Rooms.Specifications;
using NLog;
using ServerShared.Exceptions;
using SolnoRia.Processor.Caliburn.Micro;
using Meeting = SolnoRia.DataAccess.Meeting;
 
namespace SolnoRia.Processor.Meetings
{
    public partial class MeetingData
    {
        /// <summary>
        /// For each user id that has a meeting user in this meeting, this removes that meeting user
        /// from its meeting groups and deletes any group left empty. It also deletes the user's
        /// login, logout and speak behaviors and microphone requests, and then the meeting user
        /// itself. Ids with no meeting user are skipped. Example: with delegateIds {5, 9} where
        /// only user 5 is in the meeting, result ends up holding one meeting user id and clients
        /// receive a one-element list.
        /// </summary>
        public ProcessorResult RemoveUsersFromMeeting(int meetingId, IEnumerable<int> delegateIds)
        {
            try
            {
                using (var context = new CoCoSEntities())
                {
                    // Holds MeetingUser entity ids, not the user ids passed in. These ids drive
                    // the removal events and the client notification after the save.
                    var result = new List<int>();

                    var meeting = context.MeetingSet.FirstOrDefault(x => x.Id == meetingId);

                    // A missing meeting gives ExecutionError with no message, and nothing is
                    // changed.
                    if (meeting == null)
                    {
                        // An error occured trying to find the meeting, return false to notify the user
                        return new ProcessorResult(ProcessorState.ExecutionError);
                    }

                    foreach (var delegateId in delegateIds)
                    {
                        // SingleOrDefault throws if the same user has two meeting users in this
                        // meeting. The outer catch turns that into an ExecutionError.
                        var meetingUser = context.MeetingUserSet.Include(@"User").Include(@"User.Groups").Include(@"MeetingGroups")
                            .SingleOrDefault(x => x.MeetingId == meetingId && x.UserId == delegateId);

                        // Check wether the meeting and delegate where found
                        if (meetingUser == null)
                        {
                            // Skip because the delegate is not in the meeting
                            continue;
                        }

                        // Note all group Ids of the user to be removed from the groups.
                        // This step needs to be done because the context will change when the user is removed from a group
                        var groupIds = meetingUser.MeetingGroups.Select(y => y.Id).ToList();

                        // Load all related data for the meeting
                        meeting.MeetingGroups.Load();
                        // These collections are filtered in memory by MeetingUserId further down,
                        // so they must be loaded before those filters run.
                        meeting.DelegateLoginBehaviors.Load();
                        meeting.DelegateLogoutBehaviors.Load();
                        meeting.SpeakBehaviors.Load();
                        meeting.Requests.Load();

                        // Remove the delegate from every meeting group he was placed in
                        // Meeting groups with no users will also be removed
                        foreach (var meetingGroupId in groupIds)
                        {
                            // Find the meeting group in the context
                            var meetingGroup = context.MeetingGroupSet.Include(@"MeetingUsers").FirstOrDefault(y => y.Id == meetingGroupId);

                            // A group id noted above that can no longer be found is skipped rather
                            // than treated as an error.
                            if (meetingGroup == null)
                            {
                                continue;
                            }

                            // Remove the meeting user from the group
                            meetingGroup.MeetingUsers.Remove(meetingUser);

                            // Remove meetin group if it has no users after removal of the meeting user
                            if (!meetingGroup.MeetingUsers.Any())
                            {
                                // The emptied group is detached from the meeting's collection and
                                // also marked deleted, so both the relationship and the row go
                                // away on save.
                                meeting.MeetingGroups.Remove(meetingGroup);
                                context.MeetingGroupSet.DeleteObject(meetingGroup);

                                // This event and the following timer update run inside the loop,
                                // before the single SaveChanges after it.
                                EventAggregatorUtility.GetInstance().Publish(new MeetingGroupRemoved { Id = meetingGroup.Id });

                                // Passes the meeting group's GroupId, not its own Id, so the timer
                                // manager works per group.
                                Data.Dealer.TimerManager.ApplySpeechTimeSettingsMeetingGroupRemoved(meetingGroup.GroupId);
                            }
                        }

                        // Remove all behaviors and requests related to the meeting user
                        var delegateLoginBehaviors = meeting.DelegateLoginBehaviors.Where(x => x.MeetingUserId == meetingUser.Id).ToArray();
                        // ToArray copies the matches, so removing each one from
                        // meeting.DelegateLoginBehaviors does not alter the sequence being looped
                        // over. Each item is both removed from the meeting and marked deleted in
                        // the context.
                        for (var i = delegateLoginBehaviors.Length - 1; i >= 0; i -= 1)
                        {
                            var delegateLoginBehavoir = delegateLoginBehaviors[i];
                            meeting.DelegateLoginBehaviors.Remove(delegateLoginBehavoir);
                            context.DelegateLoginBehaviorSet.DeleteObject(delegateLoginBehavoir);
                        }

                        // Same pattern as the login behaviors, applied to the logout behaviors of
                        // this meeting user.
                        var delegateLogoutBehaviors = meeting.DelegateLogoutBehaviors.Where(x => x.MeetingUserId == meetingUser.Id).ToArray();
                        for (var i = delegateLogoutBehaviors.Length - 1; i >= 0; i -= 1)
                        {
                            var delegateLogoutBehavoir = delegateLogoutBehaviors[i];
                            meeting.DelegateLogoutBehaviors.Remove(delegateLogoutBehavoir);
                            context.DelegateLogoutBehaviorSet.DeleteObject(delegateLogoutBehavoir);
                        }

                        // Same pattern for the speak behaviors, which are deleted through
                        // MicrophoneSpeakBehaviorSet.
                        var speakBehaviors = meeting.SpeakBehaviors.Where(x => x.MeetingUserId == meetingUser.Id).ToArray();
                        for (var i = speakBehaviors.Length - 1; i >= 0; i -= 1)
                        {
                            var delegateSpeakBehavior = speakBehaviors[i];
                            meeting.SpeakBehaviors.Remove(delegateSpeakBehavior);
                            context.MicrophoneSpeakBehaviorSet.DeleteObject(delegateSpeakBehavior);
                        }

                        // Same pattern for the microphone requests of this meeting user.
                        var requests = meeting.Requests.Where(x => x.MeetingUserId == meetingUser.Id).ToArray();
                        for (var i = requests.Length - 1; i >= 0; i -= 1)
                        {
                            var microphoneRequest = requests[i];
                            meeting.Requests.Remove(microphoneRequest);
                            context.MicrophoneRequestSet.DeleteObject(microphoneRequest);
                        }

                        // Finally delete the meeting user entity

                        result.Add(meetingUser.Id);
                        // The id is recorded before the delete so it can still be reported after
                        // the save.
                        context.MeetingUserSet.DeleteObject(meetingUser);
                    }

                    // A single SaveChanges commits every deletion made for all the delegates
                    // together.
                    context.SaveChanges();

                    // MeetingUserRemoved is published once per removed meeting user, only after
                    // the save has succeeded.
                    foreach (var meetingUserId in result)
                    {
                        EventAggregatorUtility.GetInstance().Publish(new MeetingUserRemoved() { Id = meetingUserId });
                    }

                    // Called even when result is empty, for example when none of the ids belonged
                    // to the meeting.
                    Data.Dealer.NotifyToClients.UsersInMeetingRemoved(meeting.Id, result);

                    // Resend all on-time-users
                    NotifyAllDelegateInfoToCu();
                }
            }
            catch (System.Exception e)
            {
                // Exceptions are logged and turned into an ExecutionError result carrying the
                // message. Nothing is rethrown to the caller.
                logger.Error(e, e.Message);
                return new ProcessorResult(ProcessorState.ExecutionError, e.Message);
            }

            return new ProcessorResult(ProcessorState.Ok);
        }

        /// <summary>
        /// Each pair is Key = meeting user id and Value = meeting group id. The link is cut on both
        /// sides, and the group is deleted once it has no users left. meetingId is used only for
        /// the client notification and is not checked against the pairs. Unlike
        /// RemoveUsersFromMeeting, this method publishes no MeetingGroupRemoved event and makes no
        /// timer update.
        /// </summary>
        public ProcessorResult RemoveMeetingUserFromMeetingGroup(int meetingId, List<KeyValuePair<int, int>> meetingUserMeetingGroupIds)
        {
            try
            {
                using (var context = new CoCoSEntities())
                {
                    var userAndGroupId = new List<KeyValuePair<int, int>>();
                    foreach (var meetingUserMeetingGroup in meetingUserMeetingGroupIds)
                    {
                        var meetingUser = context.MeetingUserSet.Include(@"MeetingGroups").FirstOrDefault(x => x.Id == meetingUserMeetingGroup.Key);
                        if (meetingUser == null)
                        {
                            // A missing meeting user or a missing meeting group just skips that
                            // pair.
                            continue;
                        }

                        var meetingGroup = context.MeetingGroupSet.Include(@"MeetingUsers").FirstOrDefault(x => x.Id == meetingUserMeetingGroup.Value);
                        if (meetingGroup == null)
                        {
                            continue;
                        }

                        // The results of Remove are discarded, so a pair whose user was not in the
                        // group still goes through the empty-group check and is reported.
                        _ = meetingUser.MeetingGroups.Remove(meetingGroup);
                        _ = meetingGroup.MeetingUsers.Remove(meetingUser);

                        // delete group if it is empty
                        if (meetingGroup.MeetingUsers.Count < 1)
                        {
                            context.MeetingGroupSet.DeleteObject(meetingGroup);
                        }

                        // Only pairs that got this far are reported, with the ids of the entities
                        // that were found.
                        userAndGroupId.Add(new KeyValuePair<int, int>(meetingUser.Id, meetingGroup.Id));
                    }

                    // All pair removals and group deletions are saved together, before clients are
                    // notified.
                    context.SaveChanges();

                    // Notifiy clients
                    Data.Dealer.NotifyToClients.MeetingUserFromMeetingGroupRemoved(meetingId, userAndGroupId);
                }
            }
            catch (System.Exception e)
            {
                logger.Error(e, e.Message);
                return new ProcessorResult(ProcessorState.ExecutionError, e.Message);
            }

            return new ProcessorResult(ProcessorState.Ok);
        }

        /// <summary>
        /// groupIds are Group ids, not MeetingGroup ids. For each one, the method checks that the
        /// group exists, finds the meeting group linking it to this meeting, and deletes it. Ids
        /// with no group or no link are skipped. A missing meeting returns ExecutionError without a
        /// message.
        /// </summary>
        public ProcessorResult RemoveGroupsFromMeeting(int meetingId, List<int> groupIds)
        {
            try
            {
                using (var context = new CoCoSEntities())
                {
                    var meetingGroups = new List<MeetingGroup>();

                    var meeting = context.MeetingSet.FirstOrDefault(x => x.Id == meetingId);

                    if (meeting == null)
                    {
                        // An error occured trying to find the Meeting, return false to notify the user
                        return new ProcessorResult(ProcessorState.ExecutionError);
                    }

                    foreach (var groupId in groupIds)
                    {
                        var group = context.GroupSet.FirstOrDefault(x => x.Id == groupId);
                        if (group == null)
                        {
                            continue;
                        }

                        // Filters by both meeting and group. If several links match, only the
                        // first is deleted.
                        var meetingGroup =
                            context.MeetingGroupSet.Include(@"Group").Where(x => x.Meeting.Id == meetingId).FirstOrDefault(x => x.Group.Id == groupId);
                        if (meetingGroup == null)
                        {
                            continue;
                        }
                        context.MeetingGroupSet.DeleteObject(meetingGroup);
                        // The deleted entities are kept so their Id and GroupId can be used for
                        // the events after the save.
                        meetingGroups.Add(meetingGroup);
                    }

                    context.SaveChanges();

                    var updatedMeetingGroups = new List<MeetingGroup>();
                    // Events and timer updates happen only after SaveChanges has succeeded, one
                    // per deleted meeting group.
                    foreach (var meetingGroup in meetingGroups)
                    {
                        EventAggregatorUtility.GetInstance().Publish(new MeetingGroupRemoved() { Id = meetingGroup.Id });

                        Data.Dealer.TimerManager.ApplySpeechTimeSettingsMeetingGroupRemoved(meetingGroup.GroupId);
                    }

                    // Notifiy clients
                    Data.Dealer.NotifyToClients.GroupsInMeetingRemoved(meeting.Id, meetingGroups);
                }
            }
            catch (System.Exception e)
            {
                logger.Error(e, e.Message);
                return new ProcessorResult(ProcessorState.ExecutionError, e.Message);
            }

            return new ProcessorResult(ProcessorState.Ok);
        }

        /// <summary>
        /// Finds the seat by number in the active room, then this meeting's meeting user on it. It
        /// clears the link on both sides, marks the user as not scheduled, commits, and returns the
        /// MeetingUser id. Exceptions are not caught here and reach the caller.
        /// </summary>
        public int UnseatMeetingUser(int meetingId, int seatNumber)
        {
            using (var unitOfWork = new EfUnitOfWork())
            {
                // Lazy loading lets seat.MeetingUsers load when it is first accessed below.
                unitOfWork.SetLazyLoadingEnabled(true);

                var repo = new SynopticRepository(unitOfWork);

                var seat = repo.FetchSeat(Data.ActiveRoom, seatNumber);
                if (seat == null)
                {
                    throw new SeatNotFoundException();
                }

                // A seat can carry meeting users of several meetings. Only the one belonging to
                // meetingId is unseated.
                var meetingUser = seat.MeetingUsers.FirstOrDefault(md => md.MeetingId == meetingId);
                if (meetingUser == null)      // Seat unoccupied?
                {
                    throw new SeatWasUnoccupiedException(seatNumber);
                }

                seat.MeetingUsers.Remove(meetingUser);
                meetingUser.Seat = null;

                meetingUser.IsScheduled = false;

                // Both sides of the link and IsScheduled are changed before a single commit.
                unitOfWork.Commit();

                return meetingUser.Id;
            }
        }
         
        /// <summary>
        /// Checks run in this order: the meeting exists, it is not ended, the delegate is in it,
        /// the seat number exists in the active room's master synoptic, and the seat is free for
        /// this meeting. Each failed check throws its own exception. On success, the meeting user
        /// is scheduled, linked to the seat on both sides and committed.
        /// </summary>
        public MeetingUser SeatMeetingUser(int meetingId, int delegateId, int seatNumber)
        {
            using (var unitOfWork = new EfUnitOfWork())
            {
                unitOfWork.SetLazyLoadingEnabled(true);

                // check if the meeting exists
                var meetingRepo = new MeetingRepository(unitOfWork);
                var meeting = meetingRepo.Query(new MeetingByIdSpec(meetingId));
                if (meeting == null)
                {
                    throw new MeetingNotFoundException(meetingId);
                }

                if (meeting.IsEnded)
                {
                    throw new MeetingWasEndedException(meetingId);
                }

                // Get the meeting user
                var meetingUser = meeting.MeetingUsers.SingleOrDefault(o => o.UserId == delegateId);
                // SingleOrDefault throws instead of picking one if the user appears twice in the
                // meeting.
                if (meetingUser == null)
                {
                    throw new MeetingDelegateNotFoundException(delegateId);
                }

                // check if the seat exists
                var seatRepo = new SynopticRepository(unitOfWork);
                var synoptic = seatRepo.Query(new MasterSynopticByRoomIdIncludeAllSpec(Data.ActiveRoom));
                // Seats are found among the synoptic's room nodes. SingleOrDefault throws if two
                // seats share the same number.
                var seat = synoptic.RoomNodes.Select(o => o.RoomNode).OfType<Seat>()
                    .SingleOrDefault(s => s.Number == seatNumber);
                if (seat == null)
                {
                    throw new SeatNotFoundException(seatNumber);
                }

                // Check if the seat is occupied
                if (seat.MeetingUsers.Where(x => x.MeetingId == meetingId).Any())
                {
                    // Only a meeting user of this same meeting counts as occupying the seat. Users
                    // of other meetings on it are ignored.
                    throw new SeatWasOccupiedException(seatNumber);
                }

                // Check if the meeting user has indivdual speech time settings
                if (meetingUser.IndividualSpeechTimeSettings == null)
                {
                    // Does the conference has a current individual speech time setting?
                    // If so it will be copied from current
                    if (Data.Dealer.TimerManager.CurrentIndividualSpeechTimeSettings != null)
                    {
                        // Only filled in when the meeting user has no settings of its own.
                        // Existing settings are kept, and nothing is set if the timer manager has
                        // no current settings either.
                        meetingUser.IndividualSpeechTimeSettings = Data.Dealer.TimerManager.CurrentIndividualSpeechTimeSettings.CopyThisInstance();
                    }
                }

                // IsScheduled, the Seat reference and the seat's collection are all set before one
                // commit.
                meetingUser.IsScheduled = true;
                meetingUser.Seat = seat;
                seat.MeetingUsers.Add(meetingUser);
                unitOfWork.Commit();

                return meetingUser;
            }
        }

        /// <summary>
        /// Chooses the active room's meeting by state. With exactly one running meeting, every
        /// prepared meeting in the room is set to Ended and the running one is returned. With none
        /// running and exactly one prepared, the prepared one is returned. Any other case with more
        /// than one meeting throws, and no meetings gives null. Example: 1 running and 2 prepared
        /// returns the running one; 0 running and 2 prepared throws.
        /// </summary>
        public Meeting CheckForRunningMeetingInRoom()
        {
            Meeting meeting = null;
            // The running value comes from GetMeetingStateDBString, while the prepared value uses
            // the enum's ToString. Both are compared as exact strings against m.State.
            var running = GetMeetingStateDBString(MeetingStatus.Running);
            var prepared = MeetingStatus.Prepared.ToString();

            using (var context = new CoCoSEntities())
            {
                // With lazy loading off, the navigation properties of the returned meeting are not
                // loaded on access.
                context.ContextOptions.LazyLoadingEnabled = false;
                // Get all running or prepared meetings that are seated in the room
                var runningAndPreparedMeetings = context.MeetingSet.Where(
                    m => ((m.State == running) || (m.State == prepared))
                    && m.MeetingRooms.Where(x => x.RoomId == this.Data.ActiveRoom).Count() > 0);

                // These stay IQueryable, so each Count() or First() below runs its own database
                // query.
                IQueryable<Meeting> running_meetings = runningAndPreparedMeetings.Where(x => x.State == running);
                IQueryable<Meeting> prepared_meetings = runningAndPreparedMeetings.Where(x => x.State == prepared);

                if (running_meetings.Count() == 1)          // One running? -> select
                {
                    // if there is a prepared meeting -> just set it into end state -> not unseat users! (We do not have any possiblity to end the prepared meeting.)
                    prepared_meetings.ToList().ForEach(x => Data.Dealer.MeetingManager.SetMeetingState(x.Id, MeetingStatus.Ended));

                    meeting = running_meetings.First();
                }
                // If no meeting is currently running, than maybe a meeting is Prepared
                else if (running_meetings.Count() == 0 && prepared_meetings.Count() == 1)
                {
                    meeting = prepared_meetings.First();
                }
                // If there is more than one or no running meeting
                else if (runningAndPreparedMeetings.Count() > 1)
                {
                    // A plain Exception that is not caught here, so it reaches the caller.
                    throw new Exception("Should not have more than one meeting running!");
                }
            }

            return meeting;
        }

        /// <summary>
        /// Returns null when no template with this title is linked to the active room. It throws if
        /// two such templates exist. MeetingRooms is included in the result.
        /// </summary>
        public Meeting GetTemplateMeetingByName(string name)
        {
            using (var context = new CoCoSEntities())
            {
                return context.MeetingSet.Include(@"MeetingRooms").SingleOrDefault(m => m.Title == name && m.IsTemplateMeeting == true &&
                                                                            m.MeetingRooms.Any(o => o.RoomId == Data.ActiveRoom));
            }
        }

        /// <summary>
        /// A non-positive id gives null. Options are widened first, because MeetingUsersDetails
        /// implies MeetingUsers. NoOptions returns only the basic meeting; any other value loads
        /// the additional data and then the optional parts. Example: Agenda | MeetingUsersDetails
        /// becomes Agenda | MeetingUsersDetails | MeetingUsers, which runs LoadAdditional,
        /// LoadAgenda and LoadMeetingUsers and skips rooms.
        /// </summary>
        public Meeting GetMeeting(int meetingId, MeetingOptions options)
        {
            try
            {
                if (meetingId <= 0)
                {
                    return null;
                }

                // Ensure meeting online related data is loaded
                if (options.HasFlag(MeetingOptions.MeetingUsersDetails))
                {
                    options |= MeetingOptions.MeetingUsers;
                }

                // Get basic meeting, yet based on settings
                var result = GetBasicMeeting(meetingId);
                if (result == null || options == MeetingOptions.NoOptions)
                {
                    return result;
                }

                // Must run before LoadAgenda, because the agenda counters read the SpeakBehaviors
                // and Requests loaded here.
                LoadAdditional(result);

                // Get agenda
                if (options.HasFlag(MeetingOptions.Agenda))
                {
                    LoadAgenda(result);
                }

                // Get meeting users
                if (options.HasFlag(MeetingOptions.MeetingUsers))
                {
                    LoadMeetingUsers(result);
                }

                // Get meeting room
                if (options.HasFlag(MeetingOptions.Rooms))
                {
                    LoadMeetingRoom(result);
                }

                // Reached only after a full load, not on the early returns above.
                NotifyDelegateNumberWithVotingRight();

                return result;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                // On error, the caller gets an empty Meeting rather than null, so a null check
                // does not detect the failure.
                return new Meeting();
            }
        }

        /// <summary>
        /// Loads the meeting with its MeetingSeatDetails and detaches it before the unit of work is
        /// disposed. Returns null when no meeting has that id.
        /// </summary>
        public Meeting GetBasicMeeting(int meetingId)
        {
            using (var context = new EfUnitOfWork())
            {
                var result = context.Context.MeetingSet
                   .Include(m => m.MeetingSeatDetails).FirstOrDefault(x => x.Id == meetingId);
                if (result != null)
                {
                    // Detaching lets the Load helpers attach the same object to their own new
                    // contexts, since an entity can be attached to only one ObjectContext at a
                    // time.
                    context.Context.Detach(result);
                }

                return result;
            }
        }

        /// <summary>
        /// Attaches the detached meeting to a new unit of work and explicitly loads its references
        /// and collections. It then loads each meeting group's Group, each document's language and
        /// each service's icon data. Each nested load needs its parent collection to be loaded
        /// first.
        /// </summary>
        private void LoadAdditional(Meeting meeting)
        {
            using (var context = new EfUnitOfWork())
            {
                // to make load references working
                context.Context.Attach(meeting);

                // load references
                meeting.PausedTimeStamps.Load();
                meeting.ConferenceSettingsReference.Load();
                meeting.IndividualSpeechTimeSettingsReference.Load();
                meeting.MeetingSpeechTimeSettingsReference.Load();
                meeting.MeetingGroups.Load();
                meeting.GroupSpeechTimeSettingsReference.Load();
                meeting.AgendaItemSpeechTimeSettingsReference.Load();
                meeting.AuthorityBadge.Load();
                meeting.Services.Load();
                meeting.Documents.Load();
                meeting.DefaultLanguageReference.Load();
                meeting.Requests.Load();
                meeting.SpeakBehaviors.Load();
                // Runs after MeetingGroups.Load above, so it walks the groups just loaded.
                foreach (var meetingGroup in meeting.MeetingGroups)
                {
                    meetingGroup.GroupReference.Load();
                }

                if (meeting.Documents.Count > 0)
                {
                    foreach (var arrangedDoc in meeting.Documents)
                    {
                        arrangedDoc.LanguageReference.Load();
                    }
                }

                // Services were loaded above. An empty collection simply skips this loop.
                foreach (var conferenceService in meeting.Services)
                {
                    conferenceService.IconDataReference.Load();
                }
            }
        }

        /// <summary>
        /// Attaches the meeting and loads its agenda items with their sessions, documents, settings
        /// and timers. Voting items also get their options, result details, quorum and time
        /// setting, and lecturer items their users. The state rewrite and counter updates change
        /// only the in-memory objects, since nothing is committed here. The method needs
        /// meeting.SpeakBehaviors and Requests already loaded.
        /// </summary>
        private void LoadAgenda(Meeting meeting)
        {
            using (var context = new EfUnitOfWork())
            {
                // to make load references working
                context.Context.Attach(meeting);

                meeting.AgendaReference.Load();
                meeting.Agenda.AgendaItems.Load();
                foreach (var item in meeting.Agenda.AgendaItems)
                {
                    item.Sessions.Load();
                    item.Documents.Load();
                    // These are exact, case-sensitive string matches: "Ended" for the meeting and
                    // "active" for the item.
                    if (meeting.State == "Ended" && item.State == "active")
                    {
                        item.State = "ended"; // If we load an agendaitem with status "Active" and the meeting is "Ended", than the agendaitem should also be "Ended".
                    }

                    item.AgendaItemSpeechTimeSettingsReference.Load();
                    item.DelegateSpeechTimers.Load();
                    item.GroupSpeechTimers.Load();

                    if (item is VotingAgendaItem)
                    {
                        var votingAgendaItem = item as VotingAgendaItem;
                        votingAgendaItem.VotingOptions.Load();
                        votingAgendaItem.VotingAgendaItemResultReference.Load();
                        votingAgendaItem.QuorumResultReference.Load();
                        // The result reference was just loaded. When there is no result, its
                        // totals and vote details are skipped.
                        if (votingAgendaItem.VotingAgendaItemResult != null)
                        {
                            votingAgendaItem.VotingAgendaItemResult.TotalReference.Load();
                            votingAgendaItem.VotingAgendaItemResult.NotVotedReference.Load();
                            votingAgendaItem.VotingAgendaItemResult.VotedReference.Load();
                            votingAgendaItem.VotingAgendaItemResult.VotingOptionVoteDetails.Load();
                            votingAgendaItem.VotingAgendaItemResult.AuthorityAssignedReference.Load();
                            foreach (var votingOptionVoteDetail in votingAgendaItem.VotingAgendaItemResult.VotingOptionVoteDetails)
                            {
                                votingOptionVoteDetail.VotingWeightReference.Load();
                                votingOptionVoteDetail.VotingOptionReference.Load();
                            }
                        }

                        votingAgendaItem.VotingAgendaTimeSettingReference.Load();

                        // Loads, for each option, the other voting agenda items that share it.
                        foreach (var option in votingAgendaItem.VotingOptions)
                        {
                            option.VotingAgendaItems.Load();
                        }
                    }
                    else if (item is LecturerAgendaItem)
                    {
                        ((LecturerAgendaItem)item).Users.Load();
                    }
                    foreach (var session in item.Sessions)
                    {
                        // Counts the speak behaviors and requests whose time falls within each
                        // session, and an open session counts up to now. The counts are added to
                        // whatever the item already holds. Example: a session from 10:00 to 10:30
                        // with speak behaviors at 10:05 and 11:00 adds 1 to MicActivationNum.
                        item.MicActivationNum += meeting.SpeakBehaviors.Count(x => x.StartTime.IsBetween(session.StartTime, session.EndTime.HasValue ? session.EndTime.Value : DateTime.Now));
                        item.MicRequestNum += meeting.Requests.Count(x => x.TimeStamp.IsBetween(session.StartTime, session.EndTime.HasValue ? session.EndTime.Value : DateTime.Now));
                    }
                }
            }
        }
    }
}
