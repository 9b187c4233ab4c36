/*
 * Creates, copies, saves and deletes meetings in the CoCoS entity model, and keeps badge
 * authorities held by an external authorities API in step with them. SaveMeeting dispatches on the
 * meeting's edit state. An added meeting goes straight to AddMeeting. A modified one has its badge
 * authorities unregistered, its stored row deleted through RemoveMeeting, the incoming graph
 * inserted again through AddMeeting, and the authorities registered under the resulting id.
 * AddMeeting and RemoveMeeting each open their own context and save once, so the delete and the
 * following insert are separate commits. Failures inside the public methods' try blocks come back
 * as a ProcessorResult state instead of an exception.
 */
using CoConServiceApiClient.Api;
using SolnoRia.DataAccess;
using CodeProject.Data.Entity;
using NLog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Xml.Linq;

namespace SolnoRia.Processor.Meetings
{
    public partial class MeetingData
    {
        /// <summary>
        /// An Id of 0 means a brand-new meeting: defaults are filled in and the given graph is
        /// inserted. Any other Id names a source to copy: the stored meeting is cloned with its
        /// agenda and users, and only title, description, start and end come from the argument. The
        /// clone is inserted as a new non-template meeting in state New. result.Id holds the newly
        /// inserted row's key in both branches.
        /// </summary>
        public ProcessorResult CreateMeeting(Meeting meeting)
        {
            var result = new ProcessorResult();
            try
            {
                if (meeting.Id == 0)
                {
                    meeting.IsTemplateMeeting = false;
                    meeting.DefaultLanguageId = Data.DefaultLanguageId;
                    meeting.MeetingAuthenticationType = (int)GetDefaultMeetingAuthenticationType();
                    meeting.CoconAuthenticationMode = (int) GetDefaultCoconAuthenticationMethod();
                    meeting.LoginAuthenticationType = (int)GetDefaultLoginAuthenticationType();
                    meeting.UseInstantAdvancedSpeechTimer = false;
                    meeting.IsParticipantMandatory = false;
                    // Each speech-time settings object missing on the incoming meeting gets a
                    // fresh default; settings the caller already supplied are kept as they are.
                    if (meeting.MeetingSpeechTimeSettings == null)
                        meeting.MeetingSpeechTimeSettings = new MeetingSpeechTimeSettings().ApplyDefaultSetting() as MeetingSpeechTimeSettings;
                    if (meeting.AgendaItemSpeechTimeSettings == null)
                        meeting.AgendaItemSpeechTimeSettings = new AgendaItemSpeechTimeSettings().ApplyDefaultSetting() as AgendaItemSpeechTimeSettings;
                    if (meeting.GroupSpeechTimeSettings == null)
                        meeting.GroupSpeechTimeSettings = new GroupSpeechTimeSettings().ApplyDefaultSetting() as GroupSpeechTimeSettings;
                    if (meeting.IndividualSpeechTimeSettings == null)
                        meeting.IndividualSpeechTimeSettings = new IndividualSpeechTimeSettings().ApplyDefaultSetting() as IndividualSpeechTimeSettings;
                    if (meeting.MeetingUsers == null)
                        meeting.MeetingUsers = new EntityCollection<MeetingUser>();
                    // validateMeeting takes the meeting by ref, so the AddObject below uses
                    // whatever instance it leaves in the variable.
                    validateMeeting(ref meeting);
                    using (var context = new CoCoSEntities())
                    {
                        context.ContextOptions.LazyLoadingEnabled = false;
                        context.MeetingSet.AddObject(meeting);
                        context.SaveChanges();
                        result.State = ProcessorState.Ok;
                        // Read after SaveChanges, once the store has assigned the key.
                        result.Id = meeting.Id;
                    }
                }
                else
                {
                    using (var context = new CoCoSEntities())
                    {
                        context.ContextOptions.LazyLoadingEnabled = false;
                        // The source is loaded by GetMeeting without this context, so Attach
                        // brings it into this context before it is cloned and its services are
                        // linked to the copy.
                        var srcMeeting = GetMeeting(meeting.Id, MeetingOptions.Agenda | MeetingOptions.MeetingUsers);

                        context.Attach(srcMeeting);

                        var newMeeting = srcMeeting.CopyNewInstance();
                        // Resetting the key lets the clone be inserted as a new row instead of
                        // clashing with the source's key.
                        newMeeting.Id = 0;
                        newMeeting.Title = meeting.Title;
                        newMeeting.Description = meeting.Description;
                        newMeeting.IsTemplateMeeting = false;
                        newMeeting.IsAutostartTemplateMeeting = false;
                        newMeeting.Start = meeting.Start;
                        newMeeting.End = meeting.End;
                        newMeeting.State = "New";
                        newMeeting.UseInstantAdvancedSpeechTimer = false;
                        context.MeetingSet.AddObject(newMeeting);

                        // Services are shared, not duplicated: the source's attached
                        // ConferenceService entities are linked to the new meeting as well.
                        if(srcMeeting.Services != null)
                        {
                            foreach(var service in srcMeeting.Services)
                            {
                                newMeeting.Services.Add(service);
                            }
                        }

                        context.SaveChangesWithRetry();
                        result.State = ProcessorState.Ok;
                        result.Id = newMeeting.Id;
                    }
                }
            }
            catch (Exception exception)
            {
                // The exception message is also handed back to the caller in result.Message.
                logger.Error(exception, exception.Message);
                result.State = ProcessorState.ExecutionError;
                result.Message = exception.Message;
            }

            return result;
        }



        /// <summary>
        /// Updates an existing meeting by deleting it and inserting the new one. (We need this because we need to copy the authority badge which is a CoConService thing.)
        /// </summary>
        /// <param name="meeting"></param>
        /// <returns></returns>
        public ProcessorResult SaveMeeting(Meeting meeting)
        {
            // Unchanged returns TcastFail without touching the database, and any state other than
            // Unchanged, Added or Modified yields ExecutionError.
            var checkEditState = meeting.CoCoSEditState;

            switch (checkEditState)
            {
                case ObjectState.Unchanged:
                    return new ProcessorResult(ProcessorState.TcastFail, "Meeting state was unchanged.");
                case ObjectState.Added:
                    var added = AddMeeting(meeting);
                    // Clients are notified even when AddMeeting reports an error.
                    Data.Dealer.NotifyToClients.MeetingsUpdated();
                    return added;
                case ObjectState.Modified:
                    var unregistered = new List<Authority>();
                    var removed = false;

                    try
                    {
                        //Store and unregister badge authorities
                        var authorities = new List<Authority>(meeting.AuthorityBadge);
                        // The authorities are copied into their own list first because AddMeeting
                        // clears meeting.AuthorityBadge; this copy is what gets registered again
                        // afterwards.
                        foreach (var authority in authorities)
                        {
                            _authoritiesApi.AuthoritiesUnregisterAuthority(authority.Id.ToString());
                            // Tracks progress so that the catch block re-registers only what was
                            // actually unregistered. Example: with three authorities, if the
                            // second unregister call throws, only the first is registered again.
                            unregistered.Add(authority);
                        }

                        // The old row is deleted before the new one is inserted, so an AddMeeting
                        // failure after this point leaves the meeting gone; a Failed result from
                        // AddMeeting registers the authorities again under the old meeting id, a
                        // throw leaves them unregistered.
                        RemoveMeeting(meeting.Id);
                        removed = true;

                        meeting.CoCoSEditState = ObjectState.Added;
                        var result = AddMeeting(meeting);

                        //Register stored badge authorities
                        RegisterAuthorities(authorities, result.State == ProcessorState.Ok ? result.Id : meeting.Id);

                        Data.Dealer.NotifyToClients.MeetingsUpdated();
                        return result;
                    }
                    catch (Exception e)
                    {
                        logger.Error(e, "Error while deleting old meeting to save new meeting");
                        // Once removed is true, nothing is re-registered here, because the row
                        // under the old id is already gone.
                        if (!removed)
                        {
                            try
                            {
                                RegisterAuthorities(unregistered, meeting.Id);
                            }
                            catch (Exception re)
                            {
                                logger.Error(re, re.Message);
                            }
                        }
                        return new ProcessorResult(ProcessorState.ExecutionError);
                    }

                default:
                    return new ProcessorResult(ProcessorState.ExecutionError);
            }

        }



        /// <summary>
        /// Maps each local Authority to the API's AuthorityData. A null StartTime or EndTime
        /// becomes the current local time, and ids are sent as strings. Type is converted by
        /// numeric cast, so the two enums must share their values. A failing call stops the loop,
        /// and registrations made before it stay in place.
        /// </summary>
        private void RegisterAuthorities(List<Authority> authorities, int meetingId)
        {
            foreach (var authority in authorities)
            {
                _authoritiesApi.AuthoritiesRegisterAuthority(
                    new CoConServiceApiClient.Model.AuthorityData()
                    {
                        IsTimePeriod = authority.IsTimePeriod,
                        BadgeNumber = authority.BadgeNumber,
                        StartTime = authority.StartTime ?? DateTime.Now,
                        EndTime = authority.EndTime ?? DateTime.Now,
                        MeetingId = meetingId.ToString(),
                        DelegateFromId = authority.UserFrom.Id.ToString(),
                        DelegateToId = authority.UserTo.Id.ToString(),
                        Type =
                            (CoConServiceApiClient.Model.AuthorityData.TypeEnum)authority.Type
                    });
            }
        }



        /// <summary>
        /// AddObject marks everything reachable from the meeting as Added. For that reason,
        /// references to rows that already exist are first nulled or stashed, then replaced by
        /// instances loaded from this context, so those rows get linked rather than inserted again.
        /// Returns Ok with the new id, or ExecutionError with the exception message.
        /// </summary>
        private ProcessorResult AddMeeting(Meeting meeting)
        {
            try
            {
                validateMeeting(ref meeting);

                using (var context = new CoCoSEntities())
                {
                    context.ContextOptions.LazyLoadingEnabled = false;

                    // The entire user, group, service and seat tables are loaded once, and every
                    // lookup below works on these lists in memory by id.
                    var users = context
                        .UserSet
                        .ToList();
                    var groups = context
                        .GroupSet
                        .ToList();
                    var conferenceServices = context
                        .ConferenceServiceSet
                        .ToList();
                    var seats = context
                        .RoomNodeSet
                        .OfType<Seat>()
                        .ToList();

                    var lecturerUsersAgendaItems = new Dictionary<LecturerAgendaItem, List<User>>();
                    var agendaItemsDocuments = new Dictionary<AgendaItem, List<Document>>();

                    // Default synoptic and room references are nulled here and are not restored
                    // anywhere below.
                    foreach (var mr in meeting.MeetingRooms)
                    {
                        if (mr.DefaultSynoptic != null)
                            mr.DefaultSynoptic = null;
                        if (mr.Room != null)
                            mr.Room = null;
                    }

                    var documents = new List<Document>();
                    if (meeting.Documents != null)
                    {
                        if (meeting.Documents.Count > 0)
                        {
                            foreach (var document in meeting.Documents)
                            {
                                // A negative language id is treated as no language, so the
                                // database lookup further down skips that document.
                                if (document.Language != null && document.Language.Id < 0)
                                {
                                    document.Language = null;
                                }

                                documents.Add(document);
                            }
                            meeting.Documents.Clear();
                        }
                    }
                    foreach (var ai in meeting.Agenda.AgendaItems)
                    {
                        ai.VerifyAdvancedSpeechTimerTemplate();

                        // Lecturer users are stashed per agenda item and restored after AddObject
                        // as users from this context.
                        if (ai is LecturerAgendaItem)
                        {
                            var lai = (LecturerAgendaItem)ai;
                            var userList = lai.Users
                                .ToList();

                            lai.Users.Clear();
                            lecturerUsersAgendaItems.Add(lai, userList);
                        }

                        if (ai.Documents != null)
                        {
                            if (ai.Documents.Count >= 1)
                            {
                                var aiDocuments = ai.Documents.ToList();
                                ai.Documents.Clear();

                                agendaItemsDocuments.Add(ai, aiDocuments);
                            }
                        }
                    }

                    var serviceList = new List<ConferenceService>();
                    if (meeting.Services != null)
                    {
                        if (meeting.Services.Count > 0)
                        {
                            // Services are matched by id against the loaded table, and ids missing
                            // from it are silently dropped.
                            serviceList = conferenceServices.Where(s => meeting.Services.Select(x => x.Id).Contains(s.Id)).ToList();
                            meeting.Services.Clear();
                        }
                    }

                    // Authorities are not saved with the meeting; SaveMeeting registers them again
                    // through the API using its own copy.
                    meeting.AuthorityBadge.Clear();

                    foreach (var meetingUser in meeting.MeetingUsers)
                    {
                        meetingUser.User = null;
                        meetingUser.Seat = null;
                    }

                    foreach (var meetingGroup in meeting.MeetingGroups)
                    {
                        meetingGroup.Group = null;
                    }

                    // From here on, the graph is tracked as new. The loops below attach
                    // context-loaded entities to it.
                    context.MeetingSet.AddObject(meeting);

                    foreach (var service in serviceList)
                    {
                        service.Meetings.Add(meeting);

                        if (meeting.Services == null)
                        {
                            meeting.Services = new EntityCollection<ConferenceService>();
                        }

                        meeting.Services.Add(service);
                    }

                    if (documents.Count > 0)
                    {
                        foreach (var doc in documents)
                        {
                            // A fresh Document carries over only Id, Name, Size and FileName from
                            // the incoming one; none of its other properties are copied.
                            var document = new Document()
                            {
                                Id = doc.Id,
                                Name = doc.Name,
                                Size = doc.Size,
                                FileName = doc.FileName
                            };

                            if (doc.Language != null)
                            {
                                // The language is queried from the database per document, and a
                                // document whose language id is unknown is saved without a
                                // language.
                                var language = context.LanguageSet.FirstOrDefault(x => x.Id == doc.Language.Id);
                                if (language != null)
                                {
                                    language.Documents.Add(document);
                                    document.Language = language;
                                }
                            }

                            meeting.Documents.Add(document);
                        }
                    }


                    foreach (var lui in lecturerUsersAgendaItems)
                    {
                        foreach (var u in lui.Value)
                            lui.Key.Users.Add(users.Where(x => x.Id == u.Id).FirstOrDefault());
                    }

                    foreach (var aid in agendaItemsDocuments)
                    {
                        foreach (var document in aid.Value)
                        {
                            // Agenda item documents are matched to the recreated meeting documents
                            // by Name and linked on both sides. Example: an item that referred to
                            // "Minutes.pdf" gets the new meeting document of that name. With
                            // duplicate names the first match wins, and a name that is not among
                            // the meeting documents is dropped.
                            var d = meeting.Documents.Where(s => s.Name == document.Name).FirstOrDefault();
                            if (d != null)
                            {
                                aid.Key.Documents.Add(d);
                                d.AgendaItems.Add(aid.Key);
                            }
                        }
                    }

                    // A disabled default is used when the meeting still has no agenda-item speech
                    // settings at this point.
                    if (meeting.AgendaItemSpeechTimeSettings == null)
                    {
                        var defaultSetting = new AgendaItemSpeechTimeSettings()
                        {
                            IsEnabled = false
                        };
                        meeting.AgendaItemSpeechTimeSettings = defaultSetting;
                    }

                    foreach (var meetingUser in meeting.MeetingUsers)
                    {
                        // A meeting user whose UserId is not in the user table is left with User
                        // null, and its seat and groups are not resolved either.
                        var user = users.FirstOrDefault(x => x.Id == meetingUser.UserId);

                        if (user != null)
                        {
                            user.MeetingUsers.Add(meetingUser);
                            meetingUser.User = user;
                            // Scheduling follows SeatId alone: no SeatId means unscheduled. With a
                            // SeatId, the user counts as scheduled even if no seat with that id
                            // was loaded.
                            if(!meetingUser.SeatId.HasValue)
                            {
                                meetingUser.IsScheduled = false;
                            }
                            else
                            {
                                meetingUser.Seat = seats.SingleOrDefault(x => x.Id == meetingUser.SeatId);
                                meetingUser.IsScheduled = true;
                            }

                            // Groups are re-resolved only through meeting users whose user was
                            // found. A group id that does not exist only logs a warning, and the
                            // save still goes ahead.
                            foreach (var meetingGroup in meetingUser.MeetingGroups)
                            {
                                if (meetingGroup.Group == null)
                                {
                                    var group = groups.FirstOrDefault(y => y.Id == meetingGroup.GroupId);

                                    if (group != null)
                                    {
                                        meetingGroup.Group = group;
                                    }
                                    else
                                    {
                                        logger.Warn("=====> Save meeting will be failed!");
                                    }
                                }
                            }
                        }
                    }

                    // The whole graph is written in one SaveChanges, so a failure here commits
                    // none of it and ends in the catch below.
                    context.SaveChanges();

                    return new ProcessorResult(ProcessorState.Ok, meeting.Id);
                }
            }
            catch (Exception e)
            {
                logger.Error(e, "Error while adding meeting to db");
                return new ProcessorResult(ProcessorState.ExecutionError, e.Message);
            }
        }



        /// <summary>
        /// This method deletes the the meetings with the given ids from the database.
        /// </summary>
        /// <param name="meetingIds"></param>
        /// <returns>A processor result which is either Ok or ExecutionError.</returns>
        public ProcessorResult DeleteMeetings(List<int> meetingIds)
        {
            try
            {
                // Each meeting is committed separately. The first failure stops the loop, earlier
                // meetings stay deleted, and the result does not say which ones failed.
                foreach(var meetingId in meetingIds)
                {
                    RemoveMeeting(meetingId);
                }

                return new ProcessorResult(ProcessorState.Ok);
            }
            catch (Exception e)
            {
                logger.Error(e);
                return new ProcessorResult(ProcessorState.ExecutionError, "Error while deleting the meetings");
            }
        }



        /// <summary>
        /// Unlinks and deletes the meeting and its dependents in one context and one SaveChanges,
        /// then tells clients about the deletion. If no meeting has this id, meeting is null and
        /// the call throws at Services.Load. Exceptions are not caught here but passed to the
        /// caller.
        /// </summary>
        private void RemoveMeeting(int meetingId)
        {
            using (var context = new CoCoSEntities())
            {
                logger.Trace($"Deleting a meeting with id {meetingId}...");

                var meeting = context.MeetingSet
                    .Include("Agenda.AgendaItems.Children")
                    .SingleOrDefault(x => x.Id == meetingId);

                meeting.Services.Load();
                // The loop relies on each pass removing one service. Only the many-to-many link is
                // removed on both sides, and the services themselves remain.
                while (meeting.Services.Count > 0)
                {
                    var service = meeting.Services.FirstOrDefault();
                    if(service != null)
                    {
                        service.Meetings.Remove(meeting);
                        meeting.Services.Remove(service);
                    }
                }

                meeting.Documents.Load();
                // Each document is detached from the meeting, its language and every agenda item
                // before it is deleted, so no loaded relationship still points at the removed row.
                while (meeting.Documents.Count > 0)
                {
                    var document = meeting.Documents.FirstOrDefault();
                    if (document != null)
                    {
                        meeting.Documents.Remove(document);
                        document.Meeting = null;

                        document.LanguageReference.Load();
                        if(document.Language != null)
                        {
                            document.Language.Documents.Load();
                            document.Language.Documents.Remove(document);
                            document.Language = null;
                        }

                        document.AgendaItems.Load();
                        while (document.AgendaItems.Count > 0)
                        {
                            var ai = document.AgendaItems.FirstOrDefault();
                            if (ai != null)
                            {
                                ai.Documents.LoadWithRetry();
                                document.AgendaItems.Remove(ai);
                                ai.Documents.Remove(document);
                            }
                        }

                        context.DocumentSet.DeleteObject(document);
                    }
                }

                if (meeting.Agenda != null)
                {
                    if (meeting.Agenda.AgendaItems != null)
                    {
                        // The loop ends only if TryDeleteAgendaItem removes the item from
                        // AgendaItems; otherwise the same first item is passed again forever.
                        while (meeting.Agenda.AgendaItems.Count > 0)
                        {
                            TryDeleteAgendaItem(meeting.Agenda.AgendaItems.FirstOrDefault(), context);
                        }
                    }
                }

                context.AgendaSet.DeleteObject(meeting.Agenda);

                meeting.MeetingSeatDetails.Load();
                // The loop walks backwards over a fresh snapshot on each pass. Example: with 3
                // details, i runs 2, 1, 0, and each pass takes the last remaining entry.
                for (int i = meeting.MeetingSeatDetails.Count - 1; i >= 0; i--)
                {
                    var test = meeting.MeetingSeatDetails.ToArray();
                    var msdetail = test[i];
                    meeting.MeetingSeatDetails.Remove(msdetail);
                    context.MeetingSeatDetailSet.DeleteObject(msdetail);
                }

                context.MeetingSet.DeleteObject(meeting);

                // Badge behaviour rows refer to the meeting only by MeetingId, so they are queried
                // and deleted explicitly within the same save.
                var subsAppsForceVoted = context.UserBadgeBehaviorSet.Where(o => o.MeetingId == meetingId).ToList();
                foreach(var userBadgeBehavior in subsAppsForceVoted)
                    context.UserBadgeBehaviorSet.DeleteObject(userBadgeBehavior);

                context.SaveChanges();
            }

            // Reached only after SaveChanges has succeeded, because any exception leaves the
            // method before this line.
            Data.Dealer.NotifyToClients.MeetingDeleted(meetingId);
        }


        /// <summary>
        /// This method deletes the meeting with the given id from the database.
        /// </summary>
        /// <param name="meetingId"></param>
        /// <returns>A processor result which is either Ok or ExecutionError.</returns>
        public ProcessorResult DeleteMeeting(int meetingId)
        {
            try
            {
                using (var context = new CoCoSEntities())
                {
                    // Checked in its own context so a missing meeting gives an ExecutionError result with a
                    // message instead of an exception inside RemoveMeeting.
                    if (context.MeetingSet.SingleOrDefault(x => x.Id == meetingId) == null)
                    {
                        logger.Warn("Meeting with id " + meetingId.ToString() + " does not exist!");
                        return new ProcessorResult(ProcessorState.ExecutionError, "This meeting does not exist!");
                    }
                }

                // RemoveMeeting already sends MeetingDeleted, so clients receive both that and the
                // MeetingsUpdated below.
                RemoveMeeting(meetingId);

                Data.Dealer.NotifyToClients.MeetingsUpdated();
                logger.Trace("Meeting with id " + meetingId.ToString() + " has been deleted.");
                return new ProcessorResult(ProcessorState.Ok);
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
                return new ProcessorResult(ProcessorState.ExecutionError, "Error while deleting the meeting");
            }
        }
    }
}
