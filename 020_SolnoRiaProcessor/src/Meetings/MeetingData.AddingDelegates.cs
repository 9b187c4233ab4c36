/*
 * Adds members to a stored meeting in three variants: one delegate, a batch of delegates, and a
 * batch of users for a web meeting. Each variant first links the new member and its groups to the
 * meeting and saves. It then reads back what it saved, copies it, and announces it through the
 * event aggregator and client notifications. The two delegate variants hold a lock on the active
 * meeting's logged-in users only while writing, and they notify the system controller after the
 * lock is released. Newly created meeting groups are tracked by group id so that only those are
 * announced as added groups. Failures come back as a ProcessorResult rather than as an exception.
 */
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;
using SolnoRia.DataAccess.Repository.Meetings;
using SolnoRia.DataAccess.Repository.PreMeetings;
using SolnoRia.Processor.Caliburn.Micro;
using SolnoRia.Processor.InternalEventShared.MeetingEvents;
using SolnoRia.Processor.Meetings.NotifyMeetingState;
using SolnoRia.Processor.Meetings.NotifyMeetingState.Fingerprints;
using SolnoRia.Processor.Meetings.Specifications;
using SolnoRia.Processor.PreMeetings.Delegates.Specifications;
using CodeProject.Data.Entity;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolnoRia.Processor.Meetings
{
    /// <summary> Manages meeting data. </summary>
    public partial class MeetingData
    {
        /// <summary>
        /// VIC-276 Add single delegate (from DB) into the active meeting
        /// </summary>
        /// <param name="meetingId"></param>
        /// <param name="delegateId"></param>
        /// <returns> ProcessorResult </returns>
        public ProcessorResult AddDelegateToMeeting(int meetingId, int delegateId)
        {
            // The try covers both the write phase and the notification phase, so an exception from
            // either ends in the catch below.
            try
            {
                // Holds the ids of groups that this call creates for the meeting. Groups the
                // meeting already has, which the delegate only joins, are not recorded. The list
                // is read after the lock, to fetch and announce only the new groups.
                List<int> addedGroupIds = new List<int>();

                // VIC-28 Lock LoginData for Data Race
                lock (Data.Dealer.LoginData.MeetingUsersInActiveMeeting)
                {
                    // This first unit of work does every edit and one SaveChanges. It is disposed
                    // before any event is published.
                    using (var unitOfWork = new EfUnitOfWork())
                    {
                        // Lazy loading loads navigations on first access in this context. These
                        // include meeting.MeetingUsers, meeting.MeetingGroups, del.Groups and the
                        // meeting's speech-time settings, which the specs may not include.
                        unitOfWork.SetLazyLoadingEnabled(true);

                        var meeting =
                            new MeetingRepository(unitOfWork)
                                .Query(new MeetingByIdSpec(meetingId));
                        
                        // An unknown meeting returns ValidationError with no message, and nothing
                        // is saved.
                        if (meeting == null)
                        {
                            return new ProcessorResult(ProcessorState.ValidationError);
                        }
                        

                        var del =
                            new DelegateRepository(unitOfWork)
                                .Query(new DelegateByIdIncludeAllSpec(delegateId));

                        // An unknown delegate id is rejected here, before any entity is created.
                        if (del == null)
                        {
                            return new ProcessorResult(ProcessorState.ValidationError);
                        }

                        // A delegate already in the meeting, matched by UserId, is rejected with
                        // ValidationError instead of being skipped as in the batch variant.
                        if (meeting.MeetingUsers.Any(o => o.UserId == delegateId))
                        {
                            return new ProcessorResult(ProcessorState.ValidationError);
                        }

                        // IsScheduled treats a null MeetingAuthenticationMod as 2. Mode 2 gives
                        // false and any other value gives true: null becomes 2, so false; 1 gives
                        // true. The speech-time settings come from CopyThisInstance of the
                        // meeting's settings, or from MakeDefaultSpeechTimeIndividual when the
                        // meeting has none.
                        MeetingUser meetingDelegate = new MeetingUser
                        {
                            User = del,
                            Meeting = meeting,
                            UserId = del.Id,
                            MeetingId = meeting.Id,
                            Nameplate_Layout = null,
                            IsScheduled = (meeting.MeetingAuthenticationMod ?? 2) == 2 ? false : true,
                            // VIC-1782 fix NRE
                            IndividualSpeechTimeSettings = meeting.IndividualSpeechTimeSettings == null
                                ? MakeDefaultSpeechTimeIndividual()
                                : meeting.IndividualSpeechTimeSettings.CopyThisInstance(),
                        };

                        // Adding the user to the tracked meeting's collection makes SaveChanges
                        // insert it with the meeting.
                        meeting.MeetingUsers.Add(meetingDelegate);

                        // Each group of the delegate is linked through a MeetingGroup of this
                        // meeting. One is created when the meeting has no entry for that group
                        // yet.
                        foreach (var group in del.Groups)
                        {
                            // The lookup is by GroupId, among this meeting's groups only.
                            var meetingGroup = meeting.MeetingGroups.FirstOrDefault(x => x.GroupId == group.Id);
                            if (meetingGroup == null)
                            {
                                // A new meeting group takes the meeting's group speech-time
                                // settings the same way the user takes the individual ones, with
                                // MakeDefaultSpeechTimeGroup when the meeting has none.
                                MeetingGroup newGroup = new MeetingGroup
                                {
                                    Meeting = meeting,
                                    Group = group,
                                    GroupId = group.Id,
                                    // VIC-1782 fix NRE
                                    GroupSpeechTimeSettings = meeting.GroupSpeechTimeSettings == null
                                    ? MakeDefaultSpeechTimeGroup()
                                    : meeting.GroupSpeechTimeSettings.CopyThisInstance(),
                                };
                                // Both sides of the link are set, so the in-memory graph matches
                                // what SaveChanges will store.
                                newGroup.MeetingUsers.Add(meetingDelegate);

                                meetingDelegate.MeetingGroups.Add(newGroup);
                                    
                                // Adding the group to meeting.MeetingGroups lets a later
                                // FirstOrDefault lookup in this context find it, so no second
                                // entry is created for the same group.
                                meeting.MeetingGroups.Add(newGroup);

                                addedGroupIds.Add(group.Id);
                            }
                            else
                            {
                                meetingGroup.MeetingUsers.Add(meetingDelegate);
                                
                                meetingDelegate.MeetingGroups.Add(meetingGroup);
                            }
                        }
                        
                        // The user, the new groups and all links are saved together. The early
                        // returns above leave before this line, so nothing is stored for them.
                        unitOfWork.Context.SaveChanges();
                    }
                }

                // A second unit of work reads the saved state back after the lock is released.
                // Lazy loading is not enabled here, so the needed references are loaded
                // explicitly.
                using (var unitOfWork = new EfUnitOfWork())
                {
                    var meeting =
                        new MeetingRepository(unitOfWork)
                            .Query(new MeetingByIdSpec(meetingId));

                    // If the meeting or the meeting delegate is not found on this read, no
                    // notification is sent and the method still returns Ok.
                    if (meeting != null)
                    {
                        var meetingDelegate =
                            new MeetingDelegateRepository(unitOfWork)
                                .Query(new MeetingDelegateByMeetingIdAndDelegateIdIncludeAllSpec(meetingId, delegateId));

                        if (meetingDelegate != null) 
                        {
                            // Loads Group and GroupSpeechTimeSettings of each meeting group, so
                            // the copy below carries them.
                            foreach (var item in meetingDelegate.MeetingGroups)
                            {
                                item.GroupReference.Load();

                                item.GroupSpeechTimeSettingsReference.Load();
                            }
                            
                            // The copy is the object that is published, sent to clients and
                            // translated for the controller.
                            var copied = meetingDelegate.CopyThisInstance();

                            EventAggregatorUtility.GetInstance().Publish(
                                new MeetingDelegateAdded
                                {
                                    MeetingDelegate = copied
                                });

                            // Clients receive the same list-based call as the batch variant, with
                            // a one-element list.
                            Data.Dealer.NotifyToClients
                                .UsersInMeetingAdded(meetingId, new List<MeetingUser> { copied });

                            // Only groups created in the write phase are fetched and announced.
                            // Groups the delegate merely joined are not announced again.
                            var meetingGroups =
                                new MeetingGroupRepository(unitOfWork)
                                    .Fetch(new MeetingGroupByMeetingIdAndGroupIdsIncludeSpeechTimeSettings(meetingId, addedGroupIds));

                            foreach (var meetingGroup in meetingGroups)
                            {
                                EventAggregatorUtility.GetInstance().Publish(
                                    new MeetingGroupAdded
                                    {
                                        MeetingGroup = meetingGroup
                                    });
                            }

                            // Notify to SolnoRia Controller about the addition
                            Data.Dealer.NotifyToSystem.NotifyAddedDelegateToCd
                                (
                                    MeetingTranslator.TranslateMeetingDelegateToUnicosDelegateData(
                                        copied,
                                        Data.Dealer.LoginData.FetchSeat(copied.SeatId.GetValueOrDefault()),
                                        Data.IsFixedSeating));

                            // VIC-296
                            if (meeting.IsFingerprintEnabled)
                            {
                                // The factory can return null. Fingerprint data is sent only when
                                // a helper exists and reports CanSendIfMeetingDelegateChanged.
                                var helper = SendFingerprintDataFactory.Create(
                                    Data.Dealer.NotifyToSystem, meeting);
                                if (helper != null &&
                                    helper.CanSendIfMeetingDelegateChanged)
                                {
                                    helper.Send();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception is logged and reported as ValidationError with its message. If it is
                // thrown after SaveChanges, for example while notifying, the delegate stays saved
                // even though the result is not Ok.
                logger.Error(e, e.Message);
                return new ProcessorResult(ProcessorState.ValidationError, e.Message);
            }
            // Ok is also returned when the read-back found no meeting or no delegate, so the save
            // happened but nothing was announced.
            return new ProcessorResult(ProcessorState.Ok);
        }


        /// <summary>
        /// Adds the delegates into the meeting.
        /// </summary>
        /// <param name="meetingId">The meeting identifier.</param>
        /// <param name="delegateIds">The delegate identifiers.</param>
        /// <returns></returns>
        public ProcessorResult AddDelegatesIntoMeeting(int meetingId, IEnumerable<int> delegateIds)
        {
            // Uses the same write-then-notify structure as AddDelegateToMeeting, but for a batch
            // and without the fingerprint step.
            try
            {
                // Holds the ids actually added, in input order. The read-back fetches only these,
                // so skipped ids are never announced.
                List<int> addedDelegateIds = new List<int>(); // VIC-603
                List<int> addedGroupIds = new List<int>();

                // VIC-28 Lock LoginData for Data Race
                lock (Data.Dealer.LoginData.MeetingUsersInActiveMeeting)
                {
                    using (var unitOfWork = new EfUnitOfWork())
                    {
                        // Lazy loading is enabled for the same navigations as in the
                        // single-delegate variant.
                        unitOfWork.SetLazyLoadingEnabled(true);

                        var meeting =
                            new MeetingRepository(unitOfWork)
                                .Query(new MeetingByIdSpec(meetingId));

                        if (meeting == null)
                        {
                            return new ProcessorResult(ProcessorState.ValidationError);
                        }

                        // Unknown ids and ids already in the meeting are skipped silently. A
                        // repeated id in delegateIds is skipped on its second occurrence, because
                        // the first one is already in meeting.MeetingUsers. An empty input still
                        // returns Ok.
                        foreach (var delegateId in delegateIds)
                        {
                            // Each id is queried separately in the same context, so entities
                            // loaded for earlier ids stay tracked.
                            var del =
                                new DelegateRepository(unitOfWork)
                                    .Query(new DelegateByIdIncludeAllSpec(delegateId));
                            if (del == null)
                            {
                                continue;
                            }

                            // This check also sees delegates added earlier in this loop, because
                            // they are already in meeting.MeetingUsers.
                            if (meeting.MeetingUsers.Any(o => o.UserId == delegateId))
                            {
                                continue;
                            }

                            var meetingDelegate = new MeetingUser
                            {
                                User = del,
                                Meeting = meeting,
                                UserId = del.Id,
                                MeetingId = meeting.Id,
                                Nameplate_Layout = null,
                                IsScheduled = (meeting.MeetingAuthenticationMod ?? 2) == 2 ? false : true,
                                // VIC-1782 fix NRE
                                IndividualSpeechTimeSettings = meeting.IndividualSpeechTimeSettings == null 
                                ? MakeDefaultSpeechTimeIndividual() 
                                : meeting.IndividualSpeechTimeSettings.CopyThisInstance(),
                            };

                            meeting.MeetingUsers.Add(meetingDelegate);

                            addedDelegateIds.Add(delegateId); // VIC-603

                            // A group created for an earlier delegate in this call is found for
                            // later ones. For example, if delegates A and B share group 7 and the
                            // meeting has no group 7, A creates it and records 7 once, and B just
                            // joins it.
                            foreach (var group in del.Groups)
                            {
                                var meetingGroup =
                                    meeting.MeetingGroups.FirstOrDefault(x => x.GroupId == group.Id);

                                if (meetingGroup == null)
                                {
                                    MeetingGroup newGroup = new MeetingGroup
                                    {
                                        Meeting = meeting,
                                        Group = group,
                                        GroupId = group.Id,
                                        // VIC-1782 fix NRE
                                        GroupSpeechTimeSettings = meeting.GroupSpeechTimeSettings == null
                                        ? MakeDefaultSpeechTimeGroup() 
                                        : meeting.GroupSpeechTimeSettings.CopyThisInstance(),
                                    };
                                    newGroup.MeetingUsers.Add(meetingDelegate);

                                    meetingDelegate.MeetingGroups.Add(newGroup);

                                    meeting.MeetingGroups.Add(newGroup);

                                    addedGroupIds.Add(group.Id);
                                }
                                else
                                {
                                    meetingGroup.MeetingUsers.Add(meetingDelegate);

                                    meetingDelegate.MeetingGroups.Add(meetingGroup);
                                }
                            }

                            // SaveChanges runs inside the loop, so each delegate and its groups
                            // are committed before the next id is processed.
                            unitOfWork.Context.SaveChanges();
                        }
                    }
                }

                using (var unitOfWork = new EfUnitOfWork())
                {
                    var meeting =
                        new MeetingRepository(unitOfWork)
                            .Query(new MeetingByIdSpec(meetingId));
                    
                    if (meeting != null)
                    {
                        // The read-back looks up by the recorded ids. Delegates that were skipped
                        // are not fetched.
                        var meetingDelegates =
                            new MeetingDelegateRepository(unitOfWork)
                                .Fetch(new MeetingDelegatesByMeetingIdAndDelegateIdsIncludeAllSpec(meetingId, addedDelegateIds));
                        
                        List<MeetingUser> copiedMeetingDelegates = new List<MeetingUser>();
                        foreach (var meetingDelegate in meetingDelegates)
                        {
                            // The referenced groups and their speech-time settings are loaded
                            // before copying, as in the single variant.
                            foreach (var item in meetingDelegate.MeetingGroups)
                            {
                                item.GroupReference.Load();

                                item.GroupSpeechTimeSettingsReference.Load();
                            }

                            copiedMeetingDelegates.Add(meetingDelegate.CopyThisInstance());
                        }

                        // One MeetingDelegatesAdded event covers the whole batch. It is published
                        // even when the list is empty, for example when every id was skipped.
                        EventAggregatorUtility.GetInstance().Publish(
                                new MeetingDelegatesAdded 
                                { 
                                    MeetingDelegates = copiedMeetingDelegates
                                });

                        // Clients receive one call with the full copied list.
                        Data.Dealer.NotifyToClients
                                .UsersInMeetingAdded(meetingId, copiedMeetingDelegates);

                        var meetingGroups =
                            new MeetingGroupRepository(unitOfWork)
                                .Fetch(new MeetingGroupByMeetingIdAndGroupIdsIncludeSpeechTimeSettings(meetingId, addedGroupIds));

                        // One MeetingGroupAdded event is published for each group created in the
                        // write phase.
                        foreach (var meetingGroup in meetingGroups)
                        {
                            EventAggregatorUtility.GetInstance().Publish(
                                    new MeetingGroupAdded
                                    {
                                        MeetingGroup = meetingGroup
                                    });
                        }

                        // Notify to SolnoRia Controller about the addition
                        foreach (var copied in copiedMeetingDelegates)
                        {
                            // The controller is notified once per delegate. A null SeatId becomes
                            // 0 through GetValueOrDefault before the seat lookup.
                            Data.Dealer.NotifyToSystem.NotifyAddedDelegateToCd
                                (
                                    MeetingTranslator.TranslateMeetingDelegateToUnicosDelegateData(
                                        copied, 
                                        Data.Dealer.LoginData.FetchSeat(copied.SeatId.GetValueOrDefault()),
                                        Data.IsFixedSeating));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions become ValidationError with the message. Delegates saved before the
                // failure are not rolled back here.
                logger.Error(e, e.Message);
                return new ProcessorResult(ProcessorState.ValidationError, e.Message);
            }
            // Ok covers partial success too: unknown and duplicate ids are left out without any
            // error.
            return new ProcessorResult(ProcessorState.Ok);
        }

        /// <summary> Adds a user into web meeting. </summary>
        /// <param name="meetingId"> Identifier for the meeting. </param>
        /// <param name="userIds">   Identifier for the user. </param>
        /// <returns> Processor result. </returns>
        public ProcessorResult AddUserIntoWebMeeting(int meetingId,
            IEnumerable<int> userIds)
        {
            // The try covers both the saving and the notifying of the web-meeting users.
            try
            {
                // Works on an entity context directly, not through a unit of work, and takes no
                // lock on the login data.
                using (var context = new CoCoSEntities())
                {
                    // Holds the ids of the users saved by this call. The reload query below
                    // filters on it.
                    List<int> addedUsersIds = new List<int>();

                    var meeting =
                            context.MeetingSet
                                .FirstOrDefault(y => y.Id == meetingId);
                    // An unknown meeting returns ValidationError before any user is added.
                    if (meeting == null)
                    {
                        return new ProcessorResult(ProcessorState.ValidationError);
                    }

                    // The speech-time settings, users and groups are loaded with LoadWithRetry(3)
                    // before the loop reads them, so the duplicate check and the group lookup see
                    // stored data.
                    meeting.IndividualSpeechTimeSettingsReference.LoadWithRetry(3);
                    meeting.GroupSpeechTimeSettingsReference.LoadWithRetry(3);
                    meeting.MeetingUsers.LoadWithRetry(3);
                    meeting.MeetingGroups.LoadWithRetry(3);

                    List<MeetingGroup> addedMeetinggroups = new List<MeetingGroup>();
                    // Unknown user ids and users already in the meeting are skipped, as in the
                    // delegate batch.
                    foreach (var userId in userIds)
                    {
                        var user =
                            context.UserSet
                                .FirstOrDefault(y => y.Id == userId);
                        if (user == null)
                        {
                            continue;
                        }

                        // Users added earlier in this loop are in meeting.MeetingUsers, so a
                        // repeated id is skipped on its second occurrence.
                        if (meeting.MeetingUsers.Any(y => y.UserId == userId))
                        {
                            continue;
                        }

                        // The new user gets the same IsScheduled rule and speech-time defaults as
                        // the delegate variants.
                        MeetingUser meetingUser = new MeetingUser
                        {
                            User = user,
                            Meeting = meeting,
                            UserId = user.Id,
                            MeetingId = meeting.Id,
                            Nameplate_Layout = null,
                            IsScheduled = (meeting.MeetingAuthenticationMod ?? 2) == 2 ? false : true,
                            // VIC-1782 fix NRE
                            IndividualSpeechTimeSettings = meeting.IndividualSpeechTimeSettings == null
                                ? MakeDefaultSpeechTimeIndividual()
                                : meeting.IndividualSpeechTimeSettings.CopyThisInstance(),
                        };

                        meeting.MeetingUsers.Add(meetingUser);

                        addedUsersIds.Add(userId); // VIC-603

                        // The user's groups are loaded before iterating, since they were not part
                        // of the user query.
                        user.Groups.LoadWithRetry(3);
                        foreach (var group in user.Groups)
                        {
                            // Groups created for earlier users in this call are found here,
                            // because they are added to meeting.MeetingGroups below.
                            var meetingGroup = meeting.MeetingGroups.FirstOrDefault(x => x.GroupId == group.Id);
                            if (meetingGroup == null)
                            {
                                MeetingGroup newMeetingGroup = new MeetingGroup
                                {
                                    Meeting = meeting,
                                    Group = group,
                                    GroupId = group.Id,
                                    // VIC-1782 fix NRE
                                    GroupSpeechTimeSettings = meeting.GroupSpeechTimeSettings == null
                                        ? MakeDefaultSpeechTimeGroup()
                                        : meeting.GroupSpeechTimeSettings.CopyThisInstance(),
                                };
                                newMeetingGroup.MeetingUsers.Add(meetingUser);

                                meetingUser.MeetingGroups.Add(newMeetingGroup);

                                addedMeetinggroups.Add(newMeetingGroup);

                                meeting.MeetingGroups.Add(newMeetingGroup);
                            }
                            else
                            {
                                meetingGroup.MeetingUsers.Add(meetingUser);

                                meetingUser.MeetingGroups.Add(meetingGroup);
                            }
                        }
                   
                        // Each user and its group links are saved before the next id is processed.
                        context.SaveChanges();
                    }

                    // Reloads the added users of this meeting with their user, user groups and
                    // meeting groups. LINQ to Entities turns the Contains over addedUsersIds into
                    // an IN filter on UserId.
                    var meetingUsers = context.MeetingUserSet
                        .Include("User").Include("User.Groups").Include("MeetingGroups")
                        .Where(x => x.MeetingId == meetingId).Where(x => addedUsersIds.Contains(x.UserId)).ToList();

                    List<MeetingUser> copiedMeetingUsers = new List<MeetingUser>();
                    foreach (var meetingUser in meetingUsers)
                    {
                        foreach (var item in meetingUser.MeetingGroups)
                        {
                            // The group references are loaded before copying, so the copies
                            // include group data and speech-time settings.
                            item.GroupReference.LoadWithRetry(3);

                            item.GroupSpeechTimeSettingsReference.LoadWithRetry(3);
                        }

                        copiedMeetingUsers.Add(meetingUser.CopyThisInstance());
                    }
                    
                    // Only MeetingDelegatesAdded and the client notification are sent here. No
                    // MeetingGroupAdded events and no controller notification are sent in this
                    // variant.
                    EventAggregatorUtility.GetInstance().Publish(new MeetingDelegatesAdded
                    {
                        MeetingDelegates = copiedMeetingUsers
                    });

                    // meeting.Id equals meetingId here, because the meeting was found by that id.
                    Data.Dealer.NotifyToClients.UsersInMeetingAdded(meeting.Id, copiedMeetingUsers);
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged and returned as ValidationError with their message.
                logger.Error(e, e.Message);
                return new ProcessorResult(ProcessorState.ValidationError, e.Message);
            }
            // Ok is returned even when no user was added, for example with an empty userIds.
            return new ProcessorResult(ProcessorState.Ok);
        }
    }
}
