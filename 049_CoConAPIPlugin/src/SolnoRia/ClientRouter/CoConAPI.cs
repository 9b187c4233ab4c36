using SolnoRia;
using SolnoRia.DataAccess;
using SolnoRia.Processor;
using CoConAPIPlugin.ApiImplementations;
using CoConAPIPlugin.ApiImplementations.OperatorCustomization;
using CoConAPIPlugin.ApiInterfaces;
using CoConAPIPlugin.APIPluginHelper;
using CoConAPIPlugin.JsonData;
using CoConAPIPlugin.JsonData.GetAllDelegates;
using CoConAPIPlugin.JsonData.GetIndividualVotingResults;
using CoConAPIPlugin.JsonData.GetSeatsLoginStatus;
using CoConAPIPlugin.JsonData.StartEmptyMeeting;
using CoConAPIPlugin.JsonHelper;
using CoConServiceApiClient.Api;
using ServerShared;
using ServerShared.Configuration;
using ServerShared.Dto;
using ServerShared.Exceptions;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Threading.Tasks;
using System.Web.Script.Serialization;

namespace SolnoRia.ClientRouter
{
    /// <summary>
    /// One instance serves every request, and calls may run concurrently, so every field here is
    /// shared by all clients. CuConnectState is written by CuStateChanged while request threads
    /// read it. SetVotingState is the only member here that takes a lock.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    internal class CoConAPI : ICoConAPI, IRoomApi, IInteractiveApi, ITimerApi, IOperatorCustomizationApi
    {
        /// <summary>
        /// These collaborators are created only by the three-argument constructor. The
        /// parameterless one leaves them null, so methods that delegate to them need an instance
        /// built the other way.
        /// </summary>
        private readonly IRoomApi _roomApi;
        private readonly IInteractiveApi _interactiveApi;
        private readonly ITimerApi _timerApi;
        private readonly IOperatorCustomizationApi _operatorCustomizationApi;
        private readonly IMeetingsApi _meetingsApi;
        private readonly IAuthoritiesApi _authoritiesApi;
        /// <summary>
        /// This is the cached CU connection flag that the gates at the top of most methods read. It
        /// changes only in the constructor and in CuStateChanged; it is not refreshed by polling
        /// PluginHost.
        /// </summary>
        private bool CuConnectState;

        /// <summary>
        /// These are the integer result codes: 0 success, 1 refused or not found, -1 exception.
        /// Methods that return a string send the same codes as "0", "1" or "-1" in place of JSON,
        /// so clients must accept a bare code as well as JSON.
        /// </summary>
        private static readonly int SUCCESS = 0;
        private static readonly int FAILED = 1;
        private static readonly int EXCEPTION = -1;
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The host is cast to several interfaces below: IDataSet, IVotingSet, IControlRoomSet,
        /// ICoConServiceSet and IScreenControlSet. A host lacking one of them makes the cast throw
        /// InvalidCastException, which a surrounding catch reports as -1 where there is one.
        /// </summary>
        public IClientMangerPluginHost PluginHost { get; set; }

        public APIClientConnection ClientConnection { get; set; }

        //Default constructor of service
        public CoConAPI()
        {
        }

        public CoConAPI(IClientMangerPluginHost host, APIClientConnection clientConnection, PluginState cuState)
        {
            ClientConnection = clientConnection;
            // The flag starts from the plugin state passed in, and only PluginState.Connected
            // counts as connected.
            CuConnectState = cuState == PluginState.Connected;
            PluginHost = host;

            // Each helper is given the same host and the same ClientConnection used by Connect,
            // Subscribe and the notification methods.
            _roomApi = new RoomApi(host, clientConnection);
            _interactiveApi = new InteractiveApi(host, clientConnection);
            _timerApi = new TimerApi(host, clientConnection);
            _operatorCustomizationApi = new OperatorCusomizationApi(host, clientConnection);
            _meetingsApi = new MeetingsApi();
            _authoritiesApi = new AuthoritiesApi();
        }

        /// <summary>
        /// Throwing WebFaultException answers the request with HTTP 503. Every gate calls this
        /// outside any try block, so the catch-all handlers below never turn an outage into a -1
        /// result. Code after a gate runs only while CuConnectState is true.
        /// </summary>
        private void LostCuConnectionCode()
        {
            throw new WebFaultException(System.Net.HttpStatusCode.ServiceUnavailable);
        }

        public void CuStateChanged(bool cuState)
        {
            // This is the only writer of CuConnectState after construction. While it is false,
            // every gated method answers 503.
            CuConnectState = cuState;
        }

        public string GetSomething(string id)
        {
            // Echoes the id inside a "GetSomething" entry. There is no host call and no CU gate.
            var parameters = new APIParamList("GetSomething", id);
            return parameters.ParseToJson();
        }
        /// <summary>
        /// Method to register an ID for callbacks after registering callbacks are made by notification operations
        /// </summary>
        public string Connect()
        {
            //Id with Guid
            string id = Guid.NewGuid().ToString();

            // A fresh GUID string is made on each call. When TryAddClient refuses it, the reply
            // carries false and no id, leaving the client nothing to pass to Subscribe or
            // Disconnect.
            if (ClientConnection.TryAddClient(id))
            {
                return new APIParamList("Connect", true, "id", id).ParseToJson();
            }
            return new APIParamList("Connect", false).ParseToJson();
        }

        /// <summary>
        /// Removes this service still in callback list
        /// </summary>
        /// <param name="id">the string containing the id which the client gets by calling GetConnection before</param>
        public int Disconnect(string id)
        {
            // Three cases answer FAILED: an empty id, an unknown id, and a removal the registry
            // refuses. Only an exception gives EXCEPTION.
            try
            {
                if (string.IsNullOrEmpty(id))
                {
                    return FAILED;
                }

                var client = ClientConnection.TryGetClient(id);
                if (client == null)
                {
                    return FAILED;
                }

                if (!ClientConnection.TryRemoveClient(id))
                {
                    return FAILED;
                }
                return SUCCESS;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return EXCEPTION;
            }
        }

        /// <summary>
        /// Subscribes for a notification
        /// </summary>
        /// <param name="model">ClientData, Synoptic, UnitError or OperatorReceiveMessage</param>
        /// <param name="id">the string containing the id which the client gets by calling GetConnection before</param>
        /// <param name="details">default: true</param>
        public string Subscribe(string model, string id, bool details)
        {
            // An unknown id, or a model name that is not a SubscribeMode (matched ignoring case),
            // gets a reply with result false that still echoes the model string.
            var conn = ClientConnection.GetConnectionClient(id);
            if (conn != null)
            {
                Enum.TryParse(model, true, out SubscribeMode mode);
                // details is taken as true when the "details" query key is absent, so leaving it
                // out subscribes with details and only an explicit false turns them off. This
                // reads WebOperationContext.Current, so the method works only inside a web
                // request.
                var isDetail = WebOperationContext.Current.IncomingRequest.UriTemplateMatch.QueryParameters["details"] == null || details;
                if (Enum.TryParse(model, true, out mode))
                {
                    // The reported result is what conn.Subscribe returned, together with the
                    // effective details flag rather than the bound parameter.
                    var succeed = conn.Subscribe(mode, isDetail);
                    var apiResult = new APIParamList(
                            "Model", model,
                            "result", succeed,
                            "details", isDetail
                        );
                    return new APIParamList("Subscribe", apiResult).ParseToJson();
                }
            }
            var parameters = new APIParamList("Model", model, "result", false);
            return new APIParamList("Subscribe", parameters).ParseToJson();
        }

        /// <summary>
        /// Unsubscribes for a notification
        /// </summary>
        /// <param name="model">ClientData, Synoptic, UnitError or OperatorReceiveMessage</param>
        /// <param name="id">the string containing the id which the client gets by calling GetConnection before</param>
        public string UnSubscribe(string model, string id)
        {
            // An unknown id or model is handled as in Subscribe; no details flag is involved here.
            var conn = ClientConnection.GetConnectionClient(id);
            if (conn != null && Enum.TryParse(model, true, out SubscribeMode mode))
            {
                var result = conn.UnSubscribe(mode);
                var parameters = new APIParamList("Model", model, "result", result);
                return new APIParamList("UnSubscribe", parameters).ParseToJson();
            }
            var failedParameters = new APIParamList("Model", model, "result", false);
            return new APIParamList("UnSubscribe", failedParameters).ParseToJson();
        }

        /// <summary>
        /// Reboot computer who is running CoCoS (if API has privileges to do so)
        /// </summary>
        public int RebootSystem()
        {
            // This method is not gated on CU connection. The host decides whether a reboot is
            // allowed, and a refusal answers FAILED.
            if (PluginHost.RebootSystem())
            {
                return SUCCESS;
            }
            else
            {
                return FAILED;
            }
        }

        /// <summary>
        /// Get the connection status of Cu server
        /// </summary>
        /// <returns>Connected or Disconnected</returns>
        public string GetCUState()
        {
            // MethodBase.GetCurrentMethod().Name is evaluated here, outside the lambda, so it
            // yields this public method's name, and that name becomes the top-level key of the
            // reply. Renaming such a method changes the JSON clients receive. This method has no
            // CU gate and reads the host's live connection state, not the cached flag.
            return ExecuteApiFunction(MethodBase.GetCurrentMethod().Name, () => new { State = PluginHost.GetConnectionStates().SystemConnection == PluginState.Connected ? "Connected" : "Disconnected" });
        }

        /// <summary>
        /// Query if there are Error state of the Units
        /// </summary>
        public string GetUnitErrorState()
        {
            // Only ConferenceUnitFault entries in the Active state are reported, and only their
            // SystemUnitId. OfType and Where drop other fault types and inactive faults. There is
            // no try block, so a host exception reaches the service layer instead of becoming -1.
            if (!CuConnectState) LostCuConnectionCode();

            var unitErrorList = ((IDataSet)PluginHost).GetAllFaults().OfType<ConferenceUnitFault>().Where(x => x.State == FaultState.Active).Select(x => new
            {
                SystemUnitId = x.SystemUnitId
            });

            var args = new APIParamList("Units", unitErrorList);
            return new APIParamList("GetUnitErrorState", args).ParseToJson();
        }

        /// <summary>
        /// Get all meetings and the meeting information. Information Contains MeetingId, MeetingTitle, MeetingState
        /// </summary>
        public string GetAllMeetings()
        {
            if (!CuConnectState) LostCuConnectionCode();

            return ExecuteApiFunction(MethodBase.GetCurrentMethod().Name, () =>
            {
                // This uses the GetAllMeetings variant of APIMeetingData, not the type the other
                // meeting queries use. StartTime is empty when no start is set. EndTime is filled
                // only when the state string equals MeetingStatus.Ended.ToString() exactly, case
                // included, and an end time exists.
                var list = ((IDataSet)PluginHost).GetAllMeetings().Select(meeting => new CoConAPIPlugin.JsonData.GetAllMeetings.APIMeetingData
                {
                    Id = meeting.Id,
                    Title = meeting.Title,
                    Description = meeting.Description,
                    State = meeting.State,
                    StartTime = meeting.Start.HasValue ? DateTimerToString(meeting.Start.Value) : string.Empty,
                    EndTime = meeting.State == MeetingStatus.Ended.ToString() && meeting.End.HasValue ? DateTimerToString(meeting.End.Value) : string.Empty
                });

                return new APIParamList("Meetings", list);
            });
        }

        /// <summary>
        /// Set state of a meeting (Prepared, Running, Paused or Ended)
        /// </summary>
        /// <param name="state">Prepared, Running, Paused or Ended</param>
        /// <param name="meetingId">meeting id</param>
        public int SetMeetingState(string state, int meetingId)
        {
            if (!CuConnectState) LostCuConnectionCode();

            try
            {
                // The state is parsed ignoring case. An unparseable name answers FAILED without
                // touching voting.
                if (Enum.TryParse(state, true, out MeetingStatus meetingState))
                {
                    // Before an Ended request, any voting that is not idle is stopped and its
                    // result cleared. Other target states leave voting untouched.
                    if (meetingState == MeetingStatus.Ended)
                    {
                        if (((IVotingSet)PluginHost).GetVotingStatus() != VotingStatus.VotingIdle)
                        {
                            ((IVotingSet)PluginHost).StopVoting(true);
                            ((IVotingSet)PluginHost).ClearVotingResult();
                        }
                    }

                    // Only ProcessorState.Ok counts as success; every other state answers FAILED.
                    if (((IDataSet)PluginHost).SetMeetingState(meetingId, meetingState).State != ProcessorState.Ok)
                    {
                        return FAILED;
                    }
                    return SUCCESS;
                }
                return FAILED;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return EXCEPTION;
            }
        }

        /// <summary>
        /// Get all meetings planned for today. Information contains MeetingId, MeetingTitle, MeetingState, StartTime
        /// </summary>
        public string GetMeetingsForToday()
        {
            if (!CuConnectState) LostCuConnectionCode();

            try
            {
                // The window runs from today's local midnight to the next midnight. Meetings
                // without a start time are skipped, and a null list from the host answers "1"
                // rather than an empty list.
                var result = ((IDataSet)PluginHost).GetMeetingPickList(0, MeetingFilter.IncludeAllMeetings, DateTime.Today, DateTime.Today.AddDays(1));

                var meetings = new List<APIMeetingData>();
                if (result != null)
                {
                    foreach (var meeting in result)
                    {
                        if (meeting.Start.HasValue)
                        {
                            var apiMeeting = new APIMeetingData(meeting.Id, meeting.Title, meeting.Description, DateTimerToString(meeting.Start.Value), meeting.State, meeting.Nameplate_Layout);
                            meetings.Add(apiMeeting);
                        }
                    }

                    var args = new APIParamList("Meetings", meetings);
                    return new APIParamList("GetMeetings", args).ParseToJson();
                }
                return FAILED.ToString();

            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return EXCEPTION.ToString();
            }
        }

        /// <summary>
        /// Get all meetings planned for specified time. Information contains MeetingId, MeetingTitle, MeetingState, StartTime
        /// </summary>
        /// <param name="time">specified time</param>
        public string GetAllMeetingsForDate(DateTime time)
        {
            if (!CuConnectState) LostCuConnectionCode();

            try
            {
                // The window starts at the given time itself and spans 24 hours, so 14:30 covers
                // 14:30 to 14:30 the next day. A caller who wants one calendar day has to pass
                // midnight.
                var result = ((IDataSet)PluginHost).GetMeetingPickList(0, MeetingFilter.IncludeAllMeetings, time, time.AddDays(1));

                var meetings = new List<APIMeetingData>();
                if (result != null)
                {
                    foreach (var meeting in result)
                    {
                        if (meeting.Start.HasValue)
                        {
                            var apiMeeting = new APIMeetingData(meeting.Id, meeting.Title, meeting.Description, DateTimerToString(meeting.Start.Value), meeting.State, meeting.Nameplate_Layout);
                            meetings.Add(apiMeeting);
                        }
                    }

                    var args = new APIParamList("Meetings", meetings);
                    return new APIParamList("GetMeetings", args).ParseToJson();
                }
                return FAILED.ToString();
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return EXCEPTION.ToString();
            }
        }

        /// <summary>
        /// Get Meeting by Id. Information contains MeetingId, MeetingTitle, MeetingState, StartTime
        /// </summary>
        /// <param name="meetingId">meeting id</param>
        public string GetMeetingById(int meetingId)
        {
            if (!CuConnectState) LostCuConnectionCode();

            try
            {
                var result = ((IDataSet)PluginHost).GetMeeting(meetingId);

                if (result != null)
                {
                    // A meeting with no start time is reported with the current time as StartTime,
                    // whereas GetAllMeetings leaves it empty. An unknown id answers "1".
                    var apiMeeting = new APIMeetingData(result.Id, result.Title, result.Description, DateTimerToString(result.Start.HasValue ? result.Start.Value : DateTime.Now), result.State, result.Nameplate_Layout);

                    var args = new APIParamList("Meeting", apiMeeting);
                    return new APIParamList("GetMeeting", args).ParseToJson();
                }
                return FAILED.ToString();
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return EXCEPTION.ToString();
            }
        }
        /// <summary>
        /// Set agenda item by direction (Next, Prior)
        /// </summary>
        /// <param name="direction">Next or Prior</param>
        public int SetActiveAgendaItemByDirection(string direction)
        {
            // When the CU is lost, this method returns the code 50 instead of throwing the 503
            // fault the other gated methods use.
            if (!CuConnectState) return 50;

            try
            {
                // The direction name is parsed ignoring case. A voting that is not idle only has
                // its result cleared here; it is not stopped first.
                if (Enum.TryParse(direction, true, out ActiveAgendaItemDirection dir))
                {
                    if (((IVotingSet)PluginHost).GetVotingStatus() != VotingStatus.VotingIdle)
                    {
                        ((IVotingSet)PluginHost).ClearVotingResult();
                    }

                    ((IDataSet)PluginHost).SetActiveAgendaItem(dir);
                    return SUCCESS;
                }
                return FAILED;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return EXCEPTION;
            }
        }

        /// <summary>
        /// Get an agenda item of the current active meeting by its sequence id
        /// </summary>
        /// <param name="agendaId">Agenda item sequence id</param>
        public string GetAgendaItemById(string agendaId)
        {
            if (!CuConnectState) LostCuConnectionCode();

            try
            {
                // agendaId is a sequence string resolved within the current active meeting. -1
                // means not found and is answered with null, not "1".
                var itemId = PluginHost.GetAgendaItemIdBySequence(agendaId, PluginHost.GetCurrentActiveMeeting());
                if (itemId == -1)
                {
                    return null;
                }

                APIAgendaItemData apiAgendaItem;
                var agenda = ((IDataSet)PluginHost).GetAgendaItem(itemId);
                // The subtype checks come before the base case so that voting and lecturer items
                // keep their extra fields. Any other item is sent as plain APIAgendaItemData.
                // Voting items also pass through ChangeOrder.
                if (agenda is VotingAgendaItem)
                {
                    apiAgendaItem = new APIVotingAgendaItemData(agenda as VotingAgendaItem).ChangeOrder();
                }
                else if (agenda is LecturerAgendaItem)
                {
                    apiAgendaItem = new APILectureAgendaItemData(agenda as LecturerAgendaItem);
                }
                else
                {
                    apiAgendaItem = new APIAgendaItemData(agenda);
                }

                var args = new APIParamList("AgendaItem", apiAgendaItem);
                return new APIParamList { { "GetAgendaItemById", args } }.ParseToJson();
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return EXCEPTION.ToString();
            }
        }

        /// <summary>
        /// Get the details of an agenda item of a meeting by its sequence id
        /// </summary>
        /// <param name="agendaSequence">Agenda item sequence id</param>
        /// <param name="meetingId">meeting id</param>
        public string GetAgendaDetailById(string agendaSequence, string meetingId)
        {
            if (!CuConnectState) LostCuConnectionCode();

            try
            {
                // meetingId arrives as a string and goes through int.Parse twice, so a non-numeric
                // id throws FormatException and answers "-1". An unknown sequence answers null.
                var itemId = ((IDataSet)PluginHost).GetAgendaItemIdBySequence(agendaSequence, int.Parse(meetingId));
                if (itemId == -1)
                {
                    return null;
                }

                var agendaItem = CoConAPIPlugin.JsonData.GetAgendaDetailById.APIAgendaItemData.Create(((IDataSet)PluginHost).GetAgendaItem(int.Parse(meetingId), itemId));
                return new APIParamList("GetAgendaDetailById", new APIParamList("AgendaItem", agendaItem)).ParseToJson();
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return EXCEPTION.ToString();
            }
        }

        /// <summary>
        /// Get all voting agenda templates
        /// </summary>
        public string GetVotingAdendaTemplateList()
        {
            // This method has no CU gate and no try, so host errors propagate. The reply key is
            // "GetVotingAgendaTemplateList", spelled differently from the method name.
            var templates = ((IDataSet)PluginHost).GetVotingAgendaTemplates();
            // The navigation collections of each voting option become lists of empty objects. The
            // output therefore shows only how many entries each collection has, none of their
            // fields.
            var args = new APIParamList("AgendaItems", templates.Select(data => new
            {
                data.Id,
                data.NrOfVotingOption,
                data.IsCorrection,
                data.IsOutcomeEnable,
                data.WithBadge,
                data.IsQuorumEnable,
                data.IsQuorumAbsolute,
                data.QuorumValue,
                data.QuorumDeterminedBy,
                data.IsMajorityEnable,
                data.IsMajorityAbsolute,
                data.MajorityValue,
                data.HungVoteSetting,
                data.Title,
                data.BadgeOption,
                data.SeeIndividualVoteResultOption,
                data.SeeOverallVoteResultOption,
                data.IsOperatorIndicate,
                data.IsSignageIndicate,
                data.VotePanelIndicateChoice,
                data.AllocateAbstainOption,
                data.AllocateAbstainVoteIndex,
                data.IsVotingChoiceNumber,
                data.PassMsg,
                data.HungMsg,
                data.FailMsg,
                data.IsPrint,
                data.IsEnableQuorumMsg,
                data.QuorumFailedMsg,
                data.MajorityOption,
                data.IsVotingWithPin,
                data.IsMajorityAchievedDetailsEnabled,
                data.IsIncludingVotingWeight,
                data.IsUnanimous,
                data.IsMultipleSelectionEnabled,
                data.MultipleSelectionNumber,
                data.IsDefault,
                VotingOptions = data.VotingOptions.Select(vo => new
                {
                    vo.Id,
                    vo.Name,
                    vo.Description,
                    vo.OptionChoice,
                    vo.IsAbstain,
                    vo.Index,
                    vo.LedColor,
                    vo.MajorityAchievedDetail,
                    VotingAgendaItems = vo.VotingAgendaItems.Select(va => new { }),
                    VotingTemplate = vo.VotingTemplate.Select(vt => new { }),
                    vo.VotingAgendaItemResult_ResultOption,
                    VotingDetail_VotedOption = vo.VotingDetail_VotedOption.Select(vod => new { }),
                    vo.VotingOptionVoteDetail
                }),
                data.VotingAgendaTimeSetting,
                data.AgendaItemSpeechTimeSettings
            }));

            return new APIParamList { { "GetVotingAgendaTemplateList", args } }.ParseToJson();
        }

        /// <summary>
        /// Get all agenda items of a meeting
        /// </summary>
        /// <param name="meetingId">meeting id</param>
        public string GetAgendaItemInformationInMeetingById(int meetingId)
        {
            if (!CuConnectState) LostCuConnectionCode();

            try
            {
                // A null list makes the foreach throw, and the catch answers "-1". An empty list
                // gives an AgendaItems entry with no items.
                var agendas = ((IDataSet)PluginHost).GetAgendaItemsByMeetingId(meetingId);
                var apiAgendaItems = new List<APIAgendaItemData>();
                foreach (var agenda in agendas)
                {
                    APIAgendaItemData apiAgendaItem;
                    if (agenda is VotingAgendaItem)
                    {
                        apiAgendaItem = new APIVotingAgendaItemData(agenda as VotingAgendaItem).ChangeOrder();
                    }
                    else if (agenda is LecturerAgendaItem)
                    {
                        apiAgendaItem = new APILectureAgendaItemData(agenda as LecturerAgendaItem);
                    }
                    else
                    {
                        apiAgendaItem = new APIAgendaItemData(agenda);
                    }
                    apiAgendaItems.Add(apiAgendaItem);
                }

                var args = new APIParamList("AgendaItems", apiAgendaItems);
                return new APIParamList { { "GetAgendaItemInformationInMeetingById", args } }.ParseToJson();
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return EXCEPTION.ToString();
            }
        }

        /// <summary>
        /// Set an agenda item by Id. The Id is the returned by method GetAgendaItemInformationInMeetingById()
        /// </summary>
        /// <param name="itemId">Agenda item sequence id</param>
        public int SetActiveAgendaItemById(string itemId)
        {
            if (!CuConnectState) LostCuConnectionCode();

            try
            {
                // The sequence is resolved in the current active meeting, and -1 answers FAILED
                // before anything changes. A voting that is not idle has its result cleared before
                // the new item is activated.
                var agendaId = PluginHost.GetAgendaItemIdBySequence(itemId, PluginHost.GetCurrentActiveMeeting());
                if (agendaId == -1)
                {
                    return FAILED;
                }

                if (((IVotingSet)PluginHost).GetVotingStatus() != VotingStatus.VotingIdle)
                {
                    ((IVotingSet)PluginHost).ClearVotingResult();
                }
                PluginHost.ActivateSelectedItem(agendaId);
                return SUCCESS;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return EXCEPTION;
            }
        }

        /// <summary>
        /// Start a meeting with meeting template (Operator must select a template and pass the title here)
        /// </summary>
        /// <param name="templateName">The title for the new meeting which is created with template</param>
        public string StartMeetingViaMeetingTemplate(string templateName)
        {
            if (!CuConnectState) LostCuConnectionCode();

            try
            {
                int meetingID = 0;
                bool result = false;

                // The template is found by title; an unknown title answers Result false with
                // MeetingId 0. The new meeting copies the template's Id, title and description and
                // gets the current time as both start and end. The id used from then on is the one
                // create returns.
                var template = PluginHost.GetTemplateMeetingByName(templateName);
                if (template != null)
                {
                    var create = PluginHost.CreateMeeting(new Meeting
                    {
                        Id = template.Id,
                        Title = template.Title,
                        Description = template.Description,
                        Start = DateTime.Now,
                        End = DateTime.Now
                    });
                    if (create.State == ProcessorState.Ok)
                    {
                        meetingID = create.Id;
                        var meetingApi = new MeetingsApi();

                        // The state goes to Prepared through the service client before the host
                        // moves the meeting to Running. Result reflects only the ProcessorState of
                        // the Running step.
                        meetingApi.MeetingsChangeMeetingState(meetingID.ToString(), MeetingStatus.Prepared.ToString());

                        var status = PluginHost.SetMeetingState(meetingID, MeetingStatus.Running);
                        if (status.State == ProcessorState.Ok)
                        {
                            result = true;
                        }
                    }
                }

                var parameters = new APIParamList("Result", result, "MeetingId", meetingID);
                return new APIParamList("StartMeetingViaMeetingTemplate", parameters).ParseToJson();
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return EXCEPTION.ToString();
            }
        }

        /// <summary>
        /// Start an empty meeting
        /// </summary>
        /// <param name="meetingTitle">Meeting title</param>
        /// <param name="meetingFrom">Meeting start DateTime</param>
        /// <param name="meetingTo">Meeting end DateTime</param>
        /// <param name="loginMethod">Login method
        /// 0: Fixed seating with authentication
        /// 1: Fixed seating without authentication
        /// 2: Free seat
        /// </param>
        /// <param name="coConAuthMode">Meeting Registration Mode
        /// 1: Own meeting registration mode
        /// 2: Communicate with CoCon server for meeting registration
        /// </param>
        /// <param name="loginAuthType">Authentication type
        /// 1: All
        /// 2: badge only
        /// 3: Numpad Keys only
        /// 4: Fingerprint only
        /// </param>
        public string StartEmptyMeeting(string meetingTitle, DateTime meetingFrom, DateTime meetingTo, int loginMethod, int coConAuthMode, int loginAuthType)
        {
            if (!CuConnectState)
            {
                LostCuConnectionCode();
            }

            try
            {
                // Each option falls back to a default only when its query key is absent.
                // "LoginMethod" defaults to FreeSeat, "AuthenticationMode" to
                // NoCoConAuthentication, and "AuthenticationType" to the Badge, Fingerprint and
                // Keypad flags combined. A key that is present keeps the bound argument.
                if (!IsIncommingRequestContainsParameter("LoginMethod"))
                {
                    loginMethod = (int)MeetingAuthenticationMode.FreeSeat;
                }

                if (!IsIncommingRequestContainsParameter("AuthenticationMode"))
                {
                    coConAuthMode = (int)CoconAuthenticationMode.NoCoConAuthentication;
                }

                if (!IsIncommingRequestContainsParameter("AuthenticationType"))
                {
                    loginAuthType = (int)(LoginAuthenticationType.Badge | LoginAuthenticationType.Fingerprint | LoginAuthenticationType.Keypad);
                }

                var result = PluginHost.StartEmptyMeeting(out var meetingID, meetingTitle, meetingFrom, meetingTo, loginMethod, coConAuthMode, loginAuthType);

                // The reply echoes the effective values after defaulting, with both times
                // formatted by DateTimerToString.
                return new APIParamList("StartEmptyMeeting", new MeetingData
                {
                    Result = result,
                    MeetingId = meetingID,
                    MeetingTitle = meetingTitle,
                    NewMeetingFrom = DateTimerToString(meetingFrom),
                    NewMeetingTo = DateTimerToString(meetingTo),
                    LoginMethod = loginMethod,
                    AuthenticationMode = coConAuthMode,
                    AuthenticationType = loginAuthType
                }).ParseToJson();
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return EXCEPTION.ToString();
            }
        }

        public string UpdateMeetingNameplateLayout(int meetingId, string nameplateLayoutId)
        {
            // This method and the two after it skip the CU gate and any try block. The reply is
            // the ProcessorState name as text rather than a numeric code.
            var status = ((IDataSet)PluginHost).UpdateMeetingNameplateLayout(meetingId, nameplateLayoutId);

            return status.State.ToString();
        }

        public string UpdateDelegateNameplateLayout(int meetingId, int delegateId, string nameplateLayoutId)
        {
            var status = ((IDataSet)PluginHost).UpdateDelegateNameplateLayout(meetingId, delegateId, nameplateLayoutId);

            return status.State.ToString();
        }

        public string ResetDelegateNameplateLayout(int meetingId, int delegateId)
        {
            var status = ((IDataSet)PluginHost).ResetDelegateNameplateLayout(meetingId, delegateId);

            return status.State.ToString();
        }

        /// <summary>
        /// Get All agendaitem in running meeting
        /// </summary>
        public string GetAgendaItemInformationInRunningMeeting()
        {
            if (!CuConnectState) LostCuConnectionCode();

            try
            {
                // When the host returns null, args stays empty, so the reply holds the method key
                // with no AgendaItems entry at all. This differs from a running meeting with an
                // empty agenda.
                var agendas = ((IDataSet)PluginHost).GetAgendaItemInformationInRunningMeeting();
                var apiAgendaItems = new List<APIAgendaItemData>();
                var args = new APIParamList();
                if (agendas != null)
                {
                    foreach (var agenda in agendas)
                    {
                        APIAgendaItemData apiAgendaItem;
                        if (agenda is VotingAgendaItem)
                        {
                            apiAgendaItem = new APIVotingAgendaItemData(agenda as VotingAgendaItem).ChangeOrder();

                        }
                        else if (agenda is LecturerAgendaItem)
                        {
                            apiAgendaItem = new APILectureAgendaItemData(agenda as LecturerAgendaItem);
                        }
                        else
                        {
                            apiAgendaItem = new APIAgendaItemData(agenda);
                        }
                        apiAgendaItems.Add(apiAgendaItem);
                    }

                    args = new APIParamList("AgendaItems", apiAgendaItems);
                }
                return new APIParamList("GetAgendaItemInformationInRunningMeeting", args).ParseToJson();
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return EXCEPTION.ToString();
            }
        }

        /// <summary>
        /// Edit agenda item in current active meeting
        /// </summary>
        public string EditAgendaItem(string sequence, string title, string des)
        {
            if (!CuConnectState) LostCuConnectionCode();

            try
            {
                // The reply echoes the sequence, title and description from the request, not
                // values read back after the update.
                var Id = PluginHost.GetAgendaItemIdBySequence(sequence, PluginHost.GetCurrentActiveMeeting());
                PluginHost.UpdateAgendaItemTitleAndDescription(Id, title, des);
                var parameters = new APIParamList(
                    "Id", sequence,
                    "Title", title,
                    "Des", des
                );
                return new APIParamList("EditedAgendaItem", parameters).ParseToJson();
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return EXCEPTION.ToString();

            }
        }

        /// <summary>
        /// Add a agenda item
        /// </summary>
        /// <param name="Title">Agenda item title</param>
        /// <param name="Des">Agenda item description</param>
        /// <param name="Sequence">Agenda item sequence Id</param>
        /// <param name="type">"Discussion", "Voting", "Message", "Speek", "Lecture"</param>
        public string AddNewAgendaItem(string Title, string Des, string Sequence, string type, string VotingTemplate)
        {
            if (!CuConnectState) LostCuConnectionCode();

            try
            {
                // The type is parsed ignoring case, but only Discussion, Lecture and Voting build
                // an item. Any other parsed type leaves item null and gets the State "Error"
                // reply, as does an unparseable type.
                if (Enum.TryParse(type, true, out APIAgendaType atype))
                {
                    AgendaItem item = null;
                    switch (atype)
                    {
                        case APIAgendaType.Discussion:
                            item = new AgendaItem
                            {
                                Title = Title,
                                Description = Des,
                                SequenceString = Sequence,
                                Type = type
                            };
                            break;
                        case APIAgendaType.Lecture:
                            // The stored Type is the caller's raw text with "r" appended, keeping
                            // the caller's casing: "Lecture" becomes "Lecturer" and "lecture"
                            // becomes "lecturer".
                            item = new LecturerAgendaItem
                            {
                                Title = Title,
                                Description = Des,
                                SequenceString = Sequence,
                                Type = type + "r"

                            };
                            break;
                        case APIAgendaType.Voting:
                            // A null template title is stored as an empty string.
                            if (VotingTemplate == null)
                            {
                                VotingTemplate = string.Empty;
                            }
                            item = new VotingAgendaItem
                            {
                                Title = Title,
                                Description = Des,
                                SequenceString = Sequence,
                                VotingTemplateTitle = VotingTemplate,
                                Type = type
                            };
                            break;
                    }
                    if (item != null)
                    {
                        // An exception while adding is caught here without logging and leads to
                        // the error reply below.
                        try
                        {
                            int result = PluginHost.AddNewAgendaItemToCurrentMeeting(item);
                            var Id = "";
                            if (result != -1)
                            {
                                // On success the reply's Id is the sequence string the caller
                                // sent. A result of -1 answers with an empty Id.
                                Id = (item as AgendaItem).SequenceString;
                            }
                            var parameters = new APIParamList("Id", Id);
                            return new APIParamList("AddNewAgendaItem", parameters).ParseToJson();
                        }
                        catch (Exception) { }
                    }
                }
                var errorParameters = new APIParamList("State", "Error");
                return new APIParamList("AddNewAgendaItem", errorParameters).ParseToJson();
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return EXCEPTION.ToString();

            }
        }

        //use for meeting participant functions
        /// <summary>
        /// Get Meeting Login method
        /// </summary>
        /// <param name="meetingId">Meeting ID</param>
        public string GetLoginMethodForMeeting(int meetingId)
        {
            if (!CuConnectState) LostCuConnectionCode();

            // Every failure path, exceptions included, returns this same reply with an empty value
            // and never a numeric code.
            string apiFaildResult = new APIParamList("GetLoginMethodForMeeting", "").ParseToJson();
            try
            {
                var meeting = ((IDataSet)PluginHost).GetMeeting(meetingId);
                if (meeting != null)
                {
                    // The stored mode is cast to a nullable enum. A null mode, and any mode other
                    // than the three mapped below, give the empty reply.
                    var mode = (MeetingAuthenticationMode?)meeting.MeetingAuthenticationMod;
                    if (mode == null)
                    {
                        return apiFaildResult;
                    }
                    APIParamList paramlist = null;

                    switch (mode)
                    {
                        case MeetingAuthenticationMode.FreeSeat:
                            paramlist = new APIParamList("GetLoginMethodForMeeting", "FreeSeating");
                            break;
                        case MeetingAuthenticationMode.FixedSeatNoAuthentication:
                            paramlist = new APIParamList("GetLoginMethodForMeeting", "FixedSeatWithoutBadge");
                            break;
                        case MeetingAuthenticationMode.FixedSeatAuthenticateSelf:
                            paramlist = new APIParamList("GetLoginMethodForMeeting", "FixedSeatWithBadge");
                            break;
                    }

                    if (paramlist == null)
                    {
                        return apiFaildResult;
                    }
                    return paramlist.ParseToJson();
                }
                return apiFaildResult;

            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return apiFaildResult;

            }
        }

        /// <summary>
        /// Remove a agenda item from current active meeting
        /// </summary>
        /// <param name="agendaId">agenda item ID</param>
        public int RemoveAgendaItemById(string agendaId)
        {
            if (!CuConnectState) LostCuConnectionCode();

            try
            {
                // The sequence is resolved in the current active meeting, and -1 answers FAILED
                // without a host call.
                int iAgendaId = PluginHost.GetAgendaItemIdBySequence(agendaId, PluginHost.GetCurrentActiveMeeting());
                if (iAgendaId == -1)
                {
                    return FAILED;
                }

                PluginHost.RemoveAgendaItem(iAgendaId);
                return SUCCESS;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return EXCEPTION;
            }
        }

        /// <summary>
        /// Remove all agenda item from selected meeting
        /// </summary>
        /// <param name="meetingId">meeting id</param>
        public int DeleteAllAgendaItems(int meetingId)
        {
            if (!CuConnectState) LostCuConnectionCode();

            try
            {
                // The call answers SUCCESS whenever the host returns; only an exception changes
                // the code.
                PluginHost.RemoveAllAgendaItems(meetingId);
                return SUCCESS;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return EXCEPTION;
            }
        }

        /// <summary>
        /// Move an agenda item
        /// </summary>
        /// <param name="agendaId">agenda item id</param>
        /// <param name="movement">"Up", "Down", "LevelUp", "LevelDown"</param>
        public int MoveAgendaItem(string agendaId, string movement)
        {
            if (!CuConnectState) LostCuConnectionCode();

            try
            {
                // The sequence is checked before the movement, so an unknown item answers FAILED
                // even with a valid movement. Movement names must match exactly, case included,
                // unlike the enum parses elsewhere, so "up" answers FAILED.
                int id = PluginHost.GetAgendaItemIdBySequence(agendaId, PluginHost.GetCurrentActiveMeeting());
                if (id == -1)
                {
                    return FAILED;
                }

                switch (movement)
                {
                    case "Up":
                        PluginHost.MoveAgendaItemUp(id);
                        break;
                    case "Down":
                        PluginHost.MoveAgendaItemDown(id);
                        break;
                    case "LevelUp":
                        PluginHost.LevelUpAgendaItem(id);
                        break;
                    case "LevelDown":
                        PluginHost.LevelDownAgendaItem(id);
                        break;
                    default:
                        return FAILED;
                }
                return SUCCESS;

            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return EXCEPTION;
            }
        }

        /// <summary>
        /// Add a delegate to meeting
        /// </summary>
        /// <param name="delegateId">delegate id</param>
        /// <param name="meetingId">meeting id</param>
        public int AddDelegateToMeeting(int delegateId, int meetingId)
        {
            if (!CuConnectState) LostCuConnectionCode();

            var result = FAILED;

            try
            {
                // The checks run in this order: the meeting exists and has not ended, the delegate
                // exists among all delegates, and the delegate is not yet in the meeting. An
                // existing membership answers SUCCESS without a second add, so repeating the call
                // gives the same result.
                var cMeeting = PluginHost.GetMeeting(meetingId);
                if (cMeeting == null || cMeeting.IsEnded) return result;

                if (PluginHost.GetAllShortDelegates().FirstOrDefault(x => x.Id == delegateId) == null) return result;

                if (((IDataSet)PluginHost).GetAllDelegatesInMeeting(meetingId).FirstOrDefault(x => x.UserId == delegateId) != null) return SUCCESS;

                if (PluginHost.AddDelegateToMeeting(meetingId, delegateId).State != ProcessorState.Ok) return result;

                result = SUCCESS;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                result = EXCEPTION;
            }
            return result;
        }

        /// <summary>
        /// Add delegate's id to current meeting
        /// </summary>
        /// <param name="delegatesId">delegate's id with ','</param>
        /// <param name="meetingId">meeting id</param>
        public string AddDelegatesToMeeting(string delegatesId, int meetingId)
        {
            if (!CuConnectState) LostCuConnectionCode();

            var result = FAILED.ToString();
            List<int> ids = null;

            try
            {
                // An unknown or ended meeting, a blank id list, or a null delegate list answers
                // "1".
                var cMeeting = PluginHost.GetMeeting(meetingId);
                if (cMeeting == null || cMeeting.IsEnded) return result;

                var allDelegates = PluginHost.GetAllShortDelegates();
                if (string.IsNullOrWhiteSpace(delegatesId) || allDelegates == null) return result;

                // Ids are split on commas with empty entries dropped, so "3,,5" gives 3 and 5. A
                // non-numeric entry throws in int.Parse and answers "-1".
                if (!string.IsNullOrEmpty(delegatesId))
                    ids = delegatesId.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries).Select(x => int.Parse(x)).ToList();

                List<int> NoUserList = new List<int>();
                List<int> ExistUserList = new List<int>();

                string NoUserString = "";


                //delegate is not exist
                foreach (var user in ids)
                {
                    // Unknown ids are dropped from the list and collected for the reply text, each
                    // followed by two spaces.
                    if (!allDelegates.Exists(t => t.Id == user))
                    {
                        NoUserList.Add(user);
                        NoUserString += user.ToString() + "  ";
                    }
                }
                ids.RemoveAll(t => NoUserList.Contains(t));

                //delegate exist in meetting,not add again
                List<MeetingUser> CurUserList = PluginHost.GetAllDelegatesInMeeting(meetingId);
                // Ids already in the meeting are dropped and are not mentioned in the reply.
                foreach (var user in ids)
                {
                    if (CurUserList.Exists(t => t.UserId == user))
                    {
                        ExistUserList.Add(user);

                    }

                }
                ids.RemoveAll(t => ExistUserList.Contains(t));

                // The host is called even when no ids remain. A state other than Ok answers "1".
                if (((IDataSet)PluginHost).AddDelegatesToMeeting(meetingId, ids).State != ProcessorState.Ok) return result;

                // A partial success answers a text that starts with "0," and lists the unknown
                // ids, rather than JSON. Only a full success answers a bare "0".
                if (NoUserList.Count != 0)
                {
                    result = "0" + "," + "    sucess but these delegates: " + NoUserString + " failed" + ",because they not exist in the database";
                }
                else
                {
                    result = SUCCESS.ToString();
                }


            }
            catch (Exception ex)
            {
                logger.Error(ex);
                result = EXCEPTION.ToString();

            }
            return result;
        }

        /// <summary>
        /// Remove a delegate from meeting
        /// </summary>
        /// <param name="delegateId">delegate id</param>
        /// <param name="meetingId">meeting id</param>
        public int RemoveDelegateFromMeeting(int delegateId, int meetingId)
        {
            if (!CuConnectState) LostCuConnectionCode();

            try
            {
                // A meeting that is not found or has ended is thrown here and caught below, so it
                // answers FAILED with a warning. Unexpected errors answer EXCEPTION.
                var cMeeting = PluginHost.GetMeeting(meetingId);
                if (cMeeting == null)
                {
                    throw new MeetingNotFoundException(meetingId);
                }

                if (cMeeting.IsEnded)
                {
                    throw new MeetingWasEndedException(meetingId);
                }

                var meetingDel = PluginHost.GetMeetingUser(meetingId, delegateId);

                // A delegate who is not in the meeting answers SUCCESS, so repeated removals give
                // the same result.
                if (meetingDel == null)
                {
                    return SUCCESS;
                }

                // The seat is released before the membership is removed. If the release fails, the
                // call answers FAILED and the delegate stays a member. A null seat number is sent
                // as 0.
                if (meetingDel.Seat != null && PluginHost.RemoveMeetingUserFromSeat(meetingId, meetingDel.Seat.Number.GetValueOrDefault()).State != ProcessorState.Ok)
                {
                    return FAILED;
                }

                if (PluginHost.RemoveUsersFromMeeting(meetingId, new List<int> { delegateId }).State != ProcessorState.Ok)
                {
                    return FAILED;
                }
                return SUCCESS;
            }
            catch (Exception ex) when (ex is MeetingNotFoundException || ex is MeetingWasEndedException)
            {
                logger.Warn(ex.Message);
                return FAILED;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return EXCEPTION;
            }
        }

        /// <summary>
        /// Get delegate seating arrangement
        /// </summary>
        /// <param name="meetingId">meeting id</param>
        public string GetDelegateSeating(int meetingId)
        {
            if (!CuConnectState) LostCuConnectionCode();

            try
            {
                // A delegate without a seat, or whose seat number is null, is reported with SeatId
                // 0.
                var delegateSeat = PluginHost.GetMeetingUsers(meetingId).Select(x =>
               new APIParamList("DelegateId", x.User.Id, "SeatId", x.Seat != null ? x.Seat.Number.GetValueOrDefault() : 0));

                var args = new APIParamList("DelegateSeating", delegateSeat);
                return new APIParamList("GetDelegateSeating", args).ParseToJson();

            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return EXCEPTION.ToString();
            }
        }

        /// <summary>
        /// Add a delegate to seat
        /// </summary>
        /// <param name="meetingId">meeting id</param>
        /// <param name="delegateId">delegate id</param>
        /// <param name="seatNumber">seat number</param>
        public int AddDelegateToSeat(int meetingId, int delegateId, int seatNumber)
        {
            if (!CuConnectState) LostCuConnectionCode();

            try
            {
                var cMeeting = PluginHost.GetMeeting(meetingId);
                if (cMeeting == null)
                {
                    throw new MeetingNotFoundException(meetingId);
                }

                if (cMeeting.IsEnded)
                {
                    throw new MeetingWasEndedException(meetingId);
                }

                // The delegate must exist among all delegates. One not yet in the meeting is added
                // first, and if that add fails the call answers FAILED before any seat changes.
                if (!PluginHost.IsDelegateExist(delegateId))
                {
                    return FAILED;
                }

                if (PluginHost.GetShortMeetingUser(meetingId, delegateId) == null)
                {
                    if (PluginHost.AddDelegateToMeeting(meetingId, delegateId).State != ProcessorState.Ok)
                    {
                        return FAILED;
                    }
                }

                PluginHost.AllocateMeetingUserToSeat(meetingId, delegateId, seatNumber);
            }
            catch (Exception ex) when (ex is SeatNotFoundException || ex is SeatWasOccupiedException || ex is MeetingDelegateNotFoundException || ex is MeetingDelegateOccupiedException || ex is MeetingNotFoundException || ex is MeetingWasEndedException)
            {
                // Seat and meeting-user errors from the allocation are expected outcomes and
                // answer FAILED; any other exception answers EXCEPTION.
                logger.Warn(ex.Message);
                return FAILED;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return EXCEPTION;
            }
            // This line is reached only when the allocation returned without throwing.
            return SUCCESS;
        }

        /// <summary>
        ///  Add multiple delegates to seats
        /// </summary>
        /// <param name="delegateIds">delegate id list with flag ','</param>
        /// <param name="seatIds">seat id list with flag ','</param>
        /// <param name="meetingId">meeting id</param>
        public string AddDelegatesToSeats(string delegateIds, string seatIds, int meetingId)
        {
            if (!CuConnectState) LostCuConnectionCode();
            var result = FAILED.ToString();
            try
            {
                var cMeeting = PluginHost.GetMeeting(meetingId);
                if (cMeeting == null)
                {
                    throw new MeetingNotFoundException(meetingId);
                }

                if (cMeeting.IsEnded)
                {
                    throw new MeetingWasEndedException(meetingId);
                }

                // The meeting is checked before the lists. Blank lists, and lists of different
                // lengths, answer "1".
                if (string.IsNullOrWhiteSpace(delegateIds) || string.IsNullOrWhiteSpace(seatIds)) return result;

                var dels = delegateIds.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries).Select(o => int.Parse(o)).ToList();
                var seats = seatIds.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries).Select(o => int.Parse(o)).ToList();

                if (dels.Count != seats.Count()) return result;

                // Delegates and seats are paired by position: delegates "4,5" with seats "10,11"
                // put 4 on seat 10 and 5 on seat 11. A delegate listed twice makes Dictionary.Add
                // throw ArgumentException, which answers "-1".
                Dictionary<int, int> delsSeats = new Dictionary<int, int>();
                for (int i = 0; i < dels.Count; i++)
                {
                    delsSeats.Add(dels[i], seats[i]);
                }

                var allDel = PluginHost.GetAllShortDelegates();
                // Delegates that do not exist are removed from both lists and later named in the
                // failure text.
                var nonExistDelegate = dels.Except(allDel.Select(d => d.Id)).ToList();
                foreach (var missingDelegateId in nonExistDelegate)
                {
                    dels.Remove(missingDelegateId);
                    delsSeats.Remove(missingDelegateId);
                }

                // Meeting membership is read once, before the loop. A delegate who is not yet a
                // member is added, and a failed add moves that delegate to the failure list.
                var meetingDels = PluginHost.GetMeetingUsers(meetingId);
                foreach (var delegateId in dels)
                {
                    if (meetingDels.SingleOrDefault(x => x.UserId == delegateId) == null && PluginHost.AddDelegateToMeeting(meetingId, delegateId).State != ProcessorState.Ok)
                    {
                        nonExistDelegate.Add(delegateId);
                        delsSeats.Remove(delegateId);
                    }
                }

                var notAllocateDelegate = new List<int>();
                // Each allocation has its own try, so one seat error does not stop the remaining
                // pairs.
                foreach (var delegateSeat in delsSeats)
                {
                    try
                    {
                        PluginHost.AllocateMeetingUserToSeat(meetingId, delegateSeat.Key, delegateSeat.Value);
                    }
                    catch (Exception ex) when (ex is SeatNotFoundException || ex is SeatWasOccupiedException || ex is MeetingDelegateNotFoundException || ex is MeetingDelegateOccupiedException || ex is MeetingNotFoundException || ex is MeetingWasEndedException)
                    {
                        logger.Warn(ex.Message);
                        notAllocateDelegate.Add(delegateSeat.Key);
                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex);
                        notAllocateDelegate.Add(delegateSeat.Key);
                    }
                }

                if (nonExistDelegate.Any() || notAllocateDelegate.Any())
                {
                    // Any failure answers a text beginning "0,but the delegates", followed by the
                    // ids that do not exist and then the ids that could not be allocated, each
                    // group separated by spaces.
                    result = "0" + ",but the delegates " + string.Join(" ", nonExistDelegate.Select(s => s.ToString()).ToArray()) + " " + string.Join(" ", notAllocateDelegate.Select(s => s.ToString()).ToArray()) + " add to the seat failed";
                }
                else
                {
                    result = SUCCESS.ToString();
                }


            }
            catch (Exception ex) when (ex is MeetingNotFoundException || ex is MeetingWasEndedException)
            {
                logger.Warn(ex.Message);
                // A meeting that is not found or has ended answers "1", the same as FAILED.
                result = "1";
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                result = EXCEPTION.ToString();
            }
            return result;
        }

        /// <summary>
        /// Remove a delegate from seat
        /// </summary>
        /// <param name="meetingId">meeting id</param>
        /// <param name="delegateId">delegate id</param>
        public int RemoveDelegateFromSeat(int meetingId, int delegateId)
        {
            if (!CuConnectState) LostCuConnectionCode();

            try
            {
                var cMeeting = PluginHost.GetMeeting(meetingId);
                if (cMeeting == null)
                {
                    throw new MeetingNotFoundException(meetingId);
                }

                if (cMeeting.IsEnded)
                {
                    throw new MeetingWasEndedException(meetingId);
                }

                // A delegate who is not a member, or who has no seat, answers FAILED, whereas
                // RemoveDelegateFromMeeting answers SUCCESS for a non-member.
                var meetingDel = PluginHost.GetMeetingUser(meetingId, delegateId);
                if (meetingDel != null && meetingDel.Seat != null)
                {
                    if (PluginHost.RemoveMeetingUserFromSeat(meetingId, meetingDel.Seat.Number.GetValueOrDefault()).State != ProcessorState.Ok)
                    {
                        return FAILED;
                    }
                    return SUCCESS;
                }
                return FAILED;
            }
            catch (Exception ex) when (ex is SeatNotFoundException || ex is MeetingDelegateNotFoundException || ex is MeetingNotFoundException || ex is MeetingWasEndedException)
            {
                logger.Warn(ex.Message);
                return FAILED;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return EXCEPTION;
            }
        }

        /// <summary>
        /// Remove all delegates from seats
        /// </summary>
        /// <param name="meetingId">meeting id</param>
        public int RemoveAllDelegatesFromSeat(int meetingId)
        {
            if (!CuConnectState) LostCuConnectionCode();

            try
            {
                var cMeeting = PluginHost.GetMeeting(meetingId);
                if (cMeeting == null)
                {
                    throw new MeetingNotFoundException(meetingId);
                }

                if (cMeeting.IsEnded)
                {
                    throw new MeetingWasEndedException(meetingId);
                }

                // Only meeting users with a SeatId that is neither null nor Guid.Empty are
                // released.
                var meetingDels = PluginHost.GetMeetingUsers(meetingId).Where(md => md.SeatId != null && md.SeatId != Guid.Empty);

                foreach (var md in meetingDels)
                {
                    PluginHost.RemoveMeetingUserFromSeat(meetingId, md.Seat.Number.GetValueOrDefault());
                }
                // SUCCESS is returned once the loop ends. The state returned by each release is
                // not inspected, and only an exception changes the code.
                return SUCCESS;
            }
            catch (Exception ex) when (ex is SeatNotFoundException || ex is MeetingDelegateNotFoundException || ex is MeetingNotFoundException || ex is MeetingWasEndedException)
            {
                logger.Warn(ex.Message);
                return FAILED;
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
                return EXCEPTION;
            }
        }

        /// <summary>
        /// Remove delegates from seat id
        /// </summary>
        /// <param name="meetingId">meeting id</param>
        /// <param name="delegateIds">delegate id list with "," flag</param>
        public int RemoveDelegatesFromSeat(int meetingId, string delegateIds)
        {
            if (!CuConnectState) LostCuConnectionCode();

            try
            {
                // Blank input and an unknown or ended meeting answer FAILED directly here, without
                // the throw-and-catch the methods above use.
                if (string.IsNullOrWhiteSpace(delegateIds))
                {
                    return FAILED;
                }

                var cMeeting = PluginHost.GetMeeting(meetingId);
                if (cMeeting == null || cMeeting.IsEnded)
                {
                    return FAILED;
                }

                // delegates is a deferred query, so the split and int.Parse run again for each
                // meeting user that Contains tests. A non-numeric id surfaces as a FormatException
                // when the loop starts and answers EXCEPTION. Listed ids that hold no seat are
                // ignored.
                IEnumerable<int> delegates = delegateIds.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries).Select(x => int.Parse(x));
                var meetingDels = PluginHost.GetMeetingUsers(meetingId).Where(md => delegates.Contains(md.UserId) && md.SeatId != null && md.SeatId != Guid.Empty);
                foreach (var md in meetingDels)
                {
                    PluginHost.RemoveMeetingUserFromSeat(meetingId, md.Seat.Number.GetValueOrDefault());
                }
                return SUCCESS;
            }
            catch (Exception ex) when (ex is SeatNotFoundException || ex is MeetingDelegateNotFoundException)
            {
                return FAILED;
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
                return EXCEPTION;

            }
        }

        /// <summary>
        /// End Active meeting
        /// </summary>
        public string EndActiveMeeting()
        {
            if (!CuConnectState) LostCuConnectionCode();

            try
            {
                // Voting is stopped and cleared before the active meeting is looked up, so this
                // happens even when there is no active meeting to end.
                if (((IVotingSet)PluginHost).GetVotingStatus() != VotingStatus.VotingIdle)
                {
                    ((IVotingSet)PluginHost).StopVoting(true);
                    ((IVotingSet)PluginHost).ClearVotingResult();
                }
                var activeMeeting = PluginHost.GetCurrentActiveMeeting();
                // An active meeting id of 0 means none is active. The failure replies here are
                // plain text, not codes or JSON.
                if (activeMeeting == 0)
                {
                    return "There is no active meeting!";
                }

                var result = PluginHost.SetMeetingState(activeMeeting, MeetingStatus.Ended);
                if (result.State != ProcessorState.Ok)
                {
                    return "End active meeting failed!";
                }

                var parameters = new APIParamList("MeetingId", activeMeeting);
                return new APIParamList("EndActiveMeeting", parameters).ParseToJson();
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return EXCEPTION.ToString();
            }
        }

        /// <summary>
        /// Edit meeting title
        /// </summary>
        /// <param name="meetingId">meeting If(0 for active meeting)</param>
        /// <param name="title">new meeting title</param>
        public int EditMeetingTitle(int meetingId, string title)
        {
            if (!CuConnectState) LostCuConnectionCode();

            return ExecuteApiFunction(MethodBase.GetCurrentMethod().Name, () =>
            {
                // The "Title" query key must be present. Without a "MeetingId" key the current
                // active meeting is used, and an id of 0 then means none is active and answers
                // FAILED.
                if (!IsIncommingRequestContainsParameter("Title"))
                    return FAILED;

                if (!this.IsIncommingRequestContainsParameter("MeetingId")) meetingId = PluginHost.GetCurrentActiveMeeting();

                if (meetingId == 0) return FAILED;

                var meeting = PluginHost.GetMeeting(meetingId);
                // Template meetings, and meetings whose state equals Ended ignoring case, are
                // refused.
                if (meeting == null || meeting.IsTemplateMeeting || meeting.State.Equals(MeetingStatus.Ended.ToString(), StringComparison.InvariantCultureIgnoreCase))
                    return FAILED;

                PluginHost.UpdateMeetingTitle(meetingId, title);
                return SUCCESS;
            });
        }

        /// <summary>
        /// Get seats login status
        /// </summary>
        public string GetSeatsLoginStatus()
        {
            if (!CuConnectState) LostCuConnectionCode();

            return ExecuteApiFunction(MethodBase.GetCurrentMethod().Name, () =>
            {
                // With no active meeting, the reply is the method key wrapping an empty string.
                if (PluginHost.GetCurrentActiveMeeting() == 0) return string.Empty;

                var meetingAuthenticationMode = ((IDataSet)PluginHost).GetCurrentActiveMeetingAuthenticationMode();
                // Seats are ordered by number. Under FixedSeatNoAuthentication a seat counts as
                // logged in when any delegate is assigned to it (MeetingDelegateId not 0). Under
                // every other mode only the two present states count.
                var apiSeats = PluginHost.GetAllDelegateOnSeatStatus().OrderBy(x => x.SeatNumber).Select(x => new APIMeetingSeatLoginStatus
                {
                    SeatId = x.SeatNumber,
                    DelegateId = x.MeetingDelegateId,
                    LoginState = meetingAuthenticationMode != MeetingAuthenticationMode.FixedSeatNoAuthentication
                        ? x.Status == DelegateOnSeatStatus.DelegatePresent || x.Status == DelegateOnSeatStatus.DelegatePresentViaAuthorityBadge
                        : x.MeetingDelegateId != 0
                });

                var parameter = new APIParamList("Seats", apiSeats);
                return parameter;
            });
        }

        /// <summary>
        /// The properties below allow these voting transitions: start from idle, stop from started
        /// or paused, pause from started, resume from paused, clear from stopped, and restart from
        /// started or stopped. Each reads the host's status when it is evaluated.
        /// </summary>
        private bool canStartVoting => ((IVotingSet)PluginHost).GetVotingStatus() == VotingStatus.VotingIdle;

        private bool canStopVoting => ((IVotingSet)PluginHost).GetVotingStatus() == VotingStatus.VotingStarted || ((IVotingSet)PluginHost).GetVotingStatus() == VotingStatus.VotingPaused;

        private bool canPauseVoting => ((IVotingSet)PluginHost).GetVotingStatus() == VotingStatus.VotingStarted;

        private bool canResumeVoting => ((IVotingSet)PluginHost).GetVotingStatus() == VotingStatus.VotingPaused;

        private bool canClearVoting => ((IVotingSet)PluginHost).GetVotingStatus() == VotingStatus.VotingStopped;

        private bool canRestartVoting => ((IVotingSet)PluginHost).GetVotingStatus() == VotingStatus.VotingStarted || ((IVotingSet)PluginHost).GetVotingStatus() == VotingStatus.VotingStopped;

        /// <summary>
        /// Voting damon functions
        /// </summary>
        /// <param name="state">Request action: start, stop, pause, resume, clear, restart</param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public int SetVotingState(string state)
        {
            // MethodImplOptions.Synchronized locks on this single service instance, so two
            // SetVotingState calls never interleave between a canX check and the action it guards.
            if (!CuConnectState) LostCuConnectionCode();

            try
            {
                // An action is taken only while a voting agenda item is current. Without one, or
                // for an unknown action name (matched ignoring case), the reply is FAILED.
                if (Enum.TryParse(state, true, out VotingAction stateAction) && ((IVotingSet)PluginHost).GetCurrentVotingAgendaItem() != null)
                {
                    switch (stateAction)
                    {
                        case VotingAction.Start:
                            if (canStartVoting)
                            {
                                ((IVotingSet)PluginHost).StartVoting();
                            }
                            else
                            {
                                return FAILED;
                            }
                            break;
                        case VotingAction.Stop:
                            if (canStopVoting)
                            {
                                ((IVotingSet)PluginHost).StopVoting(true);
                            }
                            else
                            {
                                return FAILED;
                            }
                            break;
                        case VotingAction.Pause:
                            if (canPauseVoting)
                            {
                                ((IVotingSet)PluginHost).PauseVoting();
                            }
                            else
                            {
                                return FAILED;
                            }
                            break;
                        case VotingAction.Resume:
                            if (canResumeVoting)
                            {
                                ((IVotingSet)PluginHost).ResumeVoting();
                            }
                            else
                            {
                                return FAILED;
                            }
                            break;
                        case VotingAction.Clear:
                            if (canClearVoting)
                            {
                                ((IVotingSet)PluginHost).ClearVotingResult();
                            }
                            else
                            {
                                return FAILED;
                            }
                            break;
                        case VotingAction.Restart:
                            if (canRestartVoting)
                            {
                                ((IVotingSet)PluginHost).RestartVoting();
                            }
                            else
                            {
                                return FAILED;
                            }
                            break;
                        default:
                            return FAILED;
                    }
                    return SUCCESS;
                }
                return FAILED;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return EXCEPTION;
            }
        }

        /// <summary>
        /// Add a instant voting
        /// </summary>
        public string AddInstantVote(string votingTemplate)
        {
            if (!CuConnectState) LostCuConnectionCode();

            try
            {
                bool result = false;
                // Template titles are matched ignoring case, and two titles that differ only in
                // case make SingleOrDefault throw, answering "-1". An unknown title, or no current
                // agenda, answers Result false.
                var template = ((IDataSet)PluginHost).GetVotingAgendaTemplates().SingleOrDefault(x => x.Title.Equals(votingTemplate, StringComparison.InvariantCultureIgnoreCase));
                if (template != null)
                {
                    var votingItem = new VotingAgendaItem() { Type = "Voting" };
                    votingItem.CopyFromVotingTemplate(template);

                    var agenda = ((IDataSet)PluginHost).GetCurrentAgenda();
                    if (agenda != null)
                    {
                        // The new item goes to the end of the top level: with 4 top-level items
                        // its sequence is 5, also stored as the string "5".
                        votingItem.Sequence = agenda.AgendaItems.Count(x => x.Parent == null) + 1;
                        votingItem.SequenceString = votingItem.Sequence.ToString();

                        var activeItem = PluginHost.GetActiveAgendaItem();
                        // When no item is active (0), -1 and true are passed in place of the
                        // active item's id and false. The saved item is then activated.
                        var activeAgendaItem = ((IDataSet)PluginHost).SaveAddedAgendaItem(votingItem, activeItem != 0 ? activeItem : -1, activeItem == 0, ((IDataSet)PluginHost).GetCurrentActiveMeeting());

                        PluginHost.ActivateSelectedItem(activeAgendaItem);
                        result = true;
                    }
                }

                return new APIParamList("AddInstantVote", new APIParamList("Result", result)).ParseToJson();
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return EXCEPTION.ToString();
            }
        }

        /// <summary>
        /// Get the state of vote
        /// </summary>
        public string GetVotingState()
        {
            if (!CuConnectState) LostCuConnectionCode();

            try
            {
                // Any error is answered with State "Error" inside the usual wrapper, never with a
                // numeric code.
                var state = ((IVotingSet)PluginHost).GetVotingStatus();
                var parameters = new APIParamList("State", state.ToString());
                return new APIParamList("GetVotingState", parameters).ParseToJson();
            }
            catch (Exception)
            {
                var parameters = new APIParamList("State", "Error");
                return new APIParamList("GetVotingState", parameters).ParseToJson();
            }
        }

        /// <summary>
        /// Get voting result
        /// </summary>
        /// <param name="id">Aganda item Id</param>
        public string GetGeneralVotingResults(int id)
        {
            if (!CuConnectState) LostCuConnectionCode();

            try
            {
                // An ApplicationException from the host answers "1" with a warning; any other
                // exception answers "-1".
                var result = ((IVotingSet)PluginHost).GetVotingAgendaItemResult(id);

                return new APIParamList("GetGeneralVotingResults", new APIParamList("Id", id, "VotingResults", new APIVotingResultSummaryData(result))).ParseToJson();
            }
            catch (ApplicationException ex)
            {
                logger.Warn(ex);
                return FAILED.ToString();
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return EXCEPTION.ToString();
            }
        }

        /// <summary>
        /// Gets all timers for all delegates, seats or groups within the CoCoN system.
        /// </summary>
        public string GetAllTimers()
        {
            if (!CuConnectState) LostCuConnectionCode();

            // The timer methods below only add the CU gate. Validation and replies come from the
            // timer helper.
            return _timerApi.GetAllTimers();
        }

        /// <summary>
        /// Gets all timers for all delegates within the CoCon system.
        /// </summary>
        public string GetDelegateTimers()
        {
            if (!CuConnectState) LostCuConnectionCode();

            return _timerApi.GetDelegateTimers();
        }

        /// <summary>
        /// Gets all timers for all seats within the CoCon system.
        /// </summary>
        public string GetSeatTimers()
        {
            if (!CuConnectState) LostCuConnectionCode();

            return _timerApi.GetSeatTimers();
        }

        /// <summary>
        /// Gets all timers for all groups within the CoCon system.
        /// </summary>
        public string GetGroupTimers()
        {
            if (!CuConnectState) LostCuConnectionCode();

            return _timerApi.GetGroupTimers();
        }

        /// <summary>
        /// Gets all active Timers within the Cocon system.
        /// </summary>
        /// <returns>A list with all timers</returns>
        public string GetActiveTimers()
        {
            if (!CuConnectState) LostCuConnectionCode();

            return _timerApi.GetActiveTimers();
        }

        /// <summary>
        /// Sets the duration of the timer for a single delegate depending on the given parameters.
        /// </summary>
        /// <param name="delegateId">The delegate id, for which the timer should be set</param>
        /// <param name="end">Duration of the timer presented by a string in format hh:mm:ss (hours:minutes:seconds).
		/// Maximum value clamped at 99:59:59 (60 * 60 + 59 * 60 + 59 = 359,999 = 99:59:59)</param>
        /// <param name="warning">Time when a warning should be activated, presented by a string in format hh:mm:ss (hours:minutes:seconds).
		/// Warning time must be smaller than end timer value</param>
        /// <param name="countDown">Setting whether the timer should count down (true) or count up (false)</param>
        /// <param name="includeChairman">Timers of delegates also should be applied to the chairman or not</param>
        /// <param name="speechTimeCanExceed">Timer is allowed to execuceed its limit or not</param>
        /// <param name="autoSwitchOffMic">Speech microphone should be switched off automatically after the timer reaches its end value</param>
        /// <param name="resetWhenMicOff">Timer should be automatically reset to its initial state as soon as the speech microphone is deactivated.</param>
        /// <param name="enable">Enables or disables the timer for the specific delegate</param>
        public async Task<string> SetDelegateTimer(int delegateId, string end, string warning, bool countDown, bool includeChairman, bool speechTimeCanExceed, bool autoSwitchOffMic, bool resetWhenMicOff, bool enable)
        {
            // In this async method the WebFaultException is stored in the returned task instead of
            // being thrown at the call, and it surfaces when the task is awaited.
            if (!CuConnectState) LostCuConnectionCode();

            return await _timerApi.SetDelegateTimer(delegateId, end, warning, countDown, includeChairman, speechTimeCanExceed, autoSwitchOffMic, resetWhenMicOff, enable);
        }

        /// <summary>
        /// Sets the duration of the timer for the given group depending on the given parameters.
        /// </summary>
        /// <param name="groupId">The group id, for which the timer should be set</param>
        /// <param name="end">Duration of the timer presented by a string in format hh:mm:ss (hours:minutes:seconds). 
        /// Maximum value clamped at 99:59:59 (60 * 60 + 59 * 60 + 59 = 359,999 = 99:59:59)</param>
        /// <param name="warning">Time when a warning should be activated, presented by a string in format hh:mm:ss (hours:minutes:seconds).
        /// Warning time must be smaller than end timer value</param>
        /// <param name="countDown">Setting whether the timer should count down (true) or count up (false)</param>
        /// <param name="includeChairman">Timers of delegates also should be applied to the chairman or not</param>
        /// <param name="speechTimeCanExceed">Timer is allowed to execuceed its limit or not</param>
        /// <param name="autoSwitchOffMic">Speech microphone should be switched off automatically after the timer reaches its end value</param>
        /// <param name="countForEverySpeaker">Timer duration is valid for all participating delegates or the whole group</param>
        /// <param name="enable">Enables or disables the timer for the specific group</param>
        public string SetGroupTimer(int groupId, string end, string warning, bool countDown, bool includeChairman, bool speechTimeCanExceed, bool autoSwitchOffMic, bool countForEverySpeaker, bool enable)
        {
            if (!CuConnectState) LostCuConnectionCode();

            return _timerApi.SetGroupTimer(groupId, end, warning, countDown, includeChairman, speechTimeCanExceed, autoSwitchOffMic, countForEverySpeaker, enable);
        }

        /// <summary>
        /// Sets the duration of the timer for all delegates depending on the given parameters.
        /// </summary>
        /// <param name="end">Duration of the timer presented by a string in format hh:mm:ss (hours:minutes:seconds).
        /// Maximum value clamped at 99:59:59 (60 * 60 + 59 * 60 + 59 = 359,999 = 99:59:59)</param>
        /// <param name="warning">Time when a warning should be activated, presented by a string in format hh:mm:ss (hours:minutes:seconds).
        /// Warning time must be smaller than end timer value</param>
        /// <param name="countDown">Setting whether the timer should count down (true) or count up (false)</param>
        /// <param name="includeChairman">Timers of delegates also should be applied to the chairman or not</param>
        /// <param name="speechTimeCanExceed">Timer is allowed to execuceed its limit or not</param>
        /// <param name="autoSwitchOffMic">Speech microphone should be switched off automatically after the timer reaches its end value</param>
        /// <param name="resetWhenMicOff">Timer should be automatically reset to its initial state as soon as the speech microphone is deactivated.</param>
        /// <param name="enable">Enables or disables the timer for the specific delegate</param>
        public string SetGlobalDelegateTimer(string end, string warning, bool countDown, bool includeChairman, bool speechTimeCanExceed, bool autoSwitchOffMic, bool resetWhenMicOff, bool enable)
        {
            if (!CuConnectState) LostCuConnectionCode();

            return _timerApi.SetGlobalDelegateTimer(end, warning, countDown, includeChairman, speechTimeCanExceed, autoSwitchOffMic, resetWhenMicOff, enable);
        }

        /// <summary>
        /// Sets the duration of the seat timers depending on the given parameters.
        /// </summary>
        /// <param name="end">Duration of the timer presented by a string in format hh:mm:ss (hours:minutes:seconds). 
        /// Maximum value clamped at 99:59:59 (60 * 60 + 59 * 60 + 59 = 359,999 = 99:59:59)</param>
        /// <param name="warning">Time when a warning should be activated, presented by a string in format hh:mm:ss (hours:minutes:seconds).
        /// Warning time must be smaller than end timer value</param>
        /// <param name="countDown">Setting whether the timer should count down (true) or count up (false)</param>
        /// <param name="includeChairman">Timers of delegates also should be applied to the chairman or not</param>
        /// <param name="speechTimeCanExceed">Timer is allowed to execuceed its limit or not</param>
        /// <param name="autoSwitchOffMic">Speech microphone should be switched off automatically after the timer reaches its end value</param>
        /// <param name="resetWhenMicOff">Timer should be automatically reset to its initial state as soon as the speech microphone is deactivated.</param>
        /// <param name="enable">Enables or disables the timer for the specific seat</param>
        public string SetGlobalSeatTimer(string end, string warning, bool countDown, bool includeChairman, bool speechTimeCanExceed, bool autoSwitchOffMic, bool resetWhenMicOff, bool enable)
        {
            if (!CuConnectState) LostCuConnectionCode();

            return _timerApi.SetGlobalSeatTimer(end, warning, countDown, includeChairman, speechTimeCanExceed, autoSwitchOffMic, resetWhenMicOff, enable);
        }

        /// <summary>
        /// Sets the time for all groups depending on the given parameters.
        /// </summary>
        /// <param name="end">Duration of the timer presented by a string in format hh:mm:ss (hours:minutes:seconds).
        /// Maximum value clamped at 99:59:59 (60 * 60 + 59 * 60 + 59 = 359,999 = 99:59:59)</param>
        /// <param name="warning">Time when a warning should be activated, presented by a string in format hh:mm:ss (hours:minutes:seconds).
        /// Warning time must be smaller than end timer value</param>
        /// <param name="countDown">Setting whether the timer should count down (true) or count up (false)</param>
        /// <param name="includeChairman">Timers of delegates also should be applied to the chairman or not</param>
        /// <param name="speechTimeCanExceed">Timer is allowed to execuceed its limit or not</param>
        /// <param name="autoSwitchOffMic">Speech microphone should be switched off automatically after the timer reaches its end value</param>
        /// <param name="countForEverySpeaker">Timer duration is valid for all participating delegates or the whole group</param>
        /// <param name="enable">Enables or disables the timer for the groups</param>
        public string SetGlobalGroupTimer(string end, string warning, bool countDown, bool includeChairman, bool speechTimeCanExceed, bool autoSwitchOffMic, bool countForEverySpeaker, bool enable)
        {
            if (!CuConnectState) LostCuConnectionCode();

            return _timerApi.SetGlobalGroupTimer(end, warning, countDown, includeChairman, speechTimeCanExceed, autoSwitchOffMic, countForEverySpeaker, enable);
        }

        /// <summary>
        /// Resets the used time for the delegate timer to its initial state.
        /// </summary>
        /// <param name="id">Delegate id</param>
        public int ResetDelegateTimer(int id)
        {
            if (!CuConnectState) LostCuConnectionCode();

            return _timerApi.ResetDelegateTimer(id);
        }

        /// <summary>
        /// Resets the used time for all delegate timers to its initial state.
        /// </summary>
        public int ResetGlobalDelegateTimer()
        {
            if (!CuConnectState) LostCuConnectionCode();

            return _timerApi.ResetGlobalDelegateTimer();
        }

        /// <summary>
        /// Resets the used time for the group timer to its initial state.
        /// </summary>
        /// <param name="id">Group id</param>
        public int ResetGroupTimer(int id)
        {
            if (!CuConnectState) LostCuConnectionCode();

            return _timerApi.ResetGroupTimer(id);
        }

        /// <summary>
        /// Resets the used time for all groups timers to its initial state.
        /// </summary>
        public int ResetGlobalGroupTimer()
        {
            if (!CuConnectState) LostCuConnectionCode();

            return _timerApi.ResetGlobalGroupTimer();
        }

        /// <summary>
        /// Changes the remaining speech time for specific deletegate timer.
        /// </summary>
        /// <param name="delegateId">Id of delegate having the timer</param>
        /// <param name="usedTime">Amount of time, that the delegate's timer shows as time used. 
        /// Value needs to be given in format hh:mm:ss (hours:minutes:seconds).</param>
        public int ChangeDelegateTimer(int delegateId, string usedTime)
        {
            if (!CuConnectState) LostCuConnectionCode();

            return _timerApi.ChangeDelegateTimer(delegateId, usedTime);
        }

        /// <summary>
        /// Changes the remaining speech time for specific groups timer.
        /// </summary>
        /// <param name="groupId">Id of group having the timer</param>
        /// <param name="usedTime">Amount of time, that the group timer shows as time used.
        /// Value needs to be given in format hh:mm:ss (hours:minutes:seconds).</param>
        public int ChangeGroupTimer(int groupId, string usedTime)
        {
            if (!CuConnectState) LostCuConnectionCode();

            return _timerApi.ChangeGroupTimer(groupId, usedTime);
        }

        /// <summary>
        /// Changes the state of the timer for a specific delegate.
        /// </summary>
        /// <param name="delegateId">Id of delegate, which timer state should be changed</param>
        /// <param name="state">Running: Start speech timer count up / Paused: pause count up / Welcome: welcome timer / Rest: rest timer</param>
        public int ChangeDelegateTimerState(int delegateId, string state)
        {
            if (!CuConnectState) LostCuConnectionCode();

            return _timerApi.ChangeDelegateTimerState(delegateId, state);
        }

        /// <summary>
        /// Changes the state of the timer for a specific group.
        /// </summary>
        /// <param name="groupId">Id of group, which timer state should be changed</param>
        /// <param name="state">Running: Start speech timer count up / Paused: pause count up / Welcome: welcome timer / Rest: rest timer</param>
        public int ChangeGroupTimerState(int groupId, string state)
        {
            if (!CuConnectState) LostCuConnectionCode();

            return _timerApi.ChangeGroupTimerState(groupId, state);
        }

        /// <summary>
        /// Get all delegates by pin id in a meeting
        /// </summary>
        public string GetAllDelegates()
        {
            if (!CuConnectState) LostCuConnectionCode();

            try
            {
                // Delegates are ordered by id. The FingerprintDataFormat setting in
                // SystemConfiguration decides, for every delegate at once, whether fingerprint
                // data is sent as an array or as a string.
                List<User> list = PluginHost.GetAllShortDelegates().OrderBy(x => x.Id).ToList();

                if (SystemConfiguration.FingerprintDataFormat == FingerprintDataFormat.Array)
                {
                    return new APIParamList("GetAllDelegates", new APIParamList("Delegates",
                        list.Select(x => new APIDelegate_Array(x)))).ParseToJson();
                }
                else
                {
                    return new APIParamList("GetAllDelegates", new APIParamList("Delegates",
                        list.Select(x => new APIDelegate_String(x)))).ParseToJson();
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return EXCEPTION.ToString();
            }
        }

        /// <summary>
        /// Get all delegates by pin id from a meeting
        /// </summary>
        /// <param name="meetingId">meeting id</param>
        public string GetAllDelegatesInMeeting(int meetingId)
        {
            if (!CuConnectState) LostCuConnectionCode();

            try
            {
                // A null list from the host answers an empty Delegates list, not an error.
                var delegates = ((IDataSet)PluginHost).GetAllDelegatesInMeeting(meetingId);

                var delegatesList = new List<APIDelegateData>();
                if (delegates != null)
                {
                    foreach (var item in delegates)
                    {
                        var apiDelegate = new APIDelegateData(item);
                        delegatesList.Add(apiDelegate);
                    }
                }

                var parameters = new APIParamList("Delegates", delegatesList);
                return new APIParamList("GetDelegatesInMeeting", parameters).ParseToJson();
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return EXCEPTION.ToString();
            }
        }

        /// <summary>
        /// get all delegates by pin id from activeMeeting
        /// </summary>
        //this is for current active meeting
        public string GetAllDelegatesInCurrentMeeting()
        {
            if (!CuConnectState) LostCuConnectionCode();

            bool isMeetingRunning = false;
            try
            {
                var delegates = ((IDataSet)PluginHost).GetAllDelegatesInCurrentMeeting(out isMeetingRunning);

                var delegatesList = new List<APIDelegateData>();
                // Delegates are listed only while the meeting is running; otherwise the list is
                // empty and IsMeetingRunning is false.
                if (isMeetingRunning && delegates != null)
                {
                    foreach (var item in delegates)
                    {
                        var apiDelegate = new APIDelegateData(item);
                        delegatesList.Add(apiDelegate);
                    }
                }

                var parameters = new APIParamList("IsMeetingRunning", isMeetingRunning, "Delegates", delegatesList);
                return new APIParamList("GetDelegatesInCurrentMeeting", parameters).ParseToJson();

            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return EXCEPTION.ToString();
            }
        }

        /// <summary>
        /// Get delegates authority overview
        /// </summary>
        public string GetAuthorityOverview()
        {
            if (!CuConnectState) LostCuConnectionCode();

            try
            {
                // Authorities come from the service client and delegates from the host. Each
                // overview entry is built with the whole delegate list.
                var allAuthority = this._authoritiesApi.AuthoritiesGetAllActiveAuthorities();

                var allDelegate = PluginHost.GetAllShortDelegates();

                return new APIParamList("GetAllAuthority",
                        new APIParamList("Authoritys", allAuthority.Select(x => new APIAuthorityOverview(x, allDelegate)).ToList())).ParseToJson();
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return EXCEPTION.ToString();
            }
        }

        /// <summary>
        /// Get delegates authority overview by meeting ID
        /// </summary>
        public string GetAuthorityOverviewByMeetingId(int meetingId)
        {
            try
            {
                // This does the same for one meeting's authorities, without the CU gate.
                var allAuthority = this._meetingsApi.MeetingsGetAuthoritiesForMeeting(meetingId.ToString());

                var allDelegate = PluginHost.GetAllShortDelegates();

                return new APIParamList("GetAllAuthority",
                        new APIParamList("Authoritys", allAuthority.Select(x => new APIAuthorityOverview(x, allDelegate)).ToList())).ParseToJson();
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return EXCEPTION.ToString();
            }
        }

        /// <summary>
        /// Clear all delegates
        /// </summary>
        public int ClearAllDelegatesAndGroups()
        {
            if (!CuConnectState) LostCuConnectionCode();

            try
            {
                // The host's own result code is returned unchanged.
                return PluginHost.ClearAllDelegatesAndGroups();
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return EXCEPTION;
            }
        }

        /// <summary>
        /// Add a new delegate
        /// </summary>
        /// <param name="name">delegate surname</param>
        /// <param name="firstname">delegate first name</param>
        /// <param name="title">delegate title</param>
        /// <param name="badge">delegate badge</param>
        /// <param name="username">delegate username</param>
        /// <param name="password">delegate password</param>
        /// <param name="street">street</param>
        /// <param name="sNr">street nr</param>
        /// <param name="city">city</param>
        /// <param name="pCode">post code</param>
        /// <param name="country">country</param>
        /// <param name="district">district</param>
        /// <param name="birthday">birthday</param>
        /// <param name="email">email address</param>
        /// <param name="tel">phone number</param>
        /// <param name="biography">biography</param>
        /// <param name="voting">voting right</param>
        /// <param name="votingWeight">voting weight</param>
        /// <param name="fingerprint">finger print data: 1:fingerprintstr,2:fingerprintstr|fingerprintstr:7,fingerprintstr:10</param>
        public int AddDelegate(string name, string pinId, string firstName, string title, string badgeNr, string userName, string password, string street, string streetNr, string city, string postalCode, string country, string district, string birthDate, string email, string phoneNr, string biography, bool votingRight, int votingWeight, string fingerprintData, string keypadLoginData, string middleName, string backupBadge, string authorityBadge)
        {
            if (!CuConnectState) LostCuConnectionCode();

            int result = FAILED;

            // name and firstName must not be null. Every other text field may be null and is
            // stored as an empty string, except middleName, which is stored as given.
            if (name == null || firstName == null) return result;

            List<User> existingDelegates = PluginHost.GetAllShortDelegates();

            // A supplied badge number is refused when ValidateBadge on any existing delegate
            // accepts it. This applies to the main, backup and authority badges alike.
            if (!string.IsNullOrEmpty(badgeNr) && existingDelegates.Any(x => x.ValidateBadge(badgeNr))) return result;

            if (!string.IsNullOrEmpty(backupBadge) && existingDelegates.Any(x => x.ValidateBadge(backupBadge))) return result;

            if (!string.IsNullOrEmpty(authorityBadge) && existingDelegates.Any(x => x.ValidateBadge(authorityBadge))) return result;

            DateTime parsedBirthDate;
            // Birth dates and street numbers that do not parse are stored as null rather than
            // refused.
            DateTime? birthdaydate = DateTime.TryParse(birthDate, out parsedBirthDate) ? (DateTime?)parsedBirthDate : null;
            int stNr;
            int? streetNumber = int.TryParse(streetNr, out stNr) ? (int?)stNr : null;
            // pinId and votingRight are read from the raw query rather than from the bound
            // arguments, so an absent key can be told apart from an empty or false value.
            var pinIdString = WebOperationContext.Current.IncomingRequest.UriTemplateMatch.QueryParameters["pinId"];
            var votingRightString = WebOperationContext.Current.IncomingRequest.UriTemplateMatch.QueryParameters["votingRight"];

            int intPinIdString = 0;
            // A supplied pinId must parse as an integer and be exactly 4 characters long,
            // otherwise the call answers FAILED. It is stored as the parsed integer written out
            // again, so "0123" is stored as "123". Without the key, PinId is empty.
            if (pinIdString != null && int.TryParse(pinIdString, out intPinIdString))
            {
                if (pinIdString.Length != 4) return result;
            }
            else if (pinIdString != null && !int.TryParse(pinIdString, out intPinIdString)) return result;

            try
            {
                User delegateAdd = new User
                {
                    Name = name,
                    PinId = pinIdString != null ? intPinIdString.ToString() : "",
                    MiddleName = middleName,
                    FirstName = firstName,
                    Title = title ?? "",
                    BadgeNumber = badgeNr ?? "",
                    UserName = userName ?? "",
                    Password = password ?? "",
                    Street = street ?? "",
                    StreetNumber = streetNumber,
                    City = city ?? "",
                    PostCode = postalCode ?? "",
                    Country = country ?? "",
                    District = district ?? "",
                    BirthDate = birthdaydate,
                    Email = email ?? "",
                    PhoneNumber = phoneNr ?? "",
                    BackupBadgeNumber = backupBadge ?? "",
                    DefaultNameplateLayout = string.Empty,
                    AuthorityBadgeNumber = authorityBadge ?? ""
                };

                if (fingerprintData != null)
                {
                    // Fingerprints are comma-separated "index:data" pairs: "1:abc,7:def" gives
                    // index 1 with "abc" and index 7 with "def". Data keeps everything after the
                    // first colon. An entry without a colon, including the single entry an empty
                    // string produces, throws and answers EXCEPTION. UserId is 0 because the
                    // delegate has no id yet.
                    var fps = fingerprintData.Split(new[] { ',' });
                    foreach (var fp in fps)
                    {
                        var fingerprint = new FingerprintData
                        {
                            UserId = 0,
                            Index = Convert.ToInt32(fp.Substring(0, fp.IndexOf(':'))),
                            Data = fp.Substring(fp.IndexOf(':') + 1)
                        };
                        delegateAdd.Fingerprints.Add(fingerprint);
                    }
                }

                delegateAdd.Biography = biography == null ? delegateAdd.CreateBiography("") : delegateAdd.CreateBiography(biography);

                // Without the "votingRight" key, HaveVotingRight stays null. With the key, the
                // value must be "true" or "false" in any case, or bool.Parse throws and the call
                // answers EXCEPTION.
                if (votingRightString != null)
                {
                    delegateAdd.HaveVotingRight = bool.Parse(votingRightString);
                }
                else
                {
                    delegateAdd.HaveVotingRight = null;
                }

                delegateAdd.VotingWeight = votingWeight;
                delegateAdd.NumericKeypadData = keypadLoginData;
                // Success means AddDelegate returned a non-null object.
                if (PluginHost.AddDelegate(delegateAdd) != null)
                {
                    result = SUCCESS;
                }

            }
            catch (Exception ex)
            {
                logger.Error(ex);
                result = EXCEPTION;
            }
            return result;
        }
        /// <summary>
        /// Remove delegate
        /// </summary>
        /// <param name="delegateId">delegate id</param>
        public int RemoveDelegate(int delegateId)
        {
            int result = FAILED;
            if (!CuConnectState) LostCuConnectionCode();

            try
            {
                // The host's bool decides between SUCCESS and FAILED.
                if (PluginHost.RemoveDelegates(new List<int>() { delegateId }))
                {
                    result = SUCCESS;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                result = EXCEPTION;
            }
            return result;
        }

        /// <summary>
        /// Edit delegate
        /// </summary>
        /// <param name="delegateId">Delegate id</param>
        /// <param name="name">Delegate surname</param>
        /// <param name="firstName">Delegate first name</param>
        /// <param name="title">Delegate title</param>
        /// <param name="badgeNr">Delegate badge</param>
        /// <param name="userName">Delegate username</param>
        /// <param name="password">Delegate password</param>
        /// <param name="street">Street</param>
        /// <param name="streetNr">Street nr</param>
        /// <param name="city">City</param>
        /// <param name="postalCode">Post code</param>
        /// <param name="country">Country</param>
        /// <param name="district">District</param>
        /// <param name="birthDate">Birthday</param>
        /// <param name="email">Email address</param>
        /// <param name="phoneNr">Phone</param>
        /// <param name="biography">Biography</param>
        /// <param name="votingRight">Voting right</param>
        /// <param name="votingWeight">Voting weight</param>
        /// <param name="pinId">PinID</param>
        /// <param name="fingerprintData">finger print data: 1:fingerprintstr,2:fingerprintstr|fingerprintstr:7,fingerprintstr:10</param>
        public int EditDelegate(int delegateId,
                                string name,
                                string firstName,
                                string title,
                                string badgeNr,
                                string userName,
                                string password,
                                string street,
                                string streetNr,
                                string city,
                                string postalCode,
                                string country,
                                string district,
                                string birthDate,
                                string email,
                                string phoneNr,
                                string biography,
                                bool votingRight,
                                int votingWeight,
                                string pinId,
                                string fingerprintData,
                                string keypadLoginData,
                                string middleName,
                                string backupBadge,
                                string authorityBadge)
        {
            if (!CuConnectState) LostCuConnectionCode();

            // The call is refused outright when the host does not allow delegate editing.
            if (!PluginHost.CanEditDelegates())
            {
                return FAILED;
            }

            int intPinId = 0;
            // pinId follows the same rule as in AddDelegate: numeric and exactly 4 characters.
            if (pinId != null && int.TryParse(pinId, out intPinId))
            {
                if (pinId.Length != 4) return FAILED;
            }
            else if (pinId != null && !int.TryParse(pinId, out intPinId)) return FAILED;

            List<User> existingDelegates = PluginHost.GetAllShortDelegates();

            // The badge checks skip the delegate being edited, so it may keep its own badge
            // numbers.
            if (!string.IsNullOrEmpty(badgeNr) && existingDelegates.Any(x => x.Id != delegateId && x.ValidateBadge(badgeNr))) return FAILED;

            if (!string.IsNullOrEmpty(backupBadge) && existingDelegates.Any(x => x.Id != delegateId && x.ValidateBadge(backupBadge))) return FAILED;

            if (!string.IsNullOrEmpty(authorityBadge) && existingDelegates.Any(x => x.Id != delegateId && x.ValidateBadge(authorityBadge))) return FAILED;

            DateTime parsedBirthDate;
            DateTime? bDate = DateTime.TryParse(birthDate, out parsedBirthDate) ? (DateTime?)parsedBirthDate : null;
            int stNr;
            int? streetNumber = int.TryParse(streetNr, out stNr) ? (int?)stNr : null;
            var delegateToEdit = PluginHost.GetDelegateDetail(delegateId);
            // An unknown delegate, or one with ActiveUntil set, answers FAILED.
            if (delegateToEdit == null || delegateToEdit.ActiveUntil != null)
            {
                return FAILED;
            }

            User copyDelegate;
            try
            {
                // Changes are made on a copy. Only fields whose query key is present are
                // overwritten, so absent keys keep the stored values, while a key present with an
                // empty value still overwrites its field.
                copyDelegate = delegateToEdit.CopyThisInstance();
                copyDelegate.Id = delegateId;

                if (IsIncommingRequestContainsParameter("Name")) copyDelegate.Name = name;

                if (IsIncommingRequestContainsParameter("MiddleName")) copyDelegate.MiddleName = middleName;

                if (IsIncommingRequestContainsParameter("FirstName")) copyDelegate.FirstName = firstName;

                if (IsIncommingRequestContainsParameter("Title")) copyDelegate.Title = title;

                if (IsIncommingRequestContainsParameter("BadgeNr")) copyDelegate.BadgeNumber = badgeNr;

                if (IsIncommingRequestContainsParameter("UserName")) copyDelegate.UserName = userName;

                if (IsIncommingRequestContainsParameter("Password")) copyDelegate.Password = password;

                if (IsIncommingRequestContainsParameter("Street")) copyDelegate.Street = street;

                // A "StreetNr" or "BirthDate" key whose value does not parse clears the stored
                // value to null.
                if (IsIncommingRequestContainsParameter("StreetNr")) copyDelegate.StreetNumber = streetNumber;

                if (IsIncommingRequestContainsParameter("City")) copyDelegate.City = city;

                if (IsIncommingRequestContainsParameter("PostalCode")) copyDelegate.PostCode = postalCode;

                if (IsIncommingRequestContainsParameter("Country")) copyDelegate.Country = country;

                if (IsIncommingRequestContainsParameter("District")) copyDelegate.District = district;

                if (IsIncommingRequestContainsParameter("BirthDate")) copyDelegate.BirthDate = bDate;

                if (IsIncommingRequestContainsParameter("Email")) copyDelegate.Email = email;

                if (IsIncommingRequestContainsParameter("PhoneNr")) copyDelegate.PhoneNumber = phoneNr;

                if (IsIncommingRequestContainsParameter("Biography")) copyDelegate.Biography = copyDelegate.CreateBiography(biography);

                if (IsIncommingRequestContainsParameter("VotingRight")) copyDelegate.HaveVotingRight = votingRight;

                if (IsIncommingRequestContainsParameter("VotingWeight")) copyDelegate.VotingWeight = votingWeight;

                if (IsIncommingRequestContainsParameter("PinId")) copyDelegate.PinId = intPinId.ToString();

                // Some query keys differ from the parameter names: keypad data is read under
                // "KeypadLoginCode" and fingerprints under "FingerprinterData".
                if (IsIncommingRequestContainsParameter("KeypadLoginCode")) copyDelegate.NumericKeypadData = keypadLoginData;

                if (IsIncommingRequestContainsParameter("BackupBadge")) copyDelegate.BackupBadgeNumber = backupBadge;

                if (IsIncommingRequestContainsParameter("AuthorityBadge")) copyDelegate.AuthorityBadgeNumber = authorityBadge;

                if (IsIncommingRequestContainsParameter("FingerprinterData"))
                {
                    // A present fingerprint key replaces all stored fingerprints, and a blank
                    // value leaves none. Entries use the AddDelegate format but carry this
                    // delegate's id.
                    copyDelegate.Fingerprints.Clear();
                    if (!string.IsNullOrWhiteSpace(fingerprintData))
                    {
                        foreach (var fp in fingerprintData.Split(','))
                        {
                            var fingerprint = new FingerprintData
                            {
                                UserId = delegateId,
                                Index = Convert.ToInt32(fp.Substring(0, fp.IndexOf(':'))),
                                Data = fp.Substring(fp.IndexOf(':') + 1)
                            };
                            copyDelegate.Fingerprints.Add(fingerprint);
                        }
                    }
                }

                // Only ProcessorState.Ok from EditDelegate answers SUCCESS.
                return PluginHost.EditDelegate(copyDelegate).State == ProcessorState.Ok ? SUCCESS : FAILED;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return EXCEPTION;
            }
        }

        /// <summary>
        /// Check if a parameter is contained in the incoming request
        /// </summary>
        /// <param name="parameter">name of the parameter</param>
        private bool IsIncommingRequestContainsParameter(string parameter)
        {
            // Returns false outside a web request, when WebOperationContext.Current is null. Keys
            // are matched by exact, case-sensitive string equality. A key present with an empty
            // value counts as present.
            return WebOperationContext.Current != null && WebOperationContext.Current.IncomingRequest.UriTemplateMatch.QueryParameters.AllKeys.Contains(parameter);
        }

        /// <summary>
        /// Create list with new delegates by using users imported from a external xml file
        /// </summary>
        public string ImportDelegatesFromFile(string filePath)
        {
            if (!CuConnectState) LostCuConnectionCode();

            try
            {
                // The path is handed to the host as given. The imported delegates are returned
                // ordered by id.
                var list = PluginHost.ImportDelegatesFromFile(filePath).OrderBy(x => x.Id).ToList();
                List<APIDelegateFullData> delegatesList = new List<APIDelegateFullData>();
                list.ForEach(x => delegatesList.Add(new APIDelegateFullData(x)));
                var parameters = new APIParamList("Delegates", delegatesList);

                return new APIParamList("ImportDelegatesFromFile", parameters).ParseToJson();
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return EXCEPTION.ToString();
            }
        }

        /// <summary>
        /// Get delegate
        /// </summary>
        public string GetDelegateDetails(int delegateId)
        {
            if (!CuConnectState) LostCuConnectionCode();

            try
            {
                // An unknown id answers "1" and is logged as an error.
                var cUser = PluginHost.GetAllShortDelegates().FirstOrDefault(x => x.Id == delegateId);
                if (cUser != null)
                {
                    var delegateData = new APIDelegateFullData(cUser);
                    return new APIParamList("GetDelegateDetails", delegateData).ParseToJson();
                }
                string err = "Fail request.";
                logger.Error(err);
                return FAILED.ToString();

            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return EXCEPTION.ToString();
            }
        }

        /// <summary>
        /// Apply delegates to system: Modify users on the unit
        /// </summary>
        public int ApplyDelegatesToSystem()
        {
            int result = SUCCESS;
            if (!CuConnectState) LostCuConnectionCode();

            try
            {
                // The call answers SUCCESS whenever the host returns; only an exception answers
                // EXCEPTION.
                PluginHost.ApplyDelegatesToSystem();
                result = SUCCESS;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                result = EXCEPTION;
            }
            return result;
        }

        /// <summary>
        /// Resend meeting data to system
        /// </summary>
        public int ResendMeetingData()
        {
            if (!CuConnectState) LostCuConnectionCode();

            try
            {
                // No active meeting answers FAILED. ExecutionError from the host maps to
                // EXCEPTION, and other states that are not Ok map to FAILED.
                if (((IDataSet)PluginHost).GetCurrentActiveMeeting() == 0) return FAILED;

                var result = PluginHost.SendActiveMeetingInfoToCu();
                if (result.State == ProcessorState.Ok)
                {
                    return SUCCESS;
                }
                else if (result.State == ProcessorState.ExecutionError)
                {
                    return EXCEPTION;
                }
                return FAILED;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return EXCEPTION;
            }
        }

        /// <summary>
        /// Enable or disable individual seat vote buttons
        /// </summary>
        /// <param name="seatNr">seat number</param>
        /// <param name="buttonNr">vote button id</param>
        /// <param name="enabled">boolean value</param>
        public int SetButtonsEnabled(int seatNr, int buttonNr, bool enabled)
        {
            if (!CuConnectState) LostCuConnectionCode();

            try
            {
                // true maps to VoteButtonState.On and false to Off. A false from the host answers
                // FAILED.
                VoteButtonState buttonState = VoteButtonState.Off;
                if (enabled) buttonState = VoteButtonState.On;

                return !((ICoConServiceSet)PluginHost).SetButtonsEnabled(seatNr, buttonNr, buttonState) ? FAILED : SUCCESS;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return EXCEPTION;
            }
        }

        /// <summary>
        /// Enable or disable individual seat led
        /// </summary>
        /// <param name="seatNr">seat number</param>
        /// <param name="ledNr">vote led index</param>
        /// <param name="state">"On", "Off"</param>
        public int SetLED(int seatNr, int ledNr, string state)
        {
            if (!CuConnectState) LostCuConnectionCode();

            try
            {
                // The state name is parsed ignoring case. An unknown name answers FAILED without a
                // host call.
                if (Enum.TryParse(state, true, out VoteLedState ledState))
                {
                    return !((ICoConServiceSet)PluginHost).SetLED(seatNr, ledNr, ledState) ? FAILED : SUCCESS;
                }
                return FAILED;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return EXCEPTION;
            }
        }

        /// <summary>
        /// Set next button led status
        /// </summary>
        /// <param name="unitId">Unit id</param>
        /// <param name="status">"on", "off", "Fast", "Medium", "Slow"</param>
        public int SetNextButtonLedStatus(int unitId, string status)
        {
            if (!CuConnectState) LostCuConnectionCode();

            try
            {
                // Lowercasing first makes the check ignore case, so "Fast" and "FAST" both pass
                // and reach the host as "fast". A null status throws and answers EXCEPTION.
                status = status.ToLower();
                if (status != "on" && status != "off" && status != "fast" && status != "medium" && status != "slow")
                {
                    return FAILED;
                }
                PluginHost.SetNextButtonLedStatus(unitId, status);
                return SUCCESS;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return EXCEPTION;
            }
        }

        /// <summary>
        /// Set prior led button status
        /// </summary>
        /// <param name="unitId">Unit id</param>
        /// <param name="status">"on", "off", "Fast", "Medium", "Slow"</param>
        public int SetPriorButtonLedStatus(int unitId, string status)
        {
            if (!CuConnectState) LostCuConnectionCode();

            try
            {
                // The same rules apply as in SetNextButtonLedStatus.
                status = status.ToLower();
                if (status != "on" && status != "off" && status != "fast" && status != "medium" && status != "slow")
                {
                    return FAILED;
                }
                PluginHost.SetPriorButtonLedStatus(unitId, status);
                return SUCCESS;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return EXCEPTION;
            }
        }

        /// <summary>
        /// Switch to a user screen
        /// </summary>
        /// <param name="seatId">Seat id</param>
        /// <param name="isLocked">Lock</param>
        /// <param name="isGoto">Go</param>
        /// <param name="isShow">Show</param>
        public int SetHomeScreen(int seatId, bool isLocked, bool isGoto, bool isShow)
        {
            if (!CuConnectState) LostCuConnectionCode();

            // The screen methods from here on only add the CU gate before delegating to the
            // interactive helper.
            return _interactiveApi.SetHomeScreen(seatId, isLocked, isGoto, isShow);
        }

        /// <summary>
        /// Switch to a user discussion screen
        /// </summary>
        /// <param name="seatId">Seat id</param>
        /// <param name="isLocked">Lock</param>
        /// <param name="isGoto">Go</param>
        /// <param name="isShow">Show</param>
        /// <param name="video">-1:no change 0:webcam 1:DVD(USB) 2:Tuner 3:PVR 4:RSS Feed 5:CoCoN Display 6:USB PVR</param>
        /// <param name="videoStream">Id of the custom screen</param>
        public int SetDiscussionScreen(bool isLocked, bool isGoto, bool isShow, int video, int videoStream, int seatId)
        {
            if (!CuConnectState) LostCuConnectionCode();

            return _interactiveApi.SetDiscussionScreen(isLocked, isGoto, isShow, video, videoStream, seatId);
        }

        /// <summary>
        /// Switch to a user agenda screen
        /// </summary>
        /// <param name="seatId">Seat id</param>
        /// <param name="isLocked">Lock</param>
        /// <param name="isGoto">Go</param>
        /// <param name="isShow">Show</param>
        /// <param name="select">Selected</param>
        public int SetAgendaScreen(int seatId, bool isLocked, bool isGoto, bool isShow, bool select)
        {
            if (!CuConnectState) LostCuConnectionCode();

            return _interactiveApi.SetAgendaScreen(seatId, isLocked, isGoto, isShow, select);
        }

        /// <summary>
        /// Switch to a user delegate screen
        /// </summary>
        /// <param name="seatId">Seat id</param>
        /// <param name="isLocked">Lock</param>
        /// <param name="isGoto">Go</param>
        /// <param name="isShow">Show</param>
        public int SetDelegatesScreen(int seatId, bool isLocked, bool isGoto, bool isShow)
        {
            if (!CuConnectState) LostCuConnectionCode();

            return _interactiveApi.SetDelegatesScreen(seatId, isLocked, isGoto, isShow);
        }

        /// <summary>
        /// Switch to a screen with voting
        /// </summary>
        /// <param name="seatId">Seat id</param>
        /// <param name="isLocked">Lock</param>
        /// <param name="isGoto">Go</param>
        /// <param name="isShow">Show</param>
        /// <param name="res">Result</param>
        /// <param name="graph">Graph</param>
        public int SetVotingScreen(int seatId, bool isLocked, bool isGoto, bool isShow, bool res, bool graph)
        {
            if (!CuConnectState) LostCuConnectionCode();

            return _interactiveApi.SetVotingScreen(seatId, isLocked, isGoto, isShow, res, graph);
        }

        /// <summary>
        /// Switch to a documents screen
        /// </summary>
        /// <param name="seatId">Seat id</param>
        /// <param name="isLocked">True: Lock(delegate can not change the screen)</param>
        /// <param name="isGoto">True: Automatically switch delegate screen</param>
        /// <param name="isShow">True: Unit need to display the button, it's only available when "Goto" is False</param>
        /// <param name="doc">False: Single document with page number, True: Document with path</param>
        /// <param name="isLock">False: Unit need to display the button, True: Auto switch the screen</param>
        /// <param name="page">Page number when parameter “Doc” is False</param>
        /// <param name="isFullScreen">True: full screen</param>
        public int SetDocumentsScreen(int seatId, bool isLocked, bool isGoto, bool isShow, string doc, bool isLock, int page, bool isFullScreen)
        {
            if (!CuConnectState) LostCuConnectionCode();

            return _interactiveApi.SetDocumentsScreen(seatId, isLocked, isGoto, isShow, doc, isLock, page, isFullScreen);
        }

        /// <summary>
        /// Switch to a messages screen
        /// </summary>
        /// <param name="seatId">Seat id</param>
        /// <param name="isLocked">Lock</param>
        /// <param name="isGoto">Go</param>
        /// <param name="isShow">Show</param>
        public int SetMessagesScreen(int seatId, bool isLocked, bool isGoto, bool isShow)
        {
            if (!CuConnectState) LostCuConnectionCode();

            return _interactiveApi.SetMessagesScreen(seatId, isLocked, isGoto, isShow);
        }

        /// <summary>
        /// Switch to a services screen
        /// </summary>
        /// <param name="seatId">Seat id</param>
        /// <param name="isLocked">Lock</param>
        /// <param name="isGoto">Go</param>
        /// <param name="isShow">Show</param>
        public int SetServicesScreen(int seatId, bool isLocked, bool isGoto, bool isShow)
        {
            if (!CuConnectState) LostCuConnectionCode();

            return _interactiveApi.SetServicesScreen(seatId, isLocked, isGoto, isShow);
        }

        /// <summary>
        /// Switch to a configuration screen
        /// </summary>
        /// <param name="seatId">Seat id</param>
        /// <param name="isLocked">Lock</param>
        /// <param name="isGoto">Go</param>
        /// <param name="isShow">Show</param>
        public int SetConfigurationScreen(int seatId, bool isLocked, bool isGoto, bool isShow)
        {
            if (!CuConnectState) LostCuConnectionCode();

            return _interactiveApi.SetConfigurationScreen(seatId, isLocked, isGoto, isShow);
        }

        /// <summary>
        /// Remove screen locked
        /// </summary>
        public string RemoveScreenLock()
        {
            if (!CuConnectState) LostCuConnectionCode();

            try
            {
                // The host's result is sent as its string form under "success". Any error is
                // answered as "False", never as a numeric code.
                var result = ((IScreenControlSet)PluginHost).RemoveScreenLock();

                var parameters = new APIParamList("success", result.ToString());
                return new APIParamList("RemoveScreenLock", parameters).ParseToJson();
            }
            catch (Exception)
            {
                var parameters = new APIParamList("success", "False");
                return new APIParamList("RemoveScreenLock", parameters).ParseToJson();
            }
        }

        /// <summary>
        /// The text is built as yyyy/MM/dd HH:mm:ss from the DateTime's own fields, in 24-hour time
        /// and zero-padded, with no time-zone conversion and no culture separators. Hour 9, minute
        /// 5 and second 3 become "09:05:03".
        /// </summary>
        internal string DateTimerToString(DateTime timer)
        {
            try
            {
                var timeyear = timer.Year;
                var timemonth = timer.Month;
                var timeday = timer.Day;
                var timehour = timer.Hour;
                var timeminute = timer.Minute;
                var timesecond = timer.Second;

                return timeyear.ToString("D4") + "/" + timemonth.ToString("D2") + "/" + timeday.ToString("D2") + " " + timehour.ToString("D2") + ":" + timeminute.ToString("D2") + ":" + timesecond.ToString("D2");
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return "-1";
            }
        }

        /// <summary>
        /// The value of execute() is wrapped under functionName and serialized. For an
        /// ApplicationException or ArgumentException the message itself is returned as the raw
        /// body, as plain text rather than JSON. Any other exception gives "-1".
        /// </summary>
        private string ExecuteApiFunction(string functionName, Func<object> execute)
        {
            try
            {
                return new APIParamList(functionName, execute()).ParseToJson();
            }
            catch (ApplicationException ex)
            {
                logger.Error(ex, ex.Message);
                return ex.Message;
            }
            catch (ArgumentException ex)
            {
                logger.Error(ex, ex.Message);
                return ex.Message;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return "-1";
            }
        }

        /// <summary>
        /// A lambda that returns int binds to this overload rather than the object one, so the
        /// result stays a bare code and is not wrapped in JSON. Every exception type ends as
        /// EXCEPTION (-1).
        /// </summary>
        private int ExecuteApiFunction(string functionName, Func<int> func)
        {
            try
            {
                return func();
            }
            catch (ApplicationException ex)
            {
                logger.Error(ex, ex.Message);
                return EXCEPTION;
            }
            catch (ArgumentException ex)
            {
                logger.Error(ex, ex.Message);
                return EXCEPTION;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return EXCEPTION;
            }
        }

        private int ExecuteApiFunction(Func<int> func)
        {
            try
            {
                return func();
            }
            catch (ApplicationException ex)
            {
                logger.Error(ex, ex.Message);
                return EXCEPTION;
            }
            catch (ArgumentException ex)
            {
                logger.Error(ex, ex.Message);
                return EXCEPTION;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return EXCEPTION;
            }
        }

        #region INotification

        public IAsyncResult BeginWaitNotification(string id, AsyncCallback callback, object state)
        {
            // A known client is marked connected before the wait starts. An unknown id still gets
            // a wait result, built with a null connection.
            var conn = ClientConnection.GetConnectionClient(id);
            if (conn != null)
            {
                conn.ClientConnected();

            }
            // The request's WebOperationContext is handed to the wait result here, while it is
            // still current.
            var context = WebOperationContext.Current;
            return new CoConNotificationResult(conn, context, callback, state, 30, 20);
        }

        public string EndWaitNotification(IAsyncResult result)
        {
            // Anything other than a CoConNotificationResult is refused with ArgumentException.
            // WaitForResult is called before Result is read.
            var resultAsWebAsyncResult = result as CoConNotificationResult;
            if (!(result is CoConNotificationResult))
            {
                throw new ArgumentException("result was of the wrong type!");
            }

            resultAsWebAsyncResult.WaitForResult();

            return resultAsWebAsyncResult.Result;
        }
        #endregion

        /// <summary>
        /// Send control room message to operator
        /// </summary>
        /// <param name="msg">Message</param>
        public int SendMsgToOperator(string msg)
        {
            try
            {
                // This method is not gated on CU connection; the host's bool decides the code.
                return ((IControlRoomSet)PluginHost).SendMsgToOperator(msg) ? SUCCESS : FAILED;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return EXCEPTION;
            }
        }

        /// <summary>
        /// Set or update a custom button of a seat.
        /// Text and color can be updated separately by setting "unchanged" as parameter.
        /// Button exists per default and is not added with this function. "Show" default is false.
        /// </summary>
        /// <param name="seatId">Seat ID to access the seatbar</param>
        /// <param name="bid">Button ID</param>
        /// <param name="text">Button Text (use unchanged to leave the text unchanged)</param>
        /// <param name="fgColor">Button Text Color (use unchanged to leave the Color unchanged)</param>
        /// <param name="bgColor">Button Background Color (use unchanged to leave the Color unchanged)</param>
        /// <param name="show">Button is shown on unit</param>
        public string SetCustomButtonOnSeat(int seatId, int bid, string text, string fgColor, string bgColor, bool show, bool enableDown, bool enableUp)
        {
            if (!CuConnectState) LostCuConnectionCode();

            return _interactiveApi.SetCustomButtonOnSeat(seatId, bid, text, fgColor, bgColor, show, enableDown, enableUp);
        }

        /// <summary>
        /// Set or update a custom button to be used on all seats,room.
        /// Text and color can be updated separately by setting "unchanged" as parameter.
        /// Button exists per default and is not added with this function. "Show" default is false.
        /// </summary>
        /// <param name="bid">Button ID</param>
        /// <param name="text">Button Text (use unchanged to leave the text unchanged)</param>
        /// <param name="fgColor">Button Text Color (use unchanged to leave the Color unchanged)</param>
        /// <param name="bgColor">Button Background Color (use unchanged to leave the Color unchanged)</param>
        /// <param name="show">Button is shown on unit</param>
        public string SetCustomButtonOnRoom(int bid, string text, string fgColor, string bgColor, bool show, bool enableDown, bool enableUp)
        {
            if (!CuConnectState) LostCuConnectionCode();

            return _interactiveApi.SetCustomButtonOnRoom(bid, text, fgColor, bgColor, show, enableDown, enableUp);
        }

        /// <summary>
        /// Set or update a custom label on seat.
        /// Text and color can be updated separately by setting "unchanged" as parameter.
        /// Labels are created and deleted during runtime. "Show" defaults to false.
        /// </summary>
        /// <param name="seatId">Seat ID to access the seatbar</param>
        /// <param name="lid">Label ID</param>
        /// <param name="text">Label Text (use unchanged to leave the text unchanged)</param>
        /// <param name="fgColor">Label Text Color (use unchanged to leave the Color unchanged)</param>
        /// <param name="bgColor">Label Background Color (use unchanged to leave the Color unchanged)</param>
        /// <param name="show">Label is shown on unit</param>
        public string SetCustomLabelOnSeat(int seatId, int lid, string text, string fgColor, string bgColor, bool show)
        {
            if (!CuConnectState) LostCuConnectionCode();

            return _interactiveApi.SetCustomLabelOnSeat(seatId, lid, text, fgColor, bgColor, show);
        }

        /// <summary>
        /// Set or update a custom label used on all seat.
        /// Text and color can be updated separately by setting "unchanged" as parameter.
        /// Labels are created and deleted during runtime. "Show" defaults to false.
        /// </summary>
        /// <param name="lid">Label ID</param>
        /// <param name="text">Label Text (use unchanged to leave the text unchanged)</param>
        /// <param name="fgColor">Label Text Color (use unchanged to leave the Color unchanged)</param>
        /// <param name="bgColor">Label Background Color (use unchanged to leave the Color unchanged)</param>
        /// <param name="show">Label is shown on unit</param>
        public string SetCustomLabelOnRoom(int lid, string text, string fgColor, string bgColor, bool show)
        {
            if (!CuConnectState) LostCuConnectionCode();

            return _interactiveApi.SetCustomLabelOnRoom(lid, text, fgColor, bgColor, show);
        }

        /// <summary>
        /// Sets or updates a custom screen for the specified seat. Screen exists by default and is not added with this function.
        /// Label "Show" defaults to false, "Go" screen defaults to false and "Lock" defaults to false.
        /// </summary>
        /// <param name="seatId">Seat ID to access the seatbar</param>
        /// <param name="screenId">screen ID</param>
        /// <param name="title">Screen Title (use unchanged to leave the text unchanged)</param>
        /// <param name="content">Screen Content (use unchanged to leave the color unchanged)</param>
        /// <param name="show">Screen is shown on unit</param>
        /// <param name="go">Switches the delegate to the screen</param>
        /// <param name="Lock">Locks the unit to the screen</param>
        /// <param name="fullscreen">Displays the screen to the delegate</param> 
        public string SetCustomScreenOnSeat(int seatId, int screenId, string title, string content, bool show, bool go, bool Lock, bool fullscreen)
        {
            if (!CuConnectState) LostCuConnectionCode();

            return _interactiveApi.SetCustomScreenOnSeat(seatId, screenId, title, content, show, go, Lock, fullscreen);
        }

        /// <summary>
        /// Sets or updates a custom screen to be used by all seats. Screen exists by default and is not added with this function.
        /// Label "Show" defaults to false, "Go" screen defaults to false and "Lock" defaults to false.
        /// </summary>
        /// <param name="screenId">screen ID</param>
        /// <param name="title">Screen Title (use unchanged to leave the text unchanged)</param>
        /// <param name="content">Screen Content (use unchanged to leave the color unchanged)</param>
        /// <param name="show">Screen is shown on unit</param>
        /// <param name="go">Switches the delegate to the screen</param>
        /// <param name="Lock">Locks the unit to the screen</param>
        /// <param name="fullscreen">Displays the screen to the delegate</param> 
        public string SetCustomScreenOnRoom(int screenId, string title, string content, bool show, bool go, bool Lock, bool fullscreen)
        {
            if (!CuConnectState) LostCuConnectionCode();

            return _interactiveApi.SetCustomScreenOnRoom(screenId, title, content, show, go, Lock, fullscreen);
        }

        /// <summary>
        /// Notify unit thats a call from external party has been initiated
        /// </summary>
        /// <param name="unitIds">Comma separated list of unit Ides or one unit id</param>
        /// <param name="isBeep">Indicate if calling sound should be played</param>
        public string NotifyExternalCall(string unitIds, bool isBeep)
        {
            if (!CuConnectState) LostCuConnectionCode();

            return ExecuteApiFunction(MethodBase.GetCurrentMethod().Name, () =>
            {
                // StringSplitOptions.None keeps empty entries, so "3,,4" or a trailing comma
                // throws FormatException in int.Parse and answers "-1". A single id without commas
                // is accepted.
                var units = unitIds.Split(new[] { "," }, StringSplitOptions.None);
                return ((IControlRoomSet)this.PluginHost).ExternalConversationInitiated(units.Select(int.Parse).ToList(), isBeep);
            });
        }
        /// <summary>
        /// Gets CU IP address
        /// </summary>
        /// <returns>CU ip address</returns>
        public string GetCuIpFromConfigration()
        {
            try
            {
                // This method and the three after it are not gated on CU connection, and they
                // answer errors with plain text rather than codes.
                var result = this.PluginHost.GetCuIpFromConfigration();
                var parameters = new APIParamList("IpAddress", result);
                return new APIParamList("GetCuIpAddress", parameters).ParseToJson();
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return "Get Unicos ip failed";
            }
        }

        /// <summary>
        /// Gets CoconServer version
        /// </summary>
        /// <returns>server version</returns>
        public string GetCoconServerVersion()
        {
            try
            {
                var result = this.PluginHost.GetCoconServerVersion();
                var parameters = new APIParamList("Version", result);
                return new APIParamList("GetCoconServerVersion", parameters).ParseToJson();
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return "Get Cocon Server Version failed";
            }
        }

        /// <summary>
        /// Sets a CU IP address to configuration file
        /// </summary>
        /// <param name="cuIp">CU ip</param>
        public string SetCuIpToConfigration(string cuIp)
        {
            try
            {
                var status = this.PluginHost.SetCuIpToConfigration(cuIp);
                var parameter = new APIParamList("result", status, "IpAddress", cuIp);
                return new APIParamList("SetCuIpAddress", parameter).ParseToJson();
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return "Set Unicos ip failed";
            }
        }

        /// <summary>
        /// Restart Coconserver
        /// </summary>
        /// <returns>restart result</returns>
        public string RestartCoconServer()
        {
            try
            {
                var result = this.PluginHost.RestartCoconServer();
                if (result)
                {
                    return "Restart CoconServer Success";
                }
                else
                {
                    return "Restart CoconServer Failed";
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return "Restart CoconServer Failed";
            }
        }

        /// <summary>
        /// Gets the amount of votes and who has voted already
        /// </summary>
        /// <returns>amounts of votes</returns>
        public string GetAmountOfVotes()
        {
            if (!CuConnectState) LostCuConnectionCode();

            try
            {
                // All three lists must be present. A null result, or any null list, answers the
                // plain text "There is no running voting". The counts are the lengths of the
                // lists.
                var votingResult = this.PluginHost.GetRetrieveVotingResult();
                if (votingResult != null)
                {
                    if (votingResult.Voted == null || votingResult.NotVoted == null || votingResult.Total == null)
                    {
                        return "There is no running voting";
                    }

                    var parameters = new APIParamList("Total voted", votingResult.Voted.Count,
                        "Total not voted", votingResult.NotVoted.Count,
                        "Entitled to vote", votingResult.Total.Count);

                    return new APIParamList("GetAmountOfVotes", parameters).ParseToJson();
                }
                return "There is no running voting";

            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return "-1";
            }
        }

        public string GetRoomServerName()
        {
            // The room name, room info and connection status are not gated here; the synoptic and
            // clearing methods below are.
            return _roomApi.GetRoomServerName();
        }

        public string GetActiveRoomInfo()
        {
            return _roomApi.GetActiveRoomInfo();
        }

        public string GetStatusOfCuAndDbConnection()
        {
            return _roomApi.GetStatusOfCuAndDbConnection();
        }

        public string AddSynoptic()
        {
            if (!CuConnectState) LostCuConnectionCode();
            return _roomApi.AddSynoptic();
        }

        public int ClearAllMeetingAndDelegateData(bool isIncludeService = true)
        {
            if (!CuConnectState) LostCuConnectionCode();
            return _roomApi.ClearAllMeetingAndDelegateData(isIncludeService);
        }

        public string GetRoomSynoptic(int synopticid)
        {
            if (!CuConnectState) LostCuConnectionCode();
            return _roomApi.GetRoomSynoptic(synopticid);
        }
        /// <summary>
        /// add a new voting template via API.
        /// </summary>
        public int AddVotingTemplate(
            string title,
            int nrOfOptions,
            bool isPrintedWhenStop,
            bool isVotingNumber,
            int abstainOption,
            int abstainIndex,
            string description1,
            string option1,
            int symbolIndex1,
            string ledColor1,
            bool isAbstain1,
            string msgOfMajority1,
            string description2,
            string option2,
            int symbolIndex2,
            string ledColor2,
            bool isAbstain2,
            string msgOfMajority2,
            string description3,
            string option3,
            int symbolIndex3,
            string ledColor3,
            bool isAbstain3,
            string msgOfMajority3,
            string description4,
            string option4,
            int symbolIndex4,
            string ledColor4,
            bool isAbstain4,
            string msgOfMajority4,
            string description5,
            string option5,
            int symbolIndex5,
            string ledColor5,
            bool isAbstain5,
            string msgOfMajority5,
            string description6,
            string option6,
            int symbolIndex6,
            string ledColor6,
            bool isAbstain6,
            string msgOfMajority6,
            string description7,
            string option7,
            int symbolIndex7,
            string ledColor7,
            bool isAbstain7,
            string msgOfMajority7,
            string description8,
            string option8,
            int symbolIndex8,
            string ledColor8,
            bool isAbstain8,
            string msgOfMajority8,
            string description9,
            string option9,
            int symbolIndex9,
            string ledColor9,
            bool isAbstain9,
            string msgOfMajority9,
            string description10,
            string option10,
            int symbolIndex10,
            string ledColor10,
            bool isAbstain10,
            string msgOfMajority10,
            int badgeOption,
            int overallOption,
            int individualOption,
            bool canCorrect,
            bool hasPin,
            bool isWeightUsed,
            bool isOperatorIndicated,
            bool isSignageIndicated,
            int panelIndicationOption,
            bool isEnabledOfAgendaTimer,
            string durationOfAgendaTimer,
            string warningOfAgendaTimer,
            bool isCountDownOfAgendaTimer,
            bool canExceedOfAgendaTimer,
            bool isEnabledOfVotingTimer,
            string durationOfVotingTimer,
            string warningOfVotingTimer,
            bool isCountDownOfVotingTimer,
            bool canExceedOfVotingTimer,
            bool isEnabledOfQuorum,
            bool isAbsoluteOfQuorum,
            decimal valueOfQuorum,
            int optionOfQuorum,
            bool isEnabledOfQuorumMsg,
            string quorumMsg,
            bool isAbsoluteOfOutcom,
            decimal valueOfMajority,
            int majorityOption,
            bool isMultipleVotingSelection,
            int multipleVotingSelectionNumber,
            bool isEnabledOfOutcomMsg,
            string passedMsg,
            string failedMsg,
            string hungMsg = "HelloWorld",
            bool isEnabledOfMajorityMsg = false,
            int hungVoteSetting = 0,
            bool isUnanimous = false,
            bool isReLoginBeforeVote = false)
        {
            try
            {
                // An empty title answers EXCEPTION, not FAILED.
                if (string.IsNullOrEmpty(title))
                {
                    return EXCEPTION;
                }

                // Without the "NrOfOptions" key the template gets 3 options. Option data is read
                // for all 10 slots, but only the first nrOfOptionsRecept are applied. A value
                // above 10 indexes past the array and answers EXCEPTION, and a value of 0 or less
                // applies none.
                int nrOfOptionsRecept = hasValue("NrOfOptions", nrOfOptions) ?? 3;

                // Every Update call up to SaveVotingTemlate fills in the template begun by
                // CreateVotingTemplate. An exception partway through skips the save.
                PluginHost.CreateVotingTemplate(
                   title,
                   nrOfOptionsRecept,
                   hasValue("IsPrinted", isPrintedWhenStop),
                   hasValue("IsVotingNumber", isVotingNumber),
                   hasValue("AbstainOption", abstainOption),
                   hasValue("AbstainIndex", abstainIndex));

                VotingOption[] votingOptions = new VotingOption[10];

                // Slot data comes from the query keys Description{n}, Option{n}, SymbolIndex{n},
                // LedColour{n}, IsAbstain{n} and MsgOfMajority{n}, not from the bound parameters.
                for (int index = 1; index <= 10; index++)
                {
                    updateVotingOptions(index, votingOptions);
                }

                for (int i = 1; i <= nrOfOptionsRecept; i++)
                {
                    VotingOption opt = votingOptions[i - 1];
                    PluginHost.UpdateVotingOption(i, opt.Description, opt.Name, opt.SymbolIndex, opt.LedColor, opt.IsAbstain, opt.MsgOfMajority);
                }

                // Without the "NrOfMultipleVotingSelection" key the value is 2. With multiple
                // selection on, it is capped at the option count, so 5 with 3 options becomes 3.
                multipleVotingSelectionNumber = hasValue("NrOfMultipleVotingSelection", multipleVotingSelectionNumber) ?? 2;
                if (isMultipleVotingSelection && multipleVotingSelectionNumber > nrOfOptionsRecept) multipleVotingSelectionNumber = nrOfOptionsRecept;
                // Multiple selection forces CanCorrect to true here, and operator and signage
                // indication to true in the next call, whatever the request says.
                PluginHost.UpdateVotingSetting(
                    hasValue("BadgeOption", badgeOption),
                    hasValue("OverallOption", overallOption),
                    hasValue("IndividualOption", individualOption),
                    isMultipleVotingSelection ? true : hasValue("CanCorrect", canCorrect),
                    hasValue("HasPin", hasPin),
                    hasValue("IsWeightUsed", isWeightUsed),
                    hasValue("IsUnanimous", isUnanimous),
                    isMultipleVotingSelection,
                    multipleVotingSelectionNumber, isReLoginBeforeVote);

                PluginHost.UpdateVotingIndication(
                    isMultipleVotingSelection ? true : hasValue("IsOperatorIndicated", isOperatorIndicated),
                    isMultipleVotingSelection ? true : hasValue("IsSignageIndicated", isSignageIndicated),
                    hasValue("PanelIndicationOption", panelIndicationOption));

                // Timer durations and warnings are passed through as given, without the presence
                // check applied to the flags.
                PluginHost.UpdateAgendaTimer(
                    hasValue("EnableAgendaTimer", isEnabledOfAgendaTimer),
                    durationOfAgendaTimer,
                    warningOfAgendaTimer,
                    hasValue("CountDownOfAgendaTimer", isCountDownOfAgendaTimer),
                    hasValue("ExceedOfAgendaTimer", canExceedOfAgendaTimer));

                PluginHost.UpdateVotingTimer(
                    hasValue("EnableVotingTimer", isEnabledOfVotingTimer),
                    durationOfVotingTimer,
                    warningOfVotingTimer,
                    hasValue("CountDownOfVotingTimer", isCountDownOfVotingTimer),
                    hasValue("ExceedOfVotingTimer", canExceedOfVotingTimer));

                PluginHost.UpdateVotingQuorum(
                    hasValue("EnableQuorum", isEnabledOfQuorum),
                    hasValue("AbsoluteOfQuorum", isAbsoluteOfQuorum),
                    hasValue("ValueOfQuorum", valueOfQuorum),
                    hasValue("OptionOfQuorum", optionOfQuorum),
                    hasValue("EnableQuorumMsg", isEnabledOfQuorumMsg),
                    quorumMsg);

                PluginHost.UpdateVotingOutcome(
                    hasValue("AbsoluteOfOutcome", isAbsoluteOfOutcom),
                    hasValue("ValueOfMajority", valueOfMajority),
                    hasValue("MajorityOption", majorityOption)
                );

                PluginHost.UpdateOutcomeMessage(
                    hasValue("EnableOutcomMsg", isEnabledOfOutcomMsg),
                    passedMsg,
                    failedMsg,
                    hungMsg,
                    hasValue("EnabledMajorityMsg", isEnabledOfMajorityMsg)
                );

                PluginHost.UpdateHungVotingSetting(
                    hasValue("HungVoteSetting", hungVoteSetting)
                );

                PluginHost.SaveVotingTemlate();
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return EXCEPTION;
            }
            return SUCCESS;
        }

        /// <summary>
        /// Update voting options.
        /// </summary>
        /// <param name="index">voting index</param>
        /// <param name="options">voting option information.</param>
        private void updateVotingOptions(int index, VotingOption[] options)
        {
            // Reads one slot, index 1 to 10, from the raw query; absent keys give null fields. A
            // SymbolIndex or IsAbstain value that does not convert throws and fails the whole
            // AddVotingTemplate call.
            var paramName = "Description";
            var template_Desc = WebOperationContext.Current.IncomingRequest.UriTemplateMatch.QueryParameters[paramName + index];

            var template_Options = "Option";
            var template_Option = WebOperationContext.Current.IncomingRequest.UriTemplateMatch.QueryParameters[template_Options + index];

            var template_SymbolStr = "SymbolIndex";
            var symbolIndexStr = WebOperationContext.Current.IncomingRequest.UriTemplateMatch.QueryParameters[template_SymbolStr + index];
            int? template_SymbolIndex = null;

            if (symbolIndexStr != null)
            {
                template_SymbolIndex = (int)Convert.ChangeType(symbolIndexStr, typeof(Int32));
            }

            var template_Colours = "LedColour";
            var template_Colour = WebOperationContext.Current.IncomingRequest.UriTemplateMatch.QueryParameters[template_Colours + index];

            var template_Abstain = "IsAbstain";
            var abstainStr = WebOperationContext.Current.IncomingRequest.UriTemplateMatch.QueryParameters[template_Abstain + index];
            bool? template_Abstaining = null;
            if (abstainStr != null)
            {
                template_Abstaining = (bool)Convert.ChangeType(abstainStr, typeof(Boolean));
            }

            var template_Msg = "MsgOfMajority";
            var template_MsgMajority = WebOperationContext.Current.IncomingRequest.UriTemplateMatch.QueryParameters[template_Msg + index];

            // Create a list with the voting option data
            options[index - 1] = new VotingOption(template_Desc, template_Option, template_SymbolIndex, template_Colour, template_Abstaining, template_MsgMajority);
        }

        /// <summary>
        /// Read-only holder for one option slot. The nullable fields keep "not supplied" distinct
        /// from 0 or false.
        /// </summary>
        private class VotingOption
        {
            public string Description { get; private set; }

            public string Name { get; private set; }

            public int? SymbolIndex { get; private set; }

            public string LedColor { get; private set; }

            public bool? IsAbstain { get; private set; }

            public string MsgOfMajority { get; private set; }

            public VotingOption(string desc, string name, int? symbolIndex, string ledColor, bool? isAbstain, string msgOfMajority)
            {
                Description = desc;
                Name = name;
                SymbolIndex = symbolIndex;
                LedColor = ledColor;
                IsAbstain = isAbstain;
                MsgOfMajority = msgOfMajority;
            }
        }

        private T? hasValue<T>(string paramName, T value) where T : struct
        {
            // Returns the bound value only when its query key is present, otherwise null, so the
            // host can tell a supplied 0 or false from one that was never sent. It reads
            // WebOperationContext.Current and therefore throws outside a web request.
            if (WebOperationContext.Current.IncomingRequest.UriTemplateMatch.QueryParameters[paramName] != null) return value;
            return null;
        }

        /// <summary>
        /// Set the system interface language
        /// </summary>
        /// <param name="id">Language Id
        /// 0: English
        /// 1: German
        /// 2: French
        /// 3: Italy
        /// 4: Polish
        /// 5: Spanish
        /// 6: PersianFarsi
        /// 7: Danish
        /// 8: Russian
        /// 9: Turkmenistan
        /// 10: Arabic
        /// 11: Uzbekistan
        /// 12: Kazakhstan
        /// 13: Rumanian
        /// 14: Finnish
        /// 15: Bulgarian
        /// 16: Croatian
        /// 17: TraditionalChinese
        /// 18: SimplifiedChinese
        /// 19: Hindi
        /// 20: Korean
        /// 21: Japanese
        /// 22: Dutch
        /// 23: Swedish
        /// 24: Chechen
        /// 25: Ukrainian
        /// 26: Serbian
        /// 27: Norwegian
        /// </param>
        public int SetUnicosInterfaceLanguage(int id)
        {
            // This method is not gated on CU connection.
            return _interactiveApi.SetUnicosInterfaceLanguage(id);
        }

        /// <summary>
        /// Gets all services predefined in the service database.
        /// </summary>
        public string GetServiceList()
        {
            if (!CuConnectState) LostCuConnectionCode();

            return _interactiveApi.GetServiceList();
        }

        /// <summary>
        /// Gets all services predefined and assigned, if available, to a meeting in the service database.
        /// </summary>
        /// <param name="meetingId">id of the meeting you want the service request state for</param>
        public string GetServiceListByMeetingId(int meetingId)
        {
            if (!CuConnectState) LostCuConnectionCode();

            return _interactiveApi.GetServiceListByMeetingId(meetingId);
        }

        /// <summary>
        /// Gets all service request states for all services.
        /// </summary>
        public string GetServiceRequestStates()
        {
            if (!CuConnectState) LostCuConnectionCode();

            return _interactiveApi.GetServiceRequestStates();
        }

        /// <summary>
        /// Sets request status of the service on the given seat.
        /// </summary>
        /// <param name="seatId">Seat number of the delegates, where a service request should be activated</param>
        /// <param name="serviceId">Id of the service, for which a request should be sent</param>
        /// <param name="status">Status of the service request. 0 = Inactive/deactivate service request of delegate, 1 = Active/activate service request of delegate, 2 = Pending request was cancel from service guard.</param> 
        public int SetServiceRequestState(int seatId, int serviceId, int status)
        {
            if (!CuConnectState) LostCuConnectionCode();

            return _interactiveApi.SetServiceRequestState(seatId, serviceId, status);
        }

        /// <summary>
        /// Method to get the individual voting results
        /// </summary>
        public string GetIndividualVotingResults(int id)
        {
            if (!CuConnectState) LostCuConnectionCode();
            return ExecuteApiFunction("IndividualVotingResults", () =>
            {
                // A non-voting item or an unknown id answers an empty VotingResults list. The
                // top-level key is always "IndividualVotingResults".
                var votingItem = ((IDataSet)PluginHost).GetAgendaItem(id) as VotingAgendaItem;

                if (votingItem != null)
                {
                    var v = votingItem.SeeIndividualVoteResultOption;
                    // A secret vote reports option id 0 for every delegate. With multiple
                    // selection it still takes the single-choice paths.
                    var isSecretVote = (v == 5) ? true : false; // SecretVote == 5

                    // Live choices are read only for the active item while its voting is started
                    // or paused. In every other case, including a stopped voting on the active
                    // item, the stored votes below are used.
                    if (PluginHost.GetActiveAgendaItem() == id)
                    {
                        var status = ((IVotingSet)PluginHost).GetVotingStatus();

                        if (this.IsVotingRunning(status))
                        {
                            // Multiple voting is enabled for this voting
                            if (votingItem.IsMultipleSelectionEnabled && !isSecretVote)
                            {
                                // Live choice values are matched against OptionChoice + 1, so a
                                // choice of 2 selects the option whose OptionChoice is 1.
                                // Delegates who have made no choice yet are left out. A seat that
                                // cannot be found is reported as 0.
                                return new APIParamList("Id", id, "VotingResults", ((IVotingSet)PluginHost).GetVotingChoiceInfo().Where(x => x.Value.Any()).Select(choice =>
                                    new APIIndividualVote<int[]>
                                    {
                                        DelegateId = choice.Key.ID,
                                        VotingOptionId = votingItem.VotingOptions.Where(vo => choice.Value.Contains((int)vo.OptionChoice + 1)).Select(vo => vo.Id).ToArray(),
                                        SeatNumber = ((IDataSet)PluginHost).GetSeatBySystemUnitId(choice.Key.SystemUnitId)?.Number ?? 0
                                    }).ToList());
                            }
                            else // Multiple voting is not enabled for this voting
                            {
                                // Only the first choice of each delegate is reported, and a choice
                                // that matches no option reports 0.
                                return new APIParamList("Id", id, "VotingResults", ((IVotingSet)PluginHost).GetVotingChoiceInfo().Where(x => x.Value.Any()).Select(choice =>
                                    new APIIndividualVote<int>
                                    {
                                        DelegateId = choice.Key.ID,
                                        VotingOptionId = isSecretVote ? 0 : votingItem.VotingOptions.SingleOrDefault(o => (int)o.OptionChoice + 1 == choice.Value[0])?.Id ?? 0,
                                        SeatNumber = ((IDataSet)PluginHost).GetSeatBySystemUnitId(choice.Key.SystemUnitId)?.Number ?? 0
                                    }).ToList());
                            }
                        }
                    }

                    // Multiple voting is enabled for this voting
                    if (votingItem.IsMultipleSelectionEnabled && !isSecretVote)
                    {
                        // Stored votes are grouped per delegate, and each vote's option id is
                        // appended in the order the votes are returned.
                        var simulatedVotingData = new List<APIIndividualVote<int[]>>();

                        // Get all votes
                        foreach (var vote in ((IDataSet)PluginHost).GetIndividualVotes(id))
                        {
                            // Try find delegate in the simulated data list
                            var delegateVotes = simulatedVotingData.SingleOrDefault(x => x.DelegateId == vote.VoteUser?.UserId);
                            // A vote without a VoteUser never matches an existing entry, because
                            // comparing an int with null is false. Each such vote therefore
                            // becomes its own entry with DelegateId 0.
                            if (delegateVotes == null)
                            {
                                // There is no entry for this delegate --> We have to create a new one
                                simulatedVotingData.Add(new APIIndividualVote<int[]>
                                {
                                    DelegateId = vote.VoteUser?.UserId ?? 0,
                                    VotingOptionId = new[] { vote.VotedOption.Id },
                                    SeatNumber = ((IDataSet)PluginHost).GetSeatBySystemUnitId(vote.SystemUnitId)?.Number ?? 0
                                });
                            }
                            else
                            {
                                // There is already an entry for this delegate --> We have to add another vote to this delegate
                                delegateVotes.VotingOptionId = delegateVotes.VotingOptionId.Concat(new[] { vote.VotedOption.Id }).ToArray();
                            }
                        }

                        return new APIParamList("Id", id, "VotingResults", simulatedVotingData);
                    }

                    var simulatedResult = new List<APIIndividualVote<int>>();

                    foreach (var vote in ((IDataSet)PluginHost).GetIndividualVotes(id))
                    {
                        // Only the first stored vote of each delegate is kept and later ones are
                        // ignored. A vote without a VoteUser never matches an entry, so each one
                        // is added separately with DelegateId 0.
                        if (simulatedResult.SingleOrDefault(x => x.DelegateId == vote.VoteUser?.UserId) == null)
                        {
                            simulatedResult.Add(new APIIndividualVote<int>
                            {
                                DelegateId = vote.VoteUser?.UserId ?? 0,
                                VotingOptionId = isSecretVote == true ? 0 : vote.VotedOption.Id,
                                SeatNumber = ((IDataSet)PluginHost).GetSeatBySystemUnitId(vote.SystemUnitId)?.Number ?? 0
                            });
                        }
                    }

                    // Multiple voting is not enabled for this voting
                    return new APIParamList("Id", id, "VotingResults", simulatedResult);
                }
                // There is no votingItem with this Id
                return new APIParamList("Id", id, "VotingResults", new List<APIIndividualVote<int>>());
            });
        }

        /// <summary>
        /// Stop the presence detection
        /// </summary>
        public int StopPresenceDetection(int presence)
        {
            if (!CuConnectState) LostCuConnectionCode();

            return ExecuteApiFunction(MethodBase.GetCurrentMethod().Name, () =>
            {
                var votingItem = PluginHost.GetActiveVotingAgendaItem();
                // This needs an active voting item with quorum enabled. QuorumDeterminedBy values
                // 3 and 5 are refused. The presence argument is used only for value 4 and ignored
                // for the others.
                if (votingItem == null || votingItem.IsQuorumEnable != true)
                {
                    return FAILED;
                }

                if (votingItem.QuorumDeterminedBy == 5 || votingItem.QuorumDeterminedBy == 3)
                {
                    return FAILED;
                }

                if (votingItem.QuorumDeterminedBy == 4)
                {
                    ((IVotingSet)PluginHost).SetPresenceCount(presence);
                }

                if (!((IVotingSet)PluginHost).StopPresenceDetection())
                {
                    return FAILED;
                }
                else
                {
                    return SUCCESS;
                }
            });
        }

        /// <summary>
        /// Clears the quorum message in the operator display and the delegate screen
        /// </summary>
        public int ClearQuorumMessage()
        {
            if (!CuConnectState) LostCuConnectionCode();

            return ExecuteApiFunction(MethodBase.GetCurrentMethod().Name, () =>
            {
                PluginHost.ClearQuorumMessage();
                return SUCCESS;
            });
        }

        private bool IsVotingRunning(VotingStatus state)
        {
            // Started and paused count as running; idle and stopped do not.
            return state == VotingStatus.VotingStarted || state == VotingStatus.VotingPaused;
        }

        /// <summary>
        /// Method to disable or enable delegate screen
        /// </summary>
        public int DisableDelegateScreen(bool isDisabled)
        {
            if (!CuConnectState) LostCuConnectionCode();

            return _interactiveApi.DisableDelegateScreen(isDisabled);
        }

        /// <summary>
        /// Delete voting template
        /// </summary>
        /// <param name="title">voting template title</param>
        public int DeleteVotingTemplate(string title)
        {
            if (!CuConnectState) LostCuConnectionCode();

            return ExecuteApiFunction(MethodBase.GetCurrentMethod().Name, () =>
            {
                // A null template list or an unknown title answers FAILED. Two titles that differ
                // only in case make SingleOrDefault throw, answering EXCEPTION.
                var template = ((IDataSet)PluginHost).GetVotingAgendaTemplates()?.SingleOrDefault(t => t.Title.Equals(title, StringComparison.InvariantCultureIgnoreCase));

                if (template != null && ((IDataSet)PluginHost).DeleteVotingTemplate(template.Id))
                {
                    return SUCCESS;
                }

                return FAILED;
            });
        }

        /// <summary>
        /// Get all custom buttons
        /// </summary>
        public string GetCustomButtons()
        {
            if (!CuConnectState) LostCuConnectionCode();

            return _operatorCustomizationApi.GetCustomButtons();
        }

        /// <summary>
        /// Get all custom labels
        /// </summary>
        public string GetCustomLabels()
        {
            if (!CuConnectState) LostCuConnectionCode();

            return _operatorCustomizationApi.GetCustomLabels();
        }

        /// <summary>
        /// Set custom button
        /// </summary>
        /// <param name="id">Button id</param>
        /// <param name="text">Button text</param>
        /// <param name="fontColorHex">Button font color</param>
        /// <param name="backgroundColorHex">Button background color</param>
        public int SetCustomButton(int id, string text, string fontColorHex, string backgroundColorHex)
        {
            if (!CuConnectState) LostCuConnectionCode();

            return _operatorCustomizationApi.SetCustomButton(id, text, fontColorHex, backgroundColorHex);
        }

        /// <summary>
        /// Set custom label
        /// </summary>
        /// <param name="id">Label Id</param>
        /// <param name="text">Label text</param>
        /// <param name="fontColorHex">Label font color</param>
        public int SetCustomLabel(int id, string text, string fontColorHex)
        {
            if (!CuConnectState) LostCuConnectionCode();

            return _operatorCustomizationApi.SetCustomLabel(id, text, fontColorHex);
        }

        /// <summary>
        /// Enable or disable custom button
        /// </summary>
        /// <param name="id">Custom button id</param>
        /// <param name="state">"On" or "Off"</param>
        public int SetCustomButtonState(int id, string state)
        {
            if (!CuConnectState) LostCuConnectionCode();

            return _operatorCustomizationApi.SetCustomButtonState(id, state);
        }

        /// <summary>
        /// Set number of custom buttons available on operator display
        /// </summary>
        public int SetNumberOfCustomButtons(int number)
        {
            if (!CuConnectState) LostCuConnectionCode();

            return _operatorCustomizationApi.SetNumberOfCustomButtons(number);
        }

        /// <summary>
        /// Set number of custom labels available on operator display
        /// </summary>
        public int SetNumberOfCustomLabels(int number)
        {
            if (!CuConnectState) LostCuConnectionCode();

            return _operatorCustomizationApi.SetNumberOfCustomLabels(number);
        }

        /// <summary>
        /// Reset the screen of a seat
        /// </summary>
        public int ResetScreen(int seatNumber)
        {
            if (!CuConnectState) LostCuConnectionCode();
            return _interactiveApi.ResetScreen(seatNumber);
        }

        /// <summary>
        /// Set delegate speaker on the unicos
        /// </summary>
        /// <param name="seatNumber">seat Id(the seat the delegate sitting)</param>
        /// <param name="delegateId">delegate id (the user want to add to the unicos)</param>
        /// <param name="securityLevel">security level of the meetingUser after add to the Unicos(if no give,use the level in the seatingInfo)(from 0 to 8)</param>
        /// <returns>successFlag</returns>
        public int AddUnicosSeating(int seatNumber, int delegateId, int securityLevel)
        {
            if (!CuConnectState) LostCuConnectionCode();

            return ExecuteApiFunction(() =>
            {
                int? level = null;
                // SecurityLevel is checked only when its key is present, and it must lie between 0
                // and 8 inclusive. Without the key, null is passed instead of a level.
                if (IsIncommingRequestContainsParameter("SecurityLevel"))
                {
                    if ((0 <= securityLevel) && (securityLevel <= 8))
                    {
                        level = securityLevel;
                    }
                    else
                    {
                        return FAILED;
                    }
                }

                // This needs an active meeting, a seat found by its number, and a delegate who is
                // a member of that meeting. Failing any of these answers FAILED.
                var meetingId = PluginHost.GetCurrentActiveMeeting();
                if (meetingId == 0) return FAILED;

                var cSeat = PluginHost.GetSeatBySeatId(seatNumber);
                if (cSeat == null) return FAILED;

                var cMeetingUser = PluginHost.GetShortMeetingUser(meetingId, delegateId);
                if (cMeetingUser == null) return FAILED;

                ((IControlRoomSet)PluginHost).SetUnicosSeating(cSeat.MulticosUnitId, cMeetingUser.Id, cMeetingUser.User.Password, true, level);
                return SUCCESS;
            });
        }

        /// <summary>
        /// Remove delegate speaker from the unicos
        /// </summary>
        /// <param name="seatNumber">seat Id(the seat the delegate sitting)</param> 
        /// <param name="delegateId">delegate id (the user want to add to the unicos)</param>
        /// <returns>successFlag</returns>
        public int RemoveUnicosSeating(int seatNumber, int delegateId)
        {
            if (!CuConnectState) LostCuConnectionCode();

            return ExecuteApiFunction(() =>
            {
                // The lookups are the same as in AddUnicosSeating; false and no level are then
                // passed.
                var meetingId = PluginHost.GetCurrentActiveMeeting();
                if (meetingId == 0) return FAILED;

                var cSeat = PluginHost.GetSeatBySeatId(seatNumber);
                if (cSeat == null) return FAILED;

                var cMeetingUser = PluginHost.GetShortMeetingUser(meetingId, delegateId);
                if (cMeetingUser == null) return FAILED;

                ((IControlRoomSet)PluginHost).SetUnicosSeating(cSeat.MulticosUnitId, cMeetingUser.Id, cMeetingUser.User.Password, false, null);
                return SUCCESS;
            });
        }
    }
}
