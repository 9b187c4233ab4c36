/*
 * Serves client requests by forwarding each call, almost always unchanged, to the processor that
 * the stored ClientManager exposes as ClientsToProcessor. The connection lifecycle, the license
 * module check and the agenda-editing calls go to ClientManager itself instead. GetOperators is
 * the only member that builds its result here. Members marked MethodImplOptions.Synchronized lock
 * this instance for the whole forwarded call, so they run one at a time with each other. Members
 * without the attribute take no lock and can run alongside them. Every call reads the
 * clientManager field again, so the manager set at construction, or assigned later, must be
 * non-null.
 */
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Dto.Meeting;
using SolnoRia.DataAccess.Dto.Unicos;
using SolnoRia.DataAccess.ErsRoomService;
using SolnoRia.Processor;
using SolnoRia.Processor.ClientsToProcessor;
using ServerShared;
using ServerShared.Configuration.Dto;
using ServerShared.Dto;
using ServerShared.Room;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace SolnoRia.ClientRouter
{
    /// <summary>
    /// One object implements the whole set of client-facing interfaces, so a caller holding any one
    /// of them reaches the same instance, the same lock and the same manager. Each synchronized
    /// member locks on the instance itself, so two callers using different interfaces still queue
    /// behind each other. No data is kept here apart from the manager reference.
    /// </summary>
    internal class EventsFromClientPlugin : IClientMangerPluginHost, IDataSet, IMicrophoneSet, IRoomSet, IMeetingSet, IVotingSet, IBadgeSet, ICameraSet, ITranslateSet, ICoConServiceSet, ICuIpSet, IDocumnetSet, IScreenControlSet, IMessage, IControlRoomSet, ITimerSet, ISetInteractive, IVotingTemplateSet, ICateringSet, IUnicosInterfaceLanguageSet
    {
        /// <summary>
        /// The field is public and not readonly, so code elsewhere can replace the manager. Every
        /// later call, synchronized or not, then goes to the new one. ClientsToProcessor is also
        /// read on each call rather than cached here, so whichever processor the manager holds at
        /// that moment receives the request.
        /// </summary>
        public ClientManager clientManager;

        /// <summary>
        /// Stores the manager without checking it. A null manager therefore fails only at the first
        /// forwarded call, with a NullReferenceException, not here during construction.
        /// </summary>
        public EventsFromClientPlugin(ClientManager clientManager)
        {
            this.clientManager = clientManager;
        }

        /// <summary>
        /// Takes no lock, so it can run while ConnectSystemRouterPlugin holds the instance lock to
        /// load or unload the system plugin. The parameters returned reflect whatever state the
        /// processor is in at that moment.
        /// </summary>
        public SystemRouterPluginParameters GetSystemRouterPluginParameters()
        {
            return clientManager.ClientsToProcessor.GetSystemPluginParameters();
        }

        /// <summary>
        /// Runs under the instance lock, so two startup-screen updates cannot interleave through
        /// this object. The colours and font size arrive as plain ints, and the logo position and
        /// path as strings. None is range-checked or parsed here, so invalid values reach the
        /// processor as sent.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void SetUnicosStartupScreen(int backgrouondColor, int fontColor, int fontSize, string logoPosition, string logoPath)
        {
            clientManager.ClientsToProcessor.SetUnicosStartupScreen(backgrouondColor, fontColor, fontSize, logoPosition, logoPath);
        }

        /// <summary>
        /// Hands back the processor's list reference directly. This class makes no copy of it and
        /// takes no lock around the read.
        /// </summary>
        public List<Plugin> GetSystemRouterPlugins()
        {
            return clientManager.ClientsToProcessor.GetSystemPlugins();
        }
        /// <summary>
        /// The flag alone chooses the action: true calls LoadSystemPlugin and false calls
        /// UnloadSystemPlugin. The current plugin state is not checked first, so two calls with
        /// true ask the processor to load twice. Holding the lock keeps a load and an unload from
        /// overlapping through this instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void ConnectSystemRouterPlugin(bool connect)
        {
            if (connect)
            {
                clientManager.ClientsToProcessor.LoadSystemPlugin();
            }
            else
            {
                clientManager.ClientsToProcessor.UnloadSystemPlugin();
            }
        }

        /// <summary>
        /// Returns the processor's room number as an int, without a lock and without caching it.
        /// </summary>
        public int GetServerRoom()
        {
            return clientManager.ClientsToProcessor.GetServerRoom();
        }

        /// <summary>
        /// The setting name is passed through without trimming or case folding. What an unknown
        /// name yields is decided by the processor, not here.
        /// </summary>
        public string GetServerSetting(string settingName)
        {
            return clientManager.ClientsToProcessor.GetServerSetting(settingName);
        }

        // Reboot service
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool RebootSystem()
        {
            // The lock is held until the processor's reboot call returns, so every other
            // synchronized member waits for it. The bool result comes back unchanged.
            return clientManager.ClientsToProcessor.RebootSystem();
        }

        /// <summary>
        /// Unlike most plain getters in this class, this read of the central unit's units runs
        /// under the instance lock. It therefore waits for any synchronized write in progress and
        /// blocks others until it finishes.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public List<Unit> GetUnitsFromCu()
        {
            return clientManager.ClientsToProcessor.GetUnitsFromCu();
        }

        /// <summary>
        /// Takes no lock, so it can read the settings while SetDatabaseSettings is applying a new
        /// set under the lock.
        /// </summary>
        public DatabaseSettings GetDatabaseSettings()
        {
            return clientManager.ClientsToProcessor.GetDatabaseSettings();
        }

        /// <summary>
        /// Applies the settings object under the lock. The object is not validated or copied here,
        /// so later changes the caller makes to it are not guarded by this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void SetDatabaseSettings(DatabaseSettings settings)
        {
            clientManager.ClientsToProcessor.SetDatabaseSettings(settings);
        }

        /// <summary>
        /// Returns the processor's array as is. An empty array or null passes straight back to the
        /// caller.
        /// </summary>
        public DatabaseServer[] GetDatabaseServers()
        {
            return clientManager.ClientsToProcessor.GetDatabaseServers();
        }

        /// <summary>
        /// Return all the users view user model from the database
        /// </summary>
        /// <returns></returns>
        public List<User> GetAllDelegates()
        {
            // No filtering happens in this class. Whatever selection the processor applies to the
            // delegate list is the only one.
            return clientManager.ClientsToProcessor.GetAllDelegates();
        }

        /// <summary>
        /// A separate entry point from GetAllDelegates. Both take no lock and return the
        /// processor's list unchanged.
        /// </summary>
        public List<User> GetAllShortDelegates()
        {
            return clientManager.ClientsToProcessor.GetAllShortDelegates();
        }

        /// <summary>
        /// The id is not checked here. An id with no delegate gives whatever the processor returns
        /// for it.
        /// </summary>
        public User GetDelegateDetail(int id)
        {
            return clientManager.ClientsToProcessor.GetDelegateDetail(id);
        }

        /// <summary>
        /// Mirrors GetAllDelegates but calls the processor's variant that ignores the active-until
        /// limit, with no other difference in this class.
        /// </summary>
        public List<User> GetAllDelegatesIgnoreActiveUntil()
        {
            return clientManager.ClientsToProcessor.GetAllDelegatesIgnoreActiveUntil();
        }

        /// <summary>
        /// Meeting id in, list out, with no lock. An unknown meeting is handled by the processor.
        /// </summary>
        public List<MeetingUser> GetMeetingUsers(int meetingId)
        {
            return clientManager.ClientsToProcessor.GetMeetingUsers(meetingId);
        }

        /// <summary>
        /// Both ids go through in the order given: the meeting first, then the delegate.
        /// </summary>
        public MeetingUser GetMeetingUser(int meetingId, int delegateId)
        {
            return clientManager.ClientsToProcessor.GetMeetingUser(meetingId, delegateId);
        }

        /// <summary>
        /// Same argument order as GetMeetingUser, but it calls the processor's short variant.
        /// </summary>
        public MeetingUser GetShortMeetingUser(int meetingId, int delegateId)
        {
            return clientManager.ClientsToProcessor.GetShortMeetingUser(meetingId, delegateId);
        }

        /// <summary>
        /// Returns the User the processor gives back rather than the argument, so callers should
        /// use the returned object.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public User AddDelegate(User user)
        {
            return clientManager.ClientsToProcessor.AddDelegate(user);
        }

        /// <summary>
        /// Runs under the lock even though it only reads a value, so it waits behind any
        /// synchronized write in progress.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public int GetDefaultNFIQValue()
        {
            return clientManager.ClientsToProcessor.GetDefaultNFIQValue();
        }

        /// <summary>
        /// The sequence is handed on without being materialised. If it is lazily evaluated, it is
        /// enumerated inside the processor while this instance's lock is held.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool AddDelegates(IEnumerable<User> users)
        {
            return clientManager.ClientsToProcessor.AddDelegates(users);
        }

        /// <summary>
        /// Returns the processor's ProcessorResult instead of a bool, so failure detail travels
        /// back to the caller untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public ProcessorResult EditDelegate(User user)
        {
            return clientManager.ClientsToProcessor.EditDelegate(user);
        }

        /// <summary>
        /// The path is passed as given. The lock stays held for the whole import, so other
        /// synchronized members wait until the file has been processed.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public List<User> ImportDelegatesFromFile(string filePath)
        {
            return clientManager.ClientsToProcessor.ImportDelegatesFromFile(filePath);
        }

        /// <summary>
        /// Picture data comes back as the processor's BinaryData, and this read takes no lock.
        /// </summary>
        public BinaryData GetDelegatePicture(int delegateId)
        {
            return clientManager.ClientsToProcessor.GetDelegatePicture(delegateId);
        }

        /// <summary>
        /// Only the group id is forwarded. Which delegates count as unassigned is decided
        /// downstream.
        /// </summary>
        public List<User> GetUnassignedDelegates(int groupId)
        {
            return clientManager.ClientsToProcessor.GetUnassignedDelegates(groupId);
        }

        /// <summary>
        /// The id list is passed by reference and not copied, so the caller should not change it
        /// while the call is running.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool RemoveDelegates(List<int> ids)
        {
            return clientManager.ClientsToProcessor.RemoveDelegates(ids);
        }

        /// <summary>
        /// Returns a list of ids from the processor. This class does not relate it to the input
        /// list in any way.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public List<int> DelegatesNotInDBMeeting(List<int> ids)
        {
            return clientManager.ClientsToProcessor.DelegatesNotInDBMeeting(ids);
        }

        /// <summary>
        /// Runs under the lock, yet the answer can change once the lock is released. A later delete
        /// is a separate lock acquisition.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool AnyUserInActiveMeeting(List<int> userIds)
        {
            return clientManager.ClientsToProcessor.AnyUserInActiveMeeting(userIds);
        }

        /// <summary>
        /// Takes no lock. The answer and any following synchronized edit are separate calls, so the
        /// state can change between them.
        /// </summary>
        public bool CanEditDelegates()
        {
            return clientManager.ClientsToProcessor.CanEditDelegates();
        }

        /// <summary>
        /// A lock-free read of all groups.
        /// </summary>
        public List<Group> GetAllGroups()
        {
            return clientManager.ClientsToProcessor.GetAllGroups();
        }

        /// <summary>
        /// Takes no lock. The meeting id alone selects the groups.
        /// </summary>
        public List<MeetingGroup> GetAllMeetingGroupsInMeeting(int meetingId)
        {
            return clientManager.ClientsToProcessor.GetAllMeetingGroupsInMeeting(meetingId);
        }

        /// <summary>
        /// Like AddDelegate, it returns the processor's Group rather than the argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Group AddGroup(Group group)
        {
            return clientManager.ClientsToProcessor.AddGroup(group);
        }

        /// <summary>
        /// Runs under the lock and returns only a bool, so the reason for a failure does not reach
        /// the caller through this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool EditGroup(Group group)
        {
            return clientManager.ClientsToProcessor.EditGroup(group);
        }

        /// <summary>
        /// Takes a list of group ids and holds the lock for the whole removal.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool RemoveGroups(List<int> ids)
        {
            return clientManager.ClientsToProcessor.RemoveGroups(ids);
        }

        /// <summary>
        /// Follows the same pattern as AnyUserInActiveMeeting: the check is locked, but it is not
        /// atomic with any removal that follows.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool AnyGroupInActiveMeeting(List<int> groupIds)
        {
            return clientManager.ClientsToProcessor.AnyGroupInActiveMeeting(groupIds);
        }

        /// <summary>
        /// Meeting id first, then group id, passed without a lock.
        /// </summary>
        public MeetingGroup GetMeetingGroup(int meetingId, int groupId)
        {
            return clientManager.ClientsToProcessor.GetMeetingGroup(meetingId, groupId);
        }

        /// <summary>
        /// Deletes a single meeting under the lock. The ProcessorResult carries the outcome back.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public ProcessorResult DeleteMeeting(int meetingId)
        {
            return clientManager.ClientsToProcessor.DeleteMeeting(meetingId);
        }

        /// <summary>
        /// The batch form of DeleteMeeting. The whole list is handled in one locked call, so no
        /// other synchronized member runs partway through it.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public ProcessorResult DeleteMeetings(List<int> meetingIds)
        {
            return clientManager.ClientsToProcessor.DeleteMeetings(meetingIds);
        }

        /// <summary>
        /// The enable flag is passed through as it is, and the same call both sets and clears the
        /// autostart mark.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public ProcessorResult SetTemplateMeetingAsAutostart(int meetingId, bool enable)
        {
            return clientManager.ClientsToProcessor.SetTemplateMeetingAsAutostart(meetingId, enable);
        }

        /// <summary>
        /// The title is not trimmed or length-checked here.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool UpdateMeetingTitle(int meetingId, string title)
        {
            return clientManager.ClientsToProcessor.UpdateMeetingTitle(meetingId, title);
        }

        /// <summary>
        /// Both strings are forwarded unchanged. No path or checksum check happens in this class,
        /// and the lock is held until the processor returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void StartUpdate(string relativePath, string checkSum)
        {
            clientManager.ClientsToProcessor.StartUpdate(relativePath, checkSum);
        }

        /// <summary>
        /// Paired with GoToNextAgendaItem. Both lock the instance, so a previous and a next request
        /// are applied one after the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void GoToPreviousAgendaItem(int agendaId)
        {
            clientManager.ClientsToProcessor.GoToPreviousAgendaItem(agendaId);
        }

        /// <summary>
        /// Takes the same agenda id argument as GoToPreviousAgendaItem.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void GoToNextAgendaItem(int agendaId)
        {
            clientManager.ClientsToProcessor.GoToNextAgendaItem(agendaId);
        }

        /// <summary>
        /// Takes no lock, so activating an item can overlap a synchronized previous or next agenda
        /// step.
        /// </summary>
        public void ActivateSelectedItem(int agendaItemId)
        {
            clientManager.ClientsToProcessor.ActivateSelectedItem(agendaItemId);
        }

        /// <summary>
        /// This and the next three timer updates take no lock, while the per-delegate, per-group
        /// and per-item updates below them do. A meeting-level update can therefore overlap those.
        /// </summary>
        public void UpdateMeetingSpeechTimer(int meetingId, MeetingSpeechTimeSettings speechTimeSettings)
        {
            clientManager.ClientsToProcessor.UpdateMeetingSpeechTimer(meetingId, speechTimeSettings);
        }

        /// <summary>
        /// The meeting id and the agenda item settings are passed together without a lock.
        /// </summary>
        public void UpdateAgendaItemSpeechTimerOfMeeting(int meetingId, AgendaItemSpeechTimeSettings speechTimeSettings)
        {
            clientManager.ClientsToProcessor.UpdateAgendaItemSpeechTimerOfMeeting(meetingId, speechTimeSettings);
        }

        /// <summary>
        /// Group-level settings apply to a meeting identified by id, without a lock.
        /// </summary>
        public void UpdateGroupSpeechTimerOfMeeting(int meetingId, GroupSpeechTimeSettings speechTimeSettings)
        {
            clientManager.ClientsToProcessor.UpdateGroupSpeechTimerOfMeeting(meetingId, speechTimeSettings);
        }

        /// <summary>
        /// Individual-level settings apply to a meeting identified by id, without a lock.
        /// </summary>
        public void UpdateIndividualSpeechTimerOfMeeting(int meetingId, IndividualSpeechTimeSettings speechTimeSettings)
        {
            clientManager.ClientsToProcessor.UpdateIndividualSpeechTimerOfMeeting(meetingId, speechTimeSettings);
        }

        /// <summary>
        /// Applies one settings object to every listed meeting user id in a single locked call.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void UpdateSpecificDelegateSpeechTime(List<int> meetingUserIds, IndividualSpeechTimeSettings speechTimeSettings)
        {
            clientManager.ClientsToProcessor.UpdateSpecificDelegateSpeechTime(meetingUserIds, speechTimeSettings);
        }

        /// <summary>
        /// Accepts any collection of meeting group ids and forwards it uncopied under the lock.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void UpdateSpecificMeetingGroupSpeechTime(ICollection<int> mGroupIds, GroupSpeechTimeSettings settings)
        {
            clientManager.ClientsToProcessor.UpdateSpecificMeetingGroupSpeechTime(mGroupIds, settings);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void UpdateAgendaItemTimer(int agendaItemId, int settingId, SpeechTimeSettings settings)
        {
            // The agenda item id, the setting id and the settings object go through in that order.
            clientManager.ClientsToProcessor.UpdateAgendaItemTimer(agendaItemId, settingId, settings);
        }

        #region Simple Timer API

        [MethodImpl(MethodImplOptions.Synchronized)]
        public SpeechTimeSettings UpdateDelegateSpeechTimersForApi(int meetingUserId, SpeechTimeSettings settings)
        {
            // Returns the processor's SpeechTimeSettings, so the caller sees the settings as the
            // processor recorded them, not as sent.
            return clientManager.ClientsToProcessor.UpdateDelegateSpeechTimersForApi(meetingUserId, settings);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public SpeechTimeSettings UpdateGroupSpeechTimersForApi(int groupId, GroupSpeechTimeSettings settings)
        {
            // The group-level counterpart of the delegate update above, also locked.
            return clientManager.ClientsToProcessor.UpdateGroupSpeechTimersForApi(groupId, settings);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public SpeechTimeSettings UpdateOverallDelegateSpeechTimersForApi(SpeechTimeSettings settings)
        {
            // Sets the overall delegate timer. It has no id because it covers every delegate.
            return clientManager.ClientsToProcessor.UpdateOverallDelegateSpeechTimersForApi(settings);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public SpeechTimeSettings UpdateOverallSeatSpeechTimersForApi(SpeechTimeSettings settings)
        {
            // Sets the overall seat timer in the same way.
            return clientManager.ClientsToProcessor.UpdateOverallSeatSpeechTimersForApi(settings);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public SpeechTimeSettings UpdateOverallGroupSpeechTimersForApi(GroupSpeechTimeSettings settings)
        {
            // Sets the overall group timer, using group settings rather than plain speech
            // settings.
            return clientManager.ClientsToProcessor.UpdateOverallGroupSpeechTimersForApi(settings);
        }


        [MethodImpl(MethodImplOptions.Synchronized)]
        public void SpeechTimePauseResume(SpeechTimeType speechTimeType, string id, bool pause)
        {
            // The timer is chosen by its type together with a string id. The same call pauses when
            // pause is true and resumes when it is false.
            clientManager.ClientsToProcessor.SpeechTimePauseResume(speechTimeType, id, pause);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void SpeechTimeRestart(SpeechTimeType speechTimeType, string id)
        {
            // Selects the timer the same way as SpeechTimePauseResume and restarts it under the
            // lock.
            clientManager.ClientsToProcessor.SpeechTimeRestart(speechTimeType, id);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void SpeechTimeEnableDisable(Dictionary<SpeechTimeType, string> speechTimeTypeAndIdDic, bool enable)
        {
            // Because the dictionary is keyed by SpeechTimeType, one call carries at most one id
            // per timer type. Every entry gets the same enable value.
            clientManager.ClientsToProcessor.SpeechTimeEnableDisable(speechTimeTypeAndIdDic, enable);
        }
        #endregion

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void UpdateSeatSpeechTimeSettings(List<Guid> seatIds, SeatSpeechTimeSettings speechTimeSettings)
        {
            // Seats are identified by Guid here, unlike the int seat numbers used elsewhere in
            // this class.
            clientManager.ClientsToProcessor.UpdateSeatSpeechTimeSettings(seatIds, speechTimeSettings);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void MeetingSpeechTimePauseResume(bool pause)
        {
            // Pauses or resumes the meeting timer only. There is no id, since the meeting timer is
            // the one that runs.
            clientManager.ClientsToProcessor.MeetingSpeechTimePauseResume(pause);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void MeetingSpeechTimeSetSpeechTimeLeft(TimeSpan timeLeft)
        {
            // Forwards to the processor's MeetingSpeechTimeTimeLeft, whose name differs from this
            // member's. The TimeSpan is passed without a sign or range check.
            clientManager.ClientsToProcessor.MeetingSpeechTimeTimeLeft(timeLeft);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool AddUsersToGroup(List<User> users, int groupId)
        {
            // Takes full User objects, while RemoveUsersFromGroup takes only ids.
            return clientManager.ClientsToProcessor.AddUsersToGroup(users, groupId);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool RemoveUsersFromGroup(List<int> users, int groupId)
        {
            // The first argument holds user ids, not User objects, despite its name.
            return clientManager.ClientsToProcessor.RemoveUsersFromGroup(users, groupId);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public int ClearAllDelegatesAndGroups()
        {
            // Returns an int from the processor, passed back unchanged.
            return clientManager.ClientsToProcessor.ClearAllDelegatesAndGroups();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public int ClearAllMeetingAndDelegateData(bool isIncludeService)
        {
            // The flag decides, in the processor, whether service data is cleared as well. The int
            // result is returned as is.
            return clientManager.ClientsToProcessor.ClearAllMeetingAndDelegateData(isIncludeService);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool ChangeDelegatePassword(int delegateId, string password)
        {
            // The password is passed as the caller supplied it. No hashing or rule check happens
            // in this class.
            return clientManager.ClientsToProcessor.ChangeDelegatePassword(delegateId, password);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void ApplyDelegatesToSystem()
        {
            // Takes no arguments. It only triggers the processor's apply step under the lock.
            clientManager.ClientsToProcessor.ApplyDelegatesToSystem();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public byte[] GetDataFromDatabase(string id)
        {
            // The string id goes through unchanged, and the processor's raw bytes come back.
            return clientManager.ClientsToProcessor.GetDataFromDatabase(id);
        }

        public List<Fault> GetAllFaults()
        {
            // Returns the fault list without locking.
            return clientManager.ClientsToProcessor.GetAllFaults();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool AreAllSignageScreensBlanked()
        {
            // This read is locked, so it waits behind any synchronized screen change.
            return clientManager.ClientsToProcessor.AreAllSignageScreensBlanked();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void DecreaseSignageAgendaFontSize()
        {
            // Decrease, increase and reset form a set that each takes the lock, so successive font
            // steps apply in call order.
            clientManager.ClientsToProcessor.DecreaseSignageAgendaFontSize();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void IncreaseSignageAgendaFontSize()
        {
            // Takes the lock like DecreaseSignageAgendaFontSize.
            clientManager.ClientsToProcessor.IncreaseSignageAgendaFontSize();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void ResetSignageAgendaFontSize()
        {
            // Returns the font size to the processor's reset value, under the lock.
            clientManager.ClientsToProcessor.ResetSignageAgendaFontSize();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void ClearQuorumMessage()
        {
            // Clears the quorum message in the processor. Nothing is returned to the caller.
            clientManager.ClientsToProcessor.ClearQuorumMessage();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void ShowAgendaType(string appMode)
        {
            // The app mode string is passed unparsed. Its meaning is decided by the processor.
            clientManager.ClientsToProcessor.ShowAgendaType(appMode);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void HideAgendaType(string appMode)
        {
            // Takes the same kind of app mode string as ShowAgendaType.
            clientManager.ClientsToProcessor.HideAgendaType(appMode);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public DateTime SyncDateTimeFromServer()
        {
            // Runs under the lock, so the time returned can be delayed by any synchronized call
            // already in progress.
            return clientManager.ClientsToProcessor.SyncDateTimeFromServer();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void FinishHungVoting()
        {
            // Takes no arguments and returns nothing. It asks the processor to finish a hung vote
            // under the lock.
            clientManager.ClientsToProcessor.FinishHungVoting();
        }

        public ConnectionStates GetConnectionStates()
        {
            // A lock-free read of the connection states.
            return clientManager.ClientsToProcessor.GetConnectionStates();
        }

        /// <summary>
        /// This function is called when the client wants to connect.
        /// We check if an operator connected to the cu pc and if it really is a cu pc
        /// If it's not then don't allow a clint connecting.
        /// Allow only one connection for type operator and cucm.
        /// </summary>
        /// <param name="clientType"></param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool ClientConnectionAllowed(string clientType)
        {
            // Goes to ClientManager rather than the processor. The instance lock makes concurrent
            // connection checks run one at a time, which the one-connection-per-type rule in the
            // comment above depends on.
            return clientManager.ClientConnectionAllowed(clientType);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void ClientConnectionAdded(ClientConnection conn)
        {
            // Also handled by ClientManager, under the same lock as ClientConnectionAllowed, so an
            // allow check and an add cannot interleave through this instance.
            clientManager.ClientConnectionAdded(conn);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void ClientConnectionRemoved(string clientId)
        {
            // Removes a connection by its string id through ClientManager, under the lock.
            clientManager.ClientConnectionRemoved(clientId);
        }

        public void ClientConnectionAlive(string clientId)
        {
            // Takes no lock, so a keep-alive is not delayed behind a slow synchronized call such
            // as an import or a reboot.
            clientManager.ClientConnectionAlive(clientId);
        }
        #region IDataSet

        public List<Meeting> GetMeetingPickList(int roomId, MeetingFilter filter, DateTime fromDate, DateTime tillDate)
        {
            // The room id, filter and date range are forwarded unchanged. Whether the range bounds
            // are inclusive is decided downstream.
            return clientManager.ClientsToProcessor.GetMeetingPickList(roomId, filter, fromDate, tillDate);
        }

        public ICollection<Meeting> GetAllMeetings()
        {
            // Returns an ICollection rather than a List, exactly as the processor supplies it.
            return clientManager.ClientsToProcessor.GetAllMeetings();
        }

        public Meeting GetMeeting(int meetingId, MeetingOptions options)
        {
            // The options object is passed along to shape the result. This class does not
            // interpret it.
            return clientManager.ClientsToProcessor.GetMeeting(meetingId, options);
        }

        public List<VotingDetail> GetVotingDetails(int votingAgendaItemId)
        {
            // Keyed by the voting agenda item id, with no lock.
            return clientManager.ClientsToProcessor.GetVotingDetails(votingAgendaItemId);
        }

        public Meeting GetMeetingFromCoconService(int id)
        {
            // Fetches a meeting through the processor's conference-service path using the given
            // id.
            return clientManager.ClientsToProcessor.GetMeetingFromCoconService(id);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public ProcessorResult AddDelegateToMeeting(int meetingId, int delegateId)
        {
            // Adds one delegate. AddDelegatesToMeeting below is the batch form.
            return clientManager.ClientsToProcessor.AddDelegateToMeeting(meetingId, delegateId);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public ProcessorResult AddDelegatesToMeeting(int meetingId, IEnumerable<int> userIds)
        {
            // The id sequence is passed unmaterialised, as in AddDelegates.
            return clientManager.ClientsToProcessor.AddDelegatesToMeeting(meetingId, userIds);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public ProcessorResult RemoveMeetingUserFromMeetingGroup(int meetingId, List<KeyValuePair<int, int>> meetingUserMeetingGroupIds)
        {
            // Each pair carries two ids and is passed in the order given, along with the meeting
            // id.
            return clientManager.ClientsToProcessor.RemoveMeetingUserFromMeetingGroup(meetingId, meetingUserMeetingGroupIds);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public ProcessorResult AddUsersToWebMeeting(int meetingId, IEnumerable<int> userIds)
        {
            // Uses the same argument shape as AddDelegatesToMeeting but calls the web-meeting
            // path.
            return clientManager.ClientsToProcessor.AddUsersToWebMeeting(meetingId, userIds);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public ProcessorResult RemoveUsersFromMeeting(int meetingId, IEnumerable<int> userIds)
        {
            // Removes users by id from a meeting. The outcome is reported through ProcessorResult.
            return clientManager.ClientsToProcessor.RemoveUsersFromMeeting(meetingId, userIds);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public ProcessorResult RemoveGroupsFromMeeting(int meetingId, List<int> groupIds)
        {
            // Takes a concrete List of group ids, unlike the IEnumerable used for users.
            return clientManager.ClientsToProcessor.RemoveGroupsFromMeeting(meetingId, groupIds);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public ProcessorResult AllocateMeetingUserToSeat(int meetingId, int delegateId, int seatId)
        {
            // Meeting, delegate and seat ids go through in that order. No check that the seat is
            // free happens here.
            return clientManager.ClientsToProcessor.AllocateMeetingUserToSeat(meetingId, delegateId, seatId);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public ProcessorResult RemoveMeetingUserFromSeat(int meetingId, int seatId)
        {
            // A seat is cleared by meeting and seat id alone. The delegate does not need to be
            // named.
            return clientManager.ClientsToProcessor.RemoveMeetingUserFromSeat(meetingId, seatId);
        }

        public Agenda GetCurrentAgenda()
        {
            // Returns the current agenda without a lock or any argument.
            return clientManager.ClientsToProcessor.GetCurrentAgenda();
        }

        public List<AgendaItem> GetAgendaItemsByMeetingId(int meetingId)
        {
            // Lists agenda items by meeting id, without a lock.
            return clientManager.ClientsToProcessor.GetAgendaItemsByMeetingId(meetingId);
        }

        #endregion

        #region Room
        public RoomSynoptic GetSynoptic(int roomId, int synopticId, SynopticOptions options)
        {
            // Room id, synoptic id and options are forwarded together, without a lock.
            return clientManager.ClientsToProcessor.GetSynoptic(roomId, synopticId, options);
        }

        public List<RoomSynoptic> GetAllSynoptics(int roomId)
        {
            // Lists every synoptic for a room.
            return clientManager.ClientsToProcessor.GetAllSynoptics(roomId);
        }

        public List<UserInfo> GetVoteUsers()
        {
            // Returns UserInfo entries, a different type from the User lists above.
            return clientManager.ClientsToProcessor.GetVoteUsers();
        }

        public Room GetRoom(int roomId)
        {
            // Looks up a room by id, without a lock.
            return clientManager.ClientsToProcessor.GetRoom(roomId);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public ProcessorResult SetDefaultNameplate(byte[] nameplateBitmap)
        {
            // The bitmap bytes are forwarded without any size or format check.
            return clientManager.ClientsToProcessor.SetDefaultNameplate(nameplateBitmap);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public ProcessorResult ResetUnitAssignment(int roomSynopticId)
        {
            // Resets the unit assignment for a synoptic, under the lock.
            return clientManager.ClientsToProcessor.ResetUnitAssignment(roomSynopticId);
        }

        public List<Room> GetAllRooms()
        {
            // Lists all rooms without locking.
            return clientManager.ClientsToProcessor.GetAllRooms();
        }

        public ProcessorResult SetCurrentVolume(int volume)
        {
            // Takes no lock, and the volume is not range-checked here.
            return clientManager.ClientsToProcessor.SetCurrentVolume(volume);
        }

        public ProcessorResult<int> GetCurrentVolume()
        {
            // Wraps the int in ProcessorResult<int>, so the caller can tell a failed read from a
            // value of zero.
            return clientManager.ClientsToProcessor.GetCurrentVolume();
        }

        public List<Seat> GetSeatsInCurrentRoom()
        {
            // Seats for the current room only, with no room id argument.
            return clientManager.ClientsToProcessor.GetSeatsInCurrentRoom();
        }

        public Task<Seat> GetSeat(int seatNumber)
        {
            // Returns the processor's task without awaiting it. A fault inside the task appears
            // when the caller awaits it, while an exception thrown before the task is created
            // reaches the caller at once.
            return clientManager.ClientsToProcessor.GetSeat(seatNumber);
        }
        #endregion

        #region IDataSet

        public List<Language> GetLanguages()
        {
            // A lock-free read of the language list.
            return clientManager.ClientsToProcessor.GetLanguages();
        }

        public DatabaseInfo GetDatabaseInfo()
        {
            // Database information, read without a lock.
            return clientManager.ClientsToProcessor.GetDatabaseInfo();
        }

        // Meeting
        public int GetCurrentActiveMeeting()
        {
            // Returns the active meeting as an int id, read without a lock.
            return clientManager.ClientsToProcessor.GetCurrentActiveMeeting();
        }

        public MeetingAuthenticationMode GetCurrentActiveMeetingAuthenticationMode()
        {
            // Reads the active meeting's authentication mode, lock-free.
            return clientManager.ClientsToProcessor.GetCurrentActiveMeetingAuthenticationMode();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public ProcessorResult SetMeetingState(int meetingId, MeetingStatus state)
        {
            // Changes a meeting's status under the lock. The status enum passes through unchanged.
            return clientManager.ClientsToProcessor.SetMeetingState(meetingId, state);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public ProcessorResult SendActiveMeetingInfoToCu()
        {
            // Pushes the active meeting information to the central unit under the lock.
            return clientManager.ClientsToProcessor.SendActiveMeetingInfoToCu();
        }

        public ConferenceStatus GetConferenceState(out Meeting meeting)
        {
            // The out parameter is assigned by the processor call, so the meeting a caller
            // receives is the processor's value.
            return clientManager.ClientsToProcessor.GetConferenceState(out meeting);
        }

        public ProcessorResult LoadTemplateMeeting(int templateId, Meeting meeting)
        {
            // Takes no lock, unlike SaveMeeting, so loading a template can overlap a synchronized
            // save.
            return clientManager.ClientsToProcessor.LoadTemplateMeeting(templateId, meeting);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public ProcessorResult UpdateVoteMaster(bool isused, string votemaster, int id)
        {
            // The flag, the vote master string and the id are forwarded in that order.
            return clientManager.ClientsToProcessor.UpdateVoteMaster(isused, votemaster, id);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public ProcessorResult UpdateRequestMaster(bool used, string reqMaster)
        {
            // Takes a flag and a request master string. Unlike UpdateVoteMaster, it has no id.
            return clientManager.ClientsToProcessor.UpdateRequestMaster(used, reqMaster);
        }

        public void GetRequestMaster()
        {
            // Returns nothing, so the caller gets no value back from this call.
            clientManager.ClientsToProcessor.GetRequestMaster();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool IsRequestSessionModeSettingEnable()
        {
            // This read runs under the lock.
            return clientManager.ClientsToProcessor.IsRequestSessionModeSettingEnable();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public ProcessorResult SaveMeeting(Meeting meeting)
        {
            // Saves the meeting object under the lock, and the outcome comes back as
            // ProcessorResult.
            return clientManager.ClientsToProcessor.SaveMeeting(meeting);
        }

        public ProcessorResult SaveMeetingViaXml(string xmlName, string type)
        {
            // Takes no lock, unlike SaveMeeting. The XML name and type strings are passed
            // unchanged.
            return clientManager.ClientsToProcessor.SaveMeetingViaXml(xmlName, type);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool AddOptionalField(OptionalField optional)
        {
            // Adds an optional field under the lock and returns a bool.
            return clientManager.ClientsToProcessor.AddOptionalField(optional);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool EditOptionField(OptionalField optional)
        {
            // Edits an existing optional field through the processor's EditOptionField.
            return clientManager.ClientsToProcessor.EditOptionField(optional);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool RemoveOptionField(OptionalField optional)
        {
            // Removal is given the whole field object rather than an id.
            return clientManager.ClientsToProcessor.RemoveOptionField(optional);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool ClearAllOptionFields()
        {
            // Clears every optional field in one locked call.
            return clientManager.ClientsToProcessor.ClearAllOptionFields();
        }

        public List<OptionalField> GetOptionalFields()
        {
            // A lock-free read of the optional fields.
            return clientManager.ClientsToProcessor.GetOptionalFields();
        }

        #endregion

        #region IMicrophoneSet

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void ChangeSeatMicrophonePriority(Guid seatId, MicrophonePriorityLevel priority)
        {
            // The seat is identified by Guid, and the new priority level is passed unchanged.
            clientManager.ClientsToProcessor.ChangeSeatMicrophonePriority(seatId, priority);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void ClearMicrophoneList(MicrophoneListType type, MicrophonePriorityLevel upperLevelToClear, bool isFromAppi)
        {
            // Combines a list type, an upper priority level and the isFromAppi flag, all forwarded
            // as given.
            clientManager.ClientsToProcessor.ClearMicrophoneList(type, upperLevelToClear, isFromAppi);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void SetMicrophoneGlobalSettings(MicrophoneGlobalSettings settings)
        {
            // Applies global microphone settings under the lock.
            clientManager.ClientsToProcessor.SetMicrophoneGlobalSettings(settings);
        }

        public MicrophoneGlobalSettings GetCurrentMicrophoneGlobalSettings()
        {
            // Reads them back without a lock, so it can overlap a set.
            return clientManager.ClientsToProcessor.GetCurrentMicrophoneGlobalSettings();
        }
        #endregion

        #region License
        /// <summary>
        /// return LicenseState .Enabled or LicenseState.Expired  or  NoLicense .
        /// If result is Enable ,will able to use the function .Else will return true and will not block the function
        /// </summary>
        /// <param name="modelName">Module Name</param>
        /// <returns></returns>
        public bool CommonLicenseModelState(string modelName)
        {
            // Handled by ClientManager rather than the processor, and it takes no lock.
            return clientManager.CommonLicenseModelState(modelName);
        }

        /// <summary>
        /// Get Certain License Module By Module Name .
        /// </summary>
        /// <param name="moduleName">Module Name</param>
        /// <returns></returns>
        public ProcessorResult<LicenseModule> GetLicenseModule(string moduleName)
        {
            // Wraps the module in ProcessorResult, so a missing module can be reported without an
            // exception.
            return clientManager.ClientsToProcessor.GetLicenseModule(moduleName);
        }

        /// <summary>
        /// Get license from Server by API .
        /// </summary>
        /// <returns></returns>
        public LicenseInfo GetLicense()
        {
            // Returns the processor's LicenseInfo, with no lock.
            return clientManager.ClientsToProcessor.GetLicense();
        }

        #endregion

        #region IDataSet
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool CheckIfCpuSimulation()
        {
            // Runs under the lock, although it only reads.
            return clientManager.ClientsToProcessor.CheckIfCpuSimulation();
        }
        #endregion

        #region Voting Templates
        /// <summary>
        /// Save the template in the database
        /// </summary>
        /// <param name="item">The voting template to save</param>
        /// <returns>OK if there was changed</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool SaveVotingTemplate(VotingTemplate item)
        {
            // Returns the processor's bool unchanged. This class neither compares nor copies the
            // template.
            return clientManager.ClientsToProcessor.SaveVotingTemplate(item);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public string GetVoteTitle()
        {
            // Paired with SetVoteTitle. Both lock the instance, so a read through this object
            // never sees a set halfway through.
            return clientManager.ClientsToProcessor.GetVoteTitle();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void SetVoteTitle(string newtitle)
        {
            // The new title is not validated here.
            clientManager.ClientsToProcessor.SetVoteTitle(newtitle);
        }

        /// <summary>
        /// Delete a template by id
        /// </summary>
        /// <param name="templateId">the id to delete</param>
        /// <returns>ok if the template delete</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool DeleteVotingTemplate(int templateId)
        {
            // Deletes by template id under the lock.
            return clientManager.ClientsToProcessor.DeleteVotingTemplate(templateId);
        }

        /// <summary>
        /// Delete all the templates that are not default
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool DeleteAllVotingTemplates()
        {
            // Returns a single bool for the whole deletion.
            return clientManager.ClientsToProcessor.DeleteAllVotingTemplates();
        }

        /// <summary>
        /// Return all the voting agenda templates
        /// </summary>
        /// <returns></returns>
        public List<VotingTemplate> GetVotingAgendaTemplates()
        {
            // A lock-free read of the voting agenda templates.
            return clientManager.ClientsToProcessor.GetVotingAgendaTemplates();
        }
        #endregion

        #region Agenda
        public int SaveAddedAgendaItem(AgendaItem item, int relatedItemId, bool isChild, int OpenedMeetingId)
        {
            // Sent to ClientManager. Unlike the other agenda edits in this region it takes no
            // lock, so an insert can overlap a locked move or removal.
            return clientManager.SaveAddedAgendaItem(item, relatedItemId, isChild, OpenedMeetingId);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void UpdateAgendaItem(int itemId, AgendaItem item)
        {
            // The item id is passed apart from the item, so the id chooses which stored item the
            // data replaces.
            clientManager.UpdateAgendaItem(itemId, item);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void RemoveAgendaItem(int Id)
        {
            // Removes a single agenda item through ClientManager.
            clientManager.RemoveAgendaItem(Id);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void RemoveAllAgendaItems(int Id)
        {
            // Forwards one Id to ClientManager, which decides what set of items it clears.
            clientManager.RemoveAllAgendaItems(Id);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool LevelUpAgendaItem(int id)
        {
            // Level up and down return bools from ClientManager, so the caller learns when a move
            // was refused.
            return clientManager.LevelUpAgendaItem(id);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool LevelDownAgendaItem(int id)
        {
            // Returns a bool from ClientManager, like LevelUpAgendaItem.
            return clientManager.LevelDownAgendaItem(id);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool MoveAgendaItemUp(int id)
        {
            // Moves within the same level. The bool reports whether ClientManager made the move.
            return clientManager.MoveAgendaItemUp(id);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool MoveAgendaItemDown(int id)
        {
            // Reports the outcome the same way as MoveAgendaItemUp.
            return clientManager.MoveAgendaItemDown(id);
        }

        #endregion

        #region WebUI

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void StartRequestSession(string hostName, TimeSpan sessionTime, TimeSpan warningTime, bool countDown)
        {
            // Session length and warning time arrive as TimeSpans and are passed through
            // unchecked, together with the host name and the count direction.
            clientManager.ClientsToProcessor.StartRequestSession(hostName, sessionTime, warningTime, countDown);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void StopRequestSession()
        {
            // Stops the request session under the lock.
            clientManager.ClientsToProcessor.StopRequestSession();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool GetRequestSessionState()
        {
            // Returns the processor's session state as a bool.
            return clientManager.ClientsToProcessor.GetRequestSessionState();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void GetRequestSessionSetting()
        {
            // Returns nothing, so the caller gets no setting back from this call.
            clientManager.ClientsToProcessor.GetRequestSessionSetting();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void ChangeRequestTimeSetting(TimeSpan totalTime, TimeSpan warningTime, bool countDown)
        {
            // Uses the same time parameters as StartRequestSession, minus the host name.
            clientManager.ClientsToProcessor.ChangeRequestTimeSetting(totalTime, warningTime, countDown);
        }

        public Dictionary<Guid, DateTime> GetRequestList(bool isRequestSessionList)
        {
            // The flag chooses between the processor's two request lists. Each maps a Guid to a
            // DateTime.
            return clientManager.ClientsToProcessor.GetRequestList(isRequestSessionList);
        }
        #endregion WebUI

        #region IVotingSet

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void StartVoting()
        {
            // This and the other voting controls all take the instance lock, so start, pause,
            // resume and stop issued through this object run one at a time in arrival order.
            clientManager.ClientsToProcessor.StartVoting();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool StopPresenceDetection()
        {
            // Stops presence detection under the lock and reports success as a bool.
            return clientManager.ClientsToProcessor.StopPresenceDetection();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void PauseVoting()
        {
            // Pauses the running vote under the lock.
            clientManager.ClientsToProcessor.PauseVoting();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void ResumeVoting()
        {
            // Resumes a paused vote under the lock.
            clientManager.ClientsToProcessor.ResumeVoting();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void StopVoting(bool isResultNeceessary = true)
        {
            // The default of true applies only when callers use this class type. A call through an
            // interface uses the interface's own default, because C# takes defaults from the
            // declared type of the call.
            clientManager.ClientsToProcessor.StopVoting(isResultNeceessary);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void RestartVoting()
        {
            // Restarts the vote under the lock.
            clientManager.ClientsToProcessor.RestartVoting();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public VotingStatus GetVotingStatus()
        {
            // A locked read of the voting status.
            return clientManager.ClientsToProcessor.GetVotingStatus();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void ClearVotingResult()
        {
            // Clears the voting result under the lock.
            clientManager.ClientsToProcessor.ClearVotingResult();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public VotingAgendaItemResult GetAmountOfVotes()
        {
            // Returns a VotingAgendaItemResult holding the counts, under the lock.
            return clientManager.ClientsToProcessor.GetAmountOfVotes();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public VotingAgendaItemResult GetRetrieveVotingResult()
        {
            // Returns a result object. In contrast, GetVotingResult and GetVotingResultSummary
            // below return nothing.
            return clientManager.ClientsToProcessor.GetRetrieveVotingResult();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void GetVotingResultSummary(int agendaId)
        {
            // Takes an agenda id but returns nothing to the caller.
            clientManager.ClientsToProcessor.GetVotingResultSummary(agendaId);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void HoldOnVotingTimer()
        {
            // Hold, resume and reset of the voting timer each take the lock separately.
            clientManager.ClientsToProcessor.HoldOnVotingTimer();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void ResumeVotingTimer()
        {
            // Resumes the voting timer under the lock.
            clientManager.ClientsToProcessor.ResumeVotingTimer();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void ResetVotingTimer()
        {
            // Resets the voting timer under the lock.
            clientManager.ClientsToProcessor.ResetVotingTimer();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void ReponseOperatorChoice(int optionId)
        {
            // The option id is passed as the operator's choice without a range check.
            clientManager.ClientsToProcessor.ReponseOperatorChoice(optionId);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void SetPresenceCount(int count)
        {
            // The count is forwarded without a range check.
            clientManager.ClientsToProcessor.SetPresenceCount(count);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public int GetPresenceCheckingCount()
        {
            // Returns the processor's presence count.
            return clientManager.ClientsToProcessor.GetPresenceCheckingCount();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Dictionary<UserInfo, int[]> GetVotingChoiceInfo()
        {
            // Maps each UserInfo to an int array of choices. Its shape is defined by the
            // processor.
            return clientManager.ClientsToProcessor.GetVotingChoiceInfo();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void GetVotingResult()
        {
            // Returns nothing. Any result the processor produces is not returned here.
            clientManager.ClientsToProcessor.GetVotingResult();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public int GetMaxVotingButtonNumber()
        {
            // Returns the processor's maximum voting button number.
            return clientManager.ClientsToProcessor.GetMaxVotingButtonNumber();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public VotingAgendaItemResult GetResultSummary()
        {
            // Locked read of the result summary.
            return clientManager.ClientsToProcessor.GetResultSummary();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void RetrieveVotingResult()
        {
            // RetrieveVotingResult and UnRetrieveVotingResult each take the lock, so a retrieve
            // and an un-retrieve are applied in arrival order.
            clientManager.ClientsToProcessor.RetrieveVotingResult();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void UnRetrieveVotingResult()
        {
            // The counterpart of RetrieveVotingResult.
            clientManager.ClientsToProcessor.UnRetrieveVotingResult();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool ShowVotingResultIn3Column()
        {
            // Returns the processor's three-column display setting as a bool.
            return clientManager.ClientsToProcessor.ShowVotingResultIn3Column();
        }

        public void GenerateBadgeInformation(int badgeReaderNumber)
        {
            // Takes no lock, unlike the voting controls around it.
            clientManager.ClientsToProcessor.GenerateBadgeInformation(badgeReaderNumber);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void ChangeSinageBadgeIndication(bool indication)
        {
            // The single flag switches the signage badge indication.
            clientManager.ClientsToProcessor.ChangeSinageBadgeIndication(indication);
        }

        public ICollection<SeatAuthenticationStatus> GetAllDelegateOnSeatStatus()
        {
            // Returns a collection of seat authentication statuses, lock-free.
            return clientManager.ClientsToProcessor.GetAllDelegateOnSeatStatus();
        }

        public ProcessorResult<List<SeatLoginState>> GetAllIDCLogState()
        {
            // Wraps the list in ProcessorResult, unlike GetAllSeatBadgeState, which returns a bare
            // list.
            return clientManager.ClientsToProcessor.GetAllIDCLogState();
        }

        public List<SeatBadgeState> GetAllSeatBadgeState()
        {
            // Returns a bare list of seat badge states.
            return clientManager.ClientsToProcessor.GetAllSeatBadgeState();
        }
        #endregion

        #region ITranslateSet
        public List<Language> GetAllLanguages()
        {
            // A separate processor call from GetLanguages above, with no lock.
            return clientManager.ClientsToProcessor.GetAllLanguages();
        }
        #endregion

        #region IcoConServiceSet
        public List<ConferenceService> GetAllCoConService()
        {
            // Lists the conference services without a lock.
            return clientManager.ClientsToProcessor.GetAllCoConService();
        }

        public ConferenceService GetCoConService(int id)
        {
            // Looks up one service by id.
            return clientManager.ClientsToProcessor.GetCoConService(id);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool AddCoConService(ConferenceService coConService)
        {
            // Adding, editing and deleting services lock the instance. The two reads above do not.
            return clientManager.ClientsToProcessor.AddCoConService(coConService);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool EditCoConService(ConferenceService coConService)
        {
            // Edits a service under the lock and returns a bool.
            return clientManager.ClientsToProcessor.EditCoConService(coConService);
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool DeleteCoConServices(List<int> coConServiceIDs)
        {
            // Deletes by a list of ids in one locked call.
            return clientManager.ClientsToProcessor.DeleteCoConServices(coConServiceIDs);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void SetSeatCoConService(int unitId, int coConServiceID, CoConServiceState serviceState)
        {
            // Unit id, service id and state are passed in that order.
            clientManager.ClientsToProcessor.SetSeatCoConService(unitId, coConServiceID, serviceState);
        }

        #endregion

        #region IDocumnetSet

        public List<Document> GetAllDocuments()
        {
            // A lock-free read of all documents.
            return clientManager.ClientsToProcessor.GetAllDocuments();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public int AddDocument(Document document)
        {
            // Returns an int from the processor for a single document.
            return clientManager.ClientsToProcessor.AddDocument(document);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public int AddDocuments(List<Document> documents)
        {
            // Returns one int for the whole batch.
            return clientManager.ClientsToProcessor.AddDocuments(documents);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool EditDocument(Document document)
        {
            // Edits one document under the lock.
            return clientManager.ClientsToProcessor.EditDocument(document);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool DeleteDocuments(List<int> documentIDs)
        {
            // Deletes documents by id in one locked call.
            return clientManager.ClientsToProcessor.DeleteDocuments(documentIDs);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool RemoveDocumentFromAgenda(List<int> documentIDs, int agendaItemId)
        {
            // Removes the listed documents from one agenda item.
            return clientManager.ClientsToProcessor.RemoveDocumentFromAgenda(documentIDs, agendaItemId);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool AddDocumentToAgenda(int documentId, int agendaItemId)
        {
            // Attaches a single document to a single agenda item, the reverse shape of
            // RemoveDocumentFromAgenda.
            return clientManager.ClientsToProcessor.AddDocumentToAgenda(documentId, agendaItemId);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void SyncDocumentsToCentralUnit(int meetingId)
        {
            // Holds the lock for the whole sync to the central unit.
            clientManager.ClientsToProcessor.SyncDocumentsToCentralUnit(meetingId);
        }
        #endregion

        #region Screen Control
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void SetScreen(bool isLocked, bool isGoto, bool isShow, CoConScreen screen, ScreenControlOptions options)
        {
            // The three flags, the screen and the options go through in order, and none is checked
            // against the others here.
            clientManager.ClientsToProcessor.SetScreen(isLocked, isGoto, isShow, screen, options);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void ShowHideScreen(CoConScreen screen, bool isShow)
        {
            // Shows or hides one screen under the lock.
            clientManager.ClientsToProcessor.ShowHideScreen(screen, isShow);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public ObservableCollection<ScreenControl> GetScreenCasheSetting()
        {
            // Returns the processor's collection as is.
            return clientManager.ClientsToProcessor.GetScreenCasheSetting();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public string GetScreenSetting(CoConScreen screen)
        {
            // A locked read of one screen's setting.
            return clientManager.ClientsToProcessor.GetScreenSetting(screen);
        }

        public void SetScreenSetting(CoConScreen screen, bool isShow)
        {
            // Takes no lock, so it can overlap the synchronized GetScreenSetting and
            // ShowHideScreen.
            clientManager.ClientsToProcessor.SetScreenSetting(screen, isShow);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool RemoveScreenLock()
        {
            // Removes the screen lock and reports the outcome as a bool.
            return clientManager.ClientsToProcessor.RemoveScreenLock();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public ObservableCollection<ScreenControl> GetScreenParameters(out bool isAllScreenBlanked)
        {
            // The out flag is set by the processor call and returned alongside the collection.
            return clientManager.ClientsToProcessor.GetScreenParameters(out isAllScreenBlanked);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void ResetDisplay(int micId)
        {
            // Takes a microphone id.
            clientManager.ClientsToProcessor.ResetDisplay(micId);
        }

        /// <summary>
        /// The only member that builds its result here. It filters ClientConnections by comparing
        /// each ClientType's ToString() with "OperatorsTool" using exact, case-sensitive string
        /// equality, then copies the matches into a new collection. Later changes to the connection
        /// list are therefore not seen in the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public ObservableCollection<ClientConnection> GetOperators()
        {
            // Note: only cross-thread observable collections can be retrieved from a non UI thread
            return new ObservableCollection<ClientConnection>(
                clientManager.ClientConnections.Where(s => s.ClientType.ToString() == "OperatorsTool"));
        }

        /// <summary>
        /// type: 0 Same as Dialog
        ///       1 push left body up
        ///       2 push right body up
        ///       3 control room text box
        /// </summary>
        /// <param name="msg"></param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool SendMessage(Message msg)
        {
            // Returns the processor's bool for the message. The type codes listed above are not
            // checked here.
            return clientManager.ClientsToProcessor.SendMessage(msg);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void SyncDocumentWithSignage(DocumentSyncOption option)
        {
            // The sync option is passed unchanged, under the lock.
            clientManager.ClientsToProcessor.SyncDocumentWithSignage(option);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void UnSyncDocumentWithSignage()
        {
            // Ends document sync with the signage, under the lock.
            clientManager.ClientsToProcessor.UnSyncDocumentWithSignage();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public DocumentSyncOption GetSignageSyncOption(out bool isSynced)
        {
            // The out flag tells whether sync is active. The returned option comes from the
            // processor either way.
            return clientManager.ClientsToProcessor.GetSignageSyncOption(out isSynced);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void SyncPdfScrollTopWithSignage(double scrollTop)
        {
            // The scroll position is passed as a double, with no range check.
            clientManager.ClientsToProcessor.SyncPdfScrollTopWithSignage(scrollTop);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public double GetSyncDocumentScrollTop()
        {
            // Reads back the scroll position stored by SyncPdfScrollTopWithSignage, under the
            // lock.
            return clientManager.ClientsToProcessor.GetSyncDocumentScrollTop();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public string GetSyncDocumentScale()
        {
            // Returns the scale as a string, not a number.
            return clientManager.ClientsToProcessor.GetSyncDocumentScale();
        }
        #endregion

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void SetActiveAgendaItem(ActiveAgendaItemDirection direction)
        {
            // Moves the active agenda item in the given direction, under the lock.
            clientManager.ClientsToProcessor.SetActiveAgendaItem(direction);
        }

        public List<MeetingUser> GetAllDelegatesInMeeting(int meetingId)
        {
            // Lists the delegates in one meeting, lock-free.
            return clientManager.ClientsToProcessor.GetAllDelegatesInMeeting(meetingId);
        }

        public bool AnyDelegatesInMeeting(int meetingId)
        {
            // A lock-free existence check by meeting id.
            return clientManager.ClientsToProcessor.AnyDelegatesInMeeting(meetingId);
        }

        public List<MeetingUser> GetAllDelegatesInCurrentMeeting(out bool isMeetingRunning)
        {
            // The out flag reports whether a meeting is running, alongside the list.
            return clientManager.ClientsToProcessor.GetAllDelegatesInCurrentMeeting(out isMeetingRunning);
        }

        /// <summary>
        /// Create an empty meeting with given meeting title
        /// </summary>
        /// <param name="meetingId">The id of the created meeting</param>
        /// <param name="meetingTitle">The title of the created meeting</param>
        /// <param name="meetingFrom">meeting from</param>
        /// <param name="meetingTo">meeting to</param>
        /// <returns>true if success otherwise false</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool StartEmptyMeeting(out int meetingId, string meetingTitle, DateTime meetingFrom, DateTime meetingTo, int loginMethod, int coconAuthMode, int loginAuthType)
        {
            // The three trailing ints are passed unchanged. meetingId is assigned by the processor
            // call before this method returns.
            return clientManager.ClientsToProcessor.StartEmptyMeeting(out meetingId, meetingTitle, meetingFrom, meetingTo, loginMethod, coconAuthMode, loginAuthType);

        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public ProcessorResult UpdateMeetingNameplateLayout(int meetingId, string nameplateLayoutId)
        {
            // The layout id is a string and is not checked here.
            return clientManager.ClientsToProcessor.UpdateMeetingNameplateLayout(meetingId, nameplateLayoutId);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public ProcessorResult UpdateDelegateNameplateLayout(int meetingId, int delegateId, string nameplateLayoutId)
        {
            // Applies a layout for one delegate in one meeting.
            return clientManager.ClientsToProcessor.UpdateDelegateNameplateLayout(meetingId, delegateId, nameplateLayoutId);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public ProcessorResult ResetDelegateNameplateLayout(int meetingId, int delegateId)
        {
            // Clears that per-delegate layout under the lock.
            return clientManager.ClientsToProcessor.ResetDelegateNameplateLayout(meetingId, delegateId);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public List<AgendaItem> GetAgendaItemInformationInRunningMeeting()
        {
            // A locked read of the agenda items in the running meeting.
            return clientManager.ClientsToProcessor.GetAgendaItemInformationInRunningMeeting();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool SetButtonsEnabled(int seatNr, int buttonNr, VoteButtonState enabled)
        {
            // Seat and button numbers pass through without a range check.
            return clientManager.ClientsToProcessor.SetButtonsEnabled(seatNr, buttonNr, enabled);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool SetLED(int seatNr, int ledNr, VoteLedState state)
        {
            // Uses the same shape as SetButtonsEnabled, but for an LED state.
            return clientManager.ClientsToProcessor.SetLED(seatNr, ledNr, state);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public int AddNewAgendaItemToCurrentMeeting(AgendaItem item)
        {
            // Returns an int from the processor for the added item.
            return clientManager.ClientsToProcessor.AddNewAgendaItemToCurrentMeeting(item);
        }

        /// <summary>
        /// Set the status of the next button led
        /// </summary>
        /// <param name="chairmanUnitId">chairman unit id</param>
        /// <param name="status">The led status ON|OFF|BLINK</param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void SetNextButtonLedStatus(int chairmanUnitId, string status)
        {
            // The status string is not parsed here, so any text reaches the processor.
            clientManager.ClientsToProcessor.SetNextButtonLedStatus(chairmanUnitId, status);
        }

        /// <summary>
        /// Set the status of the prior button led
        /// </summary>
        /// <param name="chairmanUnitId">systemunit id of chairman</param>
        /// <param name="status">The led status ON|OFF|BLINK</param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void SetPriorButtonLedStatus(int chairmanUnitId, string status)
        {
            // Takes the same unparsed status string as SetNextButtonLedStatus.
            clientManager.ClientsToProcessor.SetPriorButtonLedStatus(chairmanUnitId, status);
        }

        /// <summary>
        /// Send a message to control room client
        /// </summary>
        /// <param name="msg">The msg to be sent</param>
        /// <returns>True if success</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool SendMsgToOperator(string msg)
        {
            // Sends the plain text under the lock and returns the processor's bool.
            return clientManager.ClientsToProcessor.SendMsgToOperator(msg);
        }

        /// <summary>
        /// Get all the user badge behavior
        /// This function only run in local clients like breakout.
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public List<UserBadgeBehavior> GetUserBadgeBehaviors(int meetingId)
        {
            // Returns the list for the given meeting.
            return clientManager.ClientsToProcessor.GetUserBadgeBehaviors(meetingId);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void ClientConnectionsChanged(ObservableCollection<ClientConnection> connections)
        {
            // The connection collection is handed over by reference.
            clientManager.ClientsToProcessor.ClientConnectionsChanged(connections);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void CloseOperatorPopup()
        {
            // Closes the operator popup under the lock.
            clientManager.ClientsToProcessor.CloseOperatorPopup();
        }

        public List<Seat> GetPresentMeetingUsersOnSeat()
        {
            // Lists the seats with present meeting users, lock-free.
            return clientManager.ClientsToProcessor.GetPresentMeetingUsersOnSeat();
        }

        public int GetAgendaItemIdBySequence(string sequence, int meetingId)
        {
            // The sequence is a string, matched within the given meeting.
            return clientManager.ClientsToProcessor.GetAgendaItemIdBySequence(sequence, meetingId);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public RoomSynoptic AddSynoptic()
        {
            // Takes no arguments and returns the synoptic the processor creates.
            return clientManager.ClientsToProcessor.AddSynoptic();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool ExternalConversationInitiated(ICollection<int> unitIds, bool isBeep)
        {
            // The unit ids and beep flag are forwarded unchanged.
            return clientManager.ClientsToProcessor.ExternalConversationInitiated(unitIds, isBeep);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public ProcessorResult<int> GetDefaultVolume()
        {
            // Wraps the default volume in ProcessorResult<int>, as GetCurrentVolume does.
            return clientManager.ClientsToProcessor.GetDefaultVolume();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public CameraControlSettings GetCameraControlSettings()
        {
            // The first and second camera settings are read and written through separate members.
            // Each takes the lock.
            return clientManager.ClientsToProcessor.GetCameraControlSettings();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Camera2ControlSettings GetCamera2ControlSettings()
        {
            // Reads the second camera's settings under the lock.
            return clientManager.ClientsToProcessor.GetCamera2ControlSettings();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void SetCameraControlSettings(CameraControlSettings settings, bool needToRestart)
        {
            // The restart flag is passed through. Whether a restart happens is decided by the
            // processor.
            clientManager.ClientsToProcessor.SetCameraControlSettings(settings, needToRestart);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void SetCamera2ControlSettings(Camera2ControlSettings settings, bool needToRestart)
        {
            // Uses the same shape as SetCameraControlSettings, for the second camera.
            clientManager.ClientsToProcessor.SetCamera2ControlSettings(settings, needToRestart);
        }

        public void ActivateCameraProtocol(CameraControlSettings settings)
        {
            // Takes no lock, unlike the settings setters.
            clientManager.ClientsToProcessor.ActivateCameraProtocol(settings);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void SetDelegatesToMicrophones(int meetingId)
        {
            // Applies to a meeting by id, under the lock.
            clientManager.ClientsToProcessor.SetDelegatesToMicrophones(meetingId);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool GetAllTimersState()
        {
            // This and the four timer-state reads below are locked bool reads.
            return clientManager.ClientsToProcessor.GetAllTimersState();
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool GetMeetingTimersState()
        {
            // Returns the meeting timer state as a bool.
            return clientManager.ClientsToProcessor.GetMeetingTimersState();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool GetAgendaItemTimersState()
        {
            // Returns the agenda item timer state as a bool.
            return clientManager.ClientsToProcessor.GetAgendaItemTimersState();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool GetGroupTimersState()
        {
            // Returns the group timer state as a bool.
            return clientManager.ClientsToProcessor.GetGroupTimersState();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool GetndividualTimersState()
        {
            // Forwards to the processor member of the same name.
            return clientManager.ClientsToProcessor.GetndividualTimersState();
        }

        public ProcessorResult CreateMeeting(Meeting meeting)
        {
            // Takes no lock, unlike SaveMeeting, so a create can overlap a save.
            return clientManager.ClientsToProcessor.CreateMeeting(meeting);
        }

        #region IsetInteractive

        public bool SetCustomButtonOnSeat(int seatId, UnicosCustomButton customButton)
        {
            // The seat id and button are forwarded unchanged. This group of interactive setters
            // takes no lock.
            return clientManager.ClientsToProcessor.SetCustomButtonOnSeat(seatId, customButton);
        }

        public bool SetCustomButtonOnRoom(UnicosCustomButton customButton)
        {
            // Sets the custom button for the whole room.
            return clientManager.ClientsToProcessor.SetCustomButtonOnRoom(customButton);
        }

        public bool SetCustomLabelOnSeat(int seatId, UnicosCustomLabel customLable)
        {
            // The seat-level label counterpart of SetCustomButtonOnSeat.
            return clientManager.ClientsToProcessor.SetCustomLabelOnSeat(seatId, customLable);
        }

        public bool SetCustomLabelOnRoom(UnicosCustomLabel customLabel)
        {
            // Sets the custom label for the whole room.
            return clientManager.ClientsToProcessor.SetCustomLabelOnRoom(customLabel);
        }

        public bool SetCustomScreenOnSeat(int seatNr, CustomScreen customScreen)
        {
            // Takes a seat number, where the button and label setters take a seat id.
            return clientManager.ClientsToProcessor.SetCustomScreenOnSeat(seatNr, customScreen);
        }

        public bool SetCustomScreenOnRoom(CustomScreen customScreen)
        {
            // Sets the custom screen for the whole room.
            return clientManager.ClientsToProcessor.SetCustomScreenOnRoom(customScreen);
        }

        #endregion

        #region CuIp

        [MethodImpl(MethodImplOptions.Synchronized)]
        public string GetCuIpFromConfigration()
        {
            // Returns the configured address as a string, under the lock.
            return clientManager.ClientsToProcessor.GetCuIpFromConfigration();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool SetCuIpToConfigration(string cuIp)
        {
            // The address string is passed without a format check, and the result is a bool.
            return clientManager.ClientsToProcessor.SetCuIpToConfigration(cuIp);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool RestartCoconServer()
        {
            // Holds the lock until the processor returns from the restart.
            return clientManager.ClientsToProcessor.RestartCoconServer();
        }

        #endregion

        public RoomServiceState GetRoomServiceState()
        {
            // Reads the room service state without a lock.
            return clientManager.ClientsToProcessor.GetRoomServiceState();
        }

        public ICollection<MeetingUserOnSeat> GetMeetingUsersOnSeat()
        {
            // Returns the meeting users on seats as an ICollection.
            return clientManager.ClientsToProcessor.GetMeetingUsersOnSeat();
        }

        public string GetCoconServerVersion()
        {
            // Returns the version string.
            return clientManager.ClientsToProcessor.GetCoconServerVersion();
        }

        /// <summary>
        /// Return the current active agenda item
        /// </summary>
        /// <returns></returns>
        public int GetActiveAgendaItem()
        {
            // Returns the active agenda item as an int id, not an object.
            return clientManager.ClientsToProcessor.GetActiveAgendaItem();
        }

        public VotingAgendaItem GetActiveVotingAgendaItem()
        {
            // Returns the full VotingAgendaItem rather than an id.
            return clientManager.ClientsToProcessor.GetActiveVotingAgendaItem();
        }

        public bool GetInitializaionListSyncState()
        {
            // Returns a bool sync state.
            return clientManager.ClientsToProcessor.GetInitializaionListSyncState();
        }

        public ICollection<VotingAgendaItem> GetNonVotedVotingAgendaItems(int agendaId)
        {
            // Lists the voting items not yet voted on for the given agenda.
            return clientManager.ClientsToProcessor.GetNonVotedVotingAgendaItems(agendaId);
        }

        public ProcessorResult BundlingVotingItems(int srcVotingItemId, ICollection<int> tarVotingItemIds)
        {
            // The source item id and target ids are passed unchanged.
            return clientManager.ClientsToProcessor.BundlingVotingItems(srcVotingItemId, tarVotingItemIds);
        }


        /// <summary>
        /// Awaits the processor's task, so a fault surfaces to the caller through the returned
        /// task. It takes no lock, since the attribute is not applied here.
        /// </summary>
        public async Task<ICollection<VoteParticipant>> GetVoteParticipants(int meetingId, int voteAgendaItemId)
        {
           return await clientManager.ClientsToProcessor.GetVoteParticipants(meetingId, voteAgendaItemId);
        }

        #region IVotingTemplateSet

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void CreateVotingTemplate(string title, int? nrOfOptions, bool? isPrintedWhenStop, bool? isVotingNumber, int? abstainOption, int? abstainIndex)
        {
            // Null values in the nullable arguments go through as null. Each member of this
            // builder locks separately, so a sequence from create to SaveVotingTemlate is not
            // atomic, and another caller's update can land in between.
            clientManager.ClientsToProcessor.CreateVotingTemplate(title, nrOfOptions, isPrintedWhenStop, isVotingNumber, abstainOption, abstainIndex);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void UpdateVotingOption(int index, string description, string optionColour, int? optionChoice, string ledColor, bool? abstain, string msgOfMajority)
        {
            // The option index and nullable fields pass unchanged.
            clientManager.ClientsToProcessor.UpdateVotingOption(index, description, optionColour, optionChoice, ledColor, abstain, msgOfMajority);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void UpdateVotingSetting(int? badgeOption, int? overallResut, int? individualResult, bool? canCorrect, bool? hasPin, bool? hasWeight, bool? isUnanimous, bool? isMultipleVotingSelection, int? multipleVotingSelectionNumber, bool isReLoginBeforeVote)
        {
            // The only non-nullable flag here is isReLoginBeforeVote. The rest may be null.
            clientManager.ClientsToProcessor.UpdateVotingSetting(badgeOption, overallResut, individualResult, canCorrect, hasPin, hasWeight, isUnanimous, isMultipleVotingSelection, multipleVotingSelectionNumber, isReLoginBeforeVote);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void UpdateVotingIndication(bool? isOperatorIndicated, bool? IsSignageIndicated, int? panelIndicationChoice)
        {
            // Three nullable indication values, forwarded under the lock.
            clientManager.ClientsToProcessor.UpdateVotingIndication(isOperatorIndicated, IsSignageIndicated, panelIndicationChoice);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void UpdateAgendaTimer(bool? isEnabled, string durationTimeSpan, string waringTimeSpan, bool? isCountDown, bool? canExceed)
        {
            // The durations are strings, not TimeSpans, and are not parsed here.
            clientManager.ClientsToProcessor.UpdateAgendaTimer(isEnabled, durationTimeSpan, waringTimeSpan, isCountDown, canExceed);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void UpdateVotingTimer(bool? isEnabled, string duration, string warning, bool? isCountDown, bool? canExceed)
        {
            // Uses the same string durations as UpdateAgendaTimer.
            clientManager.ClientsToProcessor.UpdateVotingTimer(isEnabled, duration, warning, isCountDown, canExceed);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void UpdateVotingQuorum(bool? isEnabled, bool? isAbsolute, decimal? quorumCondition, int? quorumOption, bool? isMessageEnabled, string quorumMessage)
        {
            // The quorum condition is a nullable decimal, passed without a range check.
            clientManager.ClientsToProcessor.UpdateVotingQuorum(isEnabled, isAbsolute, quorumCondition, quorumOption, isMessageEnabled, quorumMessage);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void UpdateVotingOutcome(bool? isAbsolute, decimal? majorityCondition, int? majorityOption)
        {
            // The majority condition is a nullable decimal, with no range check here.
            clientManager.ClientsToProcessor.UpdateVotingOutcome(isAbsolute, majorityCondition, majorityOption);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void UpdateOutcomeMessage(bool? isEnabled, string passedMsg, string failedMsg, string hungMsg, bool? isEnableOfMajorityMsg)
        {
            // The message strings are passed as given.
            clientManager.ClientsToProcessor.UpdateOutcomeMessage(isEnabled, passedMsg, failedMsg, hungMsg, isEnableOfMajorityMsg);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void UpdateHungVotingSetting(int? hungSetting)
        {
            // Passes the nullable hung setting unchanged.
            clientManager.ClientsToProcessor.UpdateHungVotingSetting(hungSetting);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool SaveVotingTemlate()
        {
            // Commits the template built by the calls above and returns a bool.
            return clientManager.ClientsToProcessor.SaveVotingTemlate();
        }
        #endregion

        public ProcessorResult UpdateDelegateNameplateImages(int delegateId, byte[] frontImage, byte[] backImage)
        {
            // Front and back images arrive as byte arrays and are not inspected.
            return clientManager.ClientsToProcessor.UpdateDelegateNameplateImages(delegateId, frontImage, backImage);
        }

        public ProcessorResult UpdateUserNameplateLayout(int delegateId, string nameplateLayoutId)
        {
            // Sets the layout at user level, with no meeting id, unlike
            // UpdateDelegateNameplateLayout.
            return clientManager.ClientsToProcessor.UpdateUserNameplateLayout(delegateId, nameplateLayoutId);
        }

        public ProcessorResult PublishDelegateNameplateImages(int delegateId)
        {
            // Publishes the delegate's images, without a lock.
            return clientManager.ClientsToProcessor.PublishDelegateNameplateImages(delegateId);
        }

        public void UpdateRoomCache()
        {
            // Refreshes the room cache, without a lock.
            clientManager.ClientsToProcessor.UpdateRoomCache();
        }

        #region ICateringSet
        public ProcessorResult AddCatering(ConferenceService catering)
        {
            // The catering members take no lock. Adding returns ProcessorResult while updating
            // returns a bool.
            return clientManager.ClientsToProcessor.AddCatering(catering);
        }

        public bool UpdateCatering(ConferenceService catering)
        {
            // Updating returns a bool from the processor.
            return clientManager.ClientsToProcessor.UpdateCatering(catering);
        }

        public List<ConferenceService> GetCaterings()
        {
            // Lists all catering items.
            return clientManager.ClientsToProcessor.GetCaterings();
        }

        public ConferenceService GetCatering(int id)
        {
            // Looks up one catering item by id.
            return clientManager.ClientsToProcessor.GetCatering(id);
        }

        public bool RemoveCatering(int id)
        {
            // Removes a catering item by id.
            return clientManager.ClientsToProcessor.RemoveCatering(id);
        }

        public bool EnableCateringItemForMeeting(int meetingId, int cateringItemId)
        {
            // Enable and disable take the same meeting and item ids.
            return clientManager.ClientsToProcessor.EnableCateringItemForMeeting(meetingId, cateringItemId);
        }

        public bool DisableCateringItemForMeeting(int meetingId, int cateringItemId)
        {
            // The counterpart of EnableCateringItemForMeeting.
            return clientManager.ClientsToProcessor.DisableCateringItemForMeeting(meetingId, cateringItemId);
        }
        #endregion ICateringSet

        public VotingAgendaItem GetCurrentVotingAgendaItem()
        {
            // A separate call from GetActiveVotingAgendaItem, with no lock.
            return clientManager.ClientsToProcessor.GetCurrentVotingAgendaItem();
        }

        public MeetingAuthenticationMode GetDefaultMeetingAuthenticationMode()
        {
            // This and the three default reads below take no lock.
            return clientManager.ClientsToProcessor.GetDefaultMeetingAuthenticationMode();
        }

        public CoconAuthenticationMethod GetDefaultCoconAuthenticationMethod()
        {
            // Reads the default authentication method.
            return clientManager.ClientsToProcessor.GetDefaultCoconAuthenticationMethod();
        }

        public MeetingAuthenticationType GetDefaultMeetingAuthenticationType()
        {
            // Reads the default meeting authentication type.
            return clientManager.ClientsToProcessor.GetDefaultMeetingAuthenticationType();
        }

        public LoginAuthenticationType GetDefaultLoginAuthenticationType()
        {
            // Reads the default login authentication type.
            return clientManager.ClientsToProcessor.GetDefaultLoginAuthenticationType();
        }

        public CoConTimer GetDelegateTimer(int meetingUserId)
        {
            // Keyed by meeting user id.
            return clientManager.ClientsToProcessor.GetDelegateTimer(meetingUserId);
        }
        public CoConGroupTimer GetGroupTimer(int meetingGroupId)
        {
            // Keyed by meeting group id and returns the group timer type.
            return clientManager.ClientsToProcessor.GetGroupTimer(meetingGroupId);
        }

        public void NotifyTimersToCu()
        {
            // Pushes the timers to the central unit, without a lock.
            clientManager.ClientsToProcessor.NotifyTimersToCu();
        }

        public ProcessorResult DoUnanimousVoting(int votingAgendaId, int votingOptionId)
        {
            // Both ids are passed unchanged.
            return clientManager.ClientsToProcessor.DoUnanimousVoting(votingAgendaId, votingOptionId);
        }

        public AgendaItem GetAgendaItem(int meetingId, int agendaItemId)
        {
            // This overload takes meeting and item ids. The overload below takes only an id.
            return clientManager.ClientsToProcessor.GetAgendaItem(meetingId, agendaItemId);
        }
        public List<MeetingUser> GetMeetingDelegatesPictureData(int meetingId)
        {
            // Returns meeting users with picture data, lock-free.
            return clientManager.ClientsToProcessor.GetMeetingDelegatesPictureData(meetingId);
        }

        #region GetMeetingTimer
        public GroupSpeechTimeSettings GetGroupSpeechTimeSettings(int meetingId)
        {
            // Each timer settings getter below is keyed by meeting id and takes no lock.
            return clientManager.ClientsToProcessor.GetGroupSpeechTimeSettings(meetingId);
        }

        public MeetingSpeechTimeSettings GetMeetingSpeechTimeSettings(int meetingId)
        {
            // Returns the meeting-level settings.
            return clientManager.ClientsToProcessor.GetMeetingSpeechTimeSettings(meetingId);
        }

        public AgendaItemSpeechTimeSettings GetAgendaItemSpeechTimeSettings(int meetingId)
        {
            // Returns the agenda item settings.
            return clientManager.ClientsToProcessor.GetAgendaItemSpeechTimeSettings(meetingId);
        }

        public VotingAgendaTimeSettings GetVotingAgendaTimeSettings(int meetingId)
        {
            // Returns the voting agenda time settings.
            return clientManager.ClientsToProcessor.GetVotingAgendaTimeSettings(meetingId);
        }

        public IndividualSpeechTimeSettings GetIndividualSpeechTimeSettings(int meetingId)
        {
            // Returns the individual settings.
            return clientManager.ClientsToProcessor.GetIndividualSpeechTimeSettings(meetingId);
        }

        public SeatSpeechTimeSettings GetMeetingSeatSpeechTimeSettings(int meetingId, int seatNumber)
        {
            // Adds a seat number to the meeting id.
            return clientManager.ClientsToProcessor.GetMeetingSeatSpeechTimeSettings(meetingId, seatNumber);
        }

        public IndividualSpeechTimeSettings GetMeetingUserSpeechTimeSettings(int meetingId, int userId)
        {
            // Adds a user id to the meeting id.
            return clientManager.ClientsToProcessor.GetMeetingUserSpeechTimeSettings(meetingId, userId);
        }

        public GroupSpeechTimeSettings GetMeetingGroupSpeechTimeSettings(int meetingId, int groupId)
        {
            // Adds a group id to the meeting id.
            return clientManager.ClientsToProcessor.GetMeetingGroupSpeechTimeSettings(meetingId, groupId);
        }

        #endregion GetMeetingTimer
        public byte[] GetFile(string fileName)
        {
            // The file name is passed unchanged, and raw bytes come back.
            return clientManager.ClientsToProcessor.GetFile(fileName);
        }

        public Guid[][] GetErsSeatStates()
        {
            // Returns a jagged Guid array as the processor builds it.
            return clientManager.ClientsToProcessor.GetErsSeatStates();
        }

        public VotingAgendaItemResult GetVotingAgendaItemResult(int id)
        {
            // Looks up a voting result by id.
            return clientManager.ClientsToProcessor.GetVotingAgendaItemResult(id);
        }

        public ICollection<UnicosInterfaceLanguage> GetUnicosInterfaceLanguages()
        {
            // Lists the interface languages.
            return clientManager.ClientsToProcessor.GetUnicosInterfaceLanguages();
        }

        public UnicosInterfaceLanguage GetUnicosInterfaceLanguage()
        {
            // Returns the current interface language.
            return clientManager.ClientsToProcessor.GetUnicosInterfaceLanguage();
        }

        public void SetUnicosInterfaceLanguage(int id)
        {
            // Sets the interface language by id, without a lock.
            clientManager.ClientsToProcessor.SetUnicosInterfaceLanguage(id);
        }

        public bool IsHungVote()
        {
            // Returns the processor's hung-vote bool.
            return clientManager.ClientsToProcessor.IsHungVote();
        }

        public List<ServiceRequest> GetServiceRequests()
        {
            // Lists the service requests.
            return clientManager.ClientsToProcessor.GetServiceRequests();
        }

        public void NotifyDelegateNumberWithVotingRight()
        {
            // Triggers a notification and returns nothing.
            clientManager.ClientsToProcessor.NotifyDelegateNumberWithVotingRight();
        }

        public List<ConferenceService> GetServicesByMeeting(int meetingId)
        {
            // Lists the services for one meeting.
            return clientManager.ClientsToProcessor.GetServicesByMeeting(meetingId);
        }

        public Seat GetSeatBySystemUnitId(int systemUnitId)
        {
            // Looks up a seat by system unit id.
            return clientManager.ClientsToProcessor.GetSeatBySystemUnitId(systemUnitId);
        }
        public Seat GetSeatBySeatId(int seatId)
        {
            // Looks up a seat by seat id, a different key from the system unit id above.
            return clientManager.ClientsToProcessor.GetSeatBySeatId(seatId);
        }

        public void SetMeetingUserTimerOnMeeting(int meetingId, IndividualSpeechTimeSettings timerSetting)
        {
            // Applies the individual timer to a meeting, without a lock.
            clientManager.ClientsToProcessor.SetMeetingUserTimerOnMeeting(meetingId, timerSetting);
        }

        public void SetMeetingGroupTimerOnMeeting(int meetingId, GroupSpeechTimeSettings timerSetting)
        {
            // The group counterpart of SetMeetingUserTimerOnMeeting.
            clientManager.ClientsToProcessor.SetMeetingGroupTimerOnMeeting(meetingId, timerSetting);
        }

        public ICollection<CoConTabConfiguration> GetTabConfigurations()
        {
            // Returns the tab configurations.
            return clientManager.ClientsToProcessor.GetTabConfigurations();
        }

        public void SetTabConfiguration(CoConTabConfiguration config)
        {
            // Sets one configuration object, not a collection.
            clientManager.ClientsToProcessor.SetTabConfiguration(config);
        }

        public void SetDelegateUnitSynchronization(bool isSync)
        {
            // Paired with GetDelegateUnitSynchronization. Neither takes a lock.
            clientManager.ClientsToProcessor.SetDelegateUnitSynchronization(isSync);
        }

        public bool GetDelegateUnitSynchronization()
        {
            // Returns the current synchronization flag.
            return clientManager.ClientsToProcessor.GetDelegateUnitSynchronization();
        }

        public bool IsDelegateExist(int delegateId)
        {
            // Checks by id and returns a bool.
            return clientManager.ClientsToProcessor.IsDelegateExist(delegateId);
        }

        public Document GetDocument(int id)
        {
            // Looks up one document by id.
            return clientManager.ClientsToProcessor.GetDocument(id);
        }

        public PdfConfigurations GetPdfConfigurations()
        {
            // Returns the PDF configurations.
            return clientManager.ClientsToProcessor.GetPdfConfigurations();
        }

        public Meeting GetTemplateMeetingByName(string name)
        {
            // Looks up a template meeting by name, passed as given.
            return clientManager.ClientsToProcessor.GetTemplateMeetingByName(name);
        }

        public void EnableRequestSessionMode()
        {
            // Enable, disable and the check below take no lock, unlike
            // IsRequestSessionModeSettingEnable.
            clientManager.ClientsToProcessor.EnableRequestSessionMode();
        }

        public void DisableRequestSessionMode()
        {
            // The counterpart of EnableRequestSessionMode.
            clientManager.ClientsToProcessor.DisableRequestSessionMode();
        }

        public bool IsRequestSessionModeEnable()
        {
            // A lock-free check of the request session mode.
            return clientManager.ClientsToProcessor.IsRequestSessionModeEnable();
        }

        public ICollection<AdvancedSpeechTimerTemplate> GetAdvancedSpeechTimerTemplates(int roomId)
        {
            // The template members take no lock. Templates are listed per room but addressed by
            // Guid.
            return clientManager.ClientsToProcessor.GetAdvancedSpeechTimerTemplates(roomId);
        }

        public AdvancedSpeechTimerTemplate GetAdvancedSpeechTimerTemplate(Guid id)
        {
            // Fetches one template by Guid.
            return clientManager.ClientsToProcessor.GetAdvancedSpeechTimerTemplate(id);
        }

        public bool AddAdvancedSpeechTimerTemplate(AdvancedSpeechTimerTemplate template)
        {
            // Adds a template and returns a bool.
            return clientManager.ClientsToProcessor.AddAdvancedSpeechTimerTemplate(template);
        }

        public bool UpdateAdvancedSpeechTimerTemplate(AdvancedSpeechTimerTemplate template)
        {
            // Updates a template and returns a bool.
            return clientManager.ClientsToProcessor.UpdateAdvancedSpeechTimerTemplate(template);
        }

        public bool DeleteAdvancedSpeechTimerTemplate(Guid id)
        {
            // Deletes by Guid and returns a bool.
            return clientManager.ClientsToProcessor.DeleteAdvancedSpeechTimerTemplate(id);
        }

        public bool RenameAdvancedSpeechTimerTemplate(Guid id, string name)
        {
            // Renames by Guid and returns a bool.
            return clientManager.ClientsToProcessor.RenameAdvancedSpeechTimerTemplate(id, name);
        }

        public bool SetDefaultAdvancedSpeechTimerTemplate(int roomId, Guid id)
        {
            // Sets the default per room by Guid.
            return clientManager.ClientsToProcessor.SetDefaultAdvancedSpeechTimerTemplate(roomId, id);
        }

        public bool CanRenameAdvancedSpeechTimerTemplate(int roomId, string name)
        {
            // The check and a later rename are separate calls with no lock, so the answer can go
            // stale before the rename runs.
            return clientManager.ClientsToProcessor.CanRenameAdvancedSpeechTimerTemplate(roomId, name);
        }

        public bool CanDeleteAdvancedSpeechTimerTemplate()
        {
            // Takes no id, unlike CanEditAdvancedSpeechTimerTemplate.
            return clientManager.ClientsToProcessor.CanDeleteAdvancedSpeechTimerTemplate();
        }
        public bool CanEditAdvancedSpeechTimerTemplate(Guid id)
        {
            // Checks one template by Guid.
            return clientManager.ClientsToProcessor.CanEditAdvancedSpeechTimerTemplate(id);
        }
        public bool SetInstantAdvancedSpeechTimerTemplate(int roomId, Guid id, bool isInstant)
        {
            // Room id, template id and flag are forwarded in that order.
            return clientManager.ClientsToProcessor.SetInstantAdvancedSpeechTimerTemplate(roomId, id, isInstant);
        }

        public AgendaItem GetAgendaSpeechTimers(int id)
        {
            // Returns an AgendaItem carrying the timers.
            return clientManager.ClientsToProcessor.GetAgendaSpeechTimers(id);
        }
        public ICollection<AgendaDelegateSpeechTimer> GetDelegateAdvancedSpeechTimers(int agendaId)
        {
            // Lists the delegate timers by agenda id.
            return clientManager.ClientsToProcessor.GetDelegateAdvancedSpeechTimers(agendaId);
        }

        public ICollection<AgendaGroupSpeechTimer> GetGroupAdvancedSpeechTimers(int agendaId)
        {
            // Lists the group timers by agenda id.
            return clientManager.ClientsToProcessor.GetGroupAdvancedSpeechTimers(agendaId);
        }

        public bool UpdateAdvancedDelegateSpeechTimers(ICollection<AgendaDelegateSpeechTimer> timers)
        {
            // Updates the collection as a whole and returns a bool.
            return clientManager.ClientsToProcessor.UpdateAdvancedDelegateSpeechTimers(timers);
        }

        public bool UpdateAdvancedGroupSpeechTimers(ICollection<AgendaGroupSpeechTimer> timers)
        {
            // The group counterpart of UpdateAdvancedDelegateSpeechTimers.
            return clientManager.ClientsToProcessor.UpdateAdvancedGroupSpeechTimers(timers);
        }

        public bool SetInstantAdvancedSpeechTimer(int roomId, int meetingId, bool isInstant)
        {
            // Sets the instant flag per room and meeting.
            return clientManager.ClientsToProcessor.SetInstantAdvancedSpeechTimer(roomId, meetingId, isInstant);
        }

        public CoConTimer GetMeetingTimer()
        {
            // The live timer reads below take no lock.
            return clientManager.ClientsToProcessor.GetMeetingTimer();
        }

        public CoConTimer GetActiveAgendaTimer()
        {
            // Reads the active agenda timer.
            return clientManager.ClientsToProcessor.GetActiveAgendaTimer();
        }

        public CoConTimer GetVotingTimer()
        {
            // Reads the voting timer.
            return clientManager.ClientsToProcessor.GetVotingTimer();
        }

        public Dictionary<int, CoConTimer> GetSeatsTimer()
        {
            // Keyed by int, as the processor builds the dictionary.
            return clientManager.ClientsToProcessor.GetSeatsTimer();
        }

        public Dictionary<int, CoConTimer> GetDelegatesTimer()
        {
            // Returns delegate timers keyed by int.
            return clientManager.ClientsToProcessor.GetDelegatesTimer();
        }

        public Dictionary<int, CoConGroupTimer> GetGroupsTimer()
        {
            // Returns group timers keyed by int.
            return clientManager.ClientsToProcessor.GetGroupsTimer();
        }

        public ICollection<VotingDetail> GetIndividualVotes(int votingAgendaItemId)
        {
            // Lists the individual votes by voting agenda item id.
            return clientManager.ClientsToProcessor.GetIndividualVotes(votingAgendaItemId); ;
        }

        public AgendaItem GetAgendaItem(int id)
        {
            // The single-id overload of GetAgendaItem.
            return clientManager.ClientsToProcessor.GetAgendaItem(id);
        }

        public void DisableDelegateScreen(bool isDisabled)
        {
            // The flag alone disables or enables the delegate screen.
            clientManager.ClientsToProcessor.DisableDelegateScreen(isDisabled);
        }

        public Group GetGroup(int id)
        {
            // Looks up a group by id.
            return clientManager.ClientsToProcessor.GetGroup(id);
        }

        public void ChangeCustomButtonProperty(ChangeCustomButtonPropertyRequest request)
        {
            // Forwards the request object unchanged.
            clientManager.ClientsToProcessor.ChangeCustomButtonProperty(request);
        }

        public void ChangeCustomButtonState(ChangeCustomButtonStateRequest request)
        {
            // Forwards the state request unchanged.
            clientManager.ClientsToProcessor.ChangeCustomButtonState(request);
        }

        public void ChangeCustomLabelProperty(ChangeCustomLabelRequest request)
        {
            // Forwards the label request unchanged.
            clientManager.ClientsToProcessor.ChangeCustomLabelProperty(request);
        }

        public void UpdateRoom(Room room)
        {
            // Forwards the room object unchanged, without a lock.
            clientManager.ClientsToProcessor.UpdateRoom(room);
        }

        public void RaiseCustomButtonEvent(int customButtonId)
        {
            // Raises the event for a button id.
            clientManager.ClientsToProcessor.RaiseCustomButtonEvent(customButtonId);
        }

        public void SendFingerprints(int meetingId)
        {
            // Sends fingerprints for one meeting.
            clientManager.ClientsToProcessor.SendFingerprints(meetingId);
        }

        public void SetUnicosSeating(int systemUnitId, int meetingDelegateId, string delegatePassword, bool isSeated, int? securityLevel = null)
        {
            // securityLevel defaults to null when omitted through this class type, and the
            // password is passed as given.
            clientManager.ClientsToProcessor.SetUnicosSeating(systemUnitId, meetingDelegateId, delegatePassword, isSeated, securityLevel);
        }

        public void UpdateAgendaItemTitleAndDescription(int id, string title, string description)
        {
            // Title and description are not checked.
            clientManager.ClientsToProcessor.UpdateAgendaItemTitleAndDescription(id, title, description);
        }

        public void EnableEditMode(string clientId)
        {
            // Enable, disable and the query below use client id strings, with no lock.
            clientManager.ClientsToProcessor.EnableEditMode(clientId);
        }

        public void DisableEditMode(string clientId)
        {
            // The counterpart of EnableEditMode.
            clientManager.ClientsToProcessor.DisableEditMode(clientId);
        }

        public ICollection<string> GetClientsInEditMode()
        {
            // Returns the client ids currently in edit mode.
            return clientManager.ClientsToProcessor.GetClientsInEditMode();
        }

        public void RoomSetSeatSensitivityOffset(int roomId, int seatNumber, int sensitivityOffset)
        {
            // Keyed by room id and seat number. The offset is not range-checked.
            clientManager.ClientsToProcessor.RoomSetSeatSensitivityOffset(roomId, seatNumber, sensitivityOffset);
        }

        public void MeetingSetSeatSensitivityOffset(int meetingId, int seatNumber, int sensitivityOffset)
        {
            // Uses the same shape as RoomSetSeatSensitivityOffset, but keyed by meeting id.
            clientManager.ClientsToProcessor.MeetingSetSeatSensitivityOffset(meetingId, seatNumber, sensitivityOffset);
        }

        public bool CanSeatDiscussionCapability(int seatNumber)
        {
            // A per-seat bool query.
            return clientManager.ClientsToProcessor.CanSeatDiscussionCapability(seatNumber);
        }

        public void ChangeSeatDiscussionCapability(int seatNumber, bool enabled)
        {
            // Sets the flag per seat number.
            clientManager.ClientsToProcessor.ChangeSeatDiscussionCapability(seatNumber, enabled);
        }

        public User GetShortDelegateDetail(int id)
        {
            // The short form of GetDelegateDetail, keyed by the same id.
            return clientManager.ClientsToProcessor.GetShortDelegateDetail(id);
        }
    }
}
