/*
 * Gives router clients one WCF service object through which they reach the processor. Almost every
 * operation passes its arguments unchanged to the plugin host given to the constructor and returns
 * whatever the host returns. That host is the only state the object holds, and concurrent requests
 * only read it. A few operations do more than forward: some catch exceptions and replace them with
 * a default value, null or an ExecutionError result; one turns a zero meeting id into an empty
 * string; one waits synchronously on an asynchronous host call. Everywhere else, an exception
 * thrown by the host leaves the method and reaches the client as a fault.
 */
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Dto.Unicos;
using SolnoRia.DataAccess.ErsRoomService;
using SolnoRia.Processor;
using SolnoRia.Processor.ClientsToProcessor;
using NLog;
using ServerShared;
using ServerShared.Configuration.Dto;
using ServerShared.Dto;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using Meeting = SolnoRia.DataAccess.Meeting;
using MeetingUserOnSeat = SolnoRia.DataAccess.Dto.Meeting.MeetingUserOnSeat;

namespace SolnoRia.ClientRouter
{
    /// <summary>
    /// One instance serves every client (InstanceContextMode.Single), and WCF may run calls on it
    /// from many threads at once (ConcurrencyMode.Multiple), so no member may keep per-call state
    /// in a field. Calls are not marshalled onto a synchronization context. Because
    /// IncludeExceptionDetailInFaults is set, an exception that escapes a method reaches the client
    /// as a fault that includes its details.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single,
        ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false,
        IncludeExceptionDetailInFaults = true)]
    public class CoCoSService : ICoCoSService
    {
        /// <summary>
        /// One NLog logger named after this class, shared by all concurrent calls. Only the methods
        /// that log a request or catch an exception use it.
        /// </summary>
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The host that does the work behind every forwarding method. The constructor sets it once
        /// and later code only reads it, so concurrent calls share it with no locking here. Nothing
        /// checks it for null, so it must be non-null before the first call reaches the service.
        /// </summary>
        private IClientMangerPluginHost PluginHost { get; set; }

        /// <summary>
        /// Receives the host that this single service instance uses for all clients for as long as
        /// the service lives.
        /// </summary>
        public CoCoSService(IClientMangerPluginHost pluginHost)
        {
            try
            {
                PluginHost = pluginHost;
            }
            catch (Exception e)
            {
                _logger.Error(e, e.Message);
            }
        }

        /// <summary>
        /// Returns the host's language list as it is. There is no catch here, so a host exception
        /// reaches the client as a fault. GetAllLanguages further down calls a different host
        /// method.
        /// </summary>
        public List<Language> GetLanguages()
        {
            // The request is logged before the host call, so it shows up in the log even when the
            // host then throws.
            _logger.Info("Request to get all the languages");
            return PluginHost.GetLanguages();
        }

        /// <summary>
        /// Unlike GetLanguages, a failure here does not become a fault; the caller still receives a
        /// DatabaseInfo.
        /// </summary>
        public DatabaseInfo GetDatabaseInfo()
        {
            try
            {
                _logger.Info("Request to get database information");
                return PluginHost.GetDatabaseInfo();
            }
            catch (Exception e)
            {
                _logger.Error(e, e.Message);
                // A newly constructed DatabaseInfo holds only default values, so the client cannot
                // tell a failed lookup from real data; only the logged error shows the difference.
                return new DatabaseInfo();
            }
        }

        /// <summary>
        /// Returns null on failure, unlike UpdateVoteMaster and SaveMeeting, which return an
        /// ExecutionError result. Callers must check for null before they read the state.
        /// </summary>
        public ProcessorResult SetMeetingState(int meetingId, MeetingStatus state)
        {
            try
            {
                // Concatenating the enum writes the member's name, so the log shows which state
                // was asked for. The meeting id is not logged.
                _logger.Info("Request to set meeting state " + state);
                return PluginHost.SetMeetingState(meetingId, state);
            }
            catch (Exception e)
            {
                // The message is fixed and names the operation; the exception passed with it keeps
                // its type, message and stack trace in the log.
                _logger.Error(e, "SetMeetingState Failed");
                return null;
            }
        }

        /// <summary>
        /// Logs the request and then forwards it. There is no catch, so a host exception becomes a
        /// fault, not the null that SetMeetingState returns.
        /// </summary>
        public ProcessorResult SendActiveMeetingInfoToCu()
        {
            _logger.Info("Send Active Meeting Infomation to CU");
            return PluginHost.SendActiveMeetingInfoToCu();
        }

        /// <summary>
        /// The processor's active meeting (while one is only prepared, that one); empty when there is none.
        /// </summary>
        public string GetCurrentMeetingId()
        {
            int meetingId = PluginHost.GetCurrentActiveMeeting();
            // For example, a host value of 17 becomes "17" and 0 becomes an empty string, so
            // callers test for an empty string rather than parse the text and compare it with 0.
            return meetingId == 0 ? string.Empty : meetingId.ToString();
        }

        /// <summary>
        /// The host fills the out parameter, which travels back to the caller together with the
        /// returned status; WCF sends both back to a remote client.
        /// </summary>
        public ConferenceStatus GetConferenceState(out Meeting meeting)
        {
            return PluginHost.GetConferenceState(out meeting);
        }

        /// <summary>
        /// Passes the template id and the meeting object unchanged; nothing at this layer checks
        /// that the id refers to a template.
        /// </summary>
        public ProcessorResult LoadTemplateMeeting(int templateId, Meeting meeting)
        {
            return PluginHost.LoadTemplateMeeting(templateId,meeting);
        }

        /// <summary>
        /// Failures come back as ProcessorState.ExecutionError, so the caller always gets a
        /// non-null result.
        /// </summary>
        public ProcessorResult UpdateVoteMaster(bool isused, string votemaster, int id)
        {
            try
            {
                return PluginHost.UpdateVoteMaster(isused, votemaster, id);
            }
            catch (Exception e)
            {
                _logger.Error(e, e.Message);
                // The exception is logged here and replaced by an ExecutionError result.
                return new ProcessorResult(ProcessorState.ExecutionError);
            }
        }

        /// <summary>
        /// Unlike UpdateVoteMaster, this call has no catch, so a host exception reaches the client
        /// as a fault, not as an ExecutionError result.
        /// </summary>
        public ProcessorResult UpdateRequestMaster(bool used, string reqMaster)
        {
            return PluginHost.UpdateRequestMaster(used, reqMaster);
        }

        /// <summary>
        /// Despite the "Get" in its name this returns nothing; no value from the host comes back
        /// through this method.
        /// </summary>
        public void GetRequestMaster()
        {
            PluginHost.GetRequestMaster();
        }

        /// <summary>
        /// Takes a bool, while GetScreenSetting below returns a string. The two are separate host
        /// calls and are not symmetric at this layer.
        /// </summary>
        public void SetScreenSetting(CoConScreen screen, bool isShow)
        {
            PluginHost.SetScreenSetting(screen, isShow);
        }

        public string GetScreenSetting(CoConScreen screen)
        {
            return PluginHost.GetScreenSetting(screen);
        }

        /// <summary>
        /// Answered by the host alone. IsRequestSessionModeEnable further down calls a different
        /// host method.
        /// </summary>
        public bool IsRequestSessionModeSettingEnable()
		{
            return PluginHost.IsRequestSessionModeSettingEnable();
        }

        /// <summary>
        /// Failures come back as an ExecutionError result rather than a fault, and the exception is
        /// written to the log.
        /// </summary>
        public ProcessorResult SaveMeeting(Meeting meeting)
        {
            try
            {
                return PluginHost.SaveMeeting(meeting);
            }
            catch (Exception e)
            {
                _logger.Error(e, e.Message);
                return new ProcessorResult(ProcessorState.ExecutionError);
            }
        }

        /// <summary>
        /// Both strings go to the host as given; this layer neither checks the XML name nor
        /// validates the type.
        /// </summary>
        public ProcessorResult SaveMeetingViaXml(string xmlName, string type)
        {
            return PluginHost.SaveMeetingViaXml(xmlName, type);
        }

        /// <summary>
        /// The four optional-field methods that follow each return the host's bool unchanged and
        /// add no error handling. A host exception therefore arrives as a fault, while a false
        /// result arrives as a normal reply.
        /// </summary>
        public bool AddOptionalField(OptionalField optional)
        {
            return PluginHost.AddOptionalField(optional);
        }

        public bool EditOptionField(OptionalField optional)
        {
            return PluginHost.EditOptionField(optional);
        }

        public bool RemoveOptionField(OptionalField optional)
        {
            return PluginHost.RemoveOptionField(optional);
        }

        public bool ClearAllOptionFields()
        {
            return PluginHost.ClearAllOptionFields();
        }

        public List<OptionalField> GetOptionalFields()
        {
            return PluginHost.GetOptionalFields();
        }

        /// <summary>
        /// DeleteMeeting and DeleteMeetings call separate host methods; the list version does not
        /// loop over the single one here.
        /// </summary>
        public ProcessorResult DeleteMeeting(int meetingId)
        {
            return PluginHost.DeleteMeeting(meetingId);
        }

        public ProcessorResult DeleteMeetings(List<int> meetingIds)
        {
            return PluginHost.DeleteMeetings(meetingIds);
        }

        /// <summary>
        /// The same call turns autostart on or off for the given meeting, depending on the flag
        /// passed through.
        /// </summary>
        public ProcessorResult SetTemplateMeetingAsAutostart(int meetingId, bool enable)
        {
            return PluginHost.SetTemplateMeetingAsAutostart(meetingId, enable);
        }

        /// <summary>
        /// Settings objects here and in the configuration methods that follow are passed on as
        /// received; no validation happens at this layer.
        /// </summary>
        public void SetMicrophoneGlobalSettings(MicrophoneGlobalSettings settings)
        {
            PluginHost.SetMicrophoneGlobalSettings(settings);
        }

        /// <summary>
        /// Returns the host's parameter object for the system-router plugin. The plugin list and
        /// the connect flag are separate host calls below.
        /// </summary>
        public SystemRouterPluginParameters GetSystemRouterPluginParameters()
        {
            return PluginHost.GetSystemRouterPluginParameters();
        }

        public List<Plugin> GetSystemRouterPlugins()
        {
            return PluginHost.GetSystemRouterPlugins();
        }

        /// <summary>
        /// A single bool is forwarded, so connecting and disconnecting share this one entry point.
        /// </summary>
        public void ConnectSystemRouterPlugin(bool connect)
        {
            PluginHost.ConnectSystemRouterPlugin(connect);
        }

        /// <summary>
        /// GetDatabaseSettings and SetDatabaseSettings form a read and write pair. Unlike
        /// GetDatabaseInfo, neither one catches exceptions.
        /// </summary>
        public DatabaseSettings GetDatabaseSettings()
        {
            return PluginHost.GetDatabaseSettings();
        }

        public void SetDatabaseSettings(DatabaseSettings settings)
        {
            PluginHost.SetDatabaseSettings(settings);
        }

        /// <summary>
        /// Returns the host's connection states unchanged, with no catch.
        /// </summary>
        public ConnectionStates GetConnectionStates()
        {
            return PluginHost.GetConnectionStates();
        }

        /// <summary>
        /// Each speech-timer update below takes a meeting id plus the settings for one timer level
        /// (meeting, agenda item, group or individual) and forwards both unchanged.
        /// </summary>
        public void UpdateMeetingSpeechTimer(int meetingId, MeetingSpeechTimeSettings speechTimeSettings)
        {
            PluginHost.UpdateMeetingSpeechTimer(meetingId, speechTimeSettings);
        }

        public void UpdateAgendaItemSpeechTimerOfMeeting(int meetingId, AgendaItemSpeechTimeSettings speechTimeSettings)
        {
            PluginHost.UpdateAgendaItemSpeechTimerOfMeeting(meetingId, speechTimeSettings);
        }

        public void UpdateGroupSpeechTimerOfMeeting(int meetingId, GroupSpeechTimeSettings speechTimeSettings)
        {
            PluginHost.UpdateGroupSpeechTimerOfMeeting(meetingId, speechTimeSettings);
        }

        public void UpdateIndividualSpeechTimerOfMeeting(int meetingId,
            IndividualSpeechTimeSettings speechTimeSettings)
        {
            PluginHost.UpdateIndividualSpeechTimerOfMeeting(meetingId, speechTimeSettings);
        }

        /// <summary>
        /// This method and the next one address specific ids rather than a whole meeting. The id
        /// collections are passed on as given, so empty or duplicate entries reach the host
        /// unfiltered.
        /// </summary>
        public void UpdateSpecificDelegateSpeechTime(List<int> meetingUserIds,
            IndividualSpeechTimeSettings speechTimeSettings)
        {
            PluginHost.UpdateSpecificDelegateSpeechTime(meetingUserIds, speechTimeSettings);
        }

        public void UpdateSpecificMeetingGroupSpeechTime(ICollection<int> mGroupIds, GroupSpeechTimeSettings settings)
        {
            PluginHost.UpdateSpecificMeetingGroupSpeechTime(mGroupIds, settings);
        }

        /// <summary>
        /// Forwards the agenda item id and then the setting id, in that order, together with the
        /// settings.
        /// </summary>
        public void UpdateAgendaItemTimer(int agendaItemId, int settingId, SpeechTimeSettings settings)
        {
            PluginHost.UpdateAgendaItemTimer(agendaItemId, settingId, settings);
        }

        /// <summary>
        /// The id here is a string, not an int, and travels with the SpeechTimeType; the bool
        /// chooses pausing over resuming.
        /// </summary>
        public void SpeechTimePauseResume(SpeechTimeType speechTimeType, string id, bool pause)
        {
            PluginHost.SpeechTimePauseResume(speechTimeType, id, pause);
        }

        public void SpeechTimeSetSpeechTimeLeft(SpeechTimeType speechTimeType, string id, TimeSpan timeLeft)
        {
        }

        /// <summary>
        /// Uses the same string id and timer type pair as SpeechTimePauseResume.
        /// </summary>
        public void SpeechTimeRestart(SpeechTimeType speechTimeType, string id)
        {
            PluginHost.SpeechTimeRestart(speechTimeType, id);
        }

        /// <summary>
        /// A Dictionary keyed by SpeechTimeType holds at most one id per type, so a single call
        /// cannot name two timers of the same type.
        /// </summary>
        public void SpeechTimeEnableDisable(Dictionary<SpeechTimeType, string> speechTimeTypeAndIdDic, bool enable)
        {
            PluginHost.SpeechTimeEnableDisable(speechTimeTypeAndIdDic, enable);
        }

        /// <summary>
        /// Seats are identified by Guid here, while other seat methods in this class take an int
        /// seat number or seat id.
        /// </summary>
        public void UpdateSeatSpeechTimeSettings(List<Guid> seatIds, SeatSpeechTimeSettings speechtimesettings)
        {
            PluginHost.UpdateSeatSpeechTimeSettings(seatIds, speechtimesettings);
        }

        /// <summary>
        /// Exceptions are logged and then discarded, so the client gets a normal reply even when
        /// the pause or resume failed.
        /// </summary>
        public void MeetingSpeechTimePauseResume(bool pause)
        {
            try
            {
                PluginHost.MeetingSpeechTimePauseResume(pause);
            }
            catch (Exception e)
            {
                _logger.Error(e, e.Message);
            }
        }

        /// <summary>
        /// Handled like MeetingSpeechTimePauseResume: a failure shows only in the log, never to the
        /// caller.
        /// </summary>
        public void MeetingSpeechTimeSetSpeechTimeLeft(TimeSpan timeLeft)
        {
            try
            {
                PluginHost.MeetingSpeechTimeSetSpeechTimeLeft(timeLeft);
            }
            catch (Exception e)
            {
                _logger.Error(e, e.Message);
            }
        }

        /// <summary>
        /// Returns the host's fault list unchanged; it has no catch.
        /// </summary>
        public List<Fault> GetAllFaults()
        {
            return PluginHost.GetAllFaults();
        }

        /// <summary>
        /// A failure returns false, which is also the answer when at least one screen is not
        /// blanked, so false alone does not show that the screens are displaying.
        /// </summary>
        public bool AreAllSignageScreensBlanked()
        {
            try
            {
                return PluginHost.AreAllSignageScreensBlanked();
            }
            catch (Exception e)
            {
                _logger.Error(e, e.Message);
                return false;
            }
        }

        /// <summary>
        /// None of the three font-size methods takes an argument, so the step size and the reset
        /// value come from the host.
        /// </summary>
        public void DecreaseSignageAgendaFontSize()
        {
            PluginHost.DecreaseSignageAgendaFontSize();
        }

        public void IncreaseSignageAgendaFontSize()
        {
            PluginHost.IncreaseSignageAgendaFontSize();
        }

        public void ResetSignageAgendaFontSize()
        {
            PluginHost.ResetSignageAgendaFontSize();
        }

        /// <summary>
        /// Takes no argument and forwards the request to clear the quorum message.
        /// </summary>
        public void ClearQuorumMessage()
        {
            PluginHost.ClearQuorumMessage();
        }

        /// <summary>
        /// ShowAgendaType and HideAgendaType take the same appMode string and differ only in the
        /// host method they call.
        /// </summary>
        public void ShowAgendaType(string appMode)
        {
            PluginHost.ShowAgendaType(appMode);
        }

        public void HideAgendaType(string appMode)
        {
            PluginHost.HideAgendaType(appMode);
        }

        #region Delegate

        /// <summary>
        /// GetAllDelegates, GetAllShortDelegates and GetAllDelegatesIgnoreActiveUntil are three
        /// separate host queries; how their results differ is decided entirely in the host.
        /// </summary>
        public List<SolnoRia.DataAccess.User> GetAllDelegates()
        {
            return PluginHost.GetAllDelegates();
        }

        public List<SolnoRia.DataAccess.User> GetAllShortDelegates()
        {
            return PluginHost.GetAllShortDelegates();
        }

        /// <summary>
        /// Looks up one delegate by id; GetShortDelegateDetail near the end calls a separate host
        /// method.
        /// </summary>
        public SolnoRia.DataAccess.User GetDelegateDetail(int id)
        {
            return PluginHost.GetDelegateDetail(id);
        }

        public List<SolnoRia.DataAccess.User> GetAllDelegatesIgnoreActiveUntil()
        {
            return PluginHost.GetAllDelegatesIgnoreActiveUntil();
        }

        public List<SolnoRia.DataAccess.User> GetUnassignedDelegates(int groupId)
        {
            return PluginHost.GetUnassignedDelegates(groupId);
        }

        /// <summary>
        /// Returns the host's BinaryData for the delegate picture without inspecting it.
        /// </summary>
        public BinaryData GetDelegatePicture(int delegateId)
        {
            return PluginHost.GetDelegatePicture(delegateId);
        }

        /// <summary>
        /// Returns whatever User the host gives back, not the argument itself.
        /// </summary>
        public SolnoRia.DataAccess.User AddDelegate(SolnoRia.DataAccess.User user)
        {
            return PluginHost.AddDelegate(user);
        }

        /// <summary>
        /// Takes any IEnumerable and passes it on without enumerating it here. A single bool covers
        /// the whole batch.
        /// </summary>
        public bool AddDelegates(IEnumerable<SolnoRia.DataAccess.User> users)
        {
            return PluginHost.AddDelegates(users);
        }

        /// <summary>
        /// Editing reports through a ProcessorResult, while adding and removing delegates report a
        /// bool.
        /// </summary>
        public ProcessorResult EditDelegate(SolnoRia.DataAccess.User user)
        {
            return PluginHost.EditDelegate(user);
        }

        public bool RemoveDelegates(List<int> ids)
        {
            return PluginHost.RemoveDelegates(ids);
        }

        /// <summary>
        /// Sends a list of ids and returns the list of ids the host picks; the input list is not
        /// filtered at this layer.
        /// </summary>
        public List<int> DelegatesNotInDBMeeting(List<int> ids)
        {
            return PluginHost.DelegatesNotInDBMeeting(ids);
        }

        /// <summary>
        /// AnyUserInActiveMeeting and CanEditDelegates return the host's bool unchanged.
        /// </summary>
        public bool AnyUserInActiveMeeting(List<int> userIds)
        {
            return PluginHost.AnyUserInActiveMeeting(userIds);
        }

        public bool CanEditDelegates()
        {
            return PluginHost.CanEditDelegates();
        }

        #endregion Delegate

        /// <summary>
        /// Takes no argument; the host decides which voting counts as hung.
        /// </summary>
        public void FinishHungVoting()
        {
            PluginHost.FinishHungVoting();
        }

        #region Group

        /// <summary>
        /// Returns the host's DateTime as it is; no conversion to the caller's time zone happens
        /// here.
        /// </summary>
        public DateTime SyncDateTimeFromServer()
        {
            return PluginHost.SyncDateTimeFromServer();
        }

        /// <summary>
        /// The group methods that follow pass ids and Group objects to the host unchanged. Add
        /// returns a Group, and edit and remove return a bool.
        /// </summary>
        public List<SolnoRia.DataAccess.Group> GetAllGroups()
        {
            return PluginHost.GetAllGroups();
        }

        public SolnoRia.DataAccess.Group GetGroup(int id)
        {
            return PluginHost.GetGroup(id);
        }

        public SolnoRia.DataAccess.Group AddGroup(SolnoRia.DataAccess.Group group)
        {
            return PluginHost.AddGroup(group);
        }

        public bool EditGroup(SolnoRia.DataAccess.Group group)
        {
            return PluginHost.EditGroup(group);
        }

        public bool RemoveGroups(List<int> ids)
        {
            return PluginHost.RemoveGroups(ids);
        }

        /// <summary>
        /// Returns true or false for the whole list of group ids, as the host reports it.
        /// </summary>
        public bool AnyGroupInActiveMeeting(List<int> groupIds)
        {
            return PluginHost.AnyGroupInActiveMeeting(groupIds);
        }

        #endregion Group

        /// <summary>
        /// Forwards the meeting id and the group id in that order.
        /// </summary>
        public MeetingGroup GetMeetingGroup(int meetingId, int groupId)
        {
            return PluginHost.GetMeetingGroup(meetingId, groupId);
        }

        /// <summary>
        /// Adding takes full User objects while removing takes user ids; both report a single bool
        /// for the whole batch.
        /// </summary>
        public bool AddUsersToGroup(List<SolnoRia.DataAccess.User> users, int groupId)
        {
            return PluginHost.AddUsersToGroup(users, groupId);
        }

        public bool RemoveUsersFromGroup(List<int> users, int groupId)
        {
            return PluginHost.RemoveUsersFromGroup(users, groupId);
        }

        /// <summary>
        /// The password string is forwarded as received; nothing here hashes it, checks it or
        /// writes it to the log.
        /// </summary>
        public bool ChangeDelegatePassword(int delegateId, string password)
        {
            return PluginHost.ChangeDelegatePassword(delegateId, password);
        }

        /// <summary>
        /// Forwards the meeting id and the new title and returns the host's bool.
        /// </summary>
        public bool UpdateMeetingTitle(int meetingId, string title)
        {
            return PluginHost.UpdateMeetingTitle(meetingId, title);
        }

        /// <summary>
        /// Forwards to the host's AddDelegatesToMeeting, so the service name and the host name
        /// differ; anyone tracing this call must look under the host's name.
        /// </summary>
        public ProcessorResult AddUsersToMeeting(int meetingId, List<int> userIds)
        {
            return PluginHost.AddDelegatesToMeeting(meetingId, userIds);
        }

        /// <summary>
        /// Has the same shape as AddUsersToMeeting but calls the host's AddUsersToWebMeeting.
        /// </summary>
        public ProcessorResult AddUsersToWebMeeting(int meetingId, List<int> userIds)
        {
            return PluginHost.AddUsersToWebMeeting(meetingId, userIds);
        }

        /// <summary>
        /// Each KeyValuePair carries two ints that are passed on unchanged; nothing here checks
        /// which is which or removes duplicate pairs.
        /// </summary>
        public ProcessorResult RemoveMeetingUserFromMeetingGroup(int meetingId, List<KeyValuePair<int, int>> meetingUserMeetingGroupIds)
        {
            return PluginHost.RemoveMeetingUserFromMeetingGroup(meetingId, meetingUserMeetingGroupIds);
        }

        /// <summary>
        /// RemoveUsersFromMeeting and RemoveGroupsFromMeeting forward the meeting id and the list
        /// of ids unchanged.
        /// </summary>
        public ProcessorResult RemoveUsersFromMeeting(int meetingId, List<int> userIds)
        {
            return PluginHost.RemoveUsersFromMeeting(meetingId, userIds);
        }

        public ProcessorResult RemoveGroupsFromMeeting(int meetingId, List<int> groupIds)
        {
            return PluginHost.RemoveGroupsFromMeeting(meetingId, groupIds);
        }

        /// <summary>
        /// The exception is discarded without logging. The caller gets only ExecutionError, and the
        /// cause is not kept anywhere.
        /// </summary>
        public ProcessorResult AllocateMeetingUserToSeat(int meetingId, int delegateId, int seatId)
        {
            try
            {
                return PluginHost.AllocateMeetingUserToSeat(meetingId, delegateId, seatId);
            }
            catch (Exception)
            {
                return new ProcessorResult(ProcessorState.ExecutionError);
            }
        }

        /// <summary>
        /// Unlike AllocateMeetingUserToSeat, removal has no catch, so a failure arrives as a fault
        /// and not as ExecutionError.
        /// </summary>
        public ProcessorResult RemoveMeetingUserFromSeat(int meetingId, int seatId)
        {
            return PluginHost.RemoveMeetingUserFromSeat(meetingId, seatId);
        }

        #region Software Update

        /// <summary>
        /// Forwards the relative path and checksum unchanged; this layer checks neither one.
        /// </summary>
        public void StartUpdate(string relativePath, string checkSum)
        {
            PluginHost.StartUpdate(relativePath, checkSum);
        }

        #endregion Software Update

        /// <summary>
        /// The previous and next navigation both take the agenda id and leave the choice of target
        /// item to the host.
        /// </summary>
        public void GoToPreviousAgendaItem(int agendaId)
        {
            PluginHost.GoToPreviousAgendaItem(agendaId);
        }

        public void GoToNextAgendaItem(int agendaId)
        {
            PluginHost.GoToNextAgendaItem(agendaId);
        }

        /// <summary>
        /// Activates the item whose id is passed; no check is made here that it belongs to the
        /// current agenda.
        /// </summary>
        public void ActivateSelectedItem(int agendaItemId)
        {
            PluginHost.ActivateSelectedItem(agendaItemId);
        }

        /// <summary>
        /// GetMeetingFromCoconService takes only an id, while GetMeeting also takes MeetingOptions;
        /// each calls its own host method.
        /// </summary>
        public Meeting GetMeetingFromCoconService(int id)
        {
            return PluginHost.GetMeetingFromCoconService(id);
        }

        public Meeting GetMeeting(int meetingId, MeetingOptions options)
        {
            return PluginHost.GetMeeting(meetingId, options);
        }

        /// <summary>
        /// Returns the host's voting details for the given voting agenda item.
        /// </summary>
        public List<VotingDetail> GetVotingDetails(int votingAgendaItemId)
        {
            return PluginHost.GetVotingDetails(votingAgendaItemId);
        }

        public Agenda GetCurrentAgenda()
        {
            return PluginHost.GetCurrentAgenda();
        }

        /// <summary>
        /// Calls the host's one-argument GetAgendaItem. The two-argument GetAgendaItem of this
        /// class, further down, reaches a different host overload.
        /// </summary>
        public AgendaItem GetAgendaItemById(int id)
        {
            return PluginHost.GetAgendaItem(id);
        }

        /// <summary>
        /// The room id, synoptic id and options pass through in that order.
        /// </summary>
        public RoomSynoptic GetSynoptic(int roomId, int synopticId, SynopticOptions options)
        {
            return PluginHost.GetSynoptic(roomId, synopticId, options);
        }

        public List<RoomSynoptic> GetAllSynoptics(int roomId)
        {
            return PluginHost.GetAllSynoptics(roomId);
        }

        public SolnoRia.DataAccess.Room GetRoom(int roomId)
        {
            return PluginHost.GetRoom(roomId);
        }

        /// <summary>
        /// The bitmap bytes go to the host as given; no size or format check happens here.
        /// </summary>
        public ProcessorResult SetDefaultNameplate(byte[] nameplateBitmap)
        {
            return PluginHost.SetDefaultNameplate(nameplateBitmap);
        }

        /// <summary>
        /// Forwards the room synoptic id and returns the host's result.
        /// </summary>
        public ProcessorResult ResetUnitAssignment(int roomSynopticId)
        {
            return PluginHost.ResetUnitAssignment(roomSynopticId);
        }

        /// <summary>
        /// SetCurrentVolume reports through a ProcessorResult with no value, while the two volume
        /// getters return ProcessorResult&lt;int&gt;, whose payload the caller reads.
        /// </summary>
        public ProcessorResult SetCurrentVolume(int volume)
        {
            return PluginHost.SetCurrentVolume(volume);
        }

        public ProcessorResult<int> GetCurrentVolume()
        {
            return PluginHost.GetCurrentVolume();
        }

        public ProcessorResult<int> GetDefaultVolume()
        {
            return PluginHost.GetDefaultVolume();
        }

        /// <summary>
        /// Returns the host's room list unchanged.
        /// </summary>
        public List<SolnoRia.DataAccess.Room> GetAllRooms()
        {
            return PluginHost.GetAllRooms();
        }

        /// <summary>
        /// The room, the filter and both dates pass through unchanged; nothing here checks that
        /// fromDate comes before tillDate.
        /// </summary>
        public List<Meeting> GetMeetingPickList(int roomId, MeetingFilter filter, DateTime fromDate, DateTime tillDate)
        {
            return PluginHost.GetMeetingPickList(roomId, filter, fromDate, tillDate);
        }

        #region ChangePriority

        /// <summary>
        /// Exceptions are logged and then discarded, so the client sees success even if the
        /// priority did not change.
        /// </summary>
        public void ChangeSeatMicrophonePriority(Guid seatId, MicrophonePriorityLevel priority)
        {
            try
            {
                PluginHost.ChangeSeatMicrophonePriority(seatId, priority);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, ex.Message);
            }
        }

        #endregion ChangePriority

        public void ClearMicrophoneList(MicrophoneListType type, MicrophonePriorityLevel upperLevelToClear)
        {
            // The third host argument is fixed at false, so clients of this service cannot set it.
            PluginHost.ClearMicrophoneList(type, upperLevelToClear, false);
        }

        #region HWlicense

        /// <summary>
        /// The license methods in this region forward a model or module name, or nothing, and
        /// return the host's answer unchanged.
        /// </summary>
        public bool CommonLicenseModelState(string modelName)
        {
            return PluginHost.CommonLicenseModelState(modelName);
        }

        public SolnoRia.ProcessorResult<LicenseModule> GetLicenseModule(string moduleName)
        {
            return PluginHost.GetLicenseModule(moduleName);
        }

        public LicenseInfo GetLicense()
        {
            return PluginHost.GetLicense();
        }
        #endregion HWlicense

        /// <summary>
        /// Returns the host's flag unchanged.
        /// </summary>
        public bool CheckIfCpuSimulation()
        {
            return PluginHost.CheckIfCpuSimulation();
        }

        #region startVoting

        /// <summary>
        /// The voting-template methods below return the host's bool or list unchanged, with no
        /// error handling of their own.
        /// </summary>
        public bool SaveVotingTemplate(VotingTemplate item)
        {
            return PluginHost.SaveVotingTemplate(item);
        }

        public string GetVoteTitle()
        {
            return PluginHost.GetVoteTitle();
        }

        /// <summary>
        /// Sets the title through the host; GetVoteTitle above reads it back through a separate
        /// call.
        /// </summary>
        public void SetVoteTitle(string newtitle)
        {
            PluginHost.SetVoteTitle(newtitle);
        }

        public bool DeleteVotingTemplate(int templateId)
        {
            return PluginHost.DeleteVotingTemplate(templateId);
        }

        public bool DeleteAllVotingTemplates()
        {
            return PluginHost.DeleteAllVotingTemplates();
        }

        public List<VotingTemplate> GetVotingAgendaTemplates()
        {
            return PluginHost.GetVotingAgendaTemplates();
        }

        public List<UserInfo> GetVoteUsers()
        {
            return PluginHost.GetVoteUsers();
        }

        #endregion startVoting

        #region mediaTab

        /// <summary>
        /// Returns the host's int. The caller supplies the related item id, whether the new item is
        /// a child of it, and the opened meeting id, forwarded in that order.
        /// </summary>
        public int SaveAddedAgendaItem(AgendaItem item, int relatedItemId, bool isChild, int OpenedMeetingId)
        {
            return PluginHost.SaveAddedAgendaItem(item, relatedItemId, isChild, OpenedMeetingId);
        }

        /// <summary>
        /// The id is passed separately from the item, and this layer does not compare the two.
        /// </summary>
        public void UpdateAgendaItem(int itemId, AgendaItem item)
        {
            PluginHost.UpdateAgendaItem(itemId, item);
        }

        /// <summary>
        /// RemoveAgendaItem and RemoveAllAgendaItems both take an int named Id and forward it to
        /// separate host methods.
        /// </summary>
        public void RemoveAgendaItem(int Id)
        {
            PluginHost.RemoveAgendaItem(Id);
        }

        public void RemoveAllAgendaItems(int Id)
        {
            PluginHost.RemoveAllAgendaItems(Id);
        }

        /// <summary>
        /// The four reordering methods each return the host's bool unchanged.
        /// </summary>
        public bool LevelUpAgendaItem(int Id)
        {
            return PluginHost.LevelUpAgendaItem(Id);
        }

        public bool LevelDownAgendaItem(int Id)
        {
            return PluginHost.LevelDownAgendaItem(Id);
        }

        public bool MoveAgendaItemUp(int Id)
        {
            return PluginHost.MoveAgendaItemUp(Id);
        }

        public bool MoveAgendaItemDown(int Id)
        {
            return PluginHost.MoveAgendaItemDown(Id);
        }

        /// <summary>
        /// The string id goes to the host, which returns raw bytes that this layer does not
        /// inspect.
        /// </summary>
        public byte[] GetDataFromDatabase(string id)
        {
            return PluginHost.GetDataFromDatabase(id);
        }

        #endregion mediaTab

        #region Voting

        /// <summary>
        /// These voting controls return nothing; their outcome can be read back through calls such
        /// as GetVotingStatus.
        /// </summary>
        public void StartVoting()
        {
            PluginHost.StartVoting();
        }

        public void StopPresenceDetection()
        {
            PluginHost.StopPresenceDetection();
        }

        public void PauseVoting()
        {
            PluginHost.PauseVoting();
        }

        public void ResumeVoting()
        {
            PluginHost.ResumeVoting();
        }

        public string GetServerSetting(string settingName)
        {
            return PluginHost.GetServerSetting(settingName);
        }

        /// <summary>
        /// The default of true applies only to callers bound to this class directly; calls made
        /// through the interface use whatever default the interface declares.
        /// </summary>
        public void StopVoting(bool isResultNeceessary = true)
        {
            PluginHost.StopVoting(isResultNeceessary);
        }

        public void RestartVoting()
        {
            PluginHost.RestartVoting();
        }

        public void ClearVotingResult()
        {
            PluginHost.ClearVotingResult();
        }

        /// <summary>
        /// Returns nothing despite its name; the agenda id is forwarded but no summary comes back.
        /// GetResultSummary below is the call that returns one.
        /// </summary>
        public void GetVotingResultSummary(int agendaId)
        {
            PluginHost.GetVotingResultSummary(agendaId);
        }

        /// <summary>
        /// Returns the host's VotingStatus unchanged.
        /// </summary>
        public VotingStatus GetVotingStatus()
        {
            return PluginHost.GetVotingStatus();
        }

        /// <summary>
        /// The three voting-timer controls take no argument and act on the host's current voting
        /// timer.
        /// </summary>
        public void HoldOnVotingTimer()
        {
            PluginHost.HoldOnVotingTimer();
        }

        public void ResumeVotingTimer()
        {
            PluginHost.ResumeVotingTimer();
        }

        public void ResetVotingTimer()
        {
            PluginHost.ResetVotingTimer();
        }

        /// <summary>
        /// Forwards the option id the operator chose.
        /// </summary>
        public void ReponseOperatorChoice(int optionId)
        {
            PluginHost.ReponseOperatorChoice(optionId);
        }

        /// <summary>
        /// SetPresenceCount and GetPresenceCheckingCount call different host methods.
        /// </summary>
        public void SetPresenceCount(int count)
        {
            PluginHost.SetPresenceCount(count);
        }

        public int GetPresenceCheckingCount()
        {
            return PluginHost.GetPresenceCheckingCount();
        }

        /// <summary>
        /// Each UserInfo key maps to an int array from the host; this layer does not interpret the
        /// array.
        /// </summary>
        public Dictionary<UserInfo, int[]> GetVotingChoiceInfo()
        {
            return PluginHost.GetVotingChoiceInfo();
        }

        /// <summary>
        /// Returns nothing, like GetVotingResultSummary; no result travels back through this
        /// method.
        /// </summary>
        public void GetVotingResult()
        {
            PluginHost.GetVotingResult();
        }

        public int GetMaxVotingButtonNumber()
        {
            return PluginHost.GetMaxVotingButtonNumber();
        }

        /// <summary>
        /// Returns the host's VotingAgendaItemResult; GetVotingAgendaItemResult at the end takes an
        /// explicit voting item id instead.
        /// </summary>
        public VotingAgendaItemResult GetResultSummary()
        {
            return PluginHost.GetResultSummary();
        }

        /// <summary>
        /// RetrieveVotingResult and UnRetrieveVotingResult form a pair of void host calls.
        /// </summary>
        public void RetrieveVotingResult()
        {
            PluginHost.RetrieveVotingResult();
        }

        public void UnRetrieveVotingResult()
        {
            PluginHost.UnRetrieveVotingResult();
        }

        #endregion Voting

        /// <summary>
        /// Forwards the badge reader number unchanged.
        /// </summary>
        public void GenerateBadgeInformation(int badgeReaderNumber)
        {
            PluginHost.GenerateBadgeInformation(badgeReaderNumber);
        }

        /// <summary>
        /// Forwards the indication flag to the host's ChangeSinageBadgeIndication.
        /// </summary>
        public void ChangeSinageBadgeIndication(bool indication)
        {
            PluginHost.ChangeSinageBadgeIndication(indication);
        }

        public List<Language> GetAllLanguages()
        {
            return PluginHost.GetAllLanguages();
        }

        #region CoConService

        /// <summary>
        /// The CoConService methods below return the host's list, item or bool unchanged, with no
        /// catch.
        /// </summary>
        public List<ConferenceService> GetAllCoConService()
        {
            return PluginHost.GetAllCoConService();
        }

        public ConferenceService GetCoConService(int id)
        {
            return PluginHost.GetCoConService(id);
        }

        public bool AddCoConService(ConferenceService coConService)
        {
            return PluginHost.AddCoConService(coConService);
        }

        public bool EditCoConService(ConferenceService coConService)
        {
            return PluginHost.EditCoConService(coConService);
        }

        public bool DeleteCoConServices(List<int> coConServiceIDs)
        {
            return PluginHost.DeleteCoConServices(coConServiceIDs);
        }

        /// <summary>
        /// Calls the host's SetSeatCoConService, passing unitId, service id and state in that
        /// order.
        /// </summary>
        public void SetSeatService(int unitId, int coConServiceID, CoConServiceState serviceState)
        {
            PluginHost.SetSeatCoConService(unitId, coConServiceID, serviceState);
        }

        #endregion CoConService

        #region Document tab

        /// <summary>
        /// The document methods below forward ids and Document objects unchanged. AddDocument and
        /// AddDocuments each return the host's int.
        /// </summary>
        public List<Document> GetAllDocuments()
        {
            return PluginHost.GetAllDocuments();
        }

        public int AddDocument(Document document)
        {
            return PluginHost.AddDocument(document);
        }

        public int AddDocuments(List<Document> documents)
        {
            return PluginHost.AddDocuments(documents);
        }

        public bool EditDocument(Document document)
        {
            return PluginHost.EditDocument(document);
        }

        public bool DeleteDocuments(List<int> documentIDs)
        {
            return PluginHost.DeleteDocuments(documentIDs);
        }

        /// <summary>
        /// Removal takes a list of document ids and adding takes a single id; both carry the agenda
        /// item id.
        /// </summary>
        public bool RemoveDocumentFromAgenda(List<int> documentIDs, int agendaItemId)
        {
            return PluginHost.RemoveDocumentFromAgenda(documentIDs, agendaItemId);
        }

        public bool AddDocumentToAgenda(int documentId, int agendaItemId)
        {
            return PluginHost.AddDocumentToAgenda(documentId, agendaItemId);
        }

        #endregion Document tab

        /// <summary>
        /// All five arguments go to the host in the order received.
        /// </summary>
        public void SetScreen(bool isLocked, bool isGoto, bool isShow, CoConScreen screen, ScreenControlOptions options)
        {
            PluginHost.SetScreen(isLocked, isGoto, isShow, screen, options);
        }

        /// <summary>
        /// Returns the host's ObservableCollection of ScreenControl items unchanged.
        /// </summary>
        public ObservableCollection<ScreenControl> GetScreenCasheSetting()
        {
            return PluginHost.GetScreenCasheSetting();
        }

        /// <summary>
        /// The colours and font size are ints and the logo position and path are strings, all
        /// forwarded unchanged.
        /// </summary>
        public void SetUnicosStartupScreen(int backgrouondColor, int fontColor, int fontSize, string logoPosition,
            string logoPath)
        {
            PluginHost.SetUnicosStartupScreen(backgrouondColor, fontColor, fontSize, logoPosition, logoPath);
        }

        public void ShowHideScreen(CoConScreen screen, bool isShow)
        {
            PluginHost.ShowHideScreen(screen, isShow);
        }

        /// <summary>
        /// Returns the host's bool unchanged.
        /// </summary>
        public bool RemoveScreenLock()
        {
            return PluginHost.RemoveScreenLock();
        }

        /// <summary>
        /// The host fills the out flag alongside the returned collection, and both travel back to
        /// the caller.
        /// </summary>
        public ObservableCollection<ScreenControl> GetScreenParameters(out bool isAllScreenBlanked)
        {
            return PluginHost.GetScreenParameters(out isAllScreenBlanked);
        }

        /// <summary>
        /// Exceptions are logged and then discarded, so the caller sees a normal reply whether or
        /// not the reset worked.
        /// </summary>
        public void ResetDisplay(int micId)
        {
            try
            {
                PluginHost.ResetDisplay(micId);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, ex.Message);
            }
        }

        public ObservableCollection<ClientConnection> GetOperators()
        {
            return PluginHost.GetOperators();
        }

        /// <summary>
        /// Returns the host's bool for the message; it has no catch.
        /// </summary>
        public bool SendMessage(Message msg)
        {
            return PluginHost.SendMessage(msg);
        }

        /// <summary>
        /// Sync and unsync are separate host calls. GetSignageSyncOption reports the current option
        /// and, through its out flag, whether syncing is on.
        /// </summary>
        public void SyncDocumentWithSignage(DocumentSyncOption option)
        {
            PluginHost.SyncDocumentWithSignage(option);
        }

        public void UnSyncDocumentWithSignage()
        {
            PluginHost.UnSyncDocumentWithSignage();
        }

        public DocumentSyncOption GetSignageSyncOption(out bool isSynced)
        {
            return PluginHost.GetSignageSyncOption(out isSynced);
        }

        /// <summary>
        /// Forwards the scroll position as a double; GetSyncDocumentScrollTop below reads a value
        /// back from the host.
        /// </summary>
        public void SyncPdfScrollTopWithSignage(double scrollTop)
        {
            PluginHost.SyncPdfScrollTopWithSignage(scrollTop);
        }

        public string GetSyncDocumentScale()
        {
            return PluginHost.GetSyncDocumentScale();
        }

        public double GetSyncDocumentScrollTop()
        {
            return PluginHost.GetSyncDocumentScrollTop();
        }

        /// <summary>
        /// Starting takes the host name, session length, warning time and countdown flag.
        /// ChangeRequestTimeSetting below changes the timing values without a host name.
        /// </summary>
        public void StartRequestSession(string hostName, TimeSpan sessionTime, TimeSpan warningTime, bool countDown)
        {
            PluginHost.StartRequestSession(hostName, sessionTime, warningTime, countDown);
        }

        public void StopRequestSession()
        {
            PluginHost.StopRequestSession();
        }

        /// <summary>
        /// Returns the host's bool for the request session state.
        /// </summary>
        public bool GetRequestSessionState()
        {
            return PluginHost.GetRequestSessionState();
        }

        public bool ShowVotingResultIn3Column()
        {
            return PluginHost.ShowVotingResultIn3Column();
        }

        /// <summary>
        /// Returns nothing despite its name; no settings come back through this method.
        /// </summary>
        public void GetRequestSessionSetting()
        {
            PluginHost.GetRequestSessionSetting();
        }

        public void ChangeRequestTimeSetting(TimeSpan totalTime, TimeSpan warningTime, bool countDown)
        {
            PluginHost.ChangeRequestTimeSetting(totalTime, warningTime, countDown);
        }

        /// <summary>
        /// The bool is forwarded unchanged, and the result maps Guid keys to DateTime values.
        /// </summary>
        public Dictionary<Guid, DateTime> GetRequestList(bool isRequestSessionList)
        {
            return PluginHost.GetRequestList(isRequestSessionList);
        }

        public List<UserBadgeBehavior> GetUserBadgeBehaviors(int meetingId)
        {
            return PluginHost.GetUserBadgeBehaviors(meetingId);
        }

        /// <summary>
        /// Takes no argument and forwards the request to close the operator popup.
        /// </summary>
        public void CloseOperatorPopup()
        {
            PluginHost.CloseOperatorPopup();
        }

        /// <summary>
        /// Calls the host's ClientConnectionAllowed with the client type; the host's method name
        /// differs from this one.
        /// </summary>
        public bool CheckClientLicense(string clientType)
        {
            return PluginHost.ClientConnectionAllowed(clientType);
        }

        public void SetDelegatesToMicrophones(int meetingId)
        {
            PluginHost.SetDelegatesToMicrophones(meetingId);
        }

        /// <summary>
        /// Each of the two camera settings types has its own setter and getter; the restart flag is
        /// forwarded unchanged.
        /// </summary>
        public void SetCameraControlSettings(CameraControlSettings settings, bool needToRestart)
        {
            PluginHost.SetCameraControlSettings(settings, needToRestart);
        }

        public void SetCamera2ControlSettings(Camera2ControlSettings settings, bool needToRestart)
        {
            PluginHost.SetCamera2ControlSettings(settings, needToRestart);
        }

        public CameraControlSettings GetCameraControlSettings()
        {
            return PluginHost.GetCameraControlSettings();
        }

        public Camera2ControlSettings GetCamera2ControlSettings()
        {
            return PluginHost.GetCamera2ControlSettings();
        }

        /// <summary>
        /// Forwards the settings object to the host's ActivateCameraProtocol.
        /// </summary>
        public void ActivateCameraProtocol(CameraControlSettings settings)
        {
            PluginHost.ActivateCameraProtocol(settings);
        }

        /// <summary>
        /// Five separate host getters report timer state as a bool: one for all timers, then one
        /// each for meeting, agenda item, group and individual timers.
        /// </summary>
        public bool GetAllTimersState()
        {
            return PluginHost.GetAllTimersState();
        }

        public bool GetMeetingTimersState()
        {
            return PluginHost.GetMeetingTimersState();
        }

        public bool GetAgendaItemTimersState()
        {
            return PluginHost.GetAgendaItemTimersState();
        }

        public bool GetGroupTimersState()
        {
            return PluginHost.GetGroupTimersState();
        }

        public bool GetndividualTimersState()
        {
            return PluginHost.GetndividualTimersState();
        }

        /// <summary>
        /// CreateMeeting is a separate host call from SaveMeeting and, unlike SaveMeeting, has no
        /// catch.
        /// </summary>
        public ProcessorResult CreateMeeting(Meeting meeting)
        {
            return PluginHost.CreateMeeting(meeting);
        }

        public RoomServiceState GetRoomServiceState()
        {
            return PluginHost.GetRoomServiceState();
        }

        public void SyncDocumentsToCentralUnit(int meetingId)
        {
            PluginHost.SyncDocumentsToCentralUnit(meetingId);
        }

        /// <summary>
        /// Returns the host's collection of meeting users on seats unchanged.
        /// </summary>
        public ICollection<MeetingUserOnSeat> GetMeetingUsersOnSeat()
        {
            return PluginHost.GetMeetingUsersOnSeat();
        }

        public int GetActiveAgendaItem()
        {
            return PluginHost.GetActiveAgendaItem();
        }

        public bool GetInitializaionListSyncState()
        {
            return PluginHost.GetInitializaionListSyncState();
        }

        /// <summary>
        /// Forwards the agenda id and returns the host's collection of voting items.
        /// </summary>
        public ICollection<VotingAgendaItem> GetNonVotedVotingAgendaItems(int agendaId)
        {
            return PluginHost.GetNonVotedVotingAgendaItems(agendaId);
        }

        /// <summary>
        /// Calls the host's BundlingVotingItems with the source id and the target ids unchanged.
        /// </summary>
        public ProcessorResult BundingVotingItems(int srcVotingItemId, ICollection<int> tarVotingItemIds)
        {
            return PluginHost.BundlingVotingItems(srcVotingItemId, tarVotingItemIds);
        }

        /// <summary>
        /// The nameplate-layout methods below forward meeting, delegate and layout ids unchanged
        /// and return the host's ProcessorResult.
        /// </summary>
        public ProcessorResult UpdateMeetingNameplateLayout(int meetingId, string nameplateLayoutId)
        {
            return PluginHost.UpdateMeetingNameplateLayout(meetingId, nameplateLayoutId);
        }

        public ProcessorResult UpdateDelegateNameplateLayout(int meetingId, int delegateId, string nameplateLayoutId)
        {
            return PluginHost.UpdateDelegateNameplateLayout(meetingId, delegateId, nameplateLayoutId);
        }

        public ProcessorResult ResetDelegateNameplateLayout(int meetingId, int delegateId)
        {
            return PluginHost.ResetDelegateNameplateLayout(meetingId, delegateId);
        }

        /// <summary>
        /// The front and back images go to the host as raw byte arrays with no check here.
        /// </summary>
        public ProcessorResult UpdateDelegateNameplateImages(int delegateId, byte[] frontImage, byte[] backImage)
        {
            return PluginHost.UpdateDelegateNameplateImages(delegateId, frontImage, backImage);
        }

        public ProcessorResult UpdateUserNameplateLayout(int delegateId, string nameplateLayoutId)
        {
            return PluginHost.UpdateUserNameplateLayout(delegateId, nameplateLayoutId);
        }

        public ProcessorResult PublishDelegateNameplateImages(int delegateId)
        {
            return PluginHost.PublishDelegateNameplateImages(delegateId);
        }

        /// <summary>
        /// The timer getters below return the host's timer objects; the seat, delegate and group
        /// variants return dictionaries keyed by int.
        /// </summary>
        public CoConTimer GetMeetingTimer()
        {
            return PluginHost.GetMeetingTimer();
        }

        public CoConTimer GetActiveAgendaTimer()
        {
            return PluginHost.GetActiveAgendaTimer();
        }

        public CoConTimer GetVotingTimer()
        {
            return PluginHost.GetVotingTimer();
        }

        public Dictionary<int, CoConTimer> GetSeatsTimer()
        {
            return PluginHost.GetSeatsTimer();
        }

        public Dictionary<int, CoConTimer> GetDelegatesTimer()
        {
            return PluginHost.GetDelegatesTimer();
        }

        public Dictionary<int, CoConGroupTimer> GetGroupsTimer()
        {
            return PluginHost.GetGroupsTimer();
        }

        /// <summary>
        /// Calls the host's UpdateRoomCache; no room data is passed in.
        /// </summary>
        public void UpdateRoom()
        {
            PluginHost.UpdateRoomCache();
        }

        /// <summary>
        /// AddCatering returns a ProcessorResult, while the other catering methods return a bool or
        /// data.
        /// </summary>
        public ProcessorResult AddCatering(ConferenceService catering)
        {
            return PluginHost.AddCatering(catering);
        }

        public bool UpdateCatering(ConferenceService catering)
        {
            return PluginHost.UpdateCatering(catering);
        }

        public List<ConferenceService> GetCaterings()
        {
            return PluginHost.GetCaterings();
        }

        public ConferenceService GetCatering(int id)
        {
            return PluginHost.GetCatering(id);
        }

        public bool RemoveCatering(int id)
        {
            return PluginHost.RemoveCatering(id);
        }

        /// <summary>
        /// Enabling and disabling a catering item for a meeting take the same two ids and call
        /// separate host methods.
        /// </summary>
        public bool EnableCateringItemForMeeting(int meetingId, int cateringItemId)
        {
            return PluginHost.EnableCateringItemForMeeting(meetingId, cateringItemId);
        }

        public bool DisableCateringItemForMeeting(int meetingId, int cateringItemId)
        {
            return PluginHost.DisableCateringItemForMeeting(meetingId, cateringItemId);
        }

        /// <summary>
        /// The four authentication getters each return the host's default value for their kind.
        /// </summary>
        public MeetingAuthenticationMode GetDefaultMeetingAuthenticationMode()
        {
            return PluginHost.GetDefaultMeetingAuthenticationMode();
        }

        public CoconAuthenticationMethod GetDefaultCoconAuthenticationMethod()
        {
            return PluginHost.GetDefaultCoconAuthenticationMethod();
        }

        public MeetingAuthenticationType GetDefaultMeetingAuthenticationType()
        {
            return PluginHost.GetDefaultMeetingAuthenticationType();
        }

        public LoginAuthenticationType GetDefaultLoginAuthenticationType()
        {
            return PluginHost.GetDefaultLoginAuthenticationType();
        }

        /// <summary>
        /// Forwards the voting agenda id and the chosen option id.
        /// </summary>
        public ProcessorResult DoUnanimousVoting(int votingAgendaId, int votingOptionId)
        {
            return PluginHost.DoUnanimousVoting(votingAgendaId, votingOptionId);
        }

        public ICollection<SeatAuthenticationStatus> GetAllDelegateOnSeatStatus()
        {
            return PluginHost.GetAllDelegateOnSeatStatus();
        }

        /// <summary>
        /// Calls the host's GetAllIDCLogState and returns its ProcessorResult of seat login states.
        /// </summary>
        public ProcessorResult<List<SeatLoginState>> GetAllSeatLoginState()
        {
            return PluginHost.GetAllIDCLogState();
        }

        public List<SeatBadgeState> GetAllSeatBadgeState()
        {
            return PluginHost.GetAllSeatBadgeState();
        }

        /// <summary>
        /// Each speech-time getter here takes a meeting id and forwards it to the matching host
        /// getter.
        /// </summary>
        public GroupSpeechTimeSettings GetGroupSpeechTimeSettings(int meetingId)
        {
            return PluginHost.GetGroupSpeechTimeSettings(meetingId);
        }

        public MeetingSpeechTimeSettings GetMeetingSpeechTimeSettings(int meetingId)
        {
            return PluginHost.GetMeetingSpeechTimeSettings(meetingId);
        }

        public AgendaItemSpeechTimeSettings GetAgendaItemSpeechTimeSettings(int meetingId)
        {
            return PluginHost.GetAgendaItemSpeechTimeSettings(meetingId);
        }

        public VotingAgendaTimeSettings GetVotingAgendaTimeSettings(int meetingId)
        {
            return PluginHost.GetVotingAgendaTimeSettings(meetingId);
        }

        public IndividualSpeechTimeSettings GetIndividualSpeechTimeSettings(int meetingId)
        {
            return PluginHost.GetIndividualSpeechTimeSettings(meetingId);
        }

        /// <summary>
        /// Seat settings need the seat number as well as the meeting id.
        /// </summary>
        public SeatSpeechTimeSettings GetMeetingSeatSpeechTimeSettings(int meetingId, int seatNumber)
        {
            return PluginHost.GetMeetingSeatSpeechTimeSettings(meetingId, seatNumber);
        }

        /// <summary>
        /// This two-argument GetAgendaItem reaches the host overload that also takes the meeting
        /// id.
        /// </summary>
        public AgendaItem GetAgendaItem(int meetingId, int agendaItemId)
        {
            return PluginHost.GetAgendaItem(meetingId, agendaItemId);
        }

        /// <summary>
        /// The user and group settings getters forward the meeting id and then the user or group
        /// id.
        /// </summary>
        public IndividualSpeechTimeSettings GetMeetingUserSpeechTimeSettings(int meetingId, int userId)
        {
            return PluginHost.GetMeetingUserSpeechTimeSettings(meetingId, userId);
        }

        public GroupSpeechTimeSettings GetMeetingGroupSpeechTimeSettings(int meetingId, int groupId)
        {
            return PluginHost.GetMeetingGroupSpeechTimeSettings(meetingId, groupId);
        }

        public List<MeetingUser> GetMeetingDelegatesPictureData(int meetingId)
        {
            return PluginHost.GetMeetingDelegatesPictureData(meetingId);
        }

        /// <summary>
        /// The file name goes to the host as given; no path check happens at this layer.
        /// </summary>
        public byte[] GetFile(string fileName)
        {
            return PluginHost.GetFile(fileName);
        }

        /// <summary>
        /// Returns the host's jagged Guid array unchanged.
        /// </summary>
        public Guid[][] GetErsSeatStates()
        {
            return PluginHost.GetErsSeatStates();
        }

        /// <summary>
        /// The interface-language methods list the languages, read the current one and set one by
        /// id.
        /// </summary>
        public ICollection<UnicosInterfaceLanguage> GetUnicosInterfaceLanguages()
        {
            return PluginHost.GetUnicosInterfaceLanguages();
        }

        public UnicosInterfaceLanguage GetUnicosInterfaceLanguage()
        {
            return PluginHost.GetUnicosInterfaceLanguage();
        }

        public void SetUnicosInterfaceLanguage(int id)
        {
            PluginHost.SetUnicosInterfaceLanguage(id);
        }

        public List<ServiceRequest> GetServiceRequests()
        {
            return PluginHost.GetServiceRequests();
        }

        /// <summary>
        /// Both timer setters forward a meeting id and a settings object for the individual or
        /// group level.
        /// </summary>
        public void SetMeetingUserTimerOnMeeting(int meetingId, IndividualSpeechTimeSettings timerSetting)
        {
            PluginHost.SetMeetingUserTimerOnMeeting(meetingId, timerSetting);
        }

        public void SetMeetingGroupTimerOnMeeting(int meetingId, GroupSpeechTimeSettings timerSetting)
        {
            PluginHost.SetMeetingGroupTimerOnMeeting(meetingId, timerSetting);
        }

        /// <summary>
        /// Returns the host's tab configurations; SetTabConfiguration below writes one
        /// configuration back.
        /// </summary>
        public ICollection<CoConTabConfiguration> GetTabConfigurations()
        {
            return PluginHost.GetTabConfigurations();
        }

        public void SetTabConfiguration(CoConTabConfiguration config)
        {
            PluginHost.SetTabConfiguration(config);
        }

		/// <summary>
		/// The synchronization setter and getter form a pair of separate host calls.
		/// </summary>
		public void SetDelegateUnitSynchronization(bool isSync)
		{
            PluginHost.SetDelegateUnitSynchronization(isSync);
        }

		public bool GetDelegateUnitSynchronization()
		{
            return PluginHost.GetDelegateUnitSynchronization();
        }

        public PdfConfigurations GetPdfConfigurations()
        {
            return PluginHost.GetPdfConfigurations();
        }

        /// <summary>
        /// Returns the host's seat list for the current room.
        /// </summary>
        public List<Seat> GetSeatsInCurrentRoom()
        {
            return PluginHost.GetSeatsInCurrentRoom();
        }

        /// <summary>
        /// These three call the host's matching request-session-mode methods;
        /// IsRequestSessionModeSettingEnable near the top is a different query.
        /// </summary>
        public bool IsRequestSessionModeEnable()
        {
            return PluginHost.IsRequestSessionModeEnable();
        }

        public void EnableRequestSessionMode()
        {
            PluginHost.EnableRequestSessionMode();
        }

        public void DisableRequestSessionMode()
        {
            PluginHost.DisableRequestSessionMode();
        }

        /// <summary>
        /// The advanced speech-timer template methods below forward room ids, template Guids and
        /// names unchanged and return the host's answer.
        /// </summary>
        public ICollection<AdvancedSpeechTimerTemplate> GetAdvancedSpeechTimerTemplates(int roomId)
        {
            return PluginHost.GetAdvancedSpeechTimerTemplates(roomId);
        }

        public AdvancedSpeechTimerTemplate GetAdvancedSpeechTimerTemplate(Guid id)
        {
            return PluginHost.GetAdvancedSpeechTimerTemplate(id);
        }

        public bool AddAdvancedSpeechTimerTemplate(AdvancedSpeechTimerTemplate template)
        {
            return PluginHost.AddAdvancedSpeechTimerTemplate(template);
        }

        public bool UpdateAdvancedSpeechTimerTemplate(AdvancedSpeechTimerTemplate template)
        {
            return PluginHost.UpdateAdvancedSpeechTimerTemplate(template);
        }

        public bool DeleteAdvancedSpeechTimerTemplate(Guid id)
        {
            return PluginHost.DeleteAdvancedSpeechTimerTemplate(id);
        }

        public bool RenameAdvancedSpeechTimerTemplate(Guid id, string name)
        {
            return PluginHost.RenameAdvancedSpeechTimerTemplate(id, name);
        }

        public bool SetDefaultAdvancedSpeechTimerTemplate(int roomId, Guid id)
        {
            return PluginHost.SetDefaultAdvancedSpeechTimerTemplate(roomId, id);
        }

        /// <summary>
        /// Takes a room and a candidate name and returns the host's verdict.
        /// </summary>
        public bool CanRenameAdvancedSpeechTimerTemplate(int roomId, string name)
        {
            return PluginHost.CanRenameAdvancedSpeechTimerTemplate(roomId, name);
        }

        /// <summary>
        /// Takes no template id, unlike CanEditAdvancedSpeechTimerTemplate.
        /// </summary>
        public bool CanDeleteAdvancedSpeechTimerTemplate()
        {
            return PluginHost.CanDeleteAdvancedSpeechTimerTemplate();
        }

        public bool CanEditAdvancedSpeechTimerTemplate(Guid id)
        {
            return PluginHost.CanEditAdvancedSpeechTimerTemplate(id);
        }

        /// <summary>
        /// Returns an AgendaItem carrying the speech timers for the given id.
        /// </summary>
        public AgendaItem GetAgendaSpeechTimers(int id)
        {
            return PluginHost.GetAgendaSpeechTimers(id);
        }

        public ICollection<AgendaDelegateSpeechTimer> GetDelegateAdvancedSpeechTimers(int agendaId)
        {
            return PluginHost.GetDelegateAdvancedSpeechTimers(agendaId);
        }

        public ICollection<AgendaGroupSpeechTimer> GetGroupAdvancedSpeechTimers(int agendaId)
        {
            return PluginHost.GetGroupAdvancedSpeechTimers(agendaId);
        }

        /// <summary>
        /// The delegate and group timer collections are passed on whole, and one bool covers the
        /// whole collection.
        /// </summary>
        public bool UpdateAdvancedDelegateSpeechTimers(ICollection<AgendaDelegateSpeechTimer> timers)
        {
            return PluginHost.UpdateAdvancedDelegateSpeechTimers(timers);
        }

        public bool UpdateAdvancedGroupSpeechTimers(ICollection<AgendaGroupSpeechTimer> timers)
        {
            return PluginHost.UpdateAdvancedGroupSpeechTimers(timers);
        }

        public bool SetInstantAdvancedSpeechTimerTemplate(int roomId, Guid id, bool isInstant)
        {
            return PluginHost.SetInstantAdvancedSpeechTimerTemplate(roomId, id, isInstant);
        }

        /// <summary>
        /// Calls the host's SetInstantAdvancedSpeechTimer with the room id, meeting id and flag.
        /// </summary>
        public bool SetInstantAdvancedSpeechTimerOnMeeting(int roomId, int meetingId, bool isInstant)
        {
            return PluginHost.SetInstantAdvancedSpeechTimer(roomId, meetingId, isInstant);
        }

        public MeetingUser GetMeetingUser(int meetingId, int delegateId)
        {
            return PluginHost.GetMeetingUser(meetingId, delegateId);
        }

        public Document GetDocument(int id)
        {
            return PluginHost.GetDocument(id);
        }

        /// <summary>
        /// Calls the host's RaiseCustomButtonEvent with the button id.
        /// </summary>
        public void RaiseOperatorCustomButtonEvent(int customButtonId)
        {
            PluginHost.RaiseCustomButtonEvent(customButtonId);
        }

        public int GetDefaultNFIQValue()
        {
            return PluginHost.GetDefaultNFIQValue();
        }

        /// <summary>
        /// .Result blocks the calling WCF thread until the host's task finishes. If the task
        /// faults, the exception arrives wrapped in an AggregateException, and that is what reaches
        /// the client as a fault.
        /// </summary>
        public ICollection<VoteParticipant> GetVoteParticipants(int meetingId, int voteAgendaItemId)
        {
            return PluginHost.GetVoteParticipants(meetingId, voteAgendaItemId).Result;
        }

        /// <summary>
        /// Edit mode is switched per client id. GetClientsInEditMode returns the ids the host
        /// currently holds.
        /// </summary>
        public void EnableEditMode(string clientId)
        {
            PluginHost.EnableEditMode(clientId);
        }

        public void DisableEditMode(string clientId)
        {
            PluginHost.DisableEditMode(clientId);
        }

        public ICollection<string> GetClientsInEditMode()
        {
            return PluginHost.GetClientsInEditMode();
        }

        /// <summary>
        /// The room-level and meeting-level offset methods take the same seat number and offset and
        /// differ in the first id and the host method they call.
        /// </summary>
        public void RoomSetSeatSensitivityOffset(int roomId, int seatNumber, int sensitivityOffset)
        {
            PluginHost.RoomSetSeatSensitivityOffset(roomId, seatNumber, sensitivityOffset);
        }

        public void MeetingSetSeatSensitivityOffset(int meetingId, int seatNumber, int sensitivityOffset)
        {
            PluginHost.MeetingSetSeatSensitivityOffset(meetingId, seatNumber, sensitivityOffset);
        }

        /// <summary>
        /// The check and the change for discussion capability both address a seat by its number.
        /// </summary>
        public bool CanSeatDiscussionCapability(int seatNumber)
        {
            return PluginHost.CanSeatDiscussionCapability(seatNumber);
        }

        public void ChangeSeatDiscussionCapability(int seatNumber, bool enabled)
        {
            PluginHost.ChangeSeatDiscussionCapability(seatNumber, enabled);
        }

        public SolnoRia.DataAccess.User GetShortDelegateDetail(int id)
        {
            return PluginHost.GetShortDelegateDetail(id);
        }

        public VotingAgendaItemResult GetVotingAgendaItemResult(int voteAgendaItemId)
        {
            return PluginHost.GetVotingAgendaItemResult(voteAgendaItemId);
        }
    }
}
