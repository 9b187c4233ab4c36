using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Dto.Meeting;
using SolnoRia.DataAccess.Dto.Unicos;
using SolnoRia.DataAccess.ErsRoomService;
using SolnoRia.DataAccess.Infrastructure;
using SolnoRia.DataAccess.Repository.Meetings;
using SolnoRia.DataAccess.Repository.PreMeetings;
using SolnoRia.DataAccess.Repository.Rooms;
using SolnoRia.Processor.Caliburn.Micro;
using SolnoRia.Processor.Extensions;
using SolnoRia.Processor.InternalEventShared.MeetingEvents;
using SolnoRia.Processor.Meetings.Domain;
using SolnoRia.Processor.Meetings.NotifyMeetingState.Fingerprints;
using SolnoRia.Processor.Meetings.Specifications;
using SolnoRia.Processor.PreMeetings.Delegates.Specifications;
using SolnoRia.Processor.PreMeetings.Groups.Specifications;
using SolnoRia.Processor.ProcessorToSystem;
using SolnoRia.Processor.Rooms.Specifications;
using SolnoRia.Processor.Services.RoomConfiguration;
using ServerShared;
using ServerShared.Configuration;
using ServerShared.Configuration.Dto;
using ServerShared.Dto;
using ServerShared.Room;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using IsolationLevel = System.Data.IsolationLevel;

namespace SolnoRia.Processor
{
    /// <summary>
    /// Single entry point for client calls. Each member either forwards to a manager reached
    /// through Dealer or runs its own unit of work, so any behaviour beyond forwarding lives in the
    /// members that do their own work.
    /// </summary>
    public class EventsFromClientRouter : IClientsToProcessor, IMicrophoneSet, IPluginControl, ClientsToProcessor.IRoomSet, ClientsToProcessor.IMeetingSet,
        IDataSet, IVotingSet, IBadgeSet, ITranslateSet, ICoConServiceSet,
        IScreenControlSet, IDocumnetSet, IMessage, ICuIpSet, IControlRoomSet,
        IChairmanServiceSet, ICameraSet, ITimerSet, ISetInteractive, IVotingTemplateSet,ClientsToProcessor.ICateringSet,
        ClientsToProcessor.IUnicosInterfaceLanguageSet
    {
        private readonly DataDealer Dealer;

        private readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();

        public EventsFromClientRouter(DataDealer iNotify)
        {
            Dealer = iNotify;
        }

        /// <summary>
        /// Swallows every exception and returns default(T), which is false for bool and null for
        /// reference types. Callers cannot tell a failure from a real false or null result.
        /// </summary>
        private T ExecuteApplicationMethod<T>(Func<T> action)
        {
            try
            {
                return action();
            }
            catch (ApplicationException ex)
            {
                // ApplicationException is what this class throws for expected conditions such as a
                // missing room or template, so it is logged as a warning rather than an error.
                _logger.Warn(ex);
                return default(T);
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                return default(T);
            }
        }

        /// <summary>
        /// Unlike the generic overload, this one logs and then rethrows, so void callers still see
        /// the failure.
        /// </summary>
        private void ExecuteApplicationMethod(Action action)
        {
            try
            {
                action();
            }
            catch (ApplicationException ex)
            {
                _logger.Warn(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Check if selected plugin is a simulation plugin
        /// </summary>
        /// <returns>True if it is a simluation plugin,if not return false</returns>
        public bool CheckIfCpuSimulation()
        {
            // The cast requires NotifyToSystem to implement IPluginControl, otherwise it throws
            // InvalidCastException. No selected plugin counts as not simulated.
            var plugin = ((IPluginControl)Dealer.NotifyToSystem).GetSelectedPlugin();
            if (plugin == null)
            {
                return false;
            }

            // The match is a case-sensitive substring test, so any plugin whose name contains
            // "Simulation" anywhere qualifies.
            return !string.IsNullOrEmpty(plugin.Name) && plugin.Name.Contains("Simulation");
        }

        #region IVotingTemplateSet
        /// <summary>
        /// Save the voting template to the database.Including the existing template and new template
        /// This action only acts on THE 'ACTIVE AGENDA VOTING AGENDA ITEM', and not on the Agenda Voting Item Template 
        /// </summary>
        /// <param name="item">[VotingTemplate]Voting template information</param>
        /// <returns>[bool]true if successful,false if otherwise</returns>
        public bool SaveVotingTemplate(VotingTemplate item)
        {
            return Dealer.Data.SaveVotingTemplate(item);
        }

        public string GetVoteTitle()
        {
            return Dealer.Data.GetVoteTitle();
        }

        public void SetVoteTitle(string newtitle)
        {
            Dealer.Data.SetVoteTitle(newtitle);
        }

        /// <summary>
        /// Delete a voting template from the database
        /// </summary>
        /// <param name="templateId">[int]Voting template id to delete</param>
        /// <returns>[bool]True is successful,False if otherwise</returns>
        public bool DeleteVotingTemplate(int templateId)
        {
            return Dealer.Data.DeleteVotingTemplate(templateId);
        }

        public bool DeleteAllVotingTemplates()
        {
            return Dealer.Data.DeleteAllVotingTemplates();
        }

        /// <summary>
        /// A list of voting agenda item template
        /// </summary>
        /// <returns>[List<VotingTemplate>]List of VotingTemplate</returns>
        public List<VotingTemplate> GetVotingAgendaTemplates()
        {
            return Dealer.Data.GetVotingAgendaTemplates();
        }
        #endregion

        /// <summary>
        /// Get meeting information from database by the filter condition
        /// </summary>
        /// <param name="roomId">[int]Room Id</param>
        /// <param name="filter">[enum]Indicator for what type of meeting to be filter</param>
        /// <param name="fromDate">[DateTime]A date specifiy in which period the meeting started from</param>
        /// <param name="tillDate">[DateTime]A date specifiy in which period the meeting ended at</param>
        /// <returns>[List<Meeting>]A list of meetings</returns>
        public List<Meeting> GetMeetingPickList(int roomId, MeetingFilter filter, DateTime fromDate, DateTime tillDate)
        {
            return Dealer.Data.Meetings.GetMeetingPickList(roomId, filter, fromDate, tillDate);
        }

        public ICollection<Meeting> GetAllMeetings()
        {
            return Dealer.Data.Meetings.GetAllMeetings();
        }

        /// <summary>
        /// Get the current active agenda
        /// </summary>
        /// <returns>[Agenda]Current active agenda</returns>
        public Agenda GetCurrentAgenda()
        {
            using (var context = new EfUnitOfWork())
            {
                // Parents and children are loaded eagerly because the context is disposed before
                // the caller walks the agenda tree.
                var currentMeeting = context.Context.MeetingSet.
                    Include("Agenda.AgendaItems.Parent").
                    Include("Agenda.AgendaItems.Children").
                    SingleOrDefault(x => x.Id == Dealer.Data.ActiveMeetingId);


                // Returns null when no meeting has the active id, which includes the case where no
                // meeting is active. SingleOrDefault throws if more than one row matches.
                if (currentMeeting != null) return currentMeeting.Agenda;
            }
            return null;
        }

        /// <summary>
        /// Specifiy a voting agenda item id to get the voting status like button number and how the vote pressed the button, etc.
        /// </summary>
        /// <param name="votingAgendaItemId">Voting agenda item id to call this method</param>
        /// <returns>Voting status of the voting agenda item</returns>
        public List<VotingDetail> GetVotingDetails(int votingAgendaItemId)
        {
            return Dealer.Data.Meetings.GetVotingDetails(votingAgendaItemId);
        }

        /// <summary>
        /// Specifiy a meetingID to get MeetingInformation from the Meeting table.
        /// </summary>
        /// <param name="meetingId">The meetingId of which you want to get information </param>
        /// <param name="options">Option means whether you want to only heads or whether you want to include the chairman, agenda and users or just whether you want to configure the table yourself.</param>
        /// <returns>Meeting information for the specified meetingId.</returns>
        public Meeting GetMeeting(int meetingId, MeetingOptions options)
        {
            return Dealer.Data.Meetings.GetMeeting(meetingId, options);
        }

        public Meeting GetMeetingFromCoconService(int id)
        {
            return ExecuteApplicationMethod(() =>
            {
                using (var uow = new EfUnitOfWork())
                {
                    // Users and groups are included up front, and the remaining navigation
                    // properties are loaded explicitly below while the context is still open.
                    var meeting = uow.Context.MeetingSet.Include("MeetingUsers.User").Include("MeetingGroups.Group").SingleOrDefault(m => m.Id == id);
                    if (meeting != null)
                    {
                        meeting.AgendaReference.Load();
                        // If the meeting has no agenda, this line throws. The wrapper logs the
                        // error and the method returns null.
                        meeting.Agenda.AgendaItems.Load();
                        meeting.Documents.Load();
                        meeting.Services.Load();
                        // Seats are loaded per user, so the number of queries grows with the
                        // number of meeting users.
                        foreach (MeetingUser meetingUser in meeting.MeetingUsers) meetingUser.SeatReference.Load();
                        foreach (MeetingGroup meetingGroup in meeting.MeetingGroups) meetingGroup.MeetingUsers.Load();
                    }
                    return meeting;
                }
            });
        }

        /// <summary>
        /// Specifiy a meetingId and a delegateId to add a delegate to the meeting.
        /// </summary>
        /// <param name="meetingId">The Id of the meeting to which you would like to add the delegate</param>
        /// <param name="delegateId">The Id of the delegate which you would like to add to the specified meeting</param>
        /// <returns>result of adding a delegate.Whether the result was successfull or not.</returns>
        public ProcessorResult AddDelegateToMeeting(int meetingId, int delegateId)
        {
            return Dealer.Data.Meetings.AddDelegateToMeeting(meetingId, delegateId);
        }

        public ProcessorResult AddDelegatesToMeeting(int meetingId, IEnumerable<int> userIds)
        {
            var processorResult = Dealer.Data.Meetings.AddDelegatesIntoMeeting(meetingId, userIds);

            // Fingerprints are pushed only after the delegates were added successfully. A failed
            // add leaves the devices untouched.
            if (processorResult.State == ProcessorState.Ok)
            {
                SendFingerprints(meetingId);
            }
            return processorResult;
        }

        /// <summary>
        /// Specifiy a meetingId and a group of delegateIds to add a delegate to the meeting.
        /// </summary>
        /// <param name="meetingId">The Id of the meeting to which you would like to add the delegate</param>
        /// <param name="userIds">The Ids of the delegates which you would like to add to the specified meeting</param>
        /// <returns>result of adding a delegate.Whether the result was successfull or not.</returns>
        public ProcessorResult AddUsersToWebMeeting(int meetingId, IEnumerable<int> userIds)
        {
            return Dealer.Data.Meetings.AddUserIntoWebMeeting(meetingId, userIds);
        }

        public ProcessorResult RemoveMeetingUserFromMeetingGroup(int meetingId, List<KeyValuePair<int, int>> meetingUserMeetingGroupIds)
        {
            return Dealer.Data.Meetings.RemoveMeetingUserFromMeetingGroup(meetingId, meetingUserMeetingGroupIds);
        }

        /// <summary>
        /// Specifiy a meetingId and a group of delegateIds to remove a delegate from the meeting.
        /// </summary>
        /// <param name="meetingId">The Id of the meeting from which you would like to remove the delegates</param>
        /// <param name="userIds">The Ids of the delegates which you would like to remove to the specified meeting</param>
        /// <returns>result of removing a delegate.Whether the result was successfull or not.</returns>
        public ProcessorResult RemoveUsersFromMeeting(int meetingId, IEnumerable<int> userIds)
        {
            return Dealer.Data.Meetings.RemoveUsersFromMeeting(meetingId, userIds);
        }

        /// <summary>
        /// Specifiy a meetingId and a group of groupIds to remove the groups from the meeting.
        /// </summary>
        /// <param name="meetingId">The Id of the meeting from which you would like to remove the groups</param>
        /// <param name="groupIds">The Ids of the groups which you would like to remove from the specified meeting</param>s
        /// <returns>result of removing a group.Whether the result was successfull or not.</returns>
        public ProcessorResult RemoveGroupsFromMeeting(int meetingId, List<int> groupIds)
        {
            return Dealer.Data.Meetings.RemoveGroupsFromMeeting(meetingId, groupIds);
        }

        /// <summary>
        /// Specifiy a meetingId,delegateId and a seatNumber to allocate a user to a seat when a user is seated.
        /// </summary>
        /// <param name="meetingId">The Id of the meeting.</param>
        /// <param name="delegateId">The Id of the delegate to allocate</param>
        /// <param name="seatNumber">The seatnumber to which you would like to allocate the user</param>
        /// <returns>result of allocating a seat.Whether the result was successfull or not.</returns>
        public ProcessorResult AllocateMeetingUserToSeat(int meetingId, int delegateId, int seatNumber)
        {
            // For a meeting other than the active one, the seat is written to the database and
            // clients are told directly. For the active meeting, the request goes through the same
            // authentication path as a device login.
            if (meetingId != Dealer.Data.ActiveMeetingId)
            {
                var meetingUser = Dealer.Data.Meetings.SeatMeetingUser(meetingId, delegateId, seatNumber);

                ((IAuthenticationEvents)Dealer.NotifyToClients).MeetingDelegateSeated(meetingId, seatNumber, LoginAuthenticationType.None, meetingUser, "");
            }
            else // It can be either Idle or MeetingRunning State.
            {
                // Use same logic from IDC login machine in login processing state
                // IDC Login, NameplateLogin, FingerPrintLogin and Badge Login   
                Processors.LoginProcessor.LoginAuthentications.MeetingAuthenticationFactory.CreateAuthentication(Dealer)
                    .Login(new Processors.LoginProcessor.LoginAuthentications.Model.SystemAuthenticationRequest(seatNumber, delegateId));
            }
            // Ok is returned on both paths. Any outcome of the login path is not reflected in this
            // result.
            return new ProcessorResult(ProcessorState.Ok);
        }


        /// <summary>
        /// Specifiy a meetingId and a seatNumber to remove a usuer that is allocated to a seat off the seat when a user is unseated.
        /// </summary>
        /// <param name="meetingId">The Id of the meeting.</param>
        /// <param name="seatNumber">The seatnumber to which the user is allocated.</param>
        /// <returns>result of removing the user from the seat.Whether the result was successfull or not.</returns>
        public ProcessorResult RemoveMeetingUserFromSeat(int meetingId, int seatNumber)
        {
            try
            {
                if (meetingId == Dealer.Data.ActiveMeetingId)
                {
                    // Wait blocks until the logout completes, so the seat-number-only cleanup
                    // below runs after it and not alongside it.
                    Processors.LoginProcessor.LoginAuthentications.MeetingAuthenticationFactory.CreateAuthentication(Dealer)
                        .Logout(new Processors.LoginProcessor.LoginAuthentications.Model.SystemLogoutRequest(seatNumber)).Wait();

                    // Pending Issue: It is on CU Side (in MeetingLoginFinalStep state), CoconServer only checks if the logout is valid seat and user
                    // And don't know what state CU is on, so need to set need DisplayEvent time if MC has been clicked... JIRA: M4CU-3,    Commit Id:f06fe4f8
                    if (Dealer.Data.ActiveMeetingIdentifyOption == MeetingAuthenticationMode.SeatNumberOnly)
                    {
                        // In seat-number-only mode the delegate is also cleared from the local
                        // seat cache. An unknown seat number is skipped.
                        var seat = Dealer.LoginData.FetchSeat(seatNumber);
                        if (seat != null)
                        {
                            Dealer.LoginData.RemoveMeetingDelegateFromSeat(seat);
                        }
                    }
                }
                else
                {
                    Dealer.Data.Meetings.UnseatMeetingUser(meetingId, seatNumber);
                    ((IAuthenticationEvents)Dealer.NotifyToClients).MeetingDelegateUnseated(meetingId, seatNumber);
                }

                return new ProcessorResult(ProcessorState.Ok);
            }
            catch (Exception ex) when (ex is ServerShared.Exceptions.SeatNotFoundException || ex is ServerShared.Exceptions.MeetingDelegateNotFoundException)
            {
                _logger.Warn(ex.Message);
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
            return new ProcessorResult(ProcessorState.ExecutionError);
        }

        /// <summary>
        /// Specifiy a roomId and a synopticId to get RoomSynoptic.
        /// Room synoptic contains the information where an unit is placed, sets the IDC LED state,sets the microphones and by whom they are controlled.
        /// Also sets the light output and volume of a specific IDC unit.
        /// </summary>
        /// <param name="roomId">A roomId of a specific room.</param>
        /// <param name="synopticId">A synopticId of a desired synopticId</param> 
        /// <param name="options">Options used to specify how to create a fetching plan.</param>
        /// <returns>RoomSynoptic,it contains information about the placement of the unit,positioning of the pixels.
        /// Sets the LED state and sets the light output and volume level.
        /// </returns>
        public RoomSynoptic GetSynoptic(int roomId, int synopticId, SynopticOptions options)
        {
            return Dealer.Data.Rooms.GetSynoptic(roomId, synopticId, options);
        }

        /// <summary>
        /// Specify a roomId to get all synoptics in a specific room
        /// </summary>
        /// <param name="roomId">A roomId of a specific room</param>
        /// <returns>A list of RoomSynoptic that are in the room that you specified with a roomId.</returns>
        public List<RoomSynoptic> GetAllSynoptics(int roomId)
        {
            return Dealer.Data.Rooms.GetAllSynoptics(roomId);
        }

        public List<UserInfo> GetVoteUsers()
        {
            return Dealer.VotingManager.AllJoinVotingUserInfoWithVotingRight;
        }

        /// <summary>
        /// Specify a roomId to get the room information
        /// </summary>
        /// <param name="roomId">Id of the room which you wish to obtain</param>
        /// <returns>The room</returns>
        public Room GetRoom(int roomId)
        {
            return Dealer.Data.Rooms.GetRoom(roomId);
        }

        /// <summary>
        /// Set the default nameplate bitmap of the room
        /// </summary>
        /// <param name="nameplateBitmap">byte Array of the new nameplate bitmap</param>
        /// <returns></returns>
        public ProcessorResult SetDefaultNameplate(byte[] nameplateBitmap)
        {
            return Dealer.Data.Rooms.SetDefaultNameplate(nameplateBitmap);
        }

        /// <summary>
        /// Resets the unit assignment by deleting microphones,label,sets seatNr 0 and units ActionInterface to NoAction
        /// </summary>
        /// <param name="roomSynopticId">SynopticId of the synoptic which you wish to obtain</param>
        /// <returns>ProcessorResult (ProcessorState,UnitSetState)</returns>
        public ProcessorResult ResetUnitAssignment(int roomSynopticId)
        {
            return Dealer.Data.Rooms.ResetUnitAssignment(roomSynopticId);
        }

        public List<Room> GetAllRooms()
        {
            return Dealer.Data.Rooms.GetAllRooms();
        }

        /// <summary>
        /// Gets the seats in the Room to a list of seats
        /// </summary>
        /// <returns>A list of seats</returns>
        public List<Seat> GetSeatsInCurrentRoom()
        {
            return Dealer.Data.Rooms.GetSeatsInCurrentRoom();
        }

        public Task<Seat> GetSeat(int seatNumber)
        {
            // The lookup runs on the thread pool, so the caller can await it instead of blocking.
            return Task<Seat>.Run(() =>
            {
                return Dealer.Data.Rooms.GetSeat(seatNumber);
            });
        }

        /// <summary>
        /// Get the languages that are supported by UniCOS.
        /// </summary>
        /// <returns>Returns a list of languages.</returns>
        public List<Language> GetLanguages()
        {
            return Dealer.Data.GetLanguages();
        }

        public DatabaseInfo GetDatabaseInfo()
        {
            return Dealer.Data.GetDatabaseInfo();
        }

        /// <summary>
        /// Get the current active meeting.
        /// </summary>
        /// <returns>Returns the active meeting id. When no active meeting,the return value will be 0. </returns>
        public int GetCurrentActiveMeeting()
        {
            return Dealer.Data.Meetings.GetCurrentActiveMeeting();
        }

        /// <summary>
        /// Get the current active meeting Authentication Mode
        /// When no active meeting, the return value will be InvalidMode.
        /// </summary>
        /// <returns>Return the current active meeting Authentication Mode</returns>
        public MeetingAuthenticationMode GetCurrentActiveMeetingAuthenticationMode()
        {
            return Dealer.Data.ActiveMeetingIdentifyOption;
        }

        /// <summary>
        /// Set a desired MeetingStatus for a specified meeting, MeetingStatus is described per meeting and is different per meeting depending on the settings.
        /// </summary>
        /// <param name="meetingId">Id of the meeting of which you want to set the state </param>
        /// <param name="state">State of a specified meeting, Idle, MeetingRunning,EditMode</param>
        /// <returns>ProcessorResult (ProcessorState,MeetingStatus)</returns>
        public ProcessorResult SetMeetingState(int meetingId, MeetingStatus state)
        {
            return Dealer.MeetingManager.SetMeetingState(meetingId, state);
        }

        /// <summary>
        /// Send the active meeting information to the CU
        /// </summary>
        /// <returns>ProcessorResult (ProcessorState)</returns>
        public ProcessorResult SendActiveMeetingInfoToCu()
        {
            return Dealer.MeetingManager.ResendMeeting();
        }

        /// <summary>
        /// Gets the state of the conference i.e MeetingRunning or Idle(when there is no meeting running)
        /// </summary>
        /// <param name="meeting">Retreives the meeting loaded with SUBHEADERS</param>
        /// <returns>Returns the ConferenceState MeetingRunning or Idle</returns>
        public ConferenceStatus GetConferenceState(out Meeting meeting)
        {
            return Dealer.Data.GetConferenceState(out meeting);
        }

        /// <summary>
        /// Load another meeting which is saved as template.
        /// </summary>
        /// <param name="templateId">The template meeting id</param>
        /// <param name="meeting">The meeting set</param>
        /// <returns></returns>
        public ProcessorResult LoadTemplateMeeting(int templateId, Meeting meeting)
        {
            return Dealer.Data.Meetings.LoadTemplateMeeting(templateId, meeting);
        }

        /// <summary>
        /// Upadte voting master
        /// </summary>
        /// <param name="isused">Is voting master enable or not</param>
        /// <param name="votemaster">Voting master id</param>
        /// <param name="id">FloorRequest id</param>
        /// <returns></returns>
        public ProcessorResult UpdateVoteMaster(bool isused, string votemaster, int id)
        {
            return Dealer.Data.Meetings.UpdateVoteMaster(isused, votemaster, id);
        }

        /// <summary>
        /// Update request master
        /// </summary>
        /// <param name="isused">Is request master enable</param>
        /// <param name="reqMaster">Request master id</param>
        /// <returns></returns>
        public ProcessorResult UpdateRequestMaster(bool used, string reqMaster)
        {
            // Reaches the request session manager through Data.Dealer instead of through Dealer
            // directly.
            return Dealer.Data.Dealer.RequestSessionManage.UpdateRequestMaster(used, reqMaster);
        }

        /// <summary>
        /// Get Request Master
        /// </summary>
        /// <returns></returns>
        public void GetRequestMaster()
        {
            Dealer.Data.Dealer.RequestSessionManage.GetRequestMaster();
        }

        /// <summary>
        /// Check if Request Session is IsRequestSessionModeSettingEnable
        /// </summary>
        /// <returns></returns>
        public Boolean IsRequestSessionModeSettingEnable()
        {
            return Dealer.Data.Dealer.RequestSessionManage.IsRequestModeSettingEnabled();
        }

        public ProcessorResult SaveMeeting(Meeting meeting)
        {
            return Dealer.Data.Meetings.SaveMeeting(meeting);
        }

        public ProcessorResult SaveMeetingViaXml(string xmlName, string type)
        {
            return Dealer.Data.Meetings.SaveMeetingViaXml(xmlName, type);
        }

        public bool AddOptionalField(OptionalField optional)
        {
            return Dealer.DelegateManager.AddOptionalField(optional);
        }

        public bool EditOptionField(OptionalField optional)
        {
            return Dealer.DelegateManager.EditOptionField(optional);
        }

        public bool RemoveOptionField(OptionalField optional)
        {
            return Dealer.DelegateManager.RemoveOptionField(optional);
        }

        public bool ClearAllOptionFields()
        {
            return Dealer.DelegateManager.ClearAllOptionFields();
        }

        public List<OptionalField> GetOptionalFields()
        {
            return Dealer.DelegateManager.GetOptionalFields();
        }

        /// <summary>
        /// Get the current room Id.
        /// With this property,client knows in which room CoconServer is configured currently.
        /// </summary>
        /// <returns>Returns the room id which is the "where the cocon-service is configured in"</returns>
        public int GetServerRoom()
        {
            return Dealer.Data.ActiveRoom;
        }

        /// <summary>
        /// Reboot the system,where it reboots the Central unit by sending a reboot command to the central unit and the Central unit then reboots itself.
        /// </summary>
        /// <returns>Whether you are able to reboot the system or not</returns>
        public bool RebootSystem()
        {
            return Dealer.NotifyToSystem.RebootSystem();
        }

        /// <summary>
        /// Get all units informations from Cu
        /// </summary>
        /// <returns>Returns a list of units that are currently configured in the system..</returns>
        public List<Unit> GetUnitsFromCu()
        {
            return Dealer.NotifyToSystem.GetUnitsFromCu(true);
        }

        /// <summary>
        /// Specify a module name to get the license parameters for a module
        /// </summary>
        /// <param name="moduleName">The module name which you would like to get it's module parameters.</param>
        /// <param name="valid">By referrencing a boolean to check whether the data that was retreived is valid or not.</param>
        /// <returns></returns>
        public Dictionary<string, string> getLicenseParameters(string moduleName, out bool valid)
        {
            return Dealer.License.GetModuleParameters(moduleName, out valid);
        }

        public ProcessorResult<LicenseModule> GetLicenseModule(string moduelName)
        {
            var module = Dealer.License.GetModule(moduelName);

            // A module that is not found gives an ExecutionError result whose item is null.
            return new ProcessorResult<LicenseModule>(module == null ? ProcessorState.ExecutionError : ProcessorState.Ok, module);
        }

        public ServerShared.LicenseInfo GetLicense()
        {
            // An invalid license yields null instead of a LicenseInfo, so callers must check for
            // null.
            if (!Dealer.License.IsValid())
            {
                return null;
            }

            return new ServerShared.LicenseInfo { ExpDate = Dealer.License.ExpDate, Modules = Dealer.License.GetModules() };
        }

        public void ApplyDelegatesToSystem()
        {
            Dealer.Data.Meetings.NotifyAllDelegateInfoToCu();
        }

        public SystemRouterPluginParameters GetSystemPluginParameters()
        {
            return ((IPluginControl)Dealer.NotifyToSystem).GetSystemPluginParameters();
        }

        /// <summary>
        /// Set parameters to the selected plugin
        /// </summary>
        /// <param name="parameters">The system plugin parameters</param>
        /// <returns>PluginResult(PluginState,SelectedPlugin,SystemRouterPluginParameters)</returns>
        public PluginResult SetSystemPluginParameters(SystemRouterPluginParameters parameters)
        {
            return ((IPluginControl)Dealer.NotifyToSystem).SetSystemPluginParameters(parameters);
        }

        /// <summary>
        /// Set the specified plugin with its parameters
        /// </summary>
        /// <param name="plugin">The plugin you would like to set the parameters for</param>
        /// <param name="parameters">The system plugin parameters</param>
        /// <returns>PluginResult(PluginState,SelectedPlugin,SystemRouterPluginParameters)</returns>
        public PluginResult SetSystemPluginParameters(Plugin plugin, SystemRouterPluginParameters parameters)
        {
            return ((IPluginControl)Dealer.NotifyToSystem).SetSystemPluginParameters(plugin, parameters);
        }

        /// <summary>
        /// Get a list of system plugins that are found in the system folder
        /// </summary>
        /// <returns>A list of Plugins found in the system folder</returns>
        public List<Plugin> GetSystemPlugins()
        {
            return ((IPluginControl)Dealer.NotifyToSystem).GetSystemPlugins();
        }

        /// <summary>
        /// Select a plugin on which a user will start.
        /// </summary>
        /// <param name="plugin">Which plugin a user would like to start it from</param>
        /// <returns>A validity of the selected plugin</returns>
        public PluginResult SelectSystemPlugin(Plugin plugin)
        {
            return ((IPluginControl)Dealer.NotifyToSystem).SelectSystemPlugin(plugin);
        }

        /// <summary>
        /// Gets the Value of theSpecifiec setting from the Internal Settings table
        /// </summary>
        /// <param name="settingName">Name of the setting ex 'DatabaseType'</param>
        /// <returns></returns>
        public string GetServerSetting(string settingName)
        {
            return Dealer.GetServerSetting(settingName);
        }

        public DatabaseSettings GetDatabaseSettings()
        {
            return Dealer.GetDatabaseSettings();
        }

        public void SetDatabaseSettings(DatabaseSettings settings)
        {
            Dealer.SetDatabaseSettings(settings);
        }

        public DatabaseServer[] GetDatabaseServers()
        {
            return Dealer.GetDatabaseServers();
        }

        public ConnectionStates GetConnectionStates()
        {
            return Dealer.GetConnectionStates();
        }

        public byte[] GetDataFromDatabase(string id)
        {
            return Dealer.GetDataFromDatabase(id);
        }

        /// <summary>
        /// Retrieves all system faults
        /// </summary>
        /// <returns>A list of Faults</returns>
        public List<Fault> GetAllFaults()
        {
            return Dealer.GetAllFaults();
        }

        /// <summary>
        /// Get all signage display screens blanking state
        /// </summary>
        /// <returns>ProcessorResult (ProcessorState,Blanking state)</returns>
        public bool AreAllSignageScreensBlanked()
        {
            return Dealer.AreAllSignageScreensBlanked;
        }

        /// <summary>
        /// Decrease Agenda Title Zoom Level
        /// </summary>
        public void DecreaseSignageAgendaFontSize()
        {
            Dealer.DecreaseSignageAgendaFontSize();
        }

        /// <summary>
        /// Increase Agenda Title Zoom Level
        /// </summary>
        public void IncreaseSignageAgendaFontSize()
        {
            Dealer.IncreaseSignageAgendaFontSize();
        }

        /// <summary>
        /// Reset Signage Agenda Title Font Size
        /// </summary>
        public void ResetSignageAgendaFontSize()
        {
            Dealer.ResetSignageAgendaFontSize();
        }

        /// <summary>
        /// Clear the quorum message on Operator software
        /// </summary>
        public void ClearQuorumMessage()
        {
            Dealer.VotingManager.ClearQuorumMessage();
        }

        /// <summary>
        /// This method move the selected system item to the top of the group,or if it is already the first,
        /// select the last system item in the group.
        /// </summary>
        /// <param name="appMode">selected system item</param>
        public void ShowAgendaType(string appMode)
        {
            Dealer.ShowAgendaType(appMode);
        }

        /// <summary>
        /// This method is for the case the displayed settings don't  remain the selected position.
        /// One example that settings tab remains the current one, when going from settings tab to agenda tab
        /// </summary>
        /// <param name="appMode">selected system item</param>
        public void HideAgendaType(string appMode)
        {
            Dealer.HideAgendaType(appMode);
        }

        /// <summary>
        /// Load all delegates in the database
        /// </summary>
        /// <returns>A list of all the delegates</returns>
        public List<User> GetAllDelegates()
        {
            return Dealer.DelegateManager.GetAllDelegates();
        }

        /// <summary>
        /// Load all delegates but only most important values
        /// </summary>
        /// <returns>A list of all the delegates</returns>
        public List<User> GetAllShortDelegates()
        {
            return Dealer.DelegateManager.GetAllShortDelegates();
        }

        /// <summary>
        /// Load the complete delegate with features & rfid & non-seatfeatures
        /// </summary>
        /// <param name="id">DelegateId</param>
        /// <returns>Complete Delegate</returns>
        public User GetDelegateDetail(int id)
        {
            return ExecuteApplicationMethod<User>(() =>
            {
                using (var uow = new EfUnitOfWork())
                {
                    var repository = new DelegateRepository(uow);
                    return repository.Query(new DelegateByIdIncludeAllSpec(id));
                }
            });
        }

        /// <summary>
        /// Load all delegates in the database which are no longer active (ActiveUntil <= DateTime.now)
        /// </summary>
        /// <returns>A list of all the delegates</returns>
        public List<User> GetAllDelegatesIgnoreActiveUntil()
        {
            return Dealer.DelegateManager.GetAllDelegatesIgnoreActiveUntil();
        }

        public List<MeetingUser> GetMeetingUsers(int meetingId)
        {
            return Dealer.Data.Meetings.GetMeetingUsers(meetingId);
        }

        /// <summary>
        /// Add a delegate to the database
        /// </summary>
        /// <param name="user">The delegate to add to database</param>
        /// <returns>Returns the user that is added</returns>
        public User AddDelegate(User user)
        {
            return Dealer.DelegateManager.AddDelegate(user);
        }

        /// <summary>
        /// Add multiple delegate in the database.
        /// </summary>
        /// <param name="users">List of Delegate to add to database</param>
        /// <returns>Returns true if successful.False if otherwise</returns>
        public bool AddDelegates(IEnumerable<User> users)
        {
            return Dealer.DelegateManager.AddDelegates(users);
        }

        /// <summary>
        /// Update a delegate in the database
        /// </summary>
        /// <param name="user">The delegate to update in the system</param>
        /// <returns>ProcessorResult (ProcessorState,User)</returns>
        public ProcessorResult EditDelegate(User user)
        {
            return Dealer.DelegateManager.EditDelegate(user);
        }

        /// <summary>
        /// Import a delegate list from the specified file path
        /// </summary>
        /// <param name="filePath">the filepath of the delegatelist</param>
        /// <returns>List of Delegate objects</returns>
        public List<User> ImportDelegatesFromFile(string filePath)
        {
            return Dealer.DelegateManager.ImportDelegatesFromFile(filePath);
        }



        /// <summary>
        /// Remove multiple delegates using a range of ids to target the deletion
        /// if they are assigned to a group, they will first be removed from that group.
        /// </summary>
        /// <param name="ids">list of ids</param>
        /// <returns>returns true if successfull, otherwise false</returns>
        public bool RemoveDelegates(List<int> ids)
        {
            return Dealer.DelegateManager.RemoveDelegates(ids);
        }


        /// <summary>
        /// See if any of the given delegates is not in the Meeting table Database
        /// </summary>
        /// <param name="ids">the given list of ids</param>
        /// <returns>list of ids not in the database</returns>
        public List<int> DelegatesNotInDBMeeting(List<int> ids)
        {
            return Dealer.DelegateManager.DelegatesNotInDBMeeting(ids);
        }

        /// <summary>
        /// Check if any of the users is part of the current active meeting
        /// </summary>
        /// <param name="userIds">The list of user ids to check</param>
        /// <returns>True if users are assigned to the active meeting</returns>
        public bool AnyUserInActiveMeeting(List<int> userIds)
        {
            return Dealer.DelegateManager.AnyUserInActiveMeeting(userIds);
        }

        /// <summary>
        /// See if we can edit delegates.
        /// </summary>
        /// <returns>Returns whether we are able to edit the delegate or not.</returns>
        public bool CanEditDelegates()
        {
            return Dealer.VotingManager.IsVotingIdle;
        }

        /// <summary>
        /// Getting all Meeting Groups in a Meeting
        /// </summary>
        /// <param name="meetingId">meeting id</param>
        /// <returns>Returns all meeting groups that are allocated in a specific meeting.</returns>
        public List<MeetingGroup> GetAllMeetingGroupsInMeeting(int meetingId)
        {
            return Dealer.DelegateManager.GetAllMeetingGroupsInMeeting(meetingId);
        }

        /// <summary>
        /// Getting all Groups
        /// </summary>
        /// <returns>A list of all the groups that are found in the current Conference</returns>
        public List<Group> GetAllGroups()
        {
            return Dealer.DelegateManager.GetAllGroups();
        }

        /// <summary>
        /// Add a group in the database.
        /// </summary>
        /// <param name="group">Group to add</param>
        /// <returns>The Group that is added</returns>
        public Group AddGroup(Group group)
        {
            return Dealer.DelegateManager.AddGroup(group);
        }

        /// <summary>
        /// Update the group
        /// </summary>
        /// <param name="group">Group to update</param>
        /// <returns>Returns true if successful.False if otherwise.</returns>
        public bool EditGroup(Group group)
        {
            return Dealer.DelegateManager.EditGroup(group);
        }

        /// <summary>
        /// Remove a group from the database.
        /// </summary>
        /// <param name="ids">List of group ids to remove.</param>
        /// <returns>Returns true if successful.False if otherwise.</returns>
        public bool RemoveGroups(List<int> ids)
        {
            return Dealer.DelegateManager.RemoveGroups(ids);
        }


        /// <summary>
        /// Check if any of the groups is part of the current active meeting
        /// </summary>
        /// <param name="groupIds">The list of group ids to check</param>
        /// <returns>True if groups are assigned to the active meeting</returns>
        public bool AnyGroupInActiveMeeting(List<int> groupIds)
        {
            return Dealer.DelegateManager.AnyGroupInActiveMeeting(groupIds);
        }

        /***********************STIV MEETING`************************/

        /// <summary>
        /// Get MeetingGroup by meetingId and goupId
        /// </summary>
        /// <param name="meetingId"></param>
        /// <param name="groupId"></param>
        public MeetingGroup GetMeetingGroup(int meetingId, int groupId)
        {
            return Dealer.DelegateManager.GetMeetingGroup(meetingId, groupId);
        }

        /// <summary>
        /// Delete the meeting from the database
        /// </summary>
        /// <param name="meetingId">Id of the meeting to delete</param>
        public ProcessorResult DeleteMeeting(int meetingId)
        {
            return Dealer.Data.Meetings.DeleteMeeting(meetingId);
        }

        /// <summary>
        /// Delete multiple meetings from the database
        /// </summary>
        /// <param name="meetingIds">A list of meetingIds to delete</param>
        public ProcessorResult DeleteMeetings(List<int> meetingIds)
        {
            return Dealer.Data.Meetings.DeleteMeetings(meetingIds);
        }

        /// <summary>
        /// To set a template meeting's autoStart value 
        /// </summary>
        /// <param name="meetingId">Id of the meeting</param>
        /// <param name="enable">True: enable,False: disable</param>
        public ProcessorResult SetTemplateMeetingAsAutostart(int meetingId, bool enable)
        {
            return Dealer.Data.Meetings.SetTemplateMeetingAsAutostart(meetingId, enable);
        }

        public void StartUpdate(string relativePath, string checkSum)
        {
        }

        /// <summary>
        /// Update meeting settings
        /// </summary>
        /// <param name="meetingId">the selected meeting Id</param>
        /// <param name="title">the new title of the meeting</param>
        /// <returns></returns>
        public bool UpdateMeetingTitle(int meetingId, string title)
        {
            return Dealer.Data.Meetings.UpdateMeetingTitle(meetingId, title);
        }

        /// <summary>
        /// Activate Previous Agenda Item
        /// </summary>
        /// <param name="agendaId">Id of agenda Item to previous to. Agenda Item that is activated will become previous</param>
        public void GoToPreviousAgendaItem(int agendaId)
        {
            Dealer.Data.Meetings.GoToPreviousAgendaItem(agendaId);
        }

        /// <summary>
        /// Activate Next Agenda Item
        /// </summary>
        /// <param name="agendaId">Id of agenda Item to activate. Agenda Item that is activated will become Next</param>
        public void GoToNextAgendaItem(int agendaId)
        {
            Dealer.Data.Meetings.GoToNextAgendaItem(agendaId);
        }

        /// <summary>
        /// Activate Selected Item 
        /// </summary>
        /// <param name="agendaItemId">Selected Item to activate</param>
        public void ActivateSelectedItem(int agendaItemId)
        {
            Dealer.Data.Meetings.ActivateSelectedItem(agendaItemId);
        }

        public void ClearMeetingsInEditState()
        {
            Dealer.Data.Meetings.ClearMeetingsInEditState();
        }

        /// <summary>
        /// Add all Users to the group provided
        /// </summary>
        /// <param name="users"></param>
        /// <param name="groupId"></param>
        /// <returns></returns>
        public bool AddUsersToGroup(List<User> users, int groupId)
        {
            // The meeting group is updated before the plain group. The returned value reflects
            // only the second call.
            Dealer.DelegateManager.AddMeetingDelegateToMeetingGroup(users, groupId);
            return Dealer.DelegateManager.AddUsersToGroup(users, groupId);
        }

        /// <summary>
        /// Remove all Users from the group provided
        /// </summary>
        /// <param name="users"></param>
        /// <param name="groupId"></param>
        /// <returns></returns>
        public bool RemoveUsersFromGroup(List<int> users, int groupId)
        {
            // Same order as AddUsersToGroup. The result comes only from removing users from the
            // group.
            Dealer.DelegateManager.RemoveMeetingDelegateFromMeetingGroup(users, groupId);
            return Dealer.DelegateManager.RemoveUsersFromGroup(users, groupId);
        }

        /// <summary>
        /// change delegate password for fall back mode, if password is "" remove the password.
        /// </summary>
        /// <param name="delegateId">delegate Id which change password</param>
        /// <param name="password">the password</param>
        /// <returns></returns>
        public bool ChangeDelegatePassword(int delegateId, string password)
        {
            return Dealer.DelegateManager.ChangeDelegatePassword(delegateId, password);
        }


        /// <summary>
        /// Get Delegate picture
        /// </summary>
        /// <param name="delegateId">delegateId</param>
        /// <returns>Data Model for picture </returns>
        public BinaryData GetDelegatePicture(int delegateId)
        {
            return Dealer.DelegateManager.GetDelegatePicture(delegateId);
        }

        public int ClearAllDelegatesAndGroups()
        {
            return Dealer.DelegateManager.ClearAllDelegatesAndGroups();
        }

        public int ClearAllMeetingAndDelegateData(Boolean isIncludeService)
        {
            return Dealer.ClearAllMeetingAndDelegateData(isIncludeService);
        }


        public List<User> GetUnassignedDelegates(int groupId)
        {
            return Dealer.DelegateManager.GetUnassignedDelegates(groupId);
        }

        /* MIC LIST MANAGEMENT */

        /// <summary>
        /// Change the priority of a given mic request
        /// </summary>
        /// <param name="seatId">The id of the seat of the mic request</param>
        /// <param name="priority">The new priority level</param>
        public void ChangeSeatMicrophonePriority(Guid seatId, MicrophonePriorityLevel priority)
        {
            // Hack! SeatId is not the right property. It is supposed to be unit id
            Dealer.MicrophoneManager.ChangeSeatMicrophonePriority(seatId, priority);
        }


        /// <summary>
        /// Clears up the mic list given the conditions
        /// </summary>
        /// <param name="type"></param>
        /// <param name="upperLevelToClear"></param>
        /// <param name="isFromAppi"></param>
        public void ClearMicrophoneList(MicrophoneListType type, MicrophonePriorityLevel upperLevelToClear, bool isFromAppi)
        {
            Dealer.MicrophoneManager.RequestClearMicrophoneList(type, upperLevelToClear, isFromAppi);
        }

        public void SetMicrophoneGlobalSettings(MicrophoneGlobalSettings settings)
        {
            Dealer.MicrophoneManager.RequestChangeMicrophoneGlobalSettings(settings);
        }

        public MicrophoneGlobalSettings GetCurrentMicrophoneGlobalSettings()
        {
            return Dealer.MicrophoneManager.GetConferenceSettings();
        }

        /// <summary>
        /// Update meeting timers limit
        /// notify CUs for activeMeetingUserTimers related setting(not Delegate timer)
        /// to save delegates timers update for future auto timer update
        /// </summary>
        /// <param name="meetingId">the Id of meeting which will update speech timer</param>
        /// <param name="speechTimeSetting">ConferenceTimeSettings</param>
        public void UpdateMeetingSpeechTimer(int meetingId, MeetingSpeechTimeSettings speechTimeSettings)
        {
            Dealer.TimerManager.UpdateMeetingSpeechTimer(meetingId, speechTimeSettings);
        }

        public void UpdateAgendaItemSpeechTimerOfMeeting(int meetingId, AgendaItemSpeechTimeSettings speechTimeSettings)
        {
            Dealer.TimerManager.UpdateAgendaItemSpeechTimerOfMeeting(meetingId, speechTimeSettings);
        }
        public void UpdateGroupSpeechTimerOfMeeting(int meetingId, GroupSpeechTimeSettings speechTimeSettings)
        {
            Dealer.TimerManager.UpdateGroupSpeechTimerOfMeeting(meetingId, speechTimeSettings);
        }
        public void UpdateIndividualSpeechTimerOfMeeting(int meetingId, IndividualSpeechTimeSettings speechTimeSettings)
        {
            Dealer.TimerManager.UpdateIndividualSpeechTimerOfMeeting(meetingId, speechTimeSettings);
        }

        public void MeetingSpeechTimePauseResume(bool pause)
        {
            if (pause)
            {
                // This acts only on the active meeting's timer.
                Dealer.Data.ActiveMeetingTimer.Pause();
            }
            else
            {
                Dealer.Data.ActiveMeetingTimer.Resume();
            }
        }

        public void MeetingSpeechTimeTimeLeft(TimeSpan timeLeft)
        {
            // Converts remaining time into time used. For example, a SpeechTime of 10:00 with 3:00
            // left gives SpeechTimeUsed = 7:00. A timeLeft larger than SpeechTime gives a negative
            // value.
            Dealer.Data.ActiveMeetingTimer.SpeechTimeUsed = Dealer.Data.ActiveMeetingTimer.SpeechTime.Subtract(timeLeft);
        }

        /*
         * This method is not using by UnicosConfigurator
         * In v8 the pause and resume is notified from each client individually both CUs and CoconClients.
         * The new architecture is integrated for scalability
         */
        public void SpeechTimePauseResume(SpeechTimeType speechTimeType, string id, bool pause)
        {
            Dealer.TimerManager.SpeechTimePauseResume(speechTimeType, id, pause);
        }

        /*
         * This method is not using by UnicosConfigurator
         * In v8 the pause and resume is notified from each client individually both CUs and CoconClients.
         * The new architecture is integrated for scalability
         */
        public void SpeechTimeRestart(SpeechTimeType speechTimeType, string id)
        {
            Dealer.TimerManager.SpeechTimeRestart(speechTimeType, id);
        }

        /* 
         * This method is not using by UnicosConfigurator
         * In v8 the pause and resume is notified from each client individually both CUs and CoconClients.
         * The new architecture is integrated for scalability
         */
        public void SpeechTimeEnableDisable(Dictionary<SpeechTimeType, string> speechTimeTypeAndIdDic, bool enable)
        {
            Dealer.TimerManager.SpeechTimeEnableDisable(speechTimeTypeAndIdDic, enable);
        }

        public void UpdateSeatSpeechTimeSettings(List<Guid> seatIds, SeatSpeechTimeSettings speechTimeSettings)
        {
            Dealer.TimerManager.UpdateSeatSpeechTimeSettings(seatIds, speechTimeSettings);
        }

        public void UpdateSpecificDelegateSpeechTime(List<int> meetingUserIds, IndividualSpeechTimeSettings speechTimeSettings)
        {
            // The extra true is passed for calls that come in through this route.
            // UpdateSpecificMeetingGroupSpeechTime passes it the same way.
            Dealer.TimerManager.UpdateSpecificDelegateSpeechTime(meetingUserIds, speechTimeSettings, true);
        }

        public void UpdateSpecificMeetingGroupSpeechTime(ICollection<int> mGroupIds, GroupSpeechTimeSettings settings)
        {
            Dealer.TimerManager.UpdateSpecificMeetingGroupSpeechTime(mGroupIds, settings, true);
        }

        public void UpdateAgendaItemTimer(int agendaItemId, int settingId, SpeechTimeSettings settings)
        {
            Dealer.TimerManager.UpdateAgendaItemTimer(agendaItemId, settingId, settings);
        }

        /* For Speech Timer Control, API Support */

        public SpeechTimeSettings UpdateDelegateSpeechTimersForApi(int meetingUserId, SpeechTimeSettings settings)
        {
            return Dealer.TimerManager.UpdateDelegateSpeechTimersForApi(meetingUserId, settings);
        }
        public SpeechTimeSettings UpdateGroupSpeechTimersForApi(int groupId, GroupSpeechTimeSettings settings)
        {
            return Dealer.TimerManager.UpdateGroupSpeechTimersForApi(groupId, settings);
        }
        public SpeechTimeSettings UpdateOverallDelegateSpeechTimersForApi(SpeechTimeSettings settings)
        {
            return Dealer.TimerManager.UpdateOverallDelegateSpeechTimersForApi(settings);
        }
        public SpeechTimeSettings UpdateOverallSeatSpeechTimersForApi(SpeechTimeSettings settings)
        {
            return Dealer.TimerManager.UpdateOverallSeatSpeechTimersForApi(settings);
        }
        public SpeechTimeSettings UpdateOverallGroupSpeechTimersForApi(GroupSpeechTimeSettings settings)
        {
            return Dealer.TimerManager.UpdateOverallGroupSpeechTimersForApi(settings);
        }

        /// <summary>
        /// Load the system plugin
        /// </summary>
        /// <returns></returns>
        public PluginResult LoadSystemPlugin()
        {
            return ((IPluginControl)Dealer.NotifyToSystem).LoadSystemPlugin();
        }

        /// <summary>
        /// Unload the system plugin
        /// </summary>
        /// <returns></returns>
        public PluginResult UnloadSystemPlugin()
        {
            return ((IPluginControl)Dealer.NotifyToSystem).UnloadSystemPlugin();
        }

        public void SetMicrophoneSettings(MicrophoneSettings settings)
        {
        }

        /*********************Agenda items control, Start**********************/

        /// <summary>
        /// It`s about adding a child or a parent to an existing AgendaItem or a new item to the parent level
        /// </summary>
        /// <param name="item"></param>
        /// <param name="relatedItemId"></param>
        /// <param name="isChild"></param>
        /// <param name="OpenedMeetingId"></param>
        public int SaveAddedAgendaItem(AgendaItem item, int relatedItemId, bool isChild, int OpenedMeetingId)
        {
            return Dealer.Data.Meetings.SaveAddedAgendaItem(item, relatedItemId, isChild, OpenedMeetingId);
        }

        public void UpdateAgendaItem(int id, AgendaItem item)
        {
            Dealer.Data.UpdateAgendaItem(id, item);
        }

        public void UpdateAgendaItemTitleAndDescription(int id, string title, string description)
        {
            Dealer.Data.UpdateAgendaItemTitleAndDescription(id, title, description);
        }


        public void RemoveAgendaItem(int Id)
        {
            Dealer.Data.Meetings.RemoveAgendaItem(Id);
        }

        public void RemoveAllAgendaItems(int Id)
        {
            Dealer.Data.Meetings.RemoveAllAgendaItems(Id);
        }

        public bool LevelUpAgendaItem(int id)
        {
            return Dealer.Data.Meetings.LevelUpAgendaItem(id);
        }

        public bool LevelDownAgendaItem(int id)
        {
            return Dealer.Data.Meetings.LevelDownAgendaItem(id);
        }

        public bool MoveAgendaItemUp(int id)
        {
            return Dealer.Data.Meetings.MoveAgendaItemUp(id);
        }

        public bool MoveAgendaItemDown(int id)
        {
            return Dealer.Data.Meetings.MoveAgendaItemDown(id);
        }

        public int GetAgendaItemIdBySequence(string sequence, int meetingId)
        {
            return Dealer.Data.Meetings.GetAgendaItemIdBySequence(sequence, meetingId);
        }

        /*
         ***********************Agenda items control, End*************************
         */


        /// <summary>
        /// Start a request session
        /// </summary>
        /// <param name="hostName">the onsite session manager Host Name</param>
        /// <param name="sessionTime">Request session time</param>
        /// <param name="warningTime">Warning time</param>
        /// <param name="countDown">Check if the request session timers are down timers</param>
        public void StartRequestSession(string hostName, TimeSpan sessionTime, TimeSpan warningTime, bool countDown)
        {
            Dealer.RequestSessionManage.StartRequestSession(hostName, sessionTime, warningTime, countDown);
        }

        /// <summary>
        /// Stop current request session
        /// </summary>
        public void StopRequestSession()
        {
            Dealer.RequestSessionManage.StopRequestSession();
        }

        /// <summary>
        /// Get the request session activation 
        /// </summary>
        /// <returns>Request session state</returns>
        public bool GetRequestSessionState()
        {
            return Dealer.RequestSessionManage.GetRequestSessionState();
        }

        /// <summary>
        /// Get the request session setting
        /// </summary>
        public void GetRequestSessionSetting()
        {
            Dealer.RequestSessionManage.GetRequestSessionSetting();
        }

        /// <summary>
        /// Change the request time setting
        /// </summary>
        /// <param name="totalTime">Total main timer</param>
        /// <param name="warningTime">Total warning time</param>
        /// <param name="countDown">Choose if the timers are down timers</param>
        public void ChangeRequestTimeSetting(TimeSpan totalTime, TimeSpan warningTime, bool countDown)
        {
            Dealer.RequestSessionManage.ChangeRequestTimeSetting(totalTime, warningTime, countDown);
        }

        /// <summary>
        /// Get current request list
        /// </summary>
        /// <param name="isRequestSessionList">TRUE if paramater is retruning the session request list, else false returning request master list</param>
        /// <returns>current request list</returns>
        public Dictionary<Guid, DateTime> GetRequestList(bool isRequestSessionList)
        {
            return Dealer.RequestSessionManage.GetRequestList(isRequestSessionList);
        }

        /// <summary>
        ///  Start a vote
        /// </summary>
        public void StartVoting()
        {
            Dealer.VotingManager.StartVotingChecking();
        }


        /// <summary>
        /// Stop presence detection
        /// </summary>
        public bool StopPresenceDetection()
        {
            return Dealer.VotingManager.StopPresenceDetection();
        }

        /// <summary>
        ///  Pause an active vote
        /// </summary>
        public void PauseVoting()
        {
            Dealer.VotingManager.PauseVoting();
        }

        /// <summary>
        ///  Resume an active vote
        /// </summary>
        public void ResumeVoting()
        {
            Dealer.VotingManager.ResumeVoting();
        }

        /// <summary>
        ///  Stop an active vote
        /// </summary>
        public void StopVoting(bool isResultNeceessary = true)
        {
            Dealer.VotingManager.StopVoting(true, isResultNeceessary);
        }

        /// <summary>
        ///  Restart an active vote
        /// </summary>
        public void RestartVoting()
        {
            Dealer.VotingManager.RestartVoting();
        }

        /// <summary>
        /// Get the voting status
        /// </summary>
        /// <returns>Returns the voting status</returns>
        public VotingStatus GetVotingStatus()
        {
            return Dealer.VotingManager.GetVotingStatus();
        }

        /// <summary>
        /// Clear the voting result
        /// </summary>       
        public void ClearVotingResult()
        {
            Dealer.VotingManager.ClearVotingResult();
        }

        public DateTime SyncDateTimeFromServer()
        {
            // Returns the server's local time, not UTC.
            return DateTime.Now;
        }

        public void FinishHungVoting()
        {
            Dealer.FinishHungVoting();
        }

        public void GetVotingResultSummary(int agendaId)
        {
            Dealer.VotingManager.GetVotingResultSummary(agendaId);
        }


        /// <summary>
        /// Holdon the voting timer
        /// </summary>
        public void HoldOnVotingTimer()
        {
            Dealer.VotingManager.HoldOnVotingTimer();
        }

        /// <summary>
        /// Resume the voting timer
        /// </summary>
        public void ResumeVotingTimer()
        {
            Dealer.VotingManager.ResumeVotingTimer();
        }

        /// <summary>
        /// Reset the voting timer
        /// </summary>
        public void ResetVotingTimer()
        {
            Dealer.VotingManager.ResetVotingTimer();
        }

        /// <summary>
        /// Notify the operator had made his choice when user request
        /// </summary>
        public void ReponseOperatorChoice(int optionId)
        {
            Dealer.VotingManager.DecidedByOperator(optionId);
        }

        /// <summary>
        /// Notify the operator had made a presence checking
        /// </summary>
        public void SetPresenceCount(int count)
        {
            Dealer.VotingManager.SetPresentCount(count);
        }


        /// <summary>
        /// Get how many users join current presence ssetChecking
        /// </summary>
        public int GetPresenceCheckingCount()
        {
            return Dealer.VotingManager.GetPresenceCheckingCount();
        }

        /// <summary>
        /// Get votingChoice of each user
        /// </summary>
        public Dictionary<UserInfo, int[]> GetVotingChoiceInfo()
        {
            return Dealer.VotingManager.GetVotingChoiceInfo();
        }

        public VotingAgendaItemResult GetAmountOfVotes()
        {
            return Dealer.VotingManager.GetAmountOfVotes();
        }

        public VotingAgendaItemResult GetRetrieveVotingResult()
        {
            return Dealer.VotingManager.GetRetrieveVotingResult();
        }
        /// <summary>
        /// Get the voting result
        /// </summary>
        public void GetVotingResult()
        {
            Dealer.VotingManager.GetVotingResultFromClient();
        }


        /// <summary>
        /// Get max voting button number
        /// </summary>
        public int GetMaxVotingButtonNumber()
        {
            return Dealer.VotingManager.GetMaxVotingButtonNumber();
        }

        /// <summary>
        /// Get the result summary of the current agenda item.
        /// </summary>
        public VotingAgendaItemResult GetResultSummary()
        {
            return Dealer.VotingManager.GetResultSummary();
        }

        /// <summary>
        /// Retrieve current voting result by president
        /// </summary>
        public void RetrieveVotingResult()
        {
            Dealer.VotingManager.RetrieveVotingResult();
        }

        public void UnRetrieveVotingResult()
        {
            // Un-retrieving a result is done by clearing the voting result.
            Dealer.VotingManager.ClearVotingResult();
        }

        /// <summary>
        /// Get if we are able to show the result of the vote in 3 columns or 1 column.
        /// </summary>
        /// <returns>Returns the value whether the result is need to shown in 3 columns or 1 column.</returns>
        public bool ShowVotingResultIn3Column()
        {
            return Dealer.VotingManager.ShowVotingResultIn3Column();
        }

        /// <summary>
        /// Generate badge information for particular badge reader.
        /// </summary>
        /// <param name="badgeReaderNumber"></param>
        public void GenerateBadgeInformation(int badgeReaderNumber)
        {
            Dealer.BadgeManager.GenerateBadgeInformation(badgeReaderNumber);
        }

        /// <summary>
        /// Change the badge indication of all signages
        /// </summary>
        /// <param name="indication"></param>
        public void ChangeSinageBadgeIndication(bool indication)
        {
            Dealer.BadgeManager.ChangeSinageBadgeIndication(indication);
        }

        /// <summary>
        /// Get the list of all delegate status on seat
        /// </summary>
        /// <returns></returns>
        public ICollection<SeatAuthenticationStatus> GetAllDelegateOnSeatStatus()
        {
            return Dealer.LoginData.GetAllDelegateOnSeatStatus();
        }

        /// <summary>
        /// Get all the seat IDC status
        /// </summary>
        /// <returns>List of all the seat state</returns>
        public ProcessorResult<List<SeatLoginState>> GetAllIDCLogState()
        {
            return Dealer.UnitLoginManagement.GetAllSeatLoginState();
        }

        /// <summary>
        /// 1. Get SeatBadgeStates from database
        /// 2. Get ClientId with SeatId (seatNumber equals to seatId)
        /// 
        /// 3. If seat is on siats in the system and the BatteryLow state, set as BadgeState battery low state.   
        /// </summary>
        /// <returns></returns>
        public List<SeatBadgeState> GetAllSeatBadgeState()
        {
            // Badge states from storage are merged with live seat login states. A seat that
            // already has a badge entry and is UnitLogIn is overwritten with CorrectBadge, and one that
            // is not UnitLogIn keeps its stored state.
            List<SeatBadgeState> badgeStates = Dealer.LoginData.GetAllSeatBadgeState();
            var seatLoginStates = Dealer.UnitLoginManagement.GetAllSeatLoginState().Item;
            if (seatLoginStates != null)
            {
                foreach (var seatLoginState in seatLoginStates)
                {
                    var badge = badgeStates.FirstOrDefault(x => x.SeatNumber == seatLoginState.SeatNumber);
                    if (badge != null) //If the badge is in Badge State and UnitLogIn. State it as CorrectBadge.
                    {
                        if (seatLoginState.UnitLoginState == UnitLoginState.UnitLogIn)
                        {
                            badge.BadgeState = BadgeState.CorrectBadge;
                        }
                    }
                    else
                    {
                        // A seat without a badge entry gets one added: CorrectBadge when UnitLogIn,
                        // otherwise NoBadgeInserted. For example, seats 1 (UnitLogIn) and 2 (off seat) with
                        // no entries produce 1→CorrectBadge and 2→NoBadgeInserted.
                        var badgeState = seatLoginState.UnitLoginState == UnitLoginState.UnitLogIn
                            ? BadgeState.CorrectBadge
                            : BadgeState.NoBadgeInserted;

                        badgeStates.Add(new SeatBadgeState(seatLoginState.SeatNumber, badgeState));
                    }
                }
            }
            return badgeStates;
        }

        public List<UserBadgeBehavior> GetUserBadgeBehaviors(int meetingId)
        {
            return Dealer.BadgeManager.GetUserBadgeBehaviors(meetingId);
        }
        /// <summary>
        /// Get All languages
        /// </summary>
        /// <returns></returns>
        public List<Language> GetAllLanguages()
        {
            return Dealer.TranslateManager.GetAllLanguages();
        }

        /// <summary>
        /// In startup windows to set CUs startup screen.
        /// </summary>
        /// <param name="backgrouondColor"></param>
        /// <param name="fontColor"></param>
        /// <param name="fontSize"></param>
        /// <param name="logoPosition"></param>
        /// <param name="logoPath"></param>
        public void SetUnicosStartupScreen(int backgrouondColor, int fontColor, int fontSize, string logoPosition, string logoPath)
        {
            Dealer.TranslateManager.SetUnicosStartupScreen(backgrouondColor, fontColor, fontSize, logoPosition, logoPath);
        }

        /// <summary>
        /// Get the list of the all the coconservices
        /// </summary>
        public List<ConferenceService> GetAllCoConService()
        {
            return Dealer.CoConServiceManagemer.GetAllCoConService();
        }

        /// <summary>
        /// Get the information of the selected coconservice
        /// </summary>
        public ConferenceService GetCoConService(int id)
        {
            return Dealer.CoConServiceManagemer.GetCoConService(id);
        }

        /// <summary>
        /// Add a cocon service
        /// </summary>
        /// <param name="coConService">cocon service to be added</param>
        /// <returns>true if successful; false if not</returns>
        public bool AddCoConService(ConferenceService coConService)
        {
            return Dealer.CoConServiceManagemer.AddCoConService(coConService);
        }

        /// <summary>
        /// Edit a cocon service
        /// </summary>
        /// <param name="coConService">cocon service to be added</param>
        /// <returns>true if successful; false if not</returns>
        public bool EditCoConService(ConferenceService coConService)
        {
            return Dealer.CoConServiceManagemer.EditCoConService(coConService);
        }

        /// <summary>
        /// Delete cocon services
        /// </summary>
        /// <param name="coConService">list of coconservice to be delete</param>
        /// <returns>true if successful; false if not</returns>
        public bool DeleteCoConServices(List<int> coConServiceIDs)
        {
            return Dealer.CoConServiceManagemer.DeleteCoConServices(coConServiceIDs);
        }

        /// <summary>
        /// Set the coconService state of the seat
        /// </summary>
        /// <param name="unitId">the unitId</param>
        /// <param name="coConServiceID">selected coconservice</param>
        /// <param name="serviceState">set coconservice state</param>
        public void SetSeatCoConService(int unitId, int coConServiceID, CoConServiceState serviceState)
        {
            Dealer.CoConServiceManagemer.SetSeatCoConService(unitId, coConServiceID, serviceState);
        }

        /// <summary>
        /// Get all documents in the database
        /// </summary>
        /// <returns>List of Document</returns>
        public List<Document> GetAllDocuments()
        {
            return Dealer.DocumentManager.GetAllDocuments();
        }

        /// <summary>
        /// Add new document to the database
        /// </summary>
        /// <param name="document">document</param>
        /// <returns>DocumentId</returns>
        public int AddDocument(Document document)
        {
            return Dealer.DocumentManager.AddDocument(document);
        }

        /// <summary>
        /// Add new document to the database
        /// </summary>
        /// <param name="document">document</param>
        /// <returns>Number of documents</returns>
        public int AddDocuments(List<Document> documents)
        {
            return Dealer.DocumentManager.AddDocuments(documents);
        }

        /// <summary>
        /// Update existing document in the database
        /// </summary>
        /// <param name="document">document</param>
        /// <returns>True if document successfully updated</returns>
        public bool EditDocument(Document document)
        {
            return Dealer.DocumentManager.EditDocument(document);
        }

        /// <summary>
        /// Delete existing documents from the database
        /// </summary>
        /// <param name="documentIDs">List of Document Id to be deleted if it exists</param>
        /// <returns>True if successful, False if otherwise</returns>
        public bool DeleteDocuments(List<int> documentIDs)
        {
            return Dealer.DocumentManager.DeleteDocuments(documentIDs);
        }

        public bool RemoveDocumentFromAgenda(List<int> documentIDs, int agendaItemId)
        {
            return Dealer.DocumentManager.RemoveFromAgenda(documentIDs, agendaItemId);
        }

        public bool AddDocumentToAgenda(int documentId, int agendaItemId)
        {
            return Dealer.DocumentManager.AddToAgenda(documentId, agendaItemId);
        }

        public void SyncDocumentsToCentralUnit(int meetingId)
        {
            Dealer.Data.Meetings.NotifyDocuments(meetingId);
        }

        /// <summary>
        /// Set a screen
        /// </summary>
        /// <param name="isLocked">To lock the screen</param>
        /// <param name="isGoto">To go to the screen</param>
        /// <param name="isShow">To show the screen</param>
        /// <param name="screen">The screen you wish to set</param>
        /// <param name="options">options for certain screens</param>
        public void SetScreen(bool isLocked, bool isGoto, bool isShow, CoConScreen screen, ScreenControlOptions options)
        {
            Dealer.ScreenManagement.SetScreen(isLocked, isGoto, isShow, screen, options);
        }

        /// <summary>
        /// Get screen setting
        /// </summary>
        /// <param name="screen">The screen you need the setting</param>
        /// <returns>The screen setting</returns>
        public string GetScreenSetting(CoConScreen screen)
        {
            return Dealer.ScreenManagement.GetScreenSetting(screen);
        }

        public ObservableCollection<ScreenControl> GetScreenCasheSetting()
        {
            // The list is copied into a new collection, so later changes on either side do not
            // affect the other.
            return new ObservableCollection<ScreenControl>(Dealer.ScreenManagement.AllScreenOnLicensed);
        }

        /// <summary>
        /// Set all screens visibilty
        /// </summary>
        /// <param name="screen">Screen you need visibility setting</param>
        /// <param name="isShow">Whether to show or hide specific screen</param>
        public void SetScreenSetting(CoConScreen screen, bool isShow)
        {
            Dealer.ScreenManagement.SetScreenSetting(screen, isShow);
        }

        public void ShowHideScreen(CoConScreen screen, bool isShow)
        {
            Dealer.ScreenManagement.ShowHideScreen(screen, isShow);
            // The screen manager is updated first, then the local screen setting is kept in step.
            Dealer.ChangeLocalScreenSetting(screen, isShow);
        }

        /// <summary>
        /// Remove screen lock
        /// </summary>
        public bool RemoveScreenLock()
        {
            return Dealer.ScreenManagement.RemoveScreenLock();
        }

        /// <summary>
        /// Get screen parameters
        /// </summary>
        public ObservableCollection<ScreenControl> GetScreenParameters(out bool isAllScreenBlanked)
        {
            return Dealer.ScreenManagement.GetScreenParameters(out isAllScreenBlanked);
        }

        public void ResetDisplay(int micId)
        {
            Dealer.ScreenManagement.ResetDisplay(micId);
        }

        public ObservableCollection<ClientConnection> GetOperators()
        {
            return null;
        }

        public bool SendMessage(Message msg)
        {
            return Dealer.MessageManagement.SendMessage(msg);
        }

        public void SyncDocumentWithSignage(DocumentSyncOption option)
        {
            Dealer.DocumentManager.SyncDocumentWithSignage(option);
        }

        public void UnSyncDocumentWithSignage()
        {
            Dealer.DocumentManager.UnSyncDocumentWithSignage();
        }

        public DocumentSyncOption GetSignageSyncOption(out bool isSynced)
        {
            return Dealer.DocumentManager.GetSignageSyncOption(out isSynced);
        }

        public void SyncPdfScrollTopWithSignage(double scrollTop)
        {
            Dealer.DocumentManager.SyncPdfScrollTopWithSignage(scrollTop);
        }

        public double GetSyncDocumentScrollTop()
        {
            return Dealer.DocumentManager.ScrollTop;
        }

        public string GetSyncDocumentScale()
        {
            return Dealer.DocumentManager.Scale;
        }

        public void SetActiveAgendaItem(ActiveAgendaItemDirection direction)
        {
            Dealer.Data.SetActiveAgendaItem(direction);
        }

        public Plugin GetSelectedPlugin()
        {
            return null;
        }

        /// <summary>
        /// To get all delegates in a meeting. 
        /// If the meeting is not started, delegates allocated to meeting will be returned.
        /// If the meeting is running, all online delegates in the current meeting will be returned.
        /// </summary>
        /// <param name="meetingId"></param>
        /// <returns>
        /// isMeetingRunning is false: A list of all meeting users which has been seated on seat during the meeeting.
        /// isMeetingRunning is true: A list of all meeting users which has been allocated in the specified meeting.
        /// </returns>
        public List<MeetingUser> GetAllDelegatesInMeeting(int meetingId)
        {
            return Dealer.Data.GetAllDelegatesInMeeting(meetingId);
        }

        /// <summary>
        /// Subscribe to the endpoint incase someone adds a delegate to a meeting
        /// </summary>
        /// <param name="meetingId"></param>
        /// <returns></returns>
        public bool AnyDelegatesInMeeting(int meetingId)
        {
            return Dealer.Data.AnyDelegatesInMeeting(meetingId);
        }

        /// <summary>
        /// To get all delegates in the current meeting. 
        /// If there is no meeting running, an empty list will be returned and isMeetingRunning parameter will be false.
        /// </summary>
        /// <param name="isMeetingRunning"></param>
        /// <returns>
        /// isMeetingRunning is false: A empty list in the case where no meeting is running.
        /// isMeetingRunning is true: A list of all delegates currently allocated in the current meeting.
        /// </returns>
        public List<MeetingUser> GetAllDelegatesInCurrentMeeting(out bool isMeetingRunning)
        {
            // An ActiveMeetingId of 0 is treated as no meeting running. In that case the out value
            // is false and an empty list is returned.
            isMeetingRunning = Dealer.Data.ActiveMeetingId != 0;

            return isMeetingRunning ? Dealer.Data.GetAllDelegatesInMeeting(Dealer.Data.ActiveMeetingId) : new List<MeetingUser>();
        }

        public bool StartEmptyMeeting(out int meetingId, string meetingTitle, DateTime meetingFrom, DateTime meetingTo, int loginMehtod, int coconAuthMode, int loginAuthType)
        {
            // The out value must be assigned before the early return. The caller gets 0 when a
            // meeting is already running.
            meetingId = 0;
            if (Dealer.Data.IsMeetingRunning)
            {
                return false;
            }
            return Dealer.Data.Meetings.StartEmptyMeeting(out meetingId, meetingTitle, meetingFrom, meetingTo, loginMehtod, coconAuthMode, loginAuthType);
        }

        /// <summary>
        /// Update meeting default nameplateLayout
        /// </summary>
        /// <param name="meetingId"></param>
        /// <param name="nameplateLayoutId"></param>
        /// <returns></returns>
        public ProcessorResult UpdateMeetingNameplateLayout(int meetingId, string nameplateLayoutId)
        {
            return Dealer.Data.Meetings.UpdateMeetingNameplateLayout(meetingId, nameplateLayoutId);
        }

        /// <summary>
        /// Update delegate nameplateLayout template for a meeting
        /// </summary>
        /// <param name="meetingId">Meeting Id</param>
        /// <param name="delegateId">Delegate Id</param>
        /// <param name="nameplateLayoutId">Nameplate Layout Template</param>
        /// <returns></returns>
        public ProcessorResult UpdateDelegateNameplateLayout(int meetingId, int delegateId, string nameplateLayoutId)
        {
            return Dealer.Data.Meetings.UpdateDelegateNameplateLayout(meetingId, delegateId, nameplateLayoutId);
        }

        /// <summary>
        /// Reset delagate nameplateLayout to meeting nameplateLayout template
        /// </summary>
        /// <param name="delegateId"></param>
        /// <returns></returns>
        public ProcessorResult ResetDelegateNameplateLayout(int meetingId, int delegateId)
        {
            return Dealer.Data.Meetings.ResetDelegateNameplateLayout(meetingId, delegateId);
        }

        public List<AgendaItem> GetAgendaItemInformationInRunningMeeting()
        {
            if (Dealer.Data.IsMeetingRunning)
            {
                return Dealer.Data.GetAgendaItemInformationInRunningMeeting();
            }

            // When no meeting runs, the result is an empty list, never null.
            return new List<AgendaItem>();
        }

        public List<AgendaItem> GetAgendaItemsByMeetingId(int meetingId)
        {
            return Dealer.Data.Meetings.GetAllAgendaItemsByMeetingId(meetingId);
        }

        public bool SetButtonsEnabled(int seatNr, int buttonNr, VoteButtonState enabled)
        {
            return Dealer.ButtonLedManager.SetButtonsEnabled(seatNr, buttonNr, enabled);
        }

        public bool SetLED(int seatNr, int ledNr, VoteLedState state)
        {
            return Dealer.ButtonLedManager.SetLed(seatNr, ledNr, state);
        }

        public int AddNewAgendaItemToCurrentMeeting(AgendaItem item)
        {
            return Dealer.Data.Meetings.AddNewAgendaItemToCurrentMeeting(item);
        }



        public bool SetNextButtonLedStatus(int chairmanUnitId, string status)
        {
            return Dealer.ChairmanNextPriorBtnManagement.SetNextButtonLedStatus(chairmanUnitId, status);
        }

        public bool SetPriorButtonLedStatus(int chairmanUnitId, string status)
        {
            return Dealer.ChairmanNextPriorBtnManagement.SetPriorButtonLedStatus(chairmanUnitId, status);
        }
    
        /// <summary>
        /// Operator sends message to control room operator
        /// </summary>
        /// <param name="msg"></param>
        /// <returns>if true, means send operation succeed, we will set message content on operator button text content as well; if false, we won't</returns>
        public bool SendMsgToOperator(string msg)
        {
            return Dealer.ControlRoomManagement.SendMsgToOperator(msg);
        }

        /// <summary>
        /// Close operatorpopup
        /// </summary>
        public void CloseOperatorPopup()
        {
            Dealer.ControlRoomManagement.CloseOperatorPopup();
        }

        /// <summary>
        /// Client connections changed
        /// </summary>
        public void ClientConnectionsChanged(ObservableCollection<ClientConnection> connections)
        {
            Dealer.ClientConnections = connections;
        }

        /// <summary>
        /// Returns an empty list of seats
        /// </summary>
        /// <returns></returns>
        public List<Seat> GetPresentMeetingUsersOnSeat()
        {
            return new List<Seat>();
        }

        /// <summary>
        /// Add a empty synoptic to the current active synoptic and save the changes
        /// </summary>
        public RoomSynoptic AddSynoptic()
        {
            return Dealer.Data.Rooms.AddSynoptic();
        }

        public bool ExternalConversationInitiated(ICollection<int> unitIds, bool isBeep)
        {
            return Dealer.NotifyToSystem.ExternalConversationInitiated(unitIds, isBeep);
        }

        //Loudspeaker & Volume
        public ProcessorResult SetCurrentVolume(int volume)
        {
            return Dealer.MicrophoneManager.SetCurrentVolume(volume);
        }
        public ProcessorResult<int> GetCurrentVolume()
        {
            return Dealer.MicrophoneManager.GetCurrentVolume();
        }
        public ProcessorResult<int> GetDefaultVolume()
        {
            return Dealer.MicrophoneManager.GetDefaultVolume();
        }

        public void SetDelegatesToMicrophones(int meetingId)
        {
            Dealer.CameraManager.SetDelegatesToMicrophones(meetingId);
        }

        public void SetCameraControlSettings(CameraControlSettings settings, bool needToRestart)
        {
            Dealer.CameraManager.RequestChangeCameraControlSettings(settings, needToRestart);
        }

        public void SetCamera2ControlSettings(Camera2ControlSettings settings, bool needToRestart)
        {
            Dealer.CameraManager.RequestChangeCamera2ControlSettings(settings, needToRestart);
        }

        public CameraControlSettings GetCameraControlSettings()
        {
            return Dealer.CameraManager.GetCameraControlSettings();
        }

        public Camera2ControlSettings GetCamera2ControlSettings()
        {
            return Dealer.CameraManager.GetCamera2ControlSettings();
        }

        public void ActivateCameraProtocol(CameraControlSettings settings)
        {
            Dealer.CameraManager.ActivateCameraProtocol(settings);
        }

        public bool GetAllTimersState()
        {
            return Dealer.Data.Dealer.Data.Meetings.IsAllTimersEnabled;
        }

        public bool GetMeetingTimersState()
        {
            return Dealer.Data.Dealer.Data.Meetings.IsMeetingTimersEnabled;
        }

        public bool GetAgendaItemTimersState()
        {
            return Dealer.Data.Dealer.Data.Meetings.IsAgendaItemTimersEnabled;
        }

        public bool GetGroupTimersState()
        {
            return Dealer.Data.Dealer.Data.Meetings.IsGroupTimersEnabled;
        }

        public bool GetndividualTimersState()
        {
            return Dealer.Data.Dealer.Data.Meetings.IsIndividualTimersEnabled;
        }

        public ProcessorResult CreateMeeting(Meeting meeting)
        {
            return Dealer.Data.Meetings.CreateMeeting(meeting);
        }

        /// <summary>
        /// Change default unit Interactive Status
        /// </summary>
        /// <param name="customButton">the new custom button settings.</param>
        public bool SetCustomButtonOnSeat(int seatId, UnicosCustomButton customButton)
        {
            return Dealer.Interactive.SetCustomButtonOnSeat(seatId, customButton);
        }

        public bool SetCustomButtonOnRoom(UnicosCustomButton customButton)
        {
            return Dealer.Interactive.SetCustomButtonOnRoom(customButton);
        }

        /// <summary>
        /// Change default unit Interactive custom label 
        /// </summary>
        /// <param name="customLabel">the new custom label settings</param>
        /// <returns></returns>
        public bool SetCustomLabelOnSeat(int seatId, UnicosCustomLabel customLabel)
        {
            return Dealer.Interactive.SetCustomLabelOnSeat(seatId, customLabel);
        }

        public bool SetCustomLabelOnRoom(UnicosCustomLabel customLabel)
        {
            return Dealer.Interactive.SetCustomLabelOnRoom(customLabel);
        }

        public bool SetCustomScreenOnSeat(int seatNr, CustomScreen customScreen)
        {
            return Dealer.Interactive.SetCustomScreenOnSeat(seatNr, customScreen);
        }

        public bool SetCustomScreenOnRoom(CustomScreen customScreen)
        {
            return Dealer.Interactive.SetCustomScreenOnRoom(customScreen);
        }


        public string GetCuIpFromConfigration()
        {
            string cuIp = Dealer.UCSettingManagement.UniCosIpCache;

            return cuIp;
        }

        public string GetCoconServerVersion()
        {
            return Dealer.GetCoconServerVersion();
        }

        /// <summary>
        /// 
        /// Set Cu IP to configuration file
        /// </summary>
        /// <param name="cuIp"></param>
        /// <returns></returns>
        public bool SetCuIpToConfigration(string cuIp)
        {
            return Dealer.UCSettingManagement.SetCuIpToConfigration(cuIp);
        }

        /// <summary>
        /// Restart the server
        /// </summary>
        /// <returns></returns>
        public bool RestartCoconServer()
        {
            return Dealer.UCSettingManagement.RestartCoconServer();
        }

        /// <summary>
        /// Get current Room service state and notify by Event RoomService
        /// </summary>
        /// <returns>RoomServiceState</returns>
        public RoomServiceState GetRoomServiceState()
        {
            return Dealer.RoomServiceManagement.GetRoomServiceState();
        }

        public ICollection<MeetingUserOnSeat> GetMeetingUsersOnSeat()
        {
            // Projects only seats that currently have a meeting user present into seat number and
            // user pairs.
            return Dealer.LoginData.SeatsWithMeetingUserPresent.Select(o => new MeetingUserOnSeat()
            {
                MeetingUser = o.OnSeatMeetingUser,
                SeatNumber = o.Number
            }).ToList();
        }

        public int GetActiveAgendaItem()
        {
            return Dealer.Data.Meetings.GetActiveAgendaItemId();
        }
        public VotingAgendaItem GetActiveVotingAgendaItem()
        {
            return Dealer.VotingManager.CurrentVotingAgendaItem;
        }

        public bool GetInitializaionListSyncState()
        {
            // The state is refreshed before the flag is read, so the returned value is current.
            Dealer.Data.Rooms.UpdateInitializationListState();
            return Dealer.Data.Rooms.IsInitializationListSynced;
        }

        public ICollection<VotingAgendaItem> GetNonVotedVotingAgendaItems(int agendaId)
        {
            return Dealer.VotingManager.GetNonVotedVotingAgendaItems(agendaId);
        }

        public ProcessorResult BundlingVotingItems(int srcVotingItemId, ICollection<int> tarVotingItemIds)
        {
            return Dealer.VotingManager.BundlingVotingItems(srcVotingItemId, tarVotingItemIds);
        }

        /// <summary>
        /// Create Voting Template
        /// </summary>
        /// <param name="title">the title of voting template</param>
        /// <param name="nrOfOptions">the number of options</param>
        /// <param name="isPrintedWhenStop">whether to be printed when voting is stopped</param>
        /// <param name="isVotingNumber">whether to have voting numbers</param>
        /// <param name="abstainOption">whether to have abstainList ,default is null then get globalSetting value ,
        /// abstainOption 1 :have,2:do not have,3:default </param>
        /// <param name="abstainIndex">If one of the option 'Abstain' is true,this is the index of the highest 'Abstain' option, default is  null</param>
        public void CreateVotingTemplate(string title, int? nrOfOptions, bool? isPrintedWhenStop, bool? isVotingNumber, int? abstainOption, int? abstainIndex)
        {
            Dealer.VotingTemplateTransaction.CreateVotingTemplate(title, nrOfOptions, isPrintedWhenStop, isVotingNumber, abstainOption, abstainIndex);
        }

        /// <summary>
        /// Update voting option
        /// </summary>
        /// <param name="index">the index of  voting option</param>
        /// <param name="description">description of voting option</param>
        /// <param name="optionColour">colour of voting option to be shown on operator</param>
        /// <param name="optionChoice">the ID of voting option,one of the VoteChoice，default=null</param>
        /// <param name="ledColor">led colour on device，Red ,Blue,Green</param>
        /// <param name="abstain">whether to count this voting intention as part of the result</param>
        /// <param name="msgOfMajority">if this option is majority option，this message is shown when voting result is shown</param>
        public void UpdateVotingOption(int index, string description, string optionColour, int? optionChoice, string ledColor, bool? abstain, string msgOfMajority)
        {
            Dealer.VotingTemplateTransaction.UpdateVotingOption(index, description, optionColour, optionChoice, ledColor, abstain, msgOfMajority);
        }

        /// <summary>
        /// Update Voting Setting to votingTemplate
        /// </summary>
        /// <param name="badgeOption">one of VotingOverallResult ：Indicate how the badge behaves after voting. </param>
        /// <param name="overallResut">one of  VotingOverallResult： Overall result will be presented to signage or not,  DoNotShow is invalid</param>
        /// <param name="individualResult">one of VotingOverallResult： Individual result to delegate unitor or not,  DoNotShow is invalid </param>
        /// <param name="canCorrect">allow change vote or not</param>
        /// <param name="hasPin">delegate present pin or not</param>
        /// <param name="hasWeight">present vote weight or not</param>
        /// <param name="isUnanimous">is Unan imous voting or not</param>
        /// <param name="isMultipleVotingSelection">isMultipleChoice or not</param>
        /// <param name="multipleVotingSelectionNumber">number of multiple choice</param>
        public void UpdateVotingSetting(int? badgeOption, int? overallResut, int? individualResult, bool? canCorrect, bool? hasPin, bool? hasWeight, bool? isUnanimous, bool? isMultipleVotingSelection, int? multipleVotingSelectionNumber, bool isReLoginBeforeVote)
        {
            Dealer.VotingTemplateTransaction.UpdateVotingSetting(badgeOption, overallResut, individualResult, canCorrect, hasPin, hasWeight, isUnanimous, isMultipleVotingSelection, multipleVotingSelectionNumber, isReLoginBeforeVote);
        }

        /// <summary>
        /// To update voting indication of the voting template
        /// </summary>
        /// <param name="isOperatorIndicated">to indicate the result when voting is stopped</param>
        /// <param name="IsSignageIndicated">to show result on the signages when voting is stopped</param>
        /// <param name="panelIndicationChoice">default 3</param>
        public void UpdateVotingIndication(bool? isOperatorIndicated, bool? IsSignageIndicated, int? panelIndicationChoice)
        {
            Dealer.VotingTemplateTransaction.UpdateVotingIndication(isOperatorIndicated, IsSignageIndicated, panelIndicationChoice);
        }

        /// <summary>
        /// Update Agenda Timer to votingTemplate
        /// </summary>
        /// <param name="isEnabled">to enabled the agenda timer</param>
        /// <param name="durationTimeSpan">duration time</param>
        /// <param name="waringTimeSpan">warning time</param>
        /// <param name="isCountDown">each timer is count down timer or not</param>
        /// <param name="canExceed">timer can be exceeded or not</param>
        public void UpdateAgendaTimer(bool? isEnabled, string durationTimeSpan, string waringTimeSpan, bool? isCountDown, bool? canExceed)
        {
            Dealer.VotingTemplateTransaction.UpdateAgendaTimer(isEnabled, durationTimeSpan, waringTimeSpan, isCountDown, canExceed);
        }

        /// <summary>
        /// Update Timer to agendaTemplate
        /// </summary>
        /// <param name="isEnabled"></param>
        /// <param name="duration"></param>
        /// <param name="warning"></param>
        /// <param name="isCountDown"></param>
        /// <param name="canExceed"></param>
        public void UpdateVotingTimer(bool? isEnabled, string duration, string warning, bool? isCountDown, bool? canExceed)
        {
            Dealer.VotingTemplateTransaction.UpdateVotingTimer(isEnabled, duration, warning, isCountDown, canExceed);
        }

        /// <summary>
        /// To upate object quorum value
        /// </summary>
        /// <param name="isEnabled">isEnabled the quorum</param>
        /// <param name="isAbsolute">the quorum condition is percentage or one of votingAbsolute</param>
        /// <param name="quorumCondition">quorum condition</param>
        /// <param name="quorumOption">when the target of quorum is Voting option,quorumOption indecate the index of  target option</param>
        /// <param name="isMessageEnabled">isMessageEnabled when quorum fail</param>
        /// <param name="quorumMessage">message when quorum fails</param>
        public void UpdateVotingQuorum(bool? isEnabled, bool? isAbsolute, decimal? quorumCondition, int? quorumOption, bool? isMessageEnabled, string quorumMessage)
        {
            Dealer.VotingTemplateTransaction.UpdateVotingQuorum(isEnabled, isAbsolute, quorumCondition, quorumOption, isMessageEnabled, quorumMessage);
        }

        /// <summary>
        /// To update the success of voting
        /// </summary>
        /// <param name="isAbsolute">the success condition is percentage or one of votingAbsolute</param>
        /// <param name="majorityCondition">success condition</param>
        /// <param name="majorityOption">when the target of quorum is Voting option,quorumOption indecate the index of votingOption</param>
        public void UpdateVotingOutcome(bool? isAbsolute, decimal? majorityCondition, int? majorityOption)
        {
            Dealer.VotingTemplateTransaction.UpdateVotingOutcome(isAbsolute, majorityCondition, majorityOption);
        }

        /// <summary>
        /// Update the outcome message to votingTemplate
        /// </summary>
        /// <param name="isEnabled">show the outcome message when the voting is stopped</param>
        /// <param name="passedMsg">message when the voting is passed</param>
        /// <param name="failedMsg">message when the voting is failed</param>
        /// <param name="hungMsg">message when the voting is hung</param>
        /// <param name="isEnableOfMajorityMsg">show the message of 'ShowMessage' option when the voting stopped</param>
        public void UpdateOutcomeMessage(bool? isEnabled, string passedMsg, string failedMsg, string hungMsg, bool? isEnableOfMajorityMsg)
        {
            Dealer.VotingTemplateTransaction.UpdateOutcomeMessage(isEnabled, passedMsg, failedMsg, hungMsg, isEnableOfMajorityMsg);
        }

        /// <summary>
        /// Update the hung voting setting of the voting template
        /// </summary>
        /// <param name="hungSetting"></param>
        public void UpdateHungVotingSetting(int? hungSetting)
        {
            Dealer.VotingTemplateTransaction.UpdateHungVotingSetting(hungSetting);
        }

        /// <summary>
        /// Save the voting template to database
        /// as a new record
        /// </summary>
        /// <returns>result whether the insertion is successful</returns>
        public bool SaveVotingTemlate()
        {
            return Dealer.VotingTemplateTransaction.SaveVotingTemlate();
        }

        /// <summary>
        /// Change delegate nameplaye images, front image and backside image
        /// </summary>
        /// <param name="delegateId">the selected delegate's  Id</param>
        /// <param name="frontImage">the frontImage data</param>
        /// <param name="backImage">the backImage data</param>
        /// <returns>True if changes are successful, False if otherwise</returns>
        public ProcessorResult UpdateDelegateNameplateImages(int delegateId, byte[] frontImage, byte[] backImage)
        {
            return Dealer.DelegateManager.UpdateDelegateNameplateImages(delegateId, frontImage, backImage);
        }

        /// <summary>
        /// Change delegate nameplaye template
        /// </summary>
        /// <param name="delegateId"></param>
        /// <param name="nameplateLayoutId"></param>
        /// <returns>True if changes are successful, False if otherwise</returns>
        public ProcessorResult UpdateUserNameplateLayout(int delegateId, string nameplateLayoutId)
        {
            return Dealer.DelegateManager.UpdateUserNameplateLayout(delegateId, nameplateLayoutId);
        }

        public ProcessorResult PublishDelegateNameplateImages(int delegateId)
        {
            return Dealer.NameplateManager.PublishDelegateNameplateImages(delegateId);
        }

        public void UpdateRoomCache()
        {
            // The room cache is rebuilt before unit faults are updated.
            Dealer.Data.Rooms.Cache();

            Dealer.Data.Rooms.UpdateUnitFault();
        }

        public ProcessorResult AddCatering(ConferenceService catering)
        {
            return Dealer.CoConServiceManagemer.AddCatering(catering);
        }

        public bool UpdateCatering(ConferenceService catering)
        {
            return Dealer.CoConServiceManagemer.UpdateCatering(catering);
        }

        public List<ConferenceService> GetCaterings()
        {
            return Dealer.CoConServiceManagemer.GetCaterings();
        }

        /// <summary>
        /// Get catering with details menu items and  meetings
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ConferenceService GetCatering(int id)
        {
            return Dealer.CoConServiceManagemer.GetCatering(id);
        }

        public bool RemoveCatering(int id)
        {
            return Dealer.CoConServiceManagemer.RemoveCatering(id);
        }

        public bool EnableCateringItemForMeeting(int meetingId, int cateringItemId)
        {
            return Dealer.Data.Meetings.EnableCateringItemForMeeting(meetingId, cateringItemId);
        }

        public bool DisableCateringItemForMeeting(int meetingId, int cateringItemId)
        {
            return Dealer.Data.Meetings.DisableCateringItemForMeeting(meetingId, cateringItemId);
        }


        public VotingAgendaItem GetCurrentVotingAgendaItem()
        {
            return Dealer.Data.GetCurrentVotingAgendaItem();
        }

        /// <returns>MeetingAuthenticationMode</returns>
        public MeetingAuthenticationMode GetDefaultMeetingAuthenticationMode()
        {
            return Dealer.Data.Meetings.GetDefaultMeetingAuthenticationMode();
        }


        /// <summary>
        /// Get default cocon authentication method which was set on ccw
        /// </summary>
        /// <returns>CoconAuthenticationMethod</returns>
        public CoconAuthenticationMethod GetDefaultCoconAuthenticationMethod()
        {
            return Dealer.Data.Meetings.GetDefaultCoconAuthenticationMethod();
        }

        /// <summary>
        /// Get default Meeting Authentication method which was set on ccw
        /// </summary>
        /// <returns></returns>
        public MeetingAuthenticationType GetDefaultMeetingAuthenticationType()
        {
            return Dealer.Data.Meetings.GetDefaultMeetingAuthenticationType();
        }

        /// <summary>
        /// Get default login authentication method which was set on ccw
        /// </summary>
        /// <returns>LoginAuthenticationType</returns>
        public LoginAuthenticationType GetDefaultLoginAuthenticationType()
        {
            return Dealer.Data.Meetings.GetDefaultLoginAuthenticationType();
        }

        //v8 notify from client

        /// <summary>
        /// Get timer for special delegate
        /// </summary>
        /// <param name="meetingUserId">Id of the meetingUser</param>
        /// <returns>The timer for special delegate</returns>
        public CoConTimer GetDelegateTimer(int meetingUserId)
        {
            return Dealer.TimerManager.GetDelegateTimer(meetingUserId);
        }

        /// <summary>
        /// Get timer for special group
        /// </summary>
        /// <param name="meetingGroupId">Id of the meetingGroup</param>
        /// <returns>The timer for special group</returns>
        public CoConGroupTimer GetGroupTimer(int meetingGroupId)
        {
            return Dealer.TimerManager.GetGroupTimer(meetingGroupId);
        }

        public void NotifyTimersToCu()
        {
            Dealer.TimerToCdMgt.UpdateDelegateTimers();
        }

        public ProcessorResult DoUnanimousVoting(int votingAgendaId, int votingOptionId)
        {
            return Dealer.VotingManager.DoUnanimousVoting(votingAgendaId, votingOptionId);
        }

        public AgendaItem GetAgendaItem(int meetingId, int agendaItemId)
        {
            return Dealer.Data.Meetings.GetAgendaItem(meetingId, agendaItemId);
        }

        public List<MeetingUser> GetMeetingDelegatesPictureData(int meetingId)
        {
            return Dealer.Data.Meetings.GetMeetingDelegatesPictureData(meetingId);
        }

        public GroupSpeechTimeSettings GetGroupSpeechTimeSettings(int meetingId)
        {
            return Dealer.Data.Meetings.GetGroupSpeechTimeSettings(meetingId);
        }

        public MeetingSpeechTimeSettings GetMeetingSpeechTimeSettings(int meetingId)
        {
            return Dealer.Data.Meetings.GetMeetingSpeechTimeSettings(meetingId);
        }

        public AgendaItemSpeechTimeSettings GetAgendaItemSpeechTimeSettings(int meetingId)
        {
            return Dealer.Data.Meetings.GetAgendaItemSpeechTimeSettings(meetingId);
        }

        public VotingAgendaTimeSettings GetVotingAgendaTimeSettings(int meetingId)
        {
            return Dealer.Data.Meetings.GetVotingAgendaTimeSettings(meetingId);
        }

        public IndividualSpeechTimeSettings GetIndividualSpeechTimeSettings(int meetingId)
        {
            return Dealer.Data.Meetings.GetIndividualSpeechTimeSettings(meetingId);
        }

        public SeatSpeechTimeSettings GetMeetingSeatSpeechTimeSettings(int meetingId, int seatNumber)
        {
            return Dealer.Data.Meetings.GetMeetingSeatSpeechTimeSettings(meetingId, seatNumber);
        }

        public IndividualSpeechTimeSettings GetMeetingUserSpeechTimeSettings(int meetingId, int userId)
        {
            return Dealer.Data.Meetings.GetMeetingUserSpeechTimeSettings(meetingId, userId);
        }

        public GroupSpeechTimeSettings GetMeetingGroupSpeechTimeSettings(int meetingId, int groupId)
        {
            return Dealer.Data.Meetings.GetMeetingGroupSpeechTimeSettings(meetingId, groupId);
        }

        public byte[] GetFile(string fileName)
        {
            return Dealer.DocumentManager.GetFile(fileName);
        }

        public Guid[][] GetErsSeatStates()
        {
            return Dealer.MicrophoneManager.GetErsSeatStates();
        }

        /// <summary>
        /// Get voting item result
        /// </summary>
        /// <param name="id">AgendaItemId</param>
        /// <returns></returns>
        public VotingAgendaItemResult GetVotingAgendaItemResult(int id)
        {
            return Dealer.VotingManager.GetVotingAgendaItemResult(id);
        }

        public ICollection<UnicosInterfaceLanguage> GetUnicosInterfaceLanguages()
        {
            return Dealer.UnicosInterfaceLanguageManagement.GetUnicosInterfaceLanguages();
        }

        public UnicosInterfaceLanguage GetUnicosInterfaceLanguage()
        {
            return Dealer.UnicosInterfaceLanguageManagement.GetUnicosInterfaceLanguage();
        }

        public void SetUnicosInterfaceLanguage(int id)
        {
            Dealer.UnicosInterfaceLanguageManagement.SetUnicosInterfaceLanguage(id);
        }

        public bool IsHungVote()
        {
            return Dealer.VotingManager.IsHungVote;
        }

        public List<ServiceRequest> GetServiceRequests()
        {
            return Dealer.CoConServiceManagemer.ServiceRequests;
        }

        public void NotifyDelegateNumberWithVotingRight()
        {
            Dealer.Data.Meetings.NotifyDelegateNumberWithVotingRight();
        }

        public List<ConferenceService> GetServicesByMeeting(int meetingId)
        {
            return Dealer.Data.Meetings.GetServicesByMeeting(meetingId);
        }

        public Seat GetSeatBySystemUnitId(int systemUnitId)
        {
            return Dealer.Data.Rooms.GetSeatBySystemUnitId(systemUnitId);
        }

        public Seat GetSeatBySeatId(int seatId)
        {
            return Dealer.Data.Rooms.GetSeatBySeatNumber(seatId);
        }

        public void SetMeetingUserTimerOnMeeting(int meetingId, IndividualSpeechTimeSettings timerSetting)
        {
            Dealer.Data.Meetings.SetMeetingUserTimerOnMeeting(meetingId, timerSetting);
        }

        public void SetMeetingGroupTimerOnMeeting(int meetingId, GroupSpeechTimeSettings timerSetting)
        {
            Dealer.Data.Meetings.SetMeetingGroupTimerOnMeeting(meetingId, timerSetting);
        }

        public ICollection<CoConTabConfiguration> GetTabConfigurations()
        {
            return Dealer.ScreenManagement.GetTabConfigurations();
        }

        public void SetTabConfiguration(CoConTabConfiguration config)
        {
            Dealer.ScreenManagement.SetTabConfiguration(config);
        }

        public void SetDelegateUnitSynchronization(bool isSync)
        {
            Dealer.DocumentManager.SetDelegateUnitSynchronization(isSync);
        }

        public bool GetDelegateUnitSynchronization()
        {
            return Dealer.DocumentManager.IsDelegateUnitSynced;
        }

        public bool IsDelegateExist(int delegateId)
        {
            return Dealer.DelegateManager.IsDelegateExist(delegateId);
        }

        public MeetingUser GetMeetingUser(int meetingId, int delegateId)
        {
            return Dealer.Data.Meetings.GetMeetingUser(meetingId, delegateId);
        }

        public MeetingUser GetShortMeetingUser(int meetingId, int delegateId)
        {
            return Dealer.Data.Meetings.GetShortMeetingUser(meetingId, delegateId);
        }

        public Document GetDocument(int id)
        {
            return Dealer.DocumentManager.GetDocument(id);
        }

        public PdfConfigurations GetPdfConfigurations()
        {
            return PdfConversionConfiguration.Instance;
        }

        public Meeting GetTemplateMeetingByName(string name)
        {
            return Dealer.Data.Meetings.GetTemplateMeetingByName(name);
        }

        /// <summary>
        /// On database level, enable requestSession,only if request session setting is enabled.
        /// </summary>
        public void EnableRequestSessionMode()
        {
            Dealer.RequestSessionManage.EnableRequestSessionMode();
        }

        /// <summary>
        /// On database level, disable requestSession
        /// </summary>
        public void DisableRequestSessionMode()
        {
            Dealer.RequestSessionManage.DisableRequestSessionMode();
        }

        /// <summary>
        /// On database level, check if requestSession Mode is enable or disable,only if request session setting is enabled.
        /// </summary>
        public bool IsRequestSessionModeEnable()
        {
            return Dealer.RequestSessionManage.GetRequestSessionModeEnable();
        }
        /// <summary>
        /// Get all advanced speech timer template
        /// </summary>
        /// <param name="roomId"></param>
        /// <returns></returns>
        public ICollection<AdvancedSpeechTimerTemplate> GetAdvancedSpeechTimerTemplates(int roomId)
        {
            using (var unitOfWork = new EfUnitOfWork())
            {
                var repository = Dealer.AdvancedTimerConfigurationRepository(unitOfWork);
                return repository.All(roomId);
            }
        }

        /// <summary>
        /// Get a specific advanced speech timer template
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public AdvancedSpeechTimerTemplate GetAdvancedSpeechTimerTemplate(Guid id)
        {
            using (var unitOfWork = new EfUnitOfWork())
            {
                var repository = Dealer.AdvancedTimerConfigurationRepository(unitOfWork);
                var spec = new AdvancedTimerTemplateByIdIncludeAllSpec(id);
                return repository.Query(spec);
            }
        }

        /// <summary>
        /// Add advanced speech timer template
        /// </summary>
        /// <param name="template"></param>
        /// <returns></returns>
        public bool AddAdvancedSpeechTimerTemplate(AdvancedSpeechTimerTemplate template)
        {
            // Any failure is logged and reported as false by the generic wrapper.
            return ExecuteApplicationMethod(() =>
            {
                using (var unitOfWork = new EfUnitOfWork())
                {
                    var repository = Dealer.AdvancedTimerConfigurationRepository(unitOfWork);
                    repository.Add(template);
                    unitOfWork.Commit();
                }

                ((IRoomEvents)Dealer.NotifyToClients).AdvancedSpeechTimerTemplateUpdated();

                return true;
            });
        }

        /// <summary>
        /// Update advanced speech timer templatee
        /// </summary>
        /// <param name="template"></param>
        /// <returns></returns>
        public bool UpdateAdvancedSpeechTimerTemplate(AdvancedSpeechTimerTemplate template)
        {
            return ExecuteApplicationMethod(() =>
            {
                using (var unitOfWork = new EfUnitOfWork())
                {
                    var repository = Dealer.AdvancedTimerConfigurationRepository(unitOfWork);
                    repository.Update(template);
                    unitOfWork.Commit();
                }

                return true;
            });
        }

        /// <summary>
        /// Delete advanced speech timer template
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool DeleteAdvancedSpeechTimerTemplate(Guid id)
        {
            return ExecuteApplicationMethod(() =>
            {
                using (var unitOfWork = new EfUnitOfWork())
                {
                    //We need to remove the speech timer template from agendas before deleting
                    foreach (var agendaItem in unitOfWork.Context.AgendaItemSet.Where(a => a.AdvancedSpeechTimerTemplateId == id).ToList())
                    {
                        agendaItem.AdvancedSpeechTimerTemplateId = null;
                    }

                    var repository = Dealer.AdvancedTimerConfigurationRepository(unitOfWork);
                    repository.Delete(id);
                    unitOfWork.Commit();
                }

                 ((IRoomEvents)Dealer.NotifyToClients).AdvancedSpeechTimerTemplateUpdated();

                 return true;
            });
        }

        /// <summary>
        /// Rename an existing speecj timer template 
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool RenameAdvancedSpeechTimerTemplate(Guid id, string name)
        {
            return ExecuteApplicationMethod(() =>
            {
                using (var unitOfWork = new EfUnitOfWork())
                {
                    var repository = Dealer.AdvancedTimerConfigurationRepository(unitOfWork);
                    var template = repository.Get(id);
                    if (template == null)
                    {
                        // A missing template raises ApplicationException, which the wrapper logs
                        // as a warning and turns into false.
                        throw new ApplicationException(string.Format("Template {0} not found", id));
                    }
                    template.Name = name;
                    repository.Update(template);
                    unitOfWork.Commit();
                }

                ((IRoomEvents)Dealer.NotifyToClients).AdvancedSpeechTimerTemplateUpdated();

                return true;
            });
        }

        /// <summary>
        /// Set a specific speech timer template as default
        /// </summary>
        /// <param name="roomId"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool SetDefaultAdvancedSpeechTimerTemplate(int roomId, Guid id)
        {
            return ExecuteApplicationMethod(() =>
            {
                using (var unitOfWork = new EfUnitOfWork())
                {
                    var repository = Dealer.AdvancedTimerConfigurationRepository(unitOfWork);
                    repository.SetDefault(roomId, id);
                    unitOfWork.Commit();
                }

                ((IRoomEvents)Dealer.NotifyToClients).AdvancedSpeechTimerTemplateUpdated();

                return true;
            });
        }

        /// <summary>
        /// Check if a name can be used for rename
        /// </summary>
        /// <param name="roomId"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool CanRenameAdvancedSpeechTimerTemplate(int roomId, string name)
        {
            return ExecuteApplicationMethod<bool>(() =>
            {
                using (var unitOfWork = new EfUnitOfWork())
                {
                    var repository = Dealer.AdvancedTimerConfigurationRepository(unitOfWork);
                    // Names are compared ignoring case under the current culture, so "Default" and
                    // "default" clash. The throw is how a name clash becomes false.
                    if (repository.All(roomId).Any(t => t.Name.Equals(name, StringComparison.CurrentCultureIgnoreCase)))
                    {
                        throw new ApplicationException("Template " + name + " already exists");
                    }

                    return true;
                }
            });
        }

        /// <summary>
        /// Check if any advanced speech timer template can be deleted
        /// </summary>
        /// <returns></returns>
        public bool CanDeleteAdvancedSpeechTimerTemplate()
        {
            return ExecuteApplicationMethod(() =>
            {
                // Deleting is blocked while a meeting runs and also in the Paused state. Any
                // other state allows it.
                if (Dealer.Data.ConferenceState == ConferenceStatus.MeetingActivated || Dealer.Data.ConferenceState == ConferenceStatus.Paused)
                {
                    return false;
                }

                return true;
            });
        }

        /// <summary>
        /// Check if an advanced speech timer template can be edited
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool CanEditAdvancedSpeechTimerTemplate(Guid id)
        {
            return ExecuteApplicationMethod(() =>
            {
                if (Dealer.Data.ConferenceState == ConferenceStatus.NoMeetingActive)
                {
                    return true; // Can always edit templates when no meeting runs
                }

                using (var unitOfWork = new EfUnitOfWork())
                {
                    var repository = new AdvancedTimerConfigurationRepository(unitOfWork);
                    var spec = new AdvancedTimerConfigurationByIdIncludeAllSpec(id);

                    // An instant template stays editable unless the active meeting uses the
                    // instant advanced speech timer. If the query finds no template, the exception
                    // turns the result into false.
                    if (repository.Query(spec).IsInstant == true)
                    {
                        var meeting = new MeetingRepository(unitOfWork).Query(new MeetingByIdSpec(Dealer.Data.ActiveMeetingId));
                        return meeting == null || meeting.UseInstantAdvancedSpeechTimer != true;
                    }

                    var activeAgendaItem = Dealer.Data.Meetings.GetActiveAgendaItem();
                    if (activeAgendaItem == null)
                    {
                        return true;
                    }

                    // With no template on the active item, GetValueOrDefault gives Guid.Empty, so
                    // only an empty id would be reported as in use.
                    if (!activeAgendaItem.AdvancedSpeechTimerTemplateId.GetValueOrDefault().Equals(id))
                    {
                        return true;
                    }

                    return false; // Can't edit a template that is currently in use
                }
            });
        }

        /// <summary>
        /// Set a template either as normal or instant
        /// </summary>
        /// <param name="roomId"></param>
        /// <param name="id"></param>
        /// <param name="isInstant"></param>
        /// <returns></returns>
        public bool SetInstantAdvancedSpeechTimerTemplate(int roomId, Guid id, bool isInstant)
        {
            return ExecuteApplicationMethod(() =>
            {
                using (var unitOfWork = new EfUnitOfWork())
                {
                    var repository = new AdvancedTimerConfigurationRepository(unitOfWork);
                    repository.SetInstant(roomId, id, isInstant);
                    unitOfWork.Commit();
                }

                return true;
            });
        }

        /// <summary>
        /// Get speech timers specific to an agenda item
        /// </summary>
        /// <returns></returns>
        public AgendaItem GetAgendaSpeechTimers(int id)
        {
            return ExecuteApplicationMethod(() =>
            {
                using (var unitOfWork = new EfUnitOfWork())
                {
                    var repository = new AgendaAdvancedSpeechTimerRepository(unitOfWork);
                    return repository.Get(id);
                }
            });
        }

        /// <summary>
        /// Get agenda speech timers specific to delegates
        /// </summary>
        /// <param name="agendaId"></param>
        /// <returns></returns>
        public ICollection<AgendaDelegateSpeechTimer> GetDelegateAdvancedSpeechTimers(int agendaId)
        {
            return ExecuteApplicationMethod(() =>
            {
                // Null is returned when no agenda strategy is cached, for example when no agenda
                // item is active.
                var strategy = Dealer.TimerManager.CacheFactory.AgendaStrategy;
                return strategy == null ? null : strategy.GetDelegateSpeechTimerSettings();
            });
        }

        /// <summary>
        /// Get agenda speech timers specific to groups
        /// </summary>
        /// <param name="agendaId"></param>
        /// <returns></returns>
        public ICollection<AgendaGroupSpeechTimer> GetGroupAdvancedSpeechTimers(int agendaId)
        {
            return ExecuteApplicationMethod(() =>
            {
                var strategy = Dealer.TimerManager.CacheFactory.AgendaStrategy;
                return strategy == null ? null : strategy.GetGroupSpeechTimerSettings();
            });
        }

        /// <summary>
        /// Update agenda speech timer settings for specific delegates
        /// </summary>
        /// <param name="timers"></param>
        /// <returns></returns>
        public bool UpdateAdvancedDelegateSpeechTimers(ICollection<AgendaDelegateSpeechTimer> timers)
        {
            return ExecuteApplicationMethod(() =>
            {
                using (var unitOfWork = new EfUnitOfWork())
                {
                    var repository = new AgendaAdvancedSpeechTimerRepository(unitOfWork);
                    // All timers are updated in one commit, so a failure part way through saves
                    // none of them.
                    foreach (var timer in timers)
                    {
                        repository.Update(timer, Dealer.TimerManager.CacheFactory.UseParentAdvancedTimer);
                    }

                    unitOfWork.Commit();
                }

                // The internal event is published only after the commit, so subscribers read the
                // saved values. Clients are notified last.
                EventAggregatorUtility.GetInstance().Publish(new MeetingUserAdvancedTimersChanged
                {
                    Ids = timers.Select(t => t.MeetingUserId).ToArray()
                });

                ((IMeetingEvents)Dealer.NotifyToClients).AdvancedDelegateSpeechTimersUpdated(timers);

                return true;
            });
        }

        /// <summary>
        /// Update agenda speech timer settings for specific groups
        /// </summary>
        /// <param name="timers"></param>
        /// <returns></returns>
        public bool UpdateAdvancedGroupSpeechTimers(ICollection<AgendaGroupSpeechTimer> timers)
        {
            return ExecuteApplicationMethod(() =>
            {
                using (var unitOfWork = new EfUnitOfWork())
                {
                    var repository = new AgendaAdvancedSpeechTimerRepository(unitOfWork);
                    foreach (var timer in timers)
                    {
                        repository.Update(timer, Dealer.TimerManager.CacheFactory.UseParentAdvancedTimer);
                    }

                    unitOfWork.Commit();
                }

                EventAggregatorUtility.GetInstance().Publish(new MeetingGroupAdvancedTimersChanged
                {
                    Ids = timers.Select(t => t.MeetingGroupId).ToArray()
                });

                ((IMeetingEvents)Dealer.NotifyToClients).AdvancedGroupSpeechTimersUpdated(timers);

                return true;
            });
        }

        /// <summary>
        /// Set a meeting as instant or not
        /// </summary>
        /// <param name="roomId"></param>
        /// <param name="meetingId"></param>
        /// <param name="isInstant"></param>
        /// <returns></returns>
        public bool SetInstantAdvancedSpeechTimer(int roomId, int meetingId, bool isInstant)
        {
            return ExecuteApplicationMethod(() =>
            {
                return Dealer.MeetingManager.ChangeMeetingInstantSpeechTimer(roomId, meetingId, isInstant);
            });
        }

        public CoConTimer GetMeetingTimer()
        {
            return Dealer.TimerManager.GetMeetingTimer();
        }

        public CoConTimer GetActiveAgendaTimer()
        {
            // Return null if the meeting is on idle
            if (Dealer.Data.IsMeetingIdle)
                return null;

            return Dealer.TimerManager.GetActiveAgendaTimer();
        }

        public CoConTimer GetVotingTimer()
        {
            return Dealer.TimerManager.GetVotingTimer();
        }

        public Dictionary<int, CoConTimer> GetSeatsTimer()
        {
            return Dealer.TimerManager.GetSeatsTimer();
        }

        public Dictionary<int, CoConTimer> GetDelegatesTimer()
        {
            return Dealer.TimerManager.GetDelegatesTimer();
        }

        public Dictionary<int, CoConGroupTimer> GetGroupsTimer()
        {
            return Dealer.TimerManager.GetGroupsTimer();
        }

        public ICollection<VotingDetail> GetIndividualVotes(int votingAgendaItemId)
        {
            return Dealer.Data.Meetings.GetIndividualVotes(votingAgendaItemId);
        }

        public AgendaItem GetAgendaItem(int id)
        {
            return Dealer.Data.Meetings.GetAgendaItem(id);
        }

        public void DisableDelegateScreen(bool isDisabled)
        {
            ((ISetInteractiveControl)Dealer.NotifyToSystem).DisableDelegateScreen(isDisabled);
        }

        public Group GetGroup(int id)
        {
            return ExecuteApplicationMethod<Group>(() =>
            {
                using (var uow = new EfUnitOfWork())
                {
                    var repository = new GroupRepository(uow);
                    return repository.Query(new GroupByIdIncludeDelegatesSpec(id));
                }
            });
        }

        public void ChangeCustomButtonProperty(ChangeCustomButtonPropertyRequest request)
        {
            ExecuteApplicationMethod(() =>
            {
                using (var unitOfWork = new EfUnitOfWork())
                {
                    var repository = new RoomRepository(unitOfWork);
                    var room = repository.Get(request.RoomId);
                    if (room == null)
                    {
                        throw new ApplicationException("Room not found");
                    }

                    // SingleOrDefault throws if two buttons share an index. The void wrapper logs
                    // this and rethrows.
                    var button = room.CustomButtons.SingleOrDefault(b => b.Index == request.Index);
                    if (button == null)
                    {
                        throw new ApplicationException(string.Format("Custom button {0} not found", request.Index));
                    }

                    button.Text = request.Text;
                    button.FontColorHex = request.FontColorHex;
                    button.BackgroundColorHex = request.BackgroundColorHex;

                    // The commit comes before RoomUpdated, so clients that reload the room see the
                    // new values.
                    unitOfWork.Commit();

                    ((IRoomEvents)Dealer.NotifyToClients).RoomUpdated();
                }
            });
        }

        public void ChangeCustomButtonState(ChangeCustomButtonStateRequest request)
        {
            ExecuteApplicationMethod(() =>
            {
                using (var unitOfWork = new EfUnitOfWork())
                {
                    var repository = new RoomRepository(unitOfWork);
                    var room = repository.Get(request.RoomId);
                    if (room == null)
                    {
                        throw new ApplicationException("Room not found");
                    }

                    var button = room.CustomButtons.SingleOrDefault(b => b.Index == request.Index);
                    if (button == null)
                    {
                        throw new ApplicationException(string.Format("Custom button {0} not found", request.Index));
                    }

                    button.State = request.State;

                    unitOfWork.Commit();

                    ((IRoomEvents)Dealer.NotifyToClients).RoomUpdated();
                }
            });
        }

        public void ChangeCustomLabelProperty(ChangeCustomLabelRequest request)
        {
            ExecuteApplicationMethod(() =>
            {
                using (var unitOfWork = new EfUnitOfWork())
                {
                    var repository = new RoomRepository(unitOfWork);
                    var room = repository.Get(request.RoomId);
                    if (room == null)
                    {
                        throw new ApplicationException("Room not found");
                    }

                    var label = room.CustomLabels.SingleOrDefault(l => l.Index == request.Index);
                    if (label == null)
                    {
                        throw new ApplicationException(string.Format("Custom label {0} not found", request.Index));
                    }

                    label.Text = request.Text;
                    label.FontColorHex = request.FontColorHex;

                    unitOfWork.Commit();

                    ((IRoomEvents)Dealer.NotifyToClients).RoomUpdated();
                }
            });
        }

        public void UpdateRoom(Room room)
        {
            ExecuteApplicationMethod(() =>
            {
                using (var unitOfWork = new EfUnitOfWork())
                {
                    var repo = new RoomRepository(unitOfWork);
                    repo.Update(room);
                    unitOfWork.Commit();

                    ((IRoomEvents)Dealer.NotifyToClients).RoomUpdated();
                }
            });
        }

        public void RaiseCustomButtonEvent(int customButtonId)
        {
            ExecuteApplicationMethod(() =>
            {
                using (var unitOfWork = new EfUnitOfWork())
                {
                    var roomRepository = new RoomRepository(unitOfWork);
                    // The button is looked up in the active room, not in a room given by the
                    // caller.
                    var room = roomRepository.Get(Dealer.Data.ActiveRoom);
                    if (room == null)
                    {
                        throw new ApplicationException("Room not found");
                    }

                    var button = room.CustomButtons.SingleOrDefault(b => b.Id == customButtonId);
                    if (button == null)
                    {
                        throw new ApplicationException(string.Format("Custom button id = {0} not found", customButtonId));
                    }

                    ((IRoomEvents)Dealer.NotifyToClients).OperatorCustomButtonRaised(button.Index, button.Text);
                }
            });
        }

        /// <summary>
        /// Get the NFIQ Default Settings from Database Meeting Setting
        /// </summary>
        /// <returns>NFIQ int number</returns>
        public int GetDefaultNFIQValue()
        {
            return Dealer.DelegateManager.GetDefaultNFIQValue();
        }

        public void SendFingerprints(int meetingId)
        {
            ExecuteApplicationMethod(() =>
            {
                using (var unitOfWork = new EfUnitOfWork())
                {
                    var meetingRepository = new MeetingRepository(unitOfWork);
                    // The meeting looked up here is the active meeting, whatever meetingId was
                    // passed in. Nothing is sent when fingerprints are disabled or the meeting is
                    // not found.
                    Meeting meeting = meetingRepository.Query(new MeetingByIdSpec(Dealer.Data.ActiveMeetingId));

                    if (meeting == null || !meeting.IsFingerprintEnabled)
                    {
                        return;
                    }

                    ISendFingerprintData sendFingerprintData = SendFingerprintDataFactory.Create(Dealer.NotifyToSystem, meeting);
                    // The factory can return null for configurations that do not send
                    // fingerprints.
                    if (sendFingerprintData != null && sendFingerprintData.CanSendIfMeetingDelegateChanged)
                    {
                        sendFingerprintData.Send();
                    }
                }
            });
        }

        /// <summary>
        /// OnMultiCosSeating
        /// </summary>
        /// <param name="systemUnitId"></param>
        /// <param name="meetingDelegateId"></param>
        /// <param name="delegatePassword"></param>
        /// <param name="isSeated"></param>
        public void SetUnicosSeating(int systemUnitId, int meetingDelegateId, string delegatePassword, bool isSeated, int? securityLevel)
        {
            // On unseat, 0 is sent as the unit id, and the seat status becomes NoDelegatePresent instead of
            // DelegatePresent.
            ExecuteApplicationMethod(() =>
            {
                ((ISetMultiCosControl)Dealer.NotifyToSystem).NotifyEditedDelegateToCd(meetingDelegateId, delegatePassword, isSeated ? systemUnitId : 0);
                ((ISetMultiCosControl)Dealer.NotifyToSystem).NotifyDelegateOnSeatStatusToCd(systemUnitId, isSeated ? SeatStatus.DelegatePresent : SeatStatus.NoDelegatePresent,
                    LoginAuthenticationType.None, 0, "", securityLevel);
            });
        }

        public async Task<ICollection<VoteParticipant>> GetVoteParticipants(int meetingId, int voteAgendaItemId)
        {
            return await Dealer.VotingManager.GetVoteParticipants(meetingId, voteAgendaItemId);
        }

        //v8.6

        public void EnableEditMode(string clientId)
        {
            // Duplicate client ids are not added, and clients are notified only when the set
            // actually changes.
            if (!Dealer.Data.ClientsInEditMode.Contains(clientId))
            {
                Dealer.Data.ClientsInEditMode.Add(clientId);
                Dealer.NotifyToClients.OperatorAppModeUpdated();
            }
        }

        public void DisableEditMode(string clientId)
        {
            if (Dealer.Data.ClientsInEditMode.Contains(clientId))
            {
                Dealer.Data.ClientsInEditMode.Remove(clientId);
                Dealer.NotifyToClients.OperatorAppModeUpdated();
            }
        }

        public ICollection<string> GetClientsInEditMode()
        {
            return Dealer.Data.ClientsInEditMode;
        }

        public void RoomSetSeatSensitivityOffset(int roomId, int seatNumber, int sensitivityOffset)
        {
            ExecuteApplicationMethod(() => Dealer.Data.Rooms.SetSeatSensitivityOffSet(roomId, seatNumber, sensitivityOffset));
        }

        public void MeetingSetSeatSensitivityOffset(int meetingId, int seatNumber, int sensitivityOffset)
        {
            ExecuteApplicationMethod(() => Dealer.MeetingManager.MeetingSetSeatSensitivityOffset(meetingId, seatNumber, sensitivityOffset));
        }

        public bool CanSeatDiscussionCapability(int seatNumber)
        {
            return ExecuteApplicationMethod(() =>
            {
                var seat = Dealer.LoginData.FetchSeat(seatNumber);
                return seat != null && seat.IsDiscussionCapabilityEnabled;
            });
        }

        public void ChangeSeatDiscussionCapability(int seatNumber, bool enabled)
        {
            ExecuteApplicationMethod(() =>
            {
                var seat = Dealer.LoginData.FetchSeat(seatNumber);
                // An unknown seat number is ignored silently.
                if (seat == null) return;

                Service<IRoomConfigurationService>.Use(service =>
                {
                    seat.SetDiscussionCapability(service, enabled);
                    // After the capability is set, it is flagged as temporary.
                    seat.SetDiscussionCapabilityTemporary(true);
                });
            });
        }

        public User GetShortDelegateDetail(int id)
        {
            return ExecuteApplicationMethod(() =>
            {
                using (var uow = new EfUnitOfWork())
                {
                    var repository = new DelegateRepository(uow);
                    return repository.Query(new DelegateByIdIncludeGroupSpec(id));
                }
            });
        }
    }
}
