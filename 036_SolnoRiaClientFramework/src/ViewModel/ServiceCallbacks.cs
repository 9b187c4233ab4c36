/*
 * Receives server push notifications over a WCF duplex callback channel and routes each one into
 * the client state held by a single ClientViewModel. A handler does one of four things: it calls
 * straight into a sub-model such as Microphone, Delegate, MeetingData, Voting, Document or Badge;
 * it queues that work onto a sub-model's UIDispatcher with BeginInvoke; it publishes an event
 * through the shared Caliburn.Micro event aggregator; or it writes clientCore properties directly.
 * Incoming service types are usually converted with Translate into the client-side types before
 * they are passed on. The clientCore reference from the constructor is the only state the class
 * keeps, and no ordering between callbacks is enforced here. Because BeginInvoke only queues work,
 * a queued callback returns before its action runs. Many handlers catch exceptions and log them
 * with NLog, so the exception does not leave the method.
 */
using SolnoRia.ClientFramework.Event.Meeting;
using SolnoRia.ClientFramework.Event.PreMeeting;
using SolnoRia.ClientFramework.EventPublisher;
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.Mapping;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MeetingUser = SolnoRia.DataAccess.MeetingUser;
using MeetingGroup = SolnoRia.DataAccess.MeetingGroup;
using DelegateLoginBehavior = SolnoRia.DataAccess.DelegateLoginBehavior;
using DelegateLogoutBehavior = SolnoRia.DataAccess.DelegateLogoutBehavior;
using MicrophoneRequest = SolnoRia.DataAccess.MicrophoneRequest;
using MicrophoneSpeakBehavior = SolnoRia.DataAccess.MicrophoneSpeakBehavior;
using User = SolnoRia.DataAccess.User;
using Group = SolnoRia.DataAccess.Group;
using TimeStamp = SolnoRia.DataAccess.TimeStamp;
using CoConTimer = ServerShared.CoConTimer;
using CoConGroupTimer = ServerShared.CoConGroupTimer;
using DocumentSyncOption = ServerShared.DocumentSyncOption;
using MeetingProgress = ServerShared.Dto.MeetingProgress;
using SeatMicStateDto = ServerShared.MicStateSharedNs.SeatMicStateDto;
using OptionalField = SolnoRia.DataAccess.OptionalField;

namespace SolnoRia.ClientFramework.ViewModel
{
    /// <summary>
    /// UseSynchronizationContext = false makes WCF run these callbacks on its own worker threads
    /// rather than on the thread that opened the channel, which is why UI-bound work is queued
    /// through a UIDispatcher. Reentrant concurrency releases the instance lock while a callback
    /// makes an outgoing call, so further callbacks can be dispatched in the meantime.
    /// </summary>
    [System.ServiceModel.CallbackBehavior(
        ConcurrencyMode = System.ServiceModel.ConcurrencyMode.Reentrant,
        UseSynchronizationContext = false)]
    public class ServiceCallbacks : ICoCoSEventPublisherServiceCallback
    {
        /// <summary>
        /// Root view model that every handler uses to reach the sub-models and shared flags. No
        /// handler null-checks it, so it must be set before any callback arrives.
        /// </summary>
        private ClientViewModel clientCore;
        private static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        public ServiceCallbacks(ClientViewModel clientCore)
        {
            this.clientCore = clientCore;
        }

        #region ICoCoSEventPublisherServiceCallback Members

        /// <summary>
        /// Unpacks the speaker lists by position. Slot 0 becomes the first argument of
        /// SetSpeakersLists, slot 1 the second and slot 3 the third; slot 2 is not read. The call
        /// runs on the WCF callback thread, not on a dispatcher.
        /// </summary>
        public void MicEvent(
            ObservableCollection<ObservableCollection<Guid>> lists)
        {
            try
            {
                logger.Debug("Received new speakerlists");

                // Empty arrays are the defaults, so a null inner list turns into an empty array
                // and the update still goes through. If the outer collection has fewer than four
                // entries, the indexer throws, nothing is applied and the error is only logged.
                Guid[] guids = new Guid[] { };
                Guid[] requestsGuids = new Guid[] { };
                Guid[] noShowGuids = new Guid[] { };

                if (lists[0] != null) guids = lists[0].ToArray();
                if (lists[1] != null) requestsGuids = lists[1].ToArray();
                if (lists[3] != null) noShowGuids = lists[3].ToArray();

                clientCore.SetSpeakersLists(guids, requestsGuids, noShowGuids);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        public void SeatMicEvent(ObservableCollection<SeatMicStateDto> seatList)
        {
        }

        public void MicGlobalSettingsEvent(
            MicrophoneGlobalSettings settings)
        {
            // Queued on the Microphone dispatcher so that the Settings assignment runs on that
            // dispatcher's thread. The method returns as soon as the action is queued.
            clientCore.Microphone.UIDispatcher.BeginInvoke(
                new Action(() =>
                        {
                            try
                            {
                                logger.Debug("Received microphone settings");
                                // A null payload is ignored, so the previously applied settings
                                // stay in place.
                                if (settings == null) return;

                                clientCore.Microphone.Settings = settings.Translate<SolnoRia.MicrophoneGlobalSettings>();
                            }
                            catch (Exception ex)
                            {
                                logger.Error(ex, ex.Message);
                            }
                        }), null);
        }

        public void DBConnectionChanged(
            bool connected,
            GeneralResult result)
        {
            try
            {
                // Only the boolean is applied. The flag is set directly on the callback thread,
                // without going through a dispatcher.
                logger.Info("Database connection state changed to " + (connected ? "connected" : "disconnected"));

                clientCore.IsDatabaseConnected = connected;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        public void SystemConnectionChanged(
            bool connected,
            GeneralResult result)
        {
            try
            {
                logger.Info("Conference system connection state changed to " + (connected ? "connected" : "disconnected"));

                // IsSystemConnected is updated in every application mode, but the
                // OnSystemConnectionChanged notification is raised only in the operator
                // application.
                clientCore.IsSystemConnected = connected;

                if (clientCore.AppMod == ApplicationMode.OperatorApp)
                    clientCore.OnSystemConnectionChanged(connected);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        public void SpeechTimeTimeRemainingEvent(
            EventPublisher.SpeechTimeType type,
            string id,
            CoConTimer timer)
        {
            // Queued on the MeetingData dispatcher even though the handler belongs to Microphone.
            // The publisher's speech time type is translated into the Service enum that
            // HandleSpeechTimeTimeRemaining expects.
            clientCore.MeetingData.UIDispatcher.BeginInvoke(new Action(() =>
                {
                    clientCore.Microphone.HandleSpeechTimeTimeRemaining(type.Translate<Service.SpeechTimeType>(), id, timer.Translate<ServerShared.CoConTimer>());
                }), null);
        }

        public void SpeechGroupTimeTimeRemainingEvent(
            string id,
            CoConGroupTimer timer)
        {
            // Group timers arrive without a type, so the Group value is supplied here. The group
            // timer is translated into a CoConTimer, which lets individual and group countdowns
            // share one handler.
            clientCore.MeetingData.UIDispatcher.BeginInvoke(new Action(() =>
            {
                clientCore.Microphone.HandleSpeechTimeTimeRemaining(SpeechTimeType.Group.Translate<Service.SpeechTimeType>(), id, timer.Translate<ServerShared.CoConTimer>());
            }), null);
        }

        public void SpeechTimeSettingsChanged(
            MicrophoneSpeechTimeSettings settings)
        {
            // The settings object is assigned as received, without Translate, on the Microphone
            // dispatcher thread.
            clientCore.Microphone.UIDispatcher.BeginInvoke(
                new Action(() =>
                {
                    logger.Debug("Speech time settings changed");

                    try
                    {
                        // IsSpeechTimeBusy is raised for the length of the assignment so that
                        // observers can tell the settings are being replaced. If the assignment
                        // throws, the reset to false below is skipped and the flag stays true.
                        clientCore.Microphone.IsSpeechTimeBusy = true;

                        clientCore.Microphone.SpeechTimeSettings = settings;

                        clientCore.Microphone.IsSpeechTimeBusy = false;
                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex, ex.Message);
                    }
                }), null);
        }

        public void FaultEvent(Fault fault)
        {
            try
            {
                // Runs on the callback thread. Any failure in Translate or AddFault is logged and
                // the fault is not added.
                clientCore.AddFault(fault.Translate<Service.Fault>());
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        public void ClearFaultEvents()
        {
            try
            {
                // Runs on the callback thread. The clearing itself is done by ClearFaultEvents on
                // the view model.
                clientCore.ClearFaultEvents();
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        public void ConferenceStateChanged(int meetingId, ConferenceStatus state)
        {
            try
            {
                // clientCore is not touched here. The state goes only to subscribers of
                // MeetingStateChanged through the shared event aggregator, and they decide on
                // which thread to handle it.
                Caliburn.Micro.EventAggregatorUtility.GetInstance().Publish(new MeetingStateChanged() { MeetingId = meetingId, State = state.Translate<SolnoRia.ConferenceStatus>() });
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error in conferencestatechanged");
            }
        }

        public void UnitStateChanged(int systemUnitId, UnitState state)
        {
            try
            {
                // The unit state is translated into the client enum and applied through RoomData
                // on the callback thread.
                clientCore.RoomData.UnitStateChanged(systemUnitId, state.Translate<SolnoRia.UnitState>());
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        public void IDeskUnitStateChanged(int unitId, int boothId, int deskId, UnitState state)
        {
            try
            {
                // Only unitId reaches RoomData. boothId and deskId are not passed on, so an iDesk
                // unit goes through the same update path as UnitStateChanged.
                clientCore.RoomData.UnitStateChanged(unitId, state.Translate<SolnoRia.UnitState>());
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        public void DecreaseSignageAgendaFontSizeEvent()
        {
            clientCore.MeetingData.UIDispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    // Both sizes must be above 5 before they shrink. Normal drops by 1, and active
                    // is recomputed as 1.5 times the new normal rather than being decremented,
                    // which keeps the ratio fixed. For example, 13 and 19.5 become 12 and 18. From
                    // 6 the next step gives 5 and 7.5, and the guard then blocks further
                    // decreases.
                    if (clientCore.SignageAgendaNormalFontSize > 5 && clientCore.SignageAgendaActiveFontSize > 5)
                    {
                        clientCore.SignageAgendaNormalFontSize -= 1;
                        clientCore.SignageAgendaActiveFontSize = clientCore.SignageAgendaNormalFontSize * 1.5;

                        // These notifications are raised only when a size actually changed, after
                        // both values are updated.
                        clientCore.OnAgendaItemsChanged();
                        clientCore.OnFontSizeChanged();
                    }
                }
                catch (Exception ex)
                {
                    logger.Error(ex, "Error in DecreaseSignageAgendaFontSizeEvent");
                }
            }), null);
        }
        public void IncreaseSignageAgendaFontSizeEvent()
        {
            clientCore.MeetingData.UIDispatcher.BeginInvoke(new Action(() =>
                    {
                        try
                        {

                            // Both sizes must be below 100. Once the 1.5 ratio holds, active is
                            // the limiting value: normal 66 with active 99 steps to 67 with 100.5.
                            // The active size then fails the guard, so normal stops at 67.
                            if (clientCore.SignageAgendaNormalFontSize < 100 && clientCore.SignageAgendaActiveFontSize < 100)
                            {
                                clientCore.SignageAgendaNormalFontSize += 1;
                                clientCore.SignageAgendaActiveFontSize = clientCore.SignageAgendaNormalFontSize * 1.5;

                                // Raised only inside the guard, after both sizes are set, just as
                                // in the decrease handler.
                                clientCore.OnAgendaItemsChanged();
                                clientCore.OnFontSizeChanged();
                            }
                        }
                        catch (Exception ex)
                        {
                            logger.Error(ex, "Error in IncreaseSignageAgendaFontSizeEvent");
                        }
                    }), null);

        }
        public void GetVoteMaster(bool isused, string votemaster)
        {
            clientCore.MeetingData.UIDispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    // Ignored when no meeting is open. Otherwise both values are stored on the
                    // opened meeting without comparing any meeting id.
                    if (clientCore.MeetingData.OpenedMeeting != null)
                    {
                        clientCore.MeetingData.OpenedMeeting.IsVoteMasterUsed = isused;
                        clientCore.MeetingData.OpenedMeeting.VoteMaster = votemaster;
                    }
                }
                catch (Exception ex)
                {
                    logger.Error(ex, "Error while changing agenda item states");
                }
            }), null);
        }

        public void SpeechTimePauseResumed(EventPublisher.SpeechTimeType type, string id, bool paused, CoConTimer timer)
        {
            // Same routing as the time-remaining handler, with the paused flag passed on
            // unchanged.
            clientCore.MeetingData.UIDispatcher.BeginInvoke(new Action(() =>
            {
                clientCore.Microphone.HandleSpeechTimePauseResumed(type.Translate<Service.SpeechTimeType>(), id, paused, timer.Translate<ServerShared.CoConTimer>());
            }), null);
        }

        public void SpeechGroupTimePauseResumed(string id, bool paused, CoConGroupTimer timer)
        {
            clientCore.MeetingData.UIDispatcher.BeginInvoke(new Action(() =>
            {
                // Group timers take the same pause path as individual timers, using the Group type
                // supplied here and a translated CoConTimer.
                clientCore.Microphone.HandleSpeechTimePauseResumed(SpeechTimeType.Group.Translate<Service.SpeechTimeType>(), id, paused, timer.Translate<ServerShared.CoConTimer>());
            }), null);
        }

        public void SpeechTimeEnabledDisabled(System.Collections.Generic.Dictionary<EventPublisher.SpeechTimeType, ObservableCollection<string>> speechTimeTypeAndIdsDic, bool enabled)
        {
            clientCore.MeetingData.UIDispatcher.BeginInvoke(new Action(() =>
            {
                // Rebuilds the dictionary with each key translated into the Service enum and each
                // id collection kept as is. Add throws if two publisher keys translate to the same
                // Service key, and this action has no catch.
                System.Collections.Generic.Dictionary<Service.SpeechTimeType, ObservableCollection<string>> dic = new System.Collections.Generic.Dictionary<Service.SpeechTimeType, ObservableCollection<string>>();
                foreach (var kvp in speechTimeTypeAndIdsDic)
                {
                    dic.Add(kvp.Key.Translate<Service.SpeechTimeType>(), kvp.Value);
                }
                clientCore.Microphone.HandleSpeechTimeEnabledDisabled(dic, enabled);
            }), null);
        }

        public void SpeechTimeUpdate(EventPublisher.SpeechTimeType speechTimeType, string seatid, int hostId, bool paused, System.TimeSpan speechTime, System.TimeSpan speechTimeUsed, SpeechTimeSettings speechtimesettings)
        {
            // Runs on the callback thread. Both the type and the settings are translated before
            // they are handed to Microphone.
            clientCore.Microphone.HandleSpeechTimeUpdate(speechTimeType.Translate<Service.SpeechTimeType>(), seatid, hostId, paused, speechTime, speechTimeUsed, speechtimesettings.Translate<Service.SpeechTimeSettings>());
        }

        public void DelegateAdded(User user)
        {
            clientCore.Delegate.UIDispatcher.BeginInvoke(new Action(() =>
            {
                // The user is translated inside the queued action, so the conversion also runs on
                // the Delegate dispatcher thread.
                clientCore.Delegate.HandleDelegateAdded(user.Translate<Service.User>());
            }), null);
        }

        public void DelegateCopied(int oldDelegateId, int newDelegateId, ObservableCollection<int> meetingUserIds)
        {
            clientCore.Delegate.UIDispatcher.BeginInvoke(new Action(() =>
            {
                // Queued on the Delegate dispatcher even though the copy is applied by
                // MeetingData.
                clientCore.MeetingData.DelegateCopied(oldDelegateId, newDelegateId, meetingUserIds);
            }), null);
        }

        public void DelegateEdited(User user, ObservableCollection<Group> groups)
        {
            clientCore.Delegate.UIDispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        // The groups sent with the edit are appended to the incoming user first,
                        // so they are present before Translate runs. This step happens even when
                        // AllDelegates is not loaded.
                        foreach (var group in groups)
                            user.Groups.Add(group);
                        // Without a loaded delegate list there is nothing to update, so the
                        // handler returns and OnDelegatesChanged is not raised.
                        if (clientCore.Delegate.AllDelegates == null)
                        {
                            return;
                        }

                        // An empty ActiveUntil is handled as an ordinary edit. A set value removes
                        // the delegate from the client lists instead of updating it.
                        if (!user.ActiveUntil.HasValue)
                            clientCore.Delegate.DelegateEdited(user.Translate<Service.User>());
                        else
                        {
                            // FirstOrDefault yields null when the id is absent; Remove then finds
                            // nothing and the list stays unchanged.
                            clientCore.Delegate.AllDelegates.Remove(clientCore.Delegate.AllDelegates.FirstOrDefault(x => x.Id == user.Id));
                            if (clientCore.Delegate.AllGroups != null)
                            {
                                // ToList takes a snapshot of the groups. Each group that contains
                                // the user drops its first entry with that id.
                                foreach (var group in clientCore.Delegate.AllGroups.ToList().Where(x => x.Users.Any(y => y.Id == user.Id)))
                                {
                                    group.Users.Remove(group.Users.FirstOrDefault(x => x.Id == user.Id));
                                }
                            }
                        }

                        // Raised after either branch, so listeners get one change notification per
                        // edit.
                        clientCore.Delegate.OnDelegatesChanged();
                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex, ex.Message);
                    }

                }), null);
        }

        public void DelegatesRemoved(ObservableCollection<int> ids)
        {
            // Runs directly on the callback thread, without dispatcher marshalling.
            clientCore.Delegate.DelegatesRemoved(ids);
        }

        public void GroupAdded(int id)
        {
            clientCore.Delegate.UIDispatcher.BeginInvoke(new Action(() =>
            {
                // Only the id arrives; HandleGroupAdded works from that id alone.
                clientCore.Delegate.HandleGroupAdded(id);
            }), null);
        }

        public void GroupEdited(int groupId)
        {
            clientCore.Delegate.UIDispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        if (clientCore.Delegate.AllGroups == null)
                        {
                            return;
                        }

                        // The callback carries only the id, so the current group is fetched from
                        // the server with GetGroup inside the dispatcher action. That call returns
                        // its result synchronously on the dispatcher thread.
                        var group = Service<Service.ICoCoSService>.Use(service => service.GetGroup(groupId));

                        // A null result ends the handler with no change and no OnDelegatesChanged.
                        if (group == null)
                        {
                            return;
                        }

                        if (!group.ActiveUntil.HasValue)
                        {
                            // Both Delegate and MeetingData receive the freshly fetched group, so
                            // their copies match the server.
                            clientCore.Delegate.GroupEdited(group);
                            clientCore.MeetingData.GroupEdited(group);
                        }
                        else
                        {
                            // A set ActiveUntil means the group is taken out of AllGroups, and out
                            // of every delegate's Groups list below, instead of being updated.
                            clientCore.Delegate.AllGroups.Remove(clientCore.Delegate.AllGroups.FirstOrDefault(x => x.Id == groupId));

                            if (clientCore.Delegate.AllDelegates != null)
                            {
                                // ToList snapshots the matching delegates before their Groups
                                // collections change.
                                foreach (var user in clientCore.Delegate.AllDelegates.Where(x => x.Groups.Any(y => y.Id == groupId)).ToList())
                                {
                                    user.Groups.Remove(user.Groups.FirstOrDefault(x => x.Id == groupId));
                                }
                            }
                        }

                        clientCore.Delegate.OnDelegatesChanged();
                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex, ex.Message);
                    }

                }), null);
        }

        public void GroupsRemoved(ObservableCollection<int> ids)
        {
            clientCore.Delegate.UIDispatcher.BeginInvoke(
                new Action(() =>
                {
                    try
                    {
                        if (clientCore.Delegate.AllGroups == null) return;
                        // The work is done on a copy that is assigned back at the end, so
                        // AllGroups is replaced as a whole rather than edited item by item. For
                        // example, with AllGroups ids {1,2,3} and ids {2,9}, temp ends as {1,3};
                        // id 9 matches nothing and is ignored.
                        ObservableCollection<Service.Group> temp = new ObservableCollection<Service.Group>();
                        foreach (var group in clientCore.Delegate.AllGroups)
                        {
                            temp.Add(group);
                        }
                        var removeItems = temp.Where(x => ids.Contains(x.Id)).ToList();
                        if (removeItems.Count > 0)
                        {
                            foreach (var item in removeItems)
                            {
                                temp.Remove(item);
                            }
                        }
                        // Delegates are unlinked from the removed groups only when the delegate
                        // list is loaded. An unloaded list is skipped and the groups are still
                        // removed.
                        if (clientCore.Delegate.AllDelegates != null)
                        {
                            foreach (var item in clientCore.Delegate.AllDelegates.Where(x => x.Groups.Any(g => ids.Contains(g.Id))).ToList())
                            {
                                // Every removed group is unlinked from the delegate.
                                foreach (var removed in item.Groups.Where(g => ids.Contains(g.Id)).ToList())
                                {
                                    item.Groups.Remove(removed);
                                }
                            }
                        }

                        // The reduced list is installed before MeetingData is told and before
                        // OnDelegatesChanged fires, so both see the groups already gone.
                        clientCore.Delegate.AllGroups = temp;
                        clientCore.MeetingData.GroupsRemoved(ids.ToList());
                        clientCore.Delegate.OnDelegatesChanged();
                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex, ex.Message);
                    }

                }), null);
        }

        public void UsersAddedToGroup(ObservableCollection<User> users, int groupId)
        {
            // The users are translated when the queued action runs, and the result is wrapped in a
            // new collection for HandleUsersAddedToGroup.
            clientCore.Delegate.UIDispatcher.BeginInvoke(
                new Action(() => clientCore.Delegate.HandleUsersAddedToGroup(
                    new ObservableCollection<Service.User>(users.Select(u => u.Translate<Service.User>())), groupId)), null);
        }

        public void UsersRemovedFromGroup(ObservableCollection<int> users, int groupId)
        {
            // No client list is changed here. The ids go out as a DelegatesRemovedFromGroup event,
            // unchanged, to whichever subscribers handle them.
            Caliburn.Micro.EventAggregatorUtility.GetInstance().Publish(new DelegatesRemovedFromGroup() { DelegateIds = users, GroupId = groupId });
        }

        public void BadgeNumberChanged(int userId, int BadgeNumber)
        {
            clientCore.Delegate.UIDispatcher.BeginInvoke(new Action(() =>
            {
                // The integer badge number is stored as a string. A user id not found in
                // AllDelegates, or an unloaded list, leaves everything unchanged.
                if (clientCore.Delegate.AllDelegates != null)
                {
                    var user = clientCore.Delegate.AllDelegates.FirstOrDefault(y => y.Id == userId);
                    if (user != null)
                    {
                        user.BadgeNumber = BadgeNumber.ToString();
                    }
                }
            }), null);
        }

        public void MeetingTitleChanged(int meetingId, string title)
        {
            clientCore.MeetingData.UIDispatcher.BeginInvoke(new Action(() =>
            {
                // The title is applied only when a meeting is open and its id matches meetingId;
                // titles for other meetings are dropped.
                if (clientCore.MeetingData.OpenedMeeting != null)
                {
                    if (clientCore.MeetingData.OpenedMeeting.Id == meetingId)
                    {
                        clientCore.MeetingData.OpenedMeeting.Title = title;
                    }
                }
            }), null);
        }

        public void VotingResultDeleted(int votingAgendaItemId)
        {
            // Runs directly on the callback thread.
            clientCore.Voting.HandleVotingResultDeleted(votingAgendaItemId);
        }

        public void ReponseWriteBadgeResult(EventPublisher.WriteBadgeResult result)
        {
            // The publisher's result is passed on untranslated.
            clientCore.Badge.ResponseWriteBadgeResult(result);
        }
        public void SinageBadgeIndicationChanged(bool indication)
        {
            // Acts only in the operator and signage applications; other modes ignore the
            // indication.
            if (clientCore.AppMod == ApplicationMode.OperatorApp || clientCore.AppMod == ApplicationMode.SignageApp)
                clientCore.Badge.SinageBadgeIndicationChanged(indication);
        }

        public void RequestPresentCount()
        {
            clientCore.MeetingData.UIDispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    // Queued on the MeetingData dispatcher, and any exception from the Voting
                    // handler is logged.
                    clientCore.Voting.OnRequestPresentCount();
                }
                catch (Exception ex)
                {
                    logger.Error(ex, ex.Message);
                }
            }), null);
        }

        public void HungVotingOccured()
        {
            clientCore.MeetingData.UIDispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    // OpenedMeeting and Agenda are dereferenced without null checks. If either is
                    // null, the exception is logged and nothing changes.
                    if (clientCore.MeetingData.OpenedMeeting.Agenda.ActiveVotingAgendaItem != null)
                    {
                        // The item is flagged before the Voting handler runs, so that handler
                        // already sees IsHungVoting set.
                        clientCore.MeetingData.OpenedMeeting.Agenda.ActiveVotingAgendaItem.IsHungVoting = true;
                        clientCore.Voting.HungVotingOccured();
                    }
                }
                catch (Exception ex)
                {
                    logger.Error(ex, ex.Message);
                }
            }), null);
        }

        public void RemoveVoteUser(UserInfo userInfo)
        {
            // The user info is translated and forwarded on the callback thread.
            clientCore.Voting.RemoveVoteUser(userInfo.Translate<Service.UserInfo>());
        }

        public void NotifyVotingSummaryToClient(VotingAgendaItemResultEx resultSummary)
        {
            // The summary is applied only while the opened meeting's State equals the string
            // "Running"; otherwise it is dropped. Parse runs on the callback thread.
            if (null != clientCore.MeetingData.OpenedMeeting && "Running" == clientCore.MeetingData.OpenedMeeting.State)
                clientCore.Voting.UpdateResultSummary(resultSummary.Parse());
        }

        public void AgendaItemSessionChanged(int agendaItemId, AgendaItemSession session)
        {
            try
            {
                // Inserts or updates a session by id on the matching agenda item, directly on the
                // callback thread.
                if (clientCore.MeetingData.OpenedMeeting?.Agenda?.AgendaItems != null)
                {
                    var item = clientCore.MeetingData.GetAgendaItem(agendaItemId, clientCore.MeetingData.OpenedMeeting.Agenda.AgendaItems);

                    if (item != null)
                    {
                        // SingleOrDefault throws when two sessions share the id. The exception is
                        // logged and the item keeps its previous duration.
                        var session2 = item.Sessions.SingleOrDefault(x => x.Id == session.Id);
                        if (session2 != null)
                        {
                            // For an existing session only the start and end times are copied; its
                            // other fields keep their client values.
                            session2.StartTime = session.StartTime;
                            session2.EndTime = session.EndTime;
                        }
                        else
                        {
                            item.Sessions.Add(session.Translate<SolnoRia.DataAccess.AgendaItemSession>());
                        }
                        // The duration is recomputed after either branch, so it reflects the added
                        // or changed session.
                        item.SetDuration();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        public void ShowAgendaTypeEvent(string appMode)
        {
            // The application mode arrives as a string and is passed on unchanged.
            clientCore.MeetingData.DoShowEvent(appMode);
        }

        public void HideAgendaTypeEvent(string appMode)
        {
            clientCore.MeetingData.DoHideEvent(appMode);
        }

        public void AddMeetingUserToCurrentMeeting(ObservableCollection<MeetingUser> auMeetingUsers)
        {
            // Each meeting user is translated and collected into a new collection before it is
            // handed to MeetingData.
            clientCore.MeetingData.AddMeetingUserToMeeting(new ObservableCollection<Service.MeetingUser>(auMeetingUsers.Select(o => o.Translate<Service.MeetingUser>())));
        }

        public void ResetSignageAgendaFontSizeEvent()
        {
            // Restores the defaults directly on the callback thread. 19.5 is 13 × 1.5, the same
            // ratio that the increase and decrease handlers keep.
            clientCore.SignageAgendaNormalFontSize = 13;
            clientCore.SignageAgendaActiveFontSize = 19.5;
        }

        public void FinishHungVotingEvent()
        {
            clientCore.Voting.FinishHungVotingEvent();
        }

        public void VotingTemplateAdded(int votingTemplateId)
        {
            // The async lambda is wrapped as an Action, so BeginInvoke only starts it. The
            // dispatcher does not wait for the awaited HandleVotingTemplateAdded to finish.
            clientCore.Voting.UIDispatcher.BeginInvoke(new Action(async () => await clientCore.Voting.HandleVotingTemplateAdded(votingTemplateId)), null);
        }

        public void VotingTemplateDeleted(int id)
        {
            clientCore.Voting.UIDispatcher.BeginInvoke(
                new Action(() => clientCore.Voting.HandleVotingTemplateDeleted(id)), null);
        }

        public void VotingTempCleared()
        {
            clientCore.Voting.UIDispatcher.BeginInvoke(
                new Action(() => clientCore.Voting.HandleVotingTemplateCleared()), null);
        }

        public void DelegateListAdded(ObservableCollection<User> users)
        {
            clientCore.Delegate.UIDispatcher.BeginInvoke(
                new Action(() => clientCore.Delegate.HandleDelegateListAdded(users.Select(u => u.Translate<Service.User>()))),
                null);
        }

        public void MeetingPuausedTimeUpdated(int meetingId, TimeStamp timeStamp)
        {
            // The timestamp is translated inside the queued action before MeetingData receives it.
            clientCore.MeetingData.UIDispatcher.BeginInvoke(
                new Action(() => clientCore.MeetingData.OnMeetingPauseTimeUpdated(meetingId, timeStamp.Translate<SolnoRia.DataAccess.TimeStamp>())),
                null);
        }

        public void MicUnitEvent(int systemId, EventPublisher.MicrophoneState state)
        {
            // Queued on the MeetingData dispatcher even though the state is applied by Microphone.
            clientCore.MeetingData.UIDispatcher.BeginInvoke(
                new Action(() => clientCore.Microphone.HandleMicUnitEvent(systemId, state.Translate<SolnoRia.MicrophoneState>())), null);
        }

        public void HungVotingOptionChanged(int newOption)
        {
            clientCore.Voting.OnHungVotingOptionChanged(newOption);
        }

        public void CoConServicesDeleted(ObservableCollection<int> coConServiceIDs)
        {
            // The CoConService handlers below run directly on the callback thread with the ids as
            // received.
            clientCore.CoConService.HandleServiceDeleted(coConServiceIDs);
        }

        public void CoConServiceAdded(int conferenceServiceId)
        {
            clientCore.CoConService.HandleServiceAdded(conferenceServiceId);
        }

        public void CoConServiceEdited(int conferenceServiceId)
        {
            clientCore.CoConService.HandleServiceEdited(conferenceServiceId);
        }

        public void CoConServiceSeatSeted(int unitId, int coConServiceID, CoConServiceState serviceState)
        {
            // Only the service state is translated; the unit and service ids pass through
            // unchanged.
            clientCore.CoConService.HandleSeatServiceSeted(unitId, coConServiceID, serviceState.Translate<Service.CoConServiceState>());
        }

        public void DocumentAdded(SolnoRia.DataAccess.Document document)
        {
            // The Document handlers below run directly on the callback thread. Documents are
            // translated first, and ids are forwarded as received.
            clientCore.Document.HandleDocumentAdded(document.Translate<Service.Document>());
        }

        public void DocumentWithAgendaAdded(int id)
        {
            clientCore.Document.HandleDocumentWithAgendaAdded(id);
        }

        public void DocumentAddedToAgenda(int documentId, int agendaItemId)
        {
            clientCore.Document.HandleDocumentAddedToAgenda(documentId, agendaItemId);
        }

        public void DocumentRemoveFromAgenda(ObservableCollection<int> documentIDs, int agendaItemId)
        {
            clientCore.Document.HandleRemoveFromAgenda(documentIDs, agendaItemId);
        }

        public void DocumentEdited(SolnoRia.DataAccess.Document document)
        {
            clientCore.Document.HandleDocumentEdited(document.Translate<Service.Document>());
        }

        public void DocumentDeleted(ObservableCollection<int> documentIDs)
        {
            clientCore.Document.HandleDocumentDeleted(documentIDs);
        }

        public void MessageSent(Message msg)
        {
            clientCore.Message.ReceiveMessage(msg.Translate<Service.Message>());
        }

        public void SignageSynchronised(DocumentSyncOption option)
        {
            // The sync option is translated before the Document model applies it.
            clientCore.Document.OnSyncedSignageDocument(option.Translate<ServerShared.DocumentSyncOption>());
        }

        public void SignageUnSynchronised()
        {
            clientCore.Document.OnUnSyncSignageDocument();
        }

        public void PdfScrollTopChanged(double scrollTop)
        {
            // The scroll offset is forwarded as received so the signage view can follow it.
            clientCore.Document.OnPdfScrollTopSynced(scrollTop);
        }

        public void DelegateScreenSet(bool isLocked, bool isGoto, bool isShow, CoConScreen screen, ScreenControlOptions options)
        {
            // The screen and the options are both translated; the three flags pass through
            // unchanged.
            clientCore.ScreenControl.HandleScreenChanged(isLocked, isGoto, isShow, screen.Translate<Service.CoConScreen>(), options.Translate<SolnoRia.ScreenControlOptions>());
        }

        public void ScreenLockRemoved()
        {
            clientCore.ScreenControl.HandleAllScreenUnlocked();
        }

        public void PasswordChanged(int delegateId, string password)
        {
            // Writes the new password into the opened meeting's matching meeting user and into the
            // AllDelegates entry. Each write happens only if that entry is found, and all of it
            // runs on the callback thread.
            if (clientCore.MeetingData.OpenedMeeting != null &&
                clientCore.MeetingData.OpenedMeeting.MeetingUsers != null)
            {
                // Takes the first meeting user whose UserId matches and uses its User object.
                var user = clientCore.MeetingData.OpenedMeeting.MeetingUsers.Where(mu => mu.UserId == delegateId).Select(mu => mu.User)
                    .FirstOrDefault();
                if (user != null)
                    user.Password = password;
            }

            var delegateUser = clientCore.Delegate.AllDelegates?.FirstOrDefault(y => y.Id == delegateId);
            if (delegateUser != null)
                delegateUser.Password = password;
        }

        public void DelegateOnSeatStatusChanged(int seatNumber, int meetingDelegateId, DelegateOnSeatStatus status)
        {
            // The seat status is translated before Badge receives it.
            clientCore.Badge.DelegateOnSeatStatusChanged(seatNumber, meetingDelegateId, status.Translate<Service.DelegateOnSeatStatus>());
        }

        public void ClearMessageOnSignageEvent()
        {
            clientCore.Voting.OnClearMessageOnSignageEvent();
        }

        public void ChangeTcastState(bool state)
        {
        }

        public void TcastLoginChanged()
        {
        }

        public void TcastStarted()
        {
            // The start notification is handed to MeetingData directly on the callback thread.
            clientCore.MeetingData.OnMeetingStarted();
        }

        public void VotingStopped()
        {
            // Queued on the Delegate dispatcher. Nothing happens if Voting has not been created.
            clientCore.Delegate.UIDispatcher.BeginInvoke(
                new Action(() => { if (clientCore.Voting != null) clientCore.Voting.OnVoteStopped(); }), null);
        }

        public void HungVotingStopped()
        {
            clientCore.Delegate.UIDispatcher.BeginInvoke(
                new Action(() =>
                    {
                        // Uses the same stop path as VotingStopped, but only while Voting reports
                        // that a hung voting is in progress; otherwise it is ignored.
                        if (clientCore.Voting != null && clientCore.Voting.IsHungVotingHappen)
                            clientCore.Voting.OnVoteStopped();
                    }), null);
        }

        public void VotingStatusChanged(EventPublisher.VotingStatus votingStatus)
        {
            clientCore.Delegate.UIDispatcher.BeginInvoke(
                new Action(() =>
                    {
                        try
                        {
                            // All five conditions must hold: a meeting is open and in the
                            // "Running" state, it has at least one meeting room, and seat nodes
                            // are loaded for the current room synoptic. Otherwise the status
                            // change is dropped.
                            if (clientCore.MeetingData.OpenedMeeting != null
                                && "Running" == clientCore.MeetingData.OpenedMeeting.State
                                && null != clientCore.MeetingData.OpenedMeeting.MeetingRooms
                                && 0 < clientCore.MeetingData.OpenedMeeting.MeetingRooms.Count
                                && null != clientCore.RoomData.SeatNodesInCurrentRoomSynoptic)
                            {
                                // On VotingStarted, unsaved local edits to the active voting item
                                // (HasChanged) are rolled back first, so voting runs against the
                                // stored item.
                                if (votingStatus == EventPublisher.VotingStatus.VotingStarted
                                    && clientCore.MeetingData.OpenedMeeting.Agenda.ActiveVotingAgendaItem != null
                                    && clientCore.MeetingData.OpenedMeeting.Agenda.ActiveVotingAgendaItem.HasChanged)
                                {
                                    clientCore.Voting.RollbackVotingAgendaItemChange(
                                        clientCore.MeetingData.OpenedMeeting.Agenda.ActiveVotingAgendaItem);
                                }
                                // Seats are updated to the new status before the Voting model
                                // receives it.
                                clientCore.MeetingData.UpdateSeatsToVotingStatus(votingStatus.Translate<Service.VotingStatus>());

                                clientCore.Voting.ChangeVotingStatus(votingStatus.Translate<Service.VotingStatus>());
                            }
                        }
                        catch (Exception ex)
                        {
                            logger.Error(ex, ex.Message);
                        }
                    }), null);
        }

        public void ReponseBadgeInformation(int microphoneNumber, BadgeInformation badgeInformation)
        {
            // The badge information is passed on untranslated.
            clientCore.Badge.ReponseBadgeInformation(microphoneNumber, badgeInformation);
        }

        public void PresenceCheckingCount(int count)
        {
            // Runs directly on the callback thread, like the attendance result below.
            clientCore.Voting.PreseceCheckingCoutUpdate(count);
        }

        public void PresentCheckingResult(bool isPass, int totalNum, int presenceNum, string strQuorum)
        {
            clientCore.Voting.GetAttendance(isPass, totalNum, presenceNum, strQuorum);
        }

        public void VotingResultChanged(string outcomeMsg, VotingOption votingOption)
        {
            // The option is translated inside the queued action, on the Delegate dispatcher
            // thread.
            clientCore.Delegate.UIDispatcher.BeginInvoke(
                new Action(() => clientCore.Voting.UpdateVotingResult(outcomeMsg, votingOption.Translate<Service.VotingOption>())), null);
        }

        public void AgendaItemAdded(int agendaItemId)
        {
            // Handled in every application mode, unlike the update and delete handlers that
            // follow.
            clientCore.MeetingData.OnAddedAgendaItemReturn(agendaItemId);
        }

        public void AgendaItemUpdated(int agendaItemId)
        {
            // Agenda item updates are applied only in the operator and signage applications.
            if (clientCore.AppMod == ApplicationMode.OperatorApp || clientCore.AppMod == ApplicationMode.SignageApp)
                clientCore.MeetingData.OnUpdatedAgendaItemReturn(agendaItemId);
        }

        public void RelatedChangesByAgendaItemAction(
            Dictionary<int, KeyValuePair<string, decimal>> dictionary)
        {
            // The dictionary is forwarded untouched, and only in the operator and signage
            // applications.
            if (clientCore.AppMod == ApplicationMode.OperatorApp || clientCore.AppMod == ApplicationMode.SignageApp)
                clientCore.MeetingData.OnRelatedChangesByDeleteReturn(dictionary);
        }

        public void AllAgendaItemDeleted(int meetingId)
        {
            if (clientCore.AppMod == ApplicationMode.OperatorApp || clientCore.AppMod == ApplicationMode.SignageApp)
                clientCore.MeetingData.OnAllAgendaItemDeletedReturn(meetingId);
        }

        public void AgendaItemDeleted(int Id)
        {
            if (clientCore.AppMod == ApplicationMode.OperatorApp || clientCore.AppMod == ApplicationMode.SignageApp)
                clientCore.MeetingData.OnAgendaItemDeletedReturn(Id);
        }

        public void FeedbackMultipleVoteStates(
            Dictionary<UserInfo, ObservableCollection<int>> votingChoices)
        {
            try
            {
                // Each choice a user made is forwarded separately, and a null or empty list
                // forwards 0. For example, {A:[2,3], B:[]} produces the calls (A,2), (A,3) and
                // (B,0).
                foreach (var system in votingChoices.Keys)
                {
                    if (votingChoices[system] != null && votingChoices[system].Count > 0)
                    {
                        foreach (var o in votingChoices[system])
                        {
                            clientCore.Voting.GetVotingChoiceDic(system.Translate<Service.UserInfo>(), o);
                        }
                    }
                    else
                    {
                        clientCore.Voting.GetVotingChoiceDic(system.Translate<Service.UserInfo>(), 0);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        public void MeetingDelegateUnseated(int meetingId, int seatNumber)
        {
            // Runs on the callback thread. The seat number is passed straight through.
            clientCore.MeetingData.MeetingDelegateUnseated(meetingId, seatNumber);
        }

        public void MeetingDelegateSeated(int meetingId, int seatNumber, int meetingUserId)
        {
            // MeetingData takes the meeting user id before the seat number, so the two arguments
            // are swapped relative to this callback.
            clientCore.MeetingData.MeetingDelegateSeated(meetingId, meetingUserId, seatNumber);
        }

        public void SeatingWrongCredential(int seatNumber)
        {
            clientCore.MeetingData.SeatingWrongCredential(seatNumber);
        }

        public void MeetingUserFromMeetingGroupRemoved(int meetingId, ObservableCollection<KeyValuePair<int, int>> usersGroups)
        {
            // The list of user and group id pairs is forwarded as received.
            clientCore.MeetingData.MeetingUserFromMeetingGroupRemoved(meetingId, usersGroups);
        }

        public void GetOperatorChoice(ObservableCollection<VotingOption> votingOptions)
        {
            clientCore.Delegate.UIDispatcher.BeginInvoke(
                new Action(() =>
                    {
                        try
                        {
                            // TopVotingOptions is replaced before OnGetOperatorChoice runs, so the
                            // handler sees the new options.
                            clientCore.Voting.TopVotingOptions = new ObservableCollection<Service.VotingOption>(votingOptions.Select(o => o.Translate<Service.VotingOption>()));
                            clientCore.Voting.OnGetOperatorChoice();
                        }
                        catch (Exception ex)
                        {
                            logger.Error(ex, ex.Message);
                        }
                    }), null);
        }

        public void ReponseVoteUsers(ObservableCollection<UserInfo> users)
        {
            clientCore.MeetingData.UIDispatcher.BeginInvoke(
                new Action(() =>
                    {
                        try
                        {
                            // The vote users are translated into a new collection on the
                            // MeetingData dispatcher and set up through InitAllVoteUserInfo.
                            clientCore.Voting.InitAllVoteUserInfo(new ObservableCollection<Service.UserInfo>(users.Select(u => u.Translate<Service.UserInfo>())));
                        }
                        catch (Exception ex)
                        {
                            logger.Error(ex, ex.Message);
                        }
                    }), null);
        }

        public void ReponseTempVoteUser(UserInfo userInfo)
        {
            // The temporary vote user is translated and forwarded on the callback thread.
            clientCore.Voting.ReponseTempVoteUser(userInfo.Translate<Service.UserInfo>());
        }

        public void ResponseRequestState(bool state)
        {
            // The request state and request settings go straight to Microphone on the callback
            // thread.
            clientCore.Microphone.RequestStateChanged(state);
        }

        public void ResponseRequestSetting(TimeSpan totalTime, TimeSpan warningTime, bool countDown, TimeSpan usedTime)
        {
            clientCore.Microphone.ResponseRequestSetting(totalTime, warningTime, countDown, usedTime);
        }

        public void RequestTimeSettingChanged(TimeSpan totalTime, TimeSpan warningTime, bool countDown)
        {
            try
            {
                // Updates the existing RequestTimerSetting in place rather than replacing it. If
                // that object is null, the exception is logged and nothing is set.
                clientCore.Microphone.RequestTimerSetting.TotalTime = new TimeSpan(totalTime.Ticks);
                clientCore.Microphone.RequestTimerSetting.WarningTime = new TimeSpan(warningTime.Ticks);
                clientCore.Microphone.RequestTimerSetting.CountDown = countDown;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        public void RequestSessionMasterChanged(bool used, string reqMaster)
        {
            // Both values are written directly to clientCore on the callback thread.
            clientCore.IsRequestSessionMasterUsed = used;
            clientCore.RequestSessionMaster = reqMaster;
        }

        public void ResponseRequestEnable(bool isEnable)
        {
            // The enable flag is forwarded to Microphone on the callback thread.
            clientCore.Microphone.RequestSessionEnableChanged(isEnable);
        }

        public void RequestSessionTempMasterChanged(string temRequestMaster)
        {
            // Stored directly on clientCore, with no dispatcher.
            clientCore.RequestSessionTempMaster = temRequestMaster;
        }

        public void MsgToOperatorSent(string msg)
        {
            // Queued on the MeetingData dispatcher even though CoConService handles the message.
            clientCore.MeetingData.UIDispatcher.BeginInvoke(
                new Action(() => clientCore.CoConService.HandleMsgToOperatorSent(msg)), null);
        }

        public void DelegateNumberWithVotingRight(int mu, int muWithVR)
        {
            // Both counts are applied together inside the queued action.
            clientCore.MeetingData.UIDispatcher.BeginInvoke(
                new Action(() => clientCore.MeetingData.UpdateNumberOfDelegatesWithVotingRight(mu, muWithVR)), null);
        }

        public void DefaultVolumeUpdated(int volume)
        {
            // Default and current volume updates both go to UpdateCurrentVolume with the value as
            // received.
            clientCore.MeetingData.UpdateCurrentVolume(volume);
        }

        public void CurrentVolumeUpdated(int volume)
        {
            clientCore.MeetingData.UpdateCurrentVolume(volume);
        }

        public void UsersInMeetingAdded(int meetingId, ObservableCollection<MeetingUser> meetingUsers)
        {
            // Select is lazy, so MeetingData decides when the meeting users are translated.
            clientCore.MeetingData.UsersInMeetingAdded(meetingId, meetingUsers.Select(o => o.Translate<Service.MeetingUser>()));
        }

        public void UsersInMeetingRemoved(int meetingId, ObservableCollection<int> meetingUserIds)
        {
            clientCore.MeetingData.UsersInMeetingRemoved(meetingId, meetingUserIds);
        }

        public void GroupsInMeetingRemoved(int meetingId, ObservableCollection<MeetingGroup> meetingGroups)
        {
            // The meeting groups are translated eagerly into a new collection before they are
            // forwarded.
            clientCore.MeetingData.GroupsInMeetingRemoved(meetingId, new ObservableCollection<Service.MeetingGroup>(meetingGroups.Select(o => o.Translate<Service.MeetingGroup>())));
        }

        public void OperatorAppModeUpdated()
        {
            clientCore.MeetingData.OperatorAppModeUpdated();
        }

        public void DocumentSyncStateChange(DocumentSyncState state)
        {
            // The sync state is passed on untranslated, on the callback thread.
            clientCore.MeetingData.DocumentSyncStateChanged(state);
        }

        public void DocumentNotExistFault(ObservableCollection<string> fileNames)
        {
            // The missing file names are handled inside the queued action on the MeetingData
            // dispatcher.
            clientCore.MeetingData.UIDispatcher.BeginInvoke(
                new Action(() => clientCore.MeetingData.DocumentNotExistFault(fileNames)), null);
        }

        public void AgendaItemLevelUpReturn(int id)
        {
            // The agenda level and move handlers below forward the id directly on the callback
            // thread.
            clientCore.MeetingData.OnAgendaItemLevelUpReturn(id);
        }

        public void AgendaItemLevelDownReturn(int id)
        {
            clientCore.MeetingData.OnAgendaItemLevelDownReturn(id);
        }

        public void AgendaItemMoveDownReturn(int id)
        {
            clientCore.MeetingData.OnAgendaItemMoveDownReturn(id);
        }

        public void AgendaItemMoveUpReturn(int id)
        {
            clientCore.MeetingData.OnAgendaItemMoveUpReturn(id);
        }

        public void VotingTimeChanged(int itemId, DateTime time, string state)
        {
            try
            {
                // Requires an open meeting with a loaded agenda. Items that are not
                // VotingAgendaItem are ignored.
                if (clientCore.MeetingData.OpenedMeeting != null
                    && clientCore.MeetingData.OpenedMeeting.Agenda != null
                    && clientCore.MeetingData.OpenedMeeting.Agenda.AgendaItems != null)
                {
                    var item = clientCore.MeetingData.GetAgendaItem(itemId, clientCore.MeetingData.OpenedMeeting.Agenda.AgendaItems);
                    
                    if (item != null && item is Service.VotingAgendaItem)
                    {
                        var votingItem = (item as Service.VotingAgendaItem);
                        // Only the exact strings "VotingStarted" and "VotingStopped" are acted on.
                        // A start sets the start time and clears the end time, so a restarted
                        // voting shows no stale end. A stop sets only the end time, and any other
                        // state value is ignored.
                        if (state == "VotingStarted")
                        {
                            votingItem.VotingStartTime = time;
                            votingItem.VotingEndTime = null;
                        }
                        else if (state == "VotingStopped")
                        {
                            votingItem.VotingEndTime = time;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        public void IntroducedBadgeStarted()
        {
            // The introduce badge and badge during voting handlers below go straight to Voting on
            // the callback thread.
            clientCore.Voting.OnIntroduceBadgeNotice();
        }

        public void IntroducedBadgeStopped()
        {
            clientCore.Voting.OnIntroduceBadgeOk();
        }

        public void BadgeInsertedDuringVoting(int systemUnitId, int userId)
        {
            clientCore.Voting.BadgeInsertedDuringVotingHandler(systemUnitId, userId);
        }

        public void BadgeRemovedDuringVoting(int systemUnitId)
        {
            clientCore.Voting.BadgeRemovedDuringVotingHandler(systemUnitId);
        }

        public void RoomServiceStateChanged(string state)
        {
            // The room service state arrives as a string and is passed on unchanged.
            clientCore.OnRoomServiceStateChanged(state);
        }

        public void RoomServiceErsConnectionChanged(string state)
        {
            clientCore.OnRoomServiceErsConnectionChanged(state);
        }

        public void LectureUsersUpdated(int removedUserId, int addedUserId, int lectureId)
        {
            // The removed and added user ids are forwarded together with the lecture id.
            clientCore.MeetingData.LectureUsersUpdated(removedUserId, addedUserId, lectureId);
        }

        public void SeatLoginStateUpdated(ObservableCollection<SeatLoginState> seatLoginStates)
        {
            // The seat login states are translated eagerly into a list before RoomData receives
            // them.
            clientCore.RoomData.SeatLoginStateUpdated(new System.Collections.Generic.List<SolnoRia.SeatLoginState>(seatLoginStates.Select(o => o.Translate<SolnoRia.SeatLoginState>())));
        }

        public void TimerOnMeetingUsersUpdated(ObservableCollection<MeetingUser> meetingUsers)
        {
            // ToList forces the translation on the callback thread, before the timer handler runs.
            clientCore.MeetingData.HandleTimerOnMeetingUserUpdate(meetingUsers.Select(n => n.Translate<Service.MeetingUser>()).ToList());
        }

        public void TimerOnMeetingGroupsUpdated(ObservableCollection<MeetingGroup> meetingGroups)
        {
            // The groups are materialised the same way as the meeting users above.
            clientCore.MeetingData.HandleTimerOnMeetingGroupUpdate(meetingGroups.Select(n => n.Translate<Service.MeetingGroup>()).ToList());
        }

        public void VotingOptionDescriptionChanged(int agendaItemId, int optionId, string description)
        {
            clientCore.MeetingData.VotingOptionDescriptionChanged(agendaItemId, optionId, description);
        }

        public void DelegateUnitSynchronizationChanged(bool value)
        {
            clientCore.Document.OnDelegateUnitSynchronizationEvent(value);
        }

        public void MeetingsUpdated()
        {
            // The event aggregator calls below only notify subscribers; no client state is changed
            // here.
            Caliburn.Micro.EventAggregatorUtility.GetInstance().Publish(new MeetingsUpdated());
        }

        public void AdvancedSpeechTimerTemplateUpdated()
        {
            Caliburn.Micro.EventAggregatorUtility.GetInstance().Publish(new Event.AdvancedTimer.AdvancedSpeechTimerTemplateUpdated());
        }

        public void AdvancedDelegateSpeechTimersUpdated(ObservableCollection<AgendaDelegateSpeechTimer> timers)
        {
            // The timers are translated eagerly so that subscribers receive a ready list.
            Caliburn.Micro.EventAggregatorUtility.GetInstance().Publish(new Event.AdvancedTimer.AdvancedDelegateSpeechTimersUpdated()
            { Timers = timers.Select(o => o.Translate<Service.AgendaDelegateSpeechTimer>()).ToList() });
        }

        public void AdvancedGroupSpeechTimersUpdated(ObservableCollection<AgendaGroupSpeechTimer> timers)
        {
            Caliburn.Micro.EventAggregatorUtility.GetInstance().Publish(new Event.AdvancedTimer.AdvancedGroupSpeechTimersUpdated()
            { Timers = timers.Select(o => o.Translate<Service.AgendaGroupSpeechTimer>()).ToList() });
        }


        public void ActiveAgendaItemChanged(int agendaItemId)
        {
            // The agenda and speech timer changes below are handed to MeetingData directly on the
            // callback thread.
            clientCore.MeetingData.AgendaItemsStateChanged(agendaItemId);
        }

        public void ActiveAdvancedSpeechTimerChanged(int agendaItemId)
        {
            clientCore.MeetingData.AdvancedSpeechTimerChanged(agendaItemId);
        }

        public void MeetingInstantAdvancedSpeechTimerChanged(int meetingId, bool isInstant)
        {
            clientCore.MeetingData.MeetingInstantSpeechTimerChanged(meetingId, isInstant);
        }

        public void RoomUpdated()
        {
            Caliburn.Micro.EventAggregatorUtility.GetInstance().Publish(new Event.Room.RoomUpdated());
        }

        public void MeetingDeleted(int id)
        {
            Caliburn.Micro.EventAggregatorUtility.GetInstance().Publish(new Event.PreMeeting.MeetingDeleted() { MeetingId = id });
        }

        public void MeetingProgressChanged(int meetingId, MeetingProgress progress)
        {
            // The progress value is published as received, without translation.
            Caliburn.Micro.EventAggregatorUtility.GetInstance().Publish(new Event.Meeting.MeetingProgressChanged() { MeetingId = meetingId, Progress = progress });
        }

        public void MeetingUserLoginBehaviorUpdated(DelegateLoginBehavior behavior)
        {
            // Acts only in the operator application, and only for the meeting that is currently
            // open.
            if (clientCore.AppMod != ApplicationMode.OperatorApp) return;

            if (clientCore.MeetingData.OpenedMeeting?.Id == behavior.MeetingId)
            {
                clientCore.MeetingData.OpenedMeeting.DelegateLoginBehaviors.Add(behavior.Translate<SolnoRia.DataAccess.DelegateLoginBehavior>());
                // A missing MeetingUserId becomes 0 through GetValueOrDefault before the added
                // notification is raised.
                clientCore.MeetingData.OnMeetingUserLoginBehaviorAdded(behavior.MeetingId, behavior.MeetingUserId.GetValueOrDefault(), behavior.TimeStamp);
            }
        }

        public void MeetingUserLogoutBehaviorUpdated(DelegateLogoutBehavior behavior)
        {
            if (clientCore.AppMod != ApplicationMode.OperatorApp) return;

            if (clientCore.MeetingData.OpenedMeeting?.Id == behavior.MeetingId)
            {
                // The logout is appended to the open meeting's behaviors, and no notification
                // follows.
                clientCore.MeetingData.OpenedMeeting.DelegateLogoutBehaviors.Add(behavior.Translate<SolnoRia.DataAccess.DelegateLogoutBehavior>());
            }
        }

        public void MeetingMicrophoneRequestUpdated(int meetingId, MicrophoneRequest data)
        {
            if (clientCore.AppMod != ApplicationMode.OperatorApp) return;

            if (clientCore.MeetingData.OpenedMeeting?.Id == meetingId)
            {
                // The same translated instance is added to Requests and passed to the added
                // notification.
                var requestOnServer = data.Translate<SolnoRia.DataAccess.MicrophoneRequest>();
                clientCore.MeetingData.OpenedMeeting.Requests.Add(requestOnServer);
                clientCore.MeetingData.OnMeetingMicrophoneRequestAdded(meetingId, requestOnServer);
            }
        }

        public void MeetingMicrophoneSpeakBehaviorUpdated(int meetingId, MicrophoneSpeakBehavior data)
        {
            if (clientCore.AppMod != ApplicationMode.OperatorApp) return;

            if (clientCore.MeetingData.OpenedMeeting?.Id == meetingId)
            {
                var behavior = data.Translate<SolnoRia.DataAccess.MicrophoneSpeakBehavior>();
                // SingleOrDefault throws when two stored behaviors share the id, and this handler
                // has no catch. A missing match appends the behavior and raises the added
                // notification.
                var behaviorFromInstance = clientCore.MeetingData.OpenedMeeting.SpeakBehaviors.SingleOrDefault(x => x.Id == behavior.Id);
                if (behaviorFromInstance == null)
                {
                    clientCore.MeetingData.OpenedMeeting.SpeakBehaviors.Add(behavior);
                    clientCore.MeetingData.OnMeetingMicrophoneSpeakBehaviorAdded(meetingId, behavior);
                }
                else
                {
                    // An existing behavior is updated in place by copying these five fields. No
                    // added notification is raised for an update.
                    behaviorFromInstance.SeatNumber = behavior.SeatNumber;
                    behaviorFromInstance.EndTime = behavior.EndTime;
                    behaviorFromInstance.StartTime = behavior.StartTime;
                    behaviorFromInstance.MeetingUserId = behavior.MeetingUserId;
                    behaviorFromInstance.MeetingId = behavior.MeetingId;
                }
            }
        }

        #endregion ICoCoSEventPublisherServiceCallback Members
    }
}
