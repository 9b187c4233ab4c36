/*
 * Creates meetings, either from a caller's meeting object or by copying a stored template, and
 * keeps meeting, delegate and agenda-item state in the database. Every method opens its own
 * CoCoSEntities context and disposes it before returning. Most of them turn lazy loading off, so
 * any related data a caller needs is pulled in with Include or explicit Load calls while the
 * context is still open. Failures are mostly caught, then logged, returned as an ExecutionError
 * ProcessorResult, or turned into null. GoToNextAgendaItem combines GetAgenda, GetSortedItems and
 * the activate/deactivate calls with client, system, event, camera and timer notifications to move
 * the active agenda item forward.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Linq;
using CodeProject.Data.Entity;
using SolnoRia.DataAccess;
using SolnoRia.Processor.Caliburn.Micro;
using SolnoRia.Processor.InternalEventShared.MeetingEvents;
using NLog;

namespace SolnoRia.Processor.Meetings
{
    public partial class MeetingData
    {
        /// <summary>
        /// A templateId of 0 stores the given meeting as a new meeting, filling in default
        /// speech-time, user and microphone settings only where they are null. Any other id copies
        /// the stored template meeting, with its users, rooms, agenda and settings, into a new
        /// meeting. Database failures are returned as ExecutionError with the exception
        /// message rather than thrown.
        /// </summary>
        public ProcessorResult LoadTemplateMeeting(int templateId, Meeting meeting)
        {
            if (templateId == 0)
            {
                try
                {
                    // In this branch the default language is always overwritten with
                    // Data.DefaultLanguageId. The template branch instead keeps the template's
                    // language unless the caller passes a nonzero id.
                    meeting.IsTemplateMeeting = false;
                    meeting.DefaultLanguageId = Data.DefaultLanguageId;
                    // The new settings object's ApplyDefaultSetting result is cast back with as. A
                    // freshly defaulted object is used only when the caller supplied no settings
                    // of that kind, and the same pattern repeats for the agenda-item, group and
                    // individual settings below.
                    meeting.MeetingSpeechTimeSettings = meeting.MeetingSpeechTimeSettings ??
                                                        new MeetingSpeechTimeSettings().ApplyDefaultSetting() as
                                                            MeetingSpeechTimeSettings;

                    meeting.AgendaItemSpeechTimeSettings = meeting.AgendaItemSpeechTimeSettings ??
                                                           new AgendaItemSpeechTimeSettings().ApplyDefaultSetting() as
                                                               AgendaItemSpeechTimeSettings;

                    meeting.GroupSpeechTimeSettings = meeting.GroupSpeechTimeSettings ??
                                                      new GroupSpeechTimeSettings().ApplyDefaultSetting() as
                                                          GroupSpeechTimeSettings;

                    meeting.IndividualSpeechTimeSettings = meeting.IndividualSpeechTimeSettings ??
                                                           new IndividualSpeechTimeSettings().ApplyDefaultSetting() as
                                                               IndividualSpeechTimeSettings;

                    // The collection is made non-null before validateMeeting runs. validateMeeting
                    // takes the meeting by ref and may replace the reference, and AddObject later
                    // adds whatever object it leaves in the variable.
                    if (meeting.MeetingUsers == null) meeting.MeetingUsers = new EntityCollection<MeetingUser>();
                    validateMeeting(ref meeting);

                    using (var db = new CoCoSEntities())
                    {
                        // With lazy loading off, reading a navigation property in this context
                        // does not query the database.
                        db.ContextOptions.LazyLoadingEnabled = false;
                        if (meeting.ConferenceSettings == null)
                        {
                            // The microphone manager's current defaults are copied into a new
                            // ConferenceSettings entity. Mode is stored as the enum's name and
                            // ActivationType as its integer value.
                            var settings = Data.Dealer.MicrophoneManager.GetDefaultConferenceSettings();
                            meeting.ConferenceSettings = new ConferenceSettings
                            {
                                Mode = settings.Mode.ToString(),
                                ActivationType = (int)settings.ActivatedType,
                                AllowOverride = settings.OverrideOption,
                                NumberOfSpeakers = settings.MaximumAllowedActive,
                                AllowSwitchOffMic = settings.DelegateSwitchOffMicAllowed,
                                AllowCancelRequest = settings.DelegateCancelRequestAllowed,
                                EnabledReply = settings.EnableReply,
                                NextPersonToSpeakIndication = settings.Nextpersonspeak
                            };
                        }

                        // AddObject attaches the meeting as a new entity together with the related
                        // objects assigned above. The store-generated Id is only filled in by the
                        // save, which is why the result is built after SaveChangesWithRetry.
                        db.MeetingSet.AddObject(meeting);
                        db.SaveChangesWithRetry();
                        return new ProcessorResult(ProcessorState.Ok, meeting.Id);
                    }
                }
                catch (Exception ex)
                {
                    return new ProcessorResult(ProcessorState.ExecutionError, ex.Message);
                }
            }

            try
            {
                using (var db = new CoCoSEntities())
                {
                    db.ContextOptions.LazyLoadingEnabled = false;
                    // The whole template graph is eager-loaded in one query. The IsTemplateMeeting
                    // condition means an id belonging to an ordinary meeting gets the same "not
                    // found" result as an unknown id.
                    var templateMeeting = db.MeetingSet.Include("MeetingUsers.IndividualSpeechTimeSettings")
                        .Include("MeetingRooms")
                        .Include("Agenda.AgendaItems.AgendaItemSpeechTimeSettings")
                        .Include("MeetingGroups.GroupSpeechTimeSettings")
                        .Include("GroupSpeechTimeSettings")
                        .Include("IndividualSpeechTimeSettings")
                        .Include("AgendaItemSpeechTimeSettings")
                        .Include("MeetingSpeechTimeSettings")
                        .Where(m => m.Id == templateId && m.IsTemplateMeeting)
                        .FirstOrDefault();

                    if (templateMeeting == null)
                    {
                        return new ProcessorResult(ProcessorState.ValidationError,
                            "Template meeting was not found.");
                    }

                    // Voting options, voting time settings and lecturer users are not covered by
                    // the Include paths above. They are loaded here so they are in the context,
                    // and therefore part of the entities handled by
                    // SetAllEntitiesInContextAsAdded, before the save.
                    foreach (var item in templateMeeting.Agenda.AgendaItems.OfType<VotingAgendaItem>())
                    {
                        item.VotingOptions.LoadWithRetry();
                        item.VotingAgendaTimeSettingReference.LoadWithRetry();
                    }

                    foreach (var item in templateMeeting.Agenda.AgendaItems.OfType<LecturerAgendaItem>())
                    {
                        item.Users.LoadWithRetry();
                    }


                    // The loaded template entity is edited in place, and the returned Id is read
                    // from this same entity after the save. Only non-null title and description
                    // values from the caller replace the template's own.
                    templateMeeting.IsTemplateMeeting = false;
                    if (meeting.Title != null)
                    {
                        templateMeeting.Title = meeting.Title;
                    }
                    if (meeting.Description != null)
                    {
                        templateMeeting.Description = meeting.Description;
                    }
                    // A missing Start or End falls back to DateTime.Now. A caller that passes
                    // neither gets a meeting whose start and end are both the moment of the call.
                    if (meeting.Start != null)
                    {
                        templateMeeting.Start = meeting.Start;
                    }
                    else
                    {
                        templateMeeting.Start = DateTime.Now;
                    }
                    if (meeting.End != null)
                    {
                        templateMeeting.End = meeting.End;
                    }
                    else
                    {
                        templateMeeting.End = DateTime.Now;
                    }
                    // A DefaultLanguageId of 0 is treated as "not given" and keeps the template's
                    // language.
                    if (meeting.DefaultLanguageId != 0)
                    {
                        templateMeeting.DefaultLanguageId = meeting.DefaultLanguageId;
                    }
                    db.SetAllEntitiesInContextAsAdded();
                    db.SaveChangesWithRetry();
                    return new ProcessorResult(ProcessorState.Ok, templateMeeting.Id);
                }
            }
            catch (Exception ex)
            {
                return new ProcessorResult(ProcessorState.ExecutionError, ex.Message);
            }
        }

        /// <summary>
        /// Moves every meeting in the Editing state back to None. When no meeting matches, nothing
        /// is saved. Errors are only logged, so a caller cannot tell whether the reset happened.
        /// </summary>
        public void ClearMeetingsInEditState()
        {
            try
            {
                using (var db = new CoCoSEntities())
                {
                    // The state string is computed before the query and captured as a plain value,
                    // because LINQ to Entities cannot translate an arbitrary method call inside
                    // the Where expression.
                    var meetingStateEdit = GetMeetingStateDBString(MeetingStatus.Editing);
                    var meetings = db.MeetingSet.Where(x => x.State == meetingStateEdit).ToList();
                    if (meetings.Count > 0)
                    {
                        var meetingStateNone = GetMeetingStateDBString(MeetingStatus.None);
                        foreach (var meeting in meetings)
                        {
                            meeting.State = meetingStateNone;
                        }
                        db.SaveChangesWithRetry();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Sets a meeting's nameplate layout unless the meeting is Running or Ended; every other
        /// state is accepted. The layout id is stored as given, including null, without being
        /// checked.
        /// </summary>
        public ProcessorResult UpdateMeetingNameplateLayout(int meetingId, string nameplateLayoutId)
        {
            using (var db = new CoCoSEntities())
            {
                try
                {
                    db.ContextOptions.LazyLoadingEnabled = false;
                    var meeting = db.MeetingSet.Where(x => x.Id == meetingId).FirstOrDefault();
                    if (meeting == null)
                    {
                        logger.Warn("MeetingId:" + meetingId + " not exists in the database");
                        return new ProcessorResult(ProcessorState.ValidationError,
                            string.Format("MeetingId:{0} not exists in the database", meetingId));
                    }
                    // The meeting is already materialized here, so GetMeetingStateDBString can be
                    // called inside the comparison in memory.
                    if (meeting.State == GetMeetingStateDBString(MeetingStatus.Running) ||
                        meeting.State == GetMeetingStateDBString(MeetingStatus.Ended))
                    {
                        logger.Warn("MeetingId:" + meetingId + " is running or ended");
                        return new ProcessorResult(ProcessorState.ValidationError,
                            string.Format("MeetingId:{0} is running or ended", meetingId));
                    }

                    meeting.Nameplate_Layout = nameplateLayoutId;
                    db.SaveChangesWithRetry();
                    return new ProcessorResult(ProcessorState.Ok);
                }
                catch (Exception ex)
                {
                    logger.Error(ex, "Update meeting nameplateLayout fail");
                    return new ProcessorResult(ProcessorState.ExecutionError, ex.Message);
                }
            }
        }

        /// <summary>
        /// Sets one delegate's nameplate layout within a meeting. An unknown meeting and a delegate
        /// who is not assigned to the meeting return different ValidationError messages. Unlike the
        /// meeting-level update, the meeting's state is not checked.
        /// </summary>
        public ProcessorResult UpdateDelegateNameplateLayout(int meetingId, int delegateId, string nameplateLayoutId)
        {
            using (var db = new CoCoSEntities())
            {
                try
                {
                    db.ContextOptions.LazyLoadingEnabled = false;
                    // SingleOrDefault throws if more than one row matches; the catch below reports
                    // that as ExecutionError.
                    var meeting = db.MeetingSet.Where(x => x.Id == meetingId).SingleOrDefault();
                    if (meeting == null)
                    {
                        logger.Warn("MeetingId:" + meetingId + " not exists in the database");
                        return new ProcessorResult(ProcessorState.ValidationError,
                            string.Format("MeetingId:{0} not exists in the database", meetingId));
                    }

                    // All MeetingUser rows for the meeting are fetched with ToList, and the match
                    // on UserId then runs in memory. If the delegate appears twice, the first row
                    // returned is the one updated.
                    var meetingUser = db.MeetingUserSet.Where(x => x.MeetingId == meetingId).ToList()
                        .FirstOrDefault(x => x.UserId == delegateId);
                    if (meetingUser == null)
                    {
                        logger.Warn("delegateId:" + delegateId + " is not been assigned to meetingId" + meetingId);
                        return new ProcessorResult(ProcessorState.ValidationError,
                            string.Format("delegateId:{0} is not been assigned to meetingId{1}", delegateId,
                                meetingId));
                    }
                    meetingUser.Nameplate_Layout = nameplateLayoutId;
                    db.SaveChangesWithRetry();
                    return new ProcessorResult(ProcessorState.Ok);
                }
                catch (Exception ex)
                {
                    logger.Error(ex, "Update Delegate Nameplate Layout fail");
                    return new ProcessorResult(ProcessorState.ExecutionError, ex.Message);
                }
            }
        }

        /// <summary>
        /// Same lookups and error results as UpdateDelegateNameplateLayout, but it stores null in
        /// the delegate's Nameplate_Layout instead of a new value.
        /// </summary>
        public ProcessorResult ResetDelegateNameplateLayout(int meetingId, int delegateId)
        {
            using (var db = new CoCoSEntities())
            {
                try
                {
                    db.ContextOptions.LazyLoadingEnabled = false;
                    var meeting = db.MeetingSet.Where(x => x.Id == meetingId).SingleOrDefault();
                    if (meeting == null)
                    {
                        logger.Warn("MeetingId:" + meetingId + " not exists in the database");
                        return new ProcessorResult(ProcessorState.ValidationError,
                            string.Format("MeetingId:{0} not exists in the database", meetingId));
                    }

                    var meetingUser = db.MeetingUserSet.Where(x => x.MeetingId == meetingId).ToList()
                        .FirstOrDefault(x => x.UserId == delegateId);
                    if (meetingUser == null)
                    {
                        logger.Warn("delegateId:" + delegateId + " is not been assigned to meetingId" + meetingId);
                        return new ProcessorResult(ProcessorState.ValidationError,
                            string.Format("delegateId:{0} is not been assigned to meetingId{1}", delegateId,
                                meetingId));
                    }
                    meetingUser.Nameplate_Layout = null;
                    db.SaveChangesWithRetry();
                    return new ProcessorResult(ProcessorState.Ok);
                }
                catch (Exception ex)
                {
                    logger.Error(ex, "Reset Delegate Nameplate Layouttfail");
                    return new ProcessorResult(ProcessorState.ExecutionError, ex.Message);
                }
            }
        }

        /// <summary>
        /// Sets the autostart flag on a template meeting. An id that does not exist, or that is not
        /// a template, changes nothing and still returns Ok. This method saves with SaveChanges
        /// rather than SaveChangesWithRetry.
        /// </summary>
        public ProcessorResult SetTemplateMeetingAsAutostart(int meetingId, bool enable)
        {
            try
            {
                using (var db = new CoCoSEntities())
                {
                    var meeting =
                        db.MeetingSet.FirstOrDefault(
                            x => x.IsTemplateMeeting && x.Id == meetingId);
                    if (meeting != null)
                    {
                        meeting.IsAutostartTemplateMeeting = enable;
                        db.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return new ProcessorResult(ProcessorState.ExecutionError, ex.Message);
            }

            return new ProcessorResult(ProcessorState.Ok);
        }
        /// <summary>
        /// Returns 2 whenever coconAuthenticationMethod is 1, and otherwise returns
        /// meetingAuthenticationMod unchanged. For example, (0, 1) gives 2 and (3, 0) gives 3.
        /// </summary>
        public int CreateMeetingAuthenticationMode(int meetingAuthenticationMod, int coconAuthenticationMethod)
        {
            return coconAuthenticationMethod == 1 ? 2 : meetingAuthenticationMod;
        }

        public ProcessorResult UpdateVoteMaster(bool isused, string votemaster, int id)
        {
            using (var db = new CoCoSEntities())
            {
                try
                {
                    db.ContextOptions.LazyLoadingEnabled = false;
                    // An unknown id makes meeting null, and the resulting exception is reported as
                    // ExecutionError. Clients are notified only after the save succeeds.
                    var meeting = db.MeetingSet.Include("Agenda").Where(x => x.Id == id).FirstOrDefault();
                    meeting.IsVoteMasterUsed = isused;
                    meeting.VoteMaster = votemaster;
                    db.SaveChangesWithRetry();
                    Data.Dealer.NotifyToClients.GetVoteMaster(isused, votemaster);
                    return new ProcessorResult(ProcessorState.Ok);
                }
                catch (Exception ex)
                {
                    logger.Error(ex, "Error while updating votemaster");
                    return new ProcessorResult(ProcessorState.ExecutionError, ex.Message);
                }
            }
        }

        /// <summary>
        /// Loads one agenda item and, depending on its subtype, the related collections and
        /// references a caller needs before the context is disposed. Navigations not loaded here
        /// stay unloaded on the returned object. An unknown id, or any exception (which is logged),
        /// returns null.
        /// </summary>
        public AgendaItem GetAgendaItem(int id)
        {
            try
            {
                using (var db = new CoCoSEntities())
                {
                    var item = db.AgendaItemSet.SingleOrDefault(o => o.Id == id);
                    if (item == null)
                    {
                        return null;
                    }

                    if (item is VotingAgendaItem)
                    {
                        var votingItem = item as VotingAgendaItem;
                        if (votingItem != null)
                        {
                            votingItem.VotingDetails.LoadWithRetry();
                            votingItem.VotingOptions.LoadWithRetry();
                            votingItem.VotingAgendaItemResultReference.LoadWithRetry();
                            // Each vote participant then loads its MeetingUser and that user's
                            // User one by one, so every participant adds separate round trips.
                            votingItem.VoteParticipants.Load();
                            if (votingItem.VoteParticipants != null)
                            {
                                foreach (var voteParticipant in votingItem.VoteParticipants)
                                {
                                    voteParticipant.MeetingUserReference.Load();
                                    if (voteParticipant.MeetingUser != null)
                                    {
                                        voteParticipant.MeetingUser.UserReference.Load();
                                    }
                                }
                            }
                            if (votingItem.VotingDetails != null)
                            {
                                foreach (var votingDetail in votingItem.VotingDetails)
                                {
                                    votingDetail.VoteUserReference.Load();
                                }
                            }

                            // The result's option, total, voted and not-voted references and its
                            // per-option vote details are loaded. Each vote detail then loads its
                            // option and weight so the caller can read them offline.
                            if (votingItem.VotingAgendaItemResult != null)
                            {
                                votingItem.VotingAgendaItemResult.VotingResultOptionReference.LoadWithRetry();
                                votingItem.VotingAgendaItemResult.TotalReference.LoadWithRetry();
                                votingItem.VotingAgendaItemResult.NotVotedReference.LoadWithRetry();
                                votingItem.VotingAgendaItemResult.VotedReference.LoadWithRetry();
                                votingItem.VotingAgendaItemResult.VotingOptionVoteDetails.LoadWithRetry();
                                votingItem.VotingAgendaItemResult.VotingResultOptionReference.LoadWithRetry();
                                votingItem.VotingAgendaItemResult.AuthorityAssignedReference.Load();

                                foreach (var votingOptionVoteDetail in
                                    votingItem.VotingAgendaItemResult.VotingOptionVoteDetails)
                                {
                                    votingOptionVoteDetail.VotingOptionReference.LoadWithRetry();
                                    votingOptionVoteDetail.VotingWeightReference.LoadWithRetry();
                                }
                            }
                        }
                    }
                    else if (item is LecturerAgendaItem)
                    {
                        ((LecturerAgendaItem)item).Users.LoadWithRetry();
                        // Lecturer items also get their speech-time settings reference loaded.
                        // Voting items do not, and other item types come back with no related data
                        // loaded here.
                        item.AgendaItemSpeechTimeSettingsReference.Load();
                    }

                    return item;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Looks up the id of the active item in Data.ActiveAgendaId; ToLower is translated into
        /// the SQL comparison. It returns 0 when no item is active. More than one active item makes
        /// SingleOrDefault throw, and that exception is not caught here.
        /// </summary>
        public int GetActiveAgendaItemId()
        {
            using (var db = new CoCoSEntities())
            {
                var item =
                    db.AgendaItemSet.Where(x => x.AgendaId == Data.ActiveAgendaId)
                        .SingleOrDefault(x => x.State.ToLower() == "active");
                return item?.Id ?? 0;
            }
        }

        /// <summary>
        /// Same lookup as GetActiveAgendaItemId but done in memory on the agenda from GetAgenda,
        /// ignoring case. It returns null for a missing agenda or item list, for no active item,
        /// and for any exception, which includes two active items or a null State.
        /// </summary>
        public AgendaItem GetActiveAgendaItem()
        {
            try
            {
                var agenda = GetAgenda(Data.ActiveAgendaId);
                return agenda?.AgendaItems?.SingleOrDefault(a => a.State.Equals("active", StringComparison.CurrentCultureIgnoreCase));
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Ends the current active item and activates the next one in sorted order. When there is
        /// no active item, it activates the first sorted item instead. Afterwards clients, the
        /// system, the event aggregator, the camera system and the timers are told about the new
        /// state.
        /// </summary>
        public void GoToNextAgendaItem(int agendaId)
        {
            try
            {
                var agenda = GetAgenda(agendaId);
                if (agenda != null && agenda.AgendaItems != null)
                {

                    // GetSortedItems starts from the top-level items (no Parent) with an empty
                    // accumulator list, and the order it returns decides which item counts as
                    // next.
                    var sortedItems = GetSortedItems(
                        agenda.AgendaItems.Where(x => x.Parent == null).ToList(), new List<AgendaItem>());
                    // This match on "active" is case-sensitive, while the lookup after the
                    // branches ignores case.
                    var currentItem = agenda.AgendaItems.Where(x => x.State == "active").FirstOrDefault();
                    AgendaItem selItem;
                    if (currentItem != null)
                    {
                        AgendaItem nextItem = null;
                        var index = sortedItems.IndexOf(currentItem);
                        // The bound is the agenda's total item count. With three items and the
                        // active one at index 1, index 2 becomes next; with the active one at
                        // index 2, 2 < 2 fails and the agenda is treated as finished.
                        if (index < agenda.AgendaItems.Count - 1)
                        {
                            nextItem = sortedItems.ElementAt(index + 1);
                        }

                        // The current item is ended, deactivated and announced to clients and
                        // subscribers before the next one is activated, so listeners see the
                        // deactivation first. itemsToNotify gathers both items for one combined
                        // notification to the system.
                        currentItem.State = "ended";
                        var itemsToNotify = new List<AgendaItem> { currentItem };
                        DeactivateAgendaItem(currentItem.Id);
                        Data.Dealer.NotifyToClients.AgendaItemsStateChanged(currentItem.Agenda.Meeting.Id, new List<AgendaItem> { currentItem });
                        EventAggregatorUtility.GetInstance().Publish(new AgendaItemDeactivated());
                        if (nextItem != null)
                        {
                            nextItem.State = "active";
                            itemsToNotify.Add(nextItem);
                            ActivateAgendaItem(nextItem.Id);
                            Data.Dealer.NotifyToClients.AgendaItemsStateChanged(nextItem.Agenda.Meeting.Id, new List<AgendaItem> { nextItem });
                            EventAggregatorUtility.GetInstance().Publish(new AgendaItemActivated { Data = nextItem });
                        }
                        else
                        {
                            // With no next item the agenda is finished. The meeting's instant
                            // advanced speech timer is switched off if it was in use, and the
                            // agenda timer is paused and disabled.
                            if (currentItem?.Agenda?.Meeting != null)
                            {
                                if (currentItem.Agenda.Meeting.UseInstantAdvancedSpeechTimer.GetValueOrDefault())
                                {
                                    Data.Dealer.MeetingManager.ChangeMeetingInstantSpeechTimer(Data.ActiveRoom, currentItem.Agenda.Meeting.Id, false);
                                }
                            }

                            Data.Dealer.TimerManager.AgendaTimer.Pause();
                            Data.Dealer.TimerManager.AgendaTimer.IsEnable = false;
                        }

                        Data.Dealer.NotifyToSystem.NotifyAgendaItemStateToCd(itemsToNotify);
                    }
                    else if (agenda.AgendaItems.Count > 0)
                    {
                        var nextItem = sortedItems[0];
                        // The first sorted item is activated only when its State is not exactly
                        // "active", so an item already in that state causes no second activation
                        // or notification.
                        if (nextItem.State != "active")
                        {
                            nextItem.State = "active";
                            ActivateAgendaItem(nextItem.Id);
                            Data.Dealer.NotifyToClients.AgendaItemsStateChanged(nextItem.Agenda.Meeting.Id, new List<AgendaItem> { nextItem });
                            EventAggregatorUtility.GetInstance().Publish(new AgendaItemActivated { Data = nextItem });
                            Data.Dealer.NotifyToSystem.NotifyAgendaItemStateToCd(new List<AgendaItem> { nextItem });
                        }
                    }

                    // The active item is read again after either branch. When none is left, such
                    // as after the last item ends, clients receive id 0 and sequence "0" and
                    // subscribers get a null ActiveItem.
                    selItem = agenda.AgendaItems.SingleOrDefault(o => o.State.Equals("active", StringComparison.CurrentCultureIgnoreCase));
                    EventAggregatorUtility.GetInstance().Publish(new AgendaItemChanged { ActiveItem = selItem });
                    Data.Dealer.NotifyToClients.ActiveAgendaItemChanged(selItem?.Id ?? 0, selItem?.SequenceString ?? "0");
                    // The advanced speech timer id sent to clients comes from the timer manager's
                    // cache, not from selItem.
                    Data.Dealer.NotifyToClients.ActiveAdvancedSpeechTimerChanged(
                        Data.Dealer.TimerManager.CacheFactory.GetAgendaItemId());
                    Data.Dealer.CameraManager.Send2CameraSystem(agenda);
                    SelectAgendaItem();
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error while going to next agenda item");
                return;
            }

            // This runs whenever no exception occurred, including when GetAgenda returned nothing
            // and no state changed.
            Data.Dealer.TimerToCdMgt.UpdateAgendaItemTimers();
        }
    }
}
