/*
 * Manages the agenda items of a meeting against the database context: loading an agenda,
 * activating and deactivating items, restoring item state when a meeting starts, deleting item
 * trees, and counting seated users. Activation and deactivation share the process-wide agenda
 * timer in Data.Dealer.TimerManager and the CurrentAgendaItem property. ActivateAgendaItem stores
 * the item id in the timer's Context, and DeactivateAgendaItem copies timer values back only when
 * that Context matches. DeactivateAgendaItem saves IsRunning, which
 * UpdateAgendaItemStateOnMeetingStarted later uses to decide whether to resume the timer. Most
 * steps end by saving the context and then notifying clients or publishing an event.
 */
using CodeProject.Data.Entity;
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;
using SolnoRia.Processor.Caliburn.Micro;
using SolnoRia.Processor.Extensions;
using SolnoRia.Processor.InternalEventShared.MeetingEvents;
using SolnoRia.Processor.Meetings.Domain;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolnoRia.Processor.Meetings
{
    public partial class MeetingData
    {
        #region Public methods

        /// <summary>
        /// Get agenda fully by agendaId
        /// </summary>
        /// <param name="agendaId">Agenda's ID to get</param>
        /// <returns></returns>
        public Agenda GetAgenda(int agendaId)
        {
            try
            {
                // The agenda's children are loaded while this context is alive, so the caller gets
                // a populated graph after the context is disposed.
                using (var ctx = new CoCoSEntities())
                {
                    var agenda = ctx.AgendaSet.Where(x => x.Id == agendaId).FirstOrDefault();
                    if (agenda != null)
                    {
                        agenda.AgendaItems.LoadWithRetry();

                        //load children
                        foreach (var item in agenda.AgendaItems)
                        {
                            //add voting options for voting agenda item
                            var votingItem = item as VotingAgendaItem;
                            if (item is VotingAgendaItem)
                            {
                                votingItem.VotingOptions.LoadWithRetry();
                                continue;
                            }
                        }

                        //load meeting
                        agenda.MeetingReference.LoadWithRetry();
                    }

                    // Returns null both when no agenda has this id and when loading fails; the
                    // catch below logs the error instead of rethrowing.
                    return agenda;
                }
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
                return null;
            }
        }

        /// <summary>
        /// Active an agenda item
        /// </summary>
        /// <param name="agendaItemId">ID of the agenda item need to active</param>
        public void ActivateAgendaItem(int agendaItemId)
        {
            using (var ctx = new CoCoSEntities())
            {
                // The Include calls fetch the speech time settings and the sessions in the same
                // query. Later steps read the settings without a null check, so the item is
                // expected to have them.
                var item = ctx.AgendaItemSet
                    .Include("AgendaItemSpeechTimeSettings")
                    .Include("Sessions")
                    .SingleOrDefault(x => x.Id == agendaItemId);
                // An unknown id is ignored silently: nothing is saved, and neither the timer nor
                // the clients are touched.
                if (item == null)
                    return;

                var votingItem = item as VotingAgendaItem;
                if (votingItem != null)
                {
                    votingItem.VotingOptions.Load();
                    foreach (var option in votingItem.VotingOptions)
                    {
                        // Options without a description get one generated from the option count
                        // and the option's choice value, and each change is pushed to clients. The
                        // new text is stored by the SaveChanges call further down.
                        if (String.IsNullOrEmpty(option.Description))
                        {
                            option.Description = VotingChoiceFactory.GetOptionChoice(votingItem.VotingOptions.Count, option.OptionChoice.Value);
                            Data.Dealer.NotifyToClients.VotingOptionDescriptionChanged(votingItem.Id, option.Id, option.Description);
                        }
                    }
                }

                //set agenda item settings to timer manager
                Data.Dealer.TimerManager.CurrentAgendaItemSpeechTimeSettings = item.AgendaItemSpeechTimeSettings;

                var timer = Data.Dealer.TimerManager.AgendaTimer;

                // The item id is stored in the timer's Context so DeactivateAgendaItem can tell
                // whether this timer belongs to the item it is ending.
                timer.Context = agendaItemId;

                //reset agenda time settings
                if (item.AgendaItemSpeechTimeSettings.SpeechTimeUsed.TotalSeconds == 0.0)
                {
                    // The timer is reset only when the item has used no time yet. For example,
                    // with SpeechTimeUsed at 0 s it resets; with 90 s already used it keeps its
                    // state, so reactivating an item continues its earlier count.
                    timer.Reset();
                }

                if (item.AgendaItemSpeechTimeSettings.IsEnabled)
                {
                    item.AgendaItemSpeechTimeSettings.UpdateToCoConTimer(timer, true);
                    // The countdown restarts at one second per second only for enabled settings
                    // that have not been marked HasBeenDisabled; otherwise the timer keeps
                    // whatever state it had.
                    if (!item.AgendaItemSpeechTimeSettings.HasBeenDisabled)
                    {
                        timer.SecondsToCountDownPerSecond = 1;
                        timer.Resume();
                    }
                }

                //add new session
                var agsession = new AgendaItemSession
                {
                    StartTime = DateTime.Now,
                    AgendaItemId = agendaItemId
                };
                // Each activation opens a new session with the current time and no EndTime.
                // DeactivateAgendaItem closes it later.
                item.Sessions.Add(agsession);

                // The voting children are loaded before the item is stored in CurrentAgendaItem,
                // so the cached item carries its options, time setting, details and result.
                var vt = item as VotingAgendaItem;
                if (vt != null)
                {
                    vt.VotingOptions.Load(); ;
                    vt.VotingAgendaTimeSettingReference.Load();
                    vt.VotingDetails.Load();
                    vt.VotingAgendaItemResultReference.Load();
                }

                CurrentAgendaItem = item;
                item.AgendaItemSpeechTimeSettings.UpdateToCoConTimer(Data.Dealer.TimerManager.AgendaTimer, false);
                // The state is kept as a plain string; "active" is the value
                // UpdateAgendaItemStateOnMeetingStarted checks.
                item.State = "active";
                ctx.SaveChanges();

                // Clients are notified only after SaveChanges, so the session they receive has
                // already been stored.
                Data.Dealer.NotifyToClients.AgendaItemSessionChanged(item.Id, agsession);  //<!-- because Session list has been change -->
            }
        }

        /// <summary>
        /// Stop/Deactive an agenda item
        /// </summary>
        /// <param name="agendaItemId">ID of agenda item needs to be deactive</param>
        public void DeactivateAgendaItem(int agendaItemId)
        {
            using (var ctx = new CoCoSEntities())
            {
                var item = ctx.AgendaItemSet
                    .Include("AgendaItemSpeechTimeSettings")
                    .Include("Sessions")
                    .SingleOrDefault(x => x.Id == agendaItemId);
                if (item == null)
                    return;

                if (item.AgendaItemSpeechTimeSettings.IsEnabled)
                {
                    // Timer values are copied into the item only when the shared timer was started
                    // for this same item. Deactivating any other item leaves the timer running
                    // untouched.
                    if (Data.Dealer.TimerManager.AgendaTimer.Context != null && item.Id == (int)Data.Dealer.TimerManager.AgendaTimer.Context)
                    {
                        item.AgendaItemSpeechTimeSettings.SpeechTime = Data.Dealer.TimerManager.AgendaTimer.SpeechTime;
                        item.AgendaItemSpeechTimeSettings.SpeechTimeUsed = Data.Dealer.TimerManager.AgendaTimer.SpeechTimeUsed;
                        if (!item.AgendaItemSpeechTimeSettings.HasBeenDisabled)
                        {
                            // IsRunning records whether the timer was counting at this moment.
                            // UpdateAgendaItemStateOnMeetingStarted uses it to decide whether to
                            // resume the count.
                            item.AgendaItemSpeechTimeSettings.IsRunning = !Data.Dealer.TimerManager.AgendaTimer.IsPaused;
                        }
                        Data.Dealer.TimerManager.AgendaTimer.Pause();
                    }
                }

                // Every session of the item that has no EndTime is closed with the current time.
                // Normally there is one, opened by ActivateAgendaItem, and clients are told about
                // each one.
                var unendedSessions = item.Sessions.Where(x => x.EndTime == null);
                foreach (AgendaItemSession s in unendedSessions)
                {
                    s.EndTime = DateTime.Now;
                    Data.Dealer.NotifyToClients.AgendaItemSessionChanged(item.Id, s);
                }

                // A placeholder item with Id 0 stands for "no active item", in the same way as the
                // 0 fallback used when notifying clients of the active item.
                CurrentAgendaItem = new AgendaItem(){Id = 0};
                item.State = "ended";
                ctx.SaveChanges();
            }
        }

        /// <summary>
        /// Apply the state of an agenda item when the meeting is started
        /// </summary>
        /// <param name="item">Agenda item with the state to apply</param>
        public void UpdateAgendaItemStateOnMeetingStarted(AgendaItem item)
        {
            using (var ctx = new CoCoSEntities())
            {
                // The item passed in supplies the desired state, and the stored copy supplies the
                // speech time settings. An id not found in the database makes the whole method do
                // nothing.
                var currena = ctx.AgendaItemSet.Include("AgendaItemSpeechTimeSettings").FirstOrDefault(x => x.Id == item.Id);
                if (currena != null)
                {
                    if (item.State == "active")
                    {
                        //set agenda item settings to timer manager
                        Data.Dealer.TimerManager.CurrentAgendaItemSpeechTimeSettings = currena.AgendaItemSpeechTimeSettings;

                        var timer = Data.Dealer.TimerManager.AgendaTimer;

                        timer.Context = item.Id;

                        //reset agenda time settings
                        if (currena.AgendaItemSpeechTimeSettings.IsEnabled)
                        {
                            // The timer is primed directly from the stored settings rather than
                            // through UpdateToCoConTimer.
                            timer.SpeechTime = currena.AgendaItemSpeechTimeSettings.SpeechTime;
                            timer.SpeechTimeUsed = currena.AgendaItemSpeechTimeSettings.SpeechTimeUsed;
                            timer.WarningTime = currena.AgendaItemSpeechTimeSettings.WarningTime;
                            timer.CountDown = currena.AgendaItemSpeechTimeSettings.CountDown;
                            timer.IsEnable = currena.AgendaItemSpeechTimeSettings.IsEnabled;
                            timer.IsNegative = currena.AgendaItemSpeechTimeSettings.CanGoNegative;

                            if (!currena.AgendaItemSpeechTimeSettings.HasBeenDisabled)
                            {
                            // The count resumes when no time has been used yet, or when the item
                            // was running when last deactivated. For example, with 120 s used and
                            // IsRunning false, the timer stays paused at 120 s.
                            if(timer.SpeechTimeUsed.TotalSeconds == 0.0 || currena.AgendaItemSpeechTimeSettings.IsRunning)
                            {
                                    timer.SecondsToCountDownPerSecond = 1;
                                    timer.Resume();
                            }
                            }
                        }
                    }

                    // The stored state is overwritten with the incoming state whether or not it is
                    // "active". The system is then notified with the incoming item, not the stored
                    // copy.
                    currena.State = item.State;
                    ctx.SaveChangesWithRetry();

                    Data.Dealer.NotifyToSystem.NotifyAgendaItemStateToCd(new List<AgendaItem>() { item });
                }

                if (currena != null && currena.State == "active")
                {
                    // these child property need in Publis event, so load first
                    var vt = currena as VotingAgendaItem;
                    if (vt != null)
                    {
                        vt.VotingOptions.LoadWithRetry();
                        vt.VotingAgendaTimeSettingReference.LoadWithRetry();
                        vt.VotingDetails.LoadWithRetry();
                        vt.VotingAgendaItemResultReference.LoadWithRetry();
                    }

                    //remember current agenda item
                    if (CurrentAgendaItem == null || CurrentAgendaItem.Id != currena.Id)
                    {
                        // CurrentAgendaItem is replaced only when it is empty or refers to a
                        // different item, so an already cached instance of the same item is kept.
                        CurrentAgendaItem = currena;
                    }

                    EventAggregatorUtility.GetInstance().Publish(new AgendaItemChanged() { ActiveItem = currena });

                    // When no item is current, clients receive id 0 and sequence "0".
                    Data.Dealer.NotifyToClients.ActiveAgendaItemChanged(CurrentAgendaItem?.Id ?? 0, CurrentAgendaItem?.SequenceString ?? "0");

                    // notify active advanced speech timer id
                    Data.Dealer.NotifyToClients.ActiveAdvancedSpeechTimerChanged(Data.Dealer.TimerManager.CacheFactory.GetAgendaItemId());
                }
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Flattens an agenda tree depth-first. Each level is sorted by Sequence, and every parent
        /// comes before its children. For example, roots A (Sequence 2) and B (Sequence 1), with C
        /// as a child of B, yield B, C, A. The recursive calls append to the shared result list and
        /// their return values are ignored.
        /// </summary>
        private List<AgendaItem> GetSortedItems(List<AgendaItem> items, List<AgendaItem> result)
        {
            if (items == null)
            {
                // A null list yields null instead of the result list, so callers must handle null.
                return null;
            }

            foreach (AgendaItem item in items.OrderBy(x => x.Sequence).ToList())
            {
                result.Add(item);
                GetSortedItems(item.Children.ToList(), result);
            }

            return result;
        }

        /// <summary>
        /// Delete all agenda items which is child of ancestor
        /// </summary>
        /// <param name="ai">Ancestor agenda item</param>
        /// <param name="entities">Database context</param>
        private void TryDeleteAgendaItem(AgendaItem ai, CoCoSEntities entities)
        {
            // Deletes depth-first, removing children before their parent. The loop keeps deleting
            // the first child until Children is empty, so it ends only because each deletion
            // removes that child from the collection.
            ai.Children.LoadWithRetry();

            while (ai.Children.Count > 0)
            {
                TryDeleteAgendaItem(ai.Children.FirstOrDefault(), entities);
            }

            // clear document
            ai.Documents.LoadWithRetry();

            // clear delegate speech timer
            ai.DelegateSpeechTimers.Load();
            // The collection is copied with ToList before deleting, because deleting the timers
            // while enumerating the live collection would change it during iteration.
            foreach (var item in ai.DelegateSpeechTimers.ToList())
            {
                entities.DeleteObject(item);
            }
            ai.DelegateSpeechTimers.Clear();

            // clear group speech timers
            ai.GroupSpeechTimers.Load();
            foreach (var item in ai.GroupSpeechTimers.ToList())
            {
                entities.DeleteObject(item);
            }
            ai.GroupSpeechTimers.Clear();

            // Documents are not deleted. Only their link to this item is removed on both sides, so
            // documents shared with other items survive.
            if (ai.Documents.Count > 0)
            {
                var dids = ai.Documents.Select(s => s.Id).ToList();
                foreach (var doc in entities.DocumentSet.Where(s => dids.Contains(s.Id)))
                {
                    doc.AgendaItems.Remove(ai);
                }
                ai.Documents.Clear();
            }

            // clear user who have this lecturer agenda item
            if (ai is LecturerAgendaItem)
            {
                // Each linked user's back-reference to this lecturer item is removed before the
                // link collection is cleared.
                var lai = ai as LecturerAgendaItem;
                lai.Users.LoadWithRetry();
                if (lai.Users != null)
                {
                    for (int i = 0; i < lai.Users.Count; i++)
                    {
                        lai.Users.ElementAt(i).LecturerAgendaItems.Remove(lai);
                    }
                    lai.Users.Clear();
                }
            }
            //  remove depended information due to the agenda item being a voting item
            if (ai is VotingAgendaItem)
            {
                var votingItem = ai as VotingAgendaItem;

                //  remove quorum result
                votingItem.QuorumResultReference.Load();
                if (votingItem.QuorumResult != null)
                {
                    entities.QuorumResultSet.DeleteObject(votingItem.QuorumResult);
                    votingItem.QuorumResult = null;
                }

                //  remove vote participants
                votingItem.VoteParticipants.Load();
                if (votingItem.VoteParticipants != null)
                {
                    // Participants are removed from the last index down to the first, so each
                    // removal does not shift the positions still to be visited.
                    for (int i = (votingItem.VoteParticipants.Count - 1); i >= 0; i--)
                    {
                        var voteParticipant = votingItem.VoteParticipants.ToArray()[i];
                        votingItem.VoteParticipants.Remove(voteParticipant);
                        entities.VoteParticipantSet.DeleteObject(voteParticipant);
                    }
                }
            }
            // The item itself is marked deleted last, after all its dependents. Nothing is saved
            // here; the caller's context must be saved.
            entities.DeleteObject(ai);
        }

        private void PrepareAgendaItemForAttaching(AgendaItem ai, List<User> allUsers)
        {
            foreach (var child in ai.Children)
            {
                PrepareAgendaItemForAttaching(child, allUsers);
            }
        }

        /// <summary>
        /// Recursively loads the navigation properties of every descendant. Only the children's
        /// references are loaded; the item passed in gets only its Children collection.
        /// </summary>
        private void LoadAllAgendaItemChildrenNavigationProperty(AgendaItem item, CoCoSEntities ctx)
        {
            if (item == null)
            {
                return;
            }
            item.Children.LoadWithRetry();
            if (item.Children != null)
            {   
                foreach (var child in item.Children)
                {
                    child.AgendaItemSpeechTimeSettingsReference.LoadWithRetry();
                    // Voting children load their options, details, result and time setting, and
                    // lecturer children load their users. Other item types get only their speech
                    // time settings.
                    if (child is VotingAgendaItem)
                    {
                        var votingItem = child as VotingAgendaItem;
                        votingItem.VotingOptions.LoadWithRetry();
                        votingItem.VotingDetails.LoadWithRetry();
                        votingItem.VotingAgendaItemResultReference.LoadWithRetry();
                        votingItem.VotingAgendaTimeSettingReference.LoadWithRetry();
                    }
                    else if (child is LecturerAgendaItem)
                    {
                        var lai = child as LecturerAgendaItem;
                        lai.Users.LoadWithRetry();
                    }
                    LoadAllAgendaItemChildrenNavigationProperty(child, ctx);
                }
            }
        }

        /// <summary>
        /// Counts occupied seats whose user has voting right. HaveVotingRight is compared with
        /// true, so a user whose value is not true is not counted. The result is 0 when no seat
        /// list is available.
        /// </summary>
        private int GetMeetingUserNumberWithVotingRightForFreeSeat()
        {
            int count = 0;
            if (Data.Dealer.LoginData.SeatsInActiveMeeting != null)
            {
                count = Data.Dealer.LoginData.SeatsInActiveMeeting.Count(
                    (MeetingSeat o) => o.OnSeatMeetingUser != null && o.OnSeatMeetingUser.User.HaveVotingRight == true);
            }
            return count;
        }

        /// <summary>
        /// Like the free-seat count, but a seat also counts only when IsDelegatePresent is set.
        /// </summary>
        private int GetMeetingUserNumberWithVotingRightForFixSeatWithBadge()
        {
            int count = 0;
            if (Data.Dealer.LoginData.SeatsInActiveMeeting != null)
            {
                count = Data.Dealer.LoginData.SeatsInActiveMeeting.Count((MeetingSeat o) =>
                {
                    if (o.OnSeatMeetingUser != null)
                    {
                        return o.OnSeatMeetingUser.User.HaveVotingRight == true && o.IsDelegatePresent;
                    }
                    return false;
                });
            }
            return count;
        }

        private int GetMeetingUserNumberWithVotingRightForFixSeatWithoutBadge()
        {
            int count = 0;
            if (Data.Dealer.LoginData.SeatsInActiveMeeting != null)
            {
                count = Data.Dealer.LoginData.SeatsInActiveMeeting.Count((MeetingSeat o) =>
                {
                    if (o.OnSeatMeetingUser != null)
                    {
                        // This count requires the seat status to be NoDelegatePresent instead of a badge
                        // presence.
                        return o.OnSeatMeetingUser.User.HaveVotingRight == true && o.OnSeatStatus == DelegateOnSeatStatus.NoDelegatePresent;
                    }
                    return false;
                });
            }
            return count;
        }

        /// <summary>
        /// Counts every occupied seat regardless of voting right, or returns 0 when the seat list
        /// is null.
        /// </summary>
        private int GetTotalMeetingUserNumber()
        {
            int count = 0;
            if (Data.Dealer.LoginData.SeatsInActiveMeeting != null)
            {
                count = Data.Dealer.LoginData.SeatsInActiveMeeting.Count((MeetingSeat o) => o.OnSeatMeetingUser != null);
            }
            return count;
        }

        /// <summary>
        /// Counts occupied seats that also have IsDelegatePresent set, without checking voting
        /// right.
        /// </summary>
        private int GetTotalMeetingUserNumberForFixSeatWithBadge()
        {
            int count = 0;
            if (Data.Dealer.LoginData.SeatsInActiveMeeting != null)
            {
                count = Data.Dealer.LoginData.SeatsInActiveMeeting.Count((MeetingSeat o) => o.OnSeatMeetingUser != null && o.IsDelegatePresent);
            }
            return count;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// The caller owns and disposes the context. The Include chain eager-loads users, their
        /// groups, fingerprints, authorities in both directions, meeting groups and speech time
        /// settings, so they can be read without further queries.
        /// </summary>
        public List<MeetingUser> GetAllMeetingUsers(int meetingId, CoCoSEntities ctx)
        {
            try 
	        {
		        return ctx.MeetingUserSet
                    .Include("Seat")
                    .Include("User")
                    .Include("User.Groups")
                    .Include("User.Fingerprints")
                    .Include("User.AuthorityReceives")
                    .Include("User.AuthorityReceives.UserFrom")
                    .Include("User.AuthorityGivens")
                    .Include("User.AuthorityGivens.UserTo")
                    .Include("MeetingGroups")
                    .Include("MeetingGroups.Group")
                    .Include("MeetingGroups.GroupSpeechTimeSettings")
                    .Include("IndividualSpeechTimeSettings").Where(s => s.MeetingId == meetingId).ToList();
	        }
	        catch (Exception e)
	        {
                logger.Error(e, e.Message);
                // On failure an empty list is returned instead of null, so callers can enumerate
                // the result without a check.
                return new List<MeetingUser>();
	        }
        }

        public List<Unit> GetUnitWithSeats()
        {
            using (CoCoSEntities ctx = new CoCoSEntities())
            {
                // Only units in the active room with non-empty capability info are returned.
                // ToList runs the query before the context is disposed.
                List<Unit> units = ctx.UnitSet.Where(x => x.RoomId == Data.ActiveRoom && !string.IsNullOrEmpty(x.UnitCapabilitiesInfo)).ToList();
                return units;
            }
        }

        public void NotifyMeetingStatusChangedToUniCos(int meetingId, MultiCosMeetingState status)
        {
            logger.Info($"Notify meeting status changed to system, meetingId = {meetingId}, state = {status}");
            // The event aggregator delivers this event to its subscribers; nothing here waits for
            // a result.
            EventAggregatorUtility.GetInstance().Publish(new NotifyMeetingStatusChangedToUniCos() {MeetingId = meetingId, Status = status});
        }

        public void NotifyDocuments(int meetingId)
        {
            try
            {
                using (EfUnitOfWork uof = new EfUnitOfWork())
                {
                    // Documents are validated before they are read, so the query below sees the
                    // validated set.
                    Data.Dealer.DocumentManager.ValidateDocuments(uof, meetingId);

                    var documents = uof.Context.DocumentSet
                        .Include(s => s.AgendaItems)
                        .Include(s => s.Language)
                        .Where(doc => doc.Meeting.Id == meetingId).ToList();
                    if (documents.Any())
                    {
                        // Deep copies of the documents are passed on instead of the tracked
                        // entities, which belong to the unit of work disposed at the end of this
                        // block.
                        var clonedDocuments = documents.MemoryDeepClone();
                        // Order of steps: clients are told that syncing proceeds, the documents
                        // are transferred, then clients and the document manager are notified, and
                        // finally the system synchronization runs.
                        Data.Dealer.NotifyToClients.DocumentSyncStateChange(DocumentSyncState.Proceed);
                        Data.Dealer.DocumentManager.TransferDocuments(clonedDocuments);
                        Data.Dealer.NotifyToClients.DocumentsUpdated(meetingId, clonedDocuments);
                        Data.Dealer.DocumentManager.NotifyDocuments(clonedDocuments);
                        Data.Dealer.NotifyToSystem.SynchronizeDocumentWithIDC();
                    }
                    else
                    {
                        // With no documents, clients and the document manager still receive the
                        // empty list, but no sync state change or transfer happens.
                        Data.Dealer.NotifyToClients.DocumentsUpdated(meetingId, documents);
                        Data.Dealer.DocumentManager.NotifyDocuments(documents);
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed, so callers get no signal that notification
                // failed.
                logger.Error(e, e.Message);
            }
        }

        private IndividualSpeechTimeSettings MakeDefaultSpeechTimeIndividual()
        {
            // Default individual settings give a five minute countdown with a one minute warning.
            // The timer starts running and resets after the microphone is turned off.
            return new IndividualSpeechTimeSettings()
            {
                IncludeChairman = false,
                IsGlobal = false,
                CountDown = true,
                IsRunning = true,
                ResetAfterTurnOff = true,
                IsIndicateWarningOnMicrophone = true,
                SpeechTime = TimeSpan.FromMinutes(5),
                WarningTime = TimeSpan.FromMinutes(1),
                IsDifferent = true,
            };
        }

        public bool EnableCateringItemForMeeting(int meetingId, int cateringItemId)
        {
            try
            {
                using (CoCoSEntities entities = new CoCoSEntities())
                {
                    // Single throws when the meeting or the service does not exist; the catch
                    // turns that into a false result.
                    var meeting = entities.MeetingSet.Include("Services").Single(o => o.Id == meetingId);
                    // If the service is already linked, nothing is saved and the method still
                    // returns true, so repeated calls are harmless.
                    if (!meeting.Services.Any(o => o.Id == cateringItemId))
                    {
                        var item = entities.ConferenceServiceSet.Single(o => o.Id == cateringItemId);
                        meeting.Services.Add(item);
                        entities.SaveChanges();
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                logger.Error(e);
            }

            return false;
        }
        #endregion
    }
}
