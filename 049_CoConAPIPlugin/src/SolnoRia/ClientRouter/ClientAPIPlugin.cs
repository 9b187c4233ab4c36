/*
 * Bridges server-side processor events to clients of a self-hosted HTTP API. Initialize builds a
 * CoConAPI over the injected PluginHost and the ApiClientConnection, then opens a CORS-enabled WCF
 * ServiceHost for it; Close shuts that host down. Each event-interface member either does nothing
 * or turns its arguments into nested APIParamList key/value trees, serializes them with
 * ParseToJson and hands the JSON to ApiClientConnection.FireEvent under a SubscribeMode such as
 * Microphone, Voting, Timer, Delegate or Room. A few fields carry state between events: the
 * current agenda item, whether the central unit is connected, and the last microphone lists and
 * voting status, which are used to suppress repeats. SystemRouter and PluginHost must be assigned
 * before Initialize and before events arrive, because several properties and handlers read them
 * directly.
 */
using CoConAPIPlugin;
using CoConAPIPlugin.JsonData;
using CoConAPIPlugin.JsonHelper;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Web;
using Newtonsoft.Json;
using System.Collections.ObjectModel;
using ServerShared.MicStateSharedNs;
using ServerShared.Dto;
using System.IO;
using ServerShared;
using SolnoRia.DataAccess;
using SolnoRia.SystemRouter;
using Scheme = CoConAPIPlugin.APIPluginHelper;

namespace SolnoRia.ClientRouter
{
    /// <summary>
    /// Exported to MEF under the contract name ClientManagerPlugin as IClientManagerPlugin. The one
    /// instance implements every listed processor event interface, so its fields are shared across
    /// microphone, voting, seating, timer, document and room handlers. Members with empty bodies
    /// drop their event without sending anything.
    /// </summary>
    [Export("ClientManagerPlugin", typeof(IClientManagerPlugin))]
    public class ClientAPIPlugin : IClientManagerPlugin,
        SolnoRia.Processor.INotifyToClients,
        SolnoRia.Processor.IMicrophoneEvents,
        SolnoRia.Processor.IVotingEvents,
        SolnoRia.Processor.IBadgeEvents,
        SolnoRia.Processor.ICoConServiceEvents,
        SolnoRia.Processor.IDocumentEvents,
        SolnoRia.Processor.IMessageEvents,
        SolnoRia.Processor.IScreenEvents,
        SolnoRia.Processor.ITimeRecordEvents,
        SolnoRia.Processor.IMeetingEvents,
        SolnoRia.Processor.IControlRoomEvents,
        SolnoRia.Processor.IRoomEvents,
        SolnoRia.Processor.IAuthenticationEvents
    {
        /// <summary>
        /// Representing system router manager object.
        /// </summary>
        [Import("SystemRouter")]
        public SystemManager SystemRouter { get; set; }

        /// <summary>
        /// Representing system router plugin parameter EnabledErsConnection value.
        /// </summary>
        private bool IsErsConnected { get { return SystemRouter.SelectedPlugin.Parameters.EnabledErsConnection; } }

        /// <summary>
        /// Get-only with a fixed initializer, so both Test and startupApiService always build their
        /// endpoint on port 8891.
        /// </summary>
        public int Port { get; } = 8891;
        /// <summary>
        /// Receives the name passed to Initialize.
        /// </summary>
        private string _serverName;
        /// <summary>
        /// Read live through SystemRouter.SelectedPlugin on every access, so it throws a
        /// NullReferenceException until the SystemRouter import and its selected plugin are set.
        /// </summary>
        public PluginState PluginState => SystemRouter.SelectedPlugin.PluginState;
        public string ThisName => "CoCon API Plugin";
        /// <summary>
        /// Assigned by the host. It must be set before Initialize, which hands it to CoConAPI, and
        /// before any handler that queries seats, meetings, agenda items or documents through it.
        /// </summary>
        public IClientMangerPluginHost PluginHost { get; set; }
        /// <summary>
        /// Lock object that makes the compare-and-store of previousSeatNrList in MicEvent atomic
        /// when microphone events arrive on several threads.
        /// </summary>
        private readonly object seatNrlistLoc = new object();
        /// <summary>
        /// Holds the host opened by startupApiService or Test. Close clears it after a successful
        /// close.
        /// </summary>
        private ServiceHost _host;
        /// <summary>
        /// Null until Initialize runs. SystemConnectionChanged checks it before forwarding the
        /// central-unit state, so connection events that arrive earlier are still sent to clients
        /// but skip the API object.
        /// </summary>
        private CoConAPI _api;
        /// <summary>
        /// Created in the constructor, so FireEvent calls never see a null connection unless a
        /// caller replaces it. Initialize hands this same instance to CoConAPI.
        /// </summary>
        public CoConAPIPlugin.APIPluginHelper.APIClientConnection ApiClientConnection { get; set; }

        /// <summary>
        /// Supplies the Id in voting, quorum and signage events, which send -1 while it is null.
        /// ConferenceStateChanged sets it on MeetingActivated when it is empty, and
        /// AgendaItemsStateChanged sets it whenever an item arrives with State "active".
        /// </summary>
        private AgendaItem _currentAgendaItem = null;
        /// <summary>
        /// Starts at the enum's default value, so a first VotingStatusChanged call that carries
        /// that same value is treated as unchanged and sends nothing.
        /// </summary>
        private VotingStatus _previousVotingStatus;
        /// <summary>
        /// Serializes the read, compare, send and update of _previousVotingStatus, so two
        /// concurrent calls with the same new status send it once.
        /// </summary>
        private object votingStatusLoc = new object();

        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Creates the client connection up front so that event handlers can fire even before
        /// Initialize has opened the service host.
        /// </summary>
        public ClientAPIPlugin()
        {
            this.ApiClientConnection = new CoConAPIPlugin.APIPluginHelper.APIClientConnection();
        }

        /// <summary>
        /// Initializes Plugin
        /// </summary>
        public void Initialize(string name)
        {
            // Order matters here: the API object is built first, with PluginState evaluated at
            // this moment, and only then is the host opened to serve it.
            _api = new CoConAPI(this.PluginHost, ApiClientConnection, PluginState);
            this._serverName = name;
            // Any exception from opening the host, such as the port being in use, propagates out
            // of Initialize because nothing here catches it.
            startupApiService();

        }
        ///test the Self host
        public void Test()
        {
            // Serves a CoConAPI made with its parameterless constructor instead of _api, so this
            // host runs without the plugin host and client connection, on the same URI as the
            // normal service.
            _host = new CoConAPIPlugin.Cors.CorsEnabledServiceHost(new CoConAPI(), new Uri(String.Format("http://{0}:{1}/CoCon", Dns.GetHostName(), Port)));
            _host.Open();
        }

        /// <summary>
        /// startup ApiService
        /// </summary>
        private void startupApiService()
        {
            // The URI uses the machine's DNS host name, the fixed Port and the path CoCon, and the
            // CORS-enabled host wraps the _api instance built in Initialize.
            _host = new CoConAPIPlugin.Cors.CorsEnabledServiceHost(_api, new Uri(String.Format("http://{0}:{1}/CoCon", Dns.GetHostName(), Port)));
            _host.Open();
        }


        /// <summary>
        /// Closes the service host if one is open. Calling it again, or before any host was
        /// started, does nothing.
        /// </summary>
        public void Close()
        {
            if (_host != null)
            {
                try
                {
                    // _host is cleared only after Close returns. If Close throws, the exception is
                    // swallowed and the field still refers to the failed host.
                    _host.Close();
                    _host = null;
                }
                catch (Exception)
                {                    
                }
            }
        }



        /// <summary>
        /// Use for calling back plugins
        /// </summary>
        public void MicEvent(Guid[][] lists, int[][] seatNrList)
        {
            // Microphone state is forwarded only while the system router's ERS connection is
            // disabled. IsErsConnected reads the parameter on each call, so toggling it takes
            // effect at once.
            if (!IsErsConnected)
            {                
                // Duplicate suppression: the new lists are compared with the last ones sent, under
                // the lock, so identical consecutive updates produce no event.
                lock (seatNrlistLoc)
                {
                    // A null seatNrList skips the comparison, so it is never suppressed and does
                    // not replace the stored lists.
                    if(seatNrList != null )
                    {
                        // Compares element by element, in order, the speaker, request and reply
                        // arrays at indexes 0, 1 and 2. For example, stored {[4],[7,9],[]} and
                        // incoming {[4],[7,9],[]} return early, while incoming {[4,7],[9],[]} is
                        // sent and becomes the stored value.
                        if (previousSeatNrList != null && seatNrList[0].SequenceEqual(previousSeatNrList[0]) &&
                            seatNrList[1].SequenceEqual(previousSeatNrList[1]) && seatNrList[2].SequenceEqual(previousSeatNrList[2])) return;

                        // Stores the reference to the caller's arrays. SeatMicEvent builds new
                        // arrays on every call, so later calls do not alter the stored copy.
                        previousSeatNrList = seatNrList;
                    }                   
                }

                // These stay null when no seat lists were given; the null values are then placed
                // into the payload as they are.
                List<int> speakerList = null;
                List<int> requestList = null;
                List<int> replyList = null;

                if (seatNrList != null)
                {
                    speakerList = seatNrList[0].ToList();
                    requestList = seatNrList[1].ToList();
                    replyList = seatNrList[2].ToList();
                }

                // Produces a MicrophoneState object holding Speakers, Requests and Replies, each a
                // list of seat numbers in the order of the incoming arrays.
                var _microphonestate = new APIParamList("Speakers", speakerList, "Requests", requestList, "Replies", replyList);
                var _microphonestateRoot = new APIParamList("MicrophoneState", _microphonestate);

                // Delivered under the Microphone subscribe mode.
                ApiClientConnection.FireEvent(_microphonestateRoot.ParseToJson(), Scheme.SubscribeMode.Microphone);
            }
        }



        /// <summary>
        /// Splits the changed seats into three arrays by microphone state: On goes to speakers,
        /// Request to requests and ReplyRequest to replies. Seats in any other state are left out.
        /// The result is then passed through MicEvent, so its ERS check and duplicate suppression
        /// apply here too.
        /// </summary>
        public void SeatMicEvent(List<SeatMicStateDto> updatedSeats)
        {
            // MicEvent reads indexes 0 to 2, so all three slots must be filled, even when empty.
            int[][] seatNrList = new int[3][];

            // In every list the earliest TimeStamp
            // comes first, so the list order follows the order in which seats changed state.
            seatNrList[0] = (from x in updatedSeats where x.MicState == MicrophoneState.On orderby x.TimeStamp select x.SeatNumber).ToArray();
            seatNrList[1] = (from x in updatedSeats where x.MicState == MicrophoneState.Request orderby x.TimeStamp select x.SeatNumber).ToArray();
            seatNrList[2] = (from x in updatedSeats where x.MicState == MicrophoneState.ReplyRequest orderby x.TimeStamp select x.SeatNumber).ToArray();

            // The Guid lists argument is not needed for this path and is passed as null.
            MicEvent(null, seatNrList);
        }

        /// <summary>
        /// The following microphone, gain and speech-time settings callbacks send nothing to API
        /// clients.
        /// </summary>
        public void MicUnitEvent(int systemId, MicrophoneState state) { }

        public void LimiterGainChanged(Dictionary<uint, string> gainvalues, uint gain) { }

        public void GainReductionChanged(Dictionary<uint, string> gainvalues, uint gain) { }

        public void DefaultMicrophoneModeUpdate(OperationMode mode) { }

        public void SpeechTimeSettingsChanged(MicrophoneSpeechTimeSettings settings) { }

        /// <summary>
        /// Sends one remaining-time update for a meeting, agenda item, voting or seat/delegate
        /// timer, each under its own event name and the Timer subscribe mode.
        /// </summary>
        public void SpeechTimeTimeRemainingEvent(SpeechTimeType type, string id, CoConTimer timer)
        {
            if (timer != null)
            {
                // A timer with zero used time is skipped, so no update is sent before the timer
                // has counted anything. A null timer passes this check.
                if (timer.SpeechTimeUsed.Equals(new TimeSpan(0, 0, 0))) return;
            }

            // Suppressed while the central unit is reported disconnected by
            // SystemConnectionChanged.
            if (!_isSystemConnected) return;

            APIParamList _speechTimeTimeRemainingRoot, _speechTimeTimeRemaining;

            switch (type)
            {
                case SpeechTimeType.Meeting:

                    // Only the meeting case requires a non-null, enabled timer. The other cases
                    // pass the timer to the data wrapper as given.
                    if(timer != null && timer.IsEnable )
                    {
                        _speechTimeTimeRemainingRoot = new APIParamList("MeetingTimerEvent", new APIParamList("MeetingTimer", new APIBaseObjectTimerData(timer)));

                        ApiClientConnection.FireEvent(_speechTimeTimeRemainingRoot.ParseToJson(), Scheme.SubscribeMode.Timer);
                    }

                    break;

                // The agenda item and voting timers are sent without an enabled check, whenever
                // the used-time and connection checks passed.
                case SpeechTimeType.AgendaItem:
                    _speechTimeTimeRemainingRoot = new APIParamList("ActiveAgendaItemTimerEvent", new APIParamList("ActiveAgendaItemTimer", new APIBaseObjectTimerData(timer)));
                    ApiClientConnection.FireEvent(_speechTimeTimeRemainingRoot.ParseToJson(), Scheme.SubscribeMode.Timer);
                    break;

                case SpeechTimeType.VotingAgendaItem:
                    _speechTimeTimeRemainingRoot = new APIParamList("VotingTimerEvent", new APIParamList("VotingTimer", new APIBaseObjectTimerData(timer)));
                    ApiClientConnection.FireEvent(_speechTimeTimeRemainingRoot.ParseToJson(), Scheme.SubscribeMode.Timer);
                    break;

                // The id is expected to contain a segment after '&' of the form key=value.
                case SpeechTimeType.Seat:

                    // Takes the segment after the first '&' and splits it on '='. For example, an
                    // id "a&seatNr=12" gives sa = {"seatNr","12"}. An id without '&' makes the [1]
                    // index throw IndexOutOfRangeException.
                    string[] sa = id.Split('&')[1].ToString().Split('=');

                    // The seatNr and delegateId branches test the same key, so at most one of them
                    // fires. A value that is not an integer sends nothing.
                    if (sa[0] == "seatNr" && int.TryParse(sa[1],out int x))
                    {
                        _speechTimeTimeRemainingRoot = new APIParamList("SeatTimerEvent", new APIParamList("SeatTimer", new APISeatTimerData
                        {
                            SeatNr = x,
                            Timer = new APITimerData(timer)
                        }));

                        ApiClientConnection.FireEvent(_speechTimeTimeRemainingRoot.ParseToJson(), Scheme.SubscribeMode.Timer);
                    }

                    // Here the delegate id comes from the parsed id string. In
                    // SpeechTimePauseResumed the delegate id comes from timer.Context instead.
                    if (sa[0] == "delegateId" && int.TryParse(sa[1], out int y))
                    {
                        _speechTimeTimeRemainingRoot = new APIParamList("DelegateTimerEvent", new APIParamList("DelegateTimer", new APIDelegateTimerData
                        {
                            DelegateId = y,
                            Timer = new APITimerData(timer)
                        }));

                        ApiClientConnection.FireEvent(_speechTimeTimeRemainingRoot.ParseToJson(), Scheme.SubscribeMode.Timer);
                    }

                    break;

                // Any other speech time type produces no event.
                default:
                    break;
            }
        }

        public void MicGlobalSettingsEvent(MicrophoneGlobalSettings settings) { }

        public void ReponsePresentNr(int presentNr) { }

        public void ReponseVoteUsers(List<UserInfo> users) {}

        public void RequestPresentCount() { }

        public void PresenceCheckingCount(int count) { }

        /// <summary>
        /// Only whether the quorum was reached is sent, tagged with the current agenda item Id (-1
        /// if none). The total, present count and quorum text are not included.
        /// </summary>
        public void PresentCheckingResult(Boolean isReached, int totalNum, int presenceNum, string strQuorum)
        {
            var agendaItemId = _currentAgendaItem == null ? -1 : _currentAgendaItem.Id;

            var _presentCheckingResultRoot = new APIParamList("QuorumResult", new APIParamList("Id", agendaItemId, "IsReached", isReached));

            ApiClientConnection.FireEvent(_presentCheckingResultRoot.ParseToJson(), Scheme.SubscribeMode.Voting);
        }

        /// <summary>
        /// Reports a voting outcome for the current agenda item, combining the outcome message and
        /// the chosen option's description into one OutCome text.
        /// </summary>
        public void VotingResultChanged(string outcomeMsg, VotingOption votingOption)
        {
            var agendaItemId = _currentAgendaItem == null ? -1 : _currentAgendaItem.Id;

            // Joins the two parts with a space. "Passed" and an option described as "Yes" give
            // "Passed Yes"; an empty message gives "Yes"; a null option gives "Passed " with its
            // trailing space.
            var fullResultMessage = (string.IsNullOrEmpty(outcomeMsg) ? "" : outcomeMsg + " ") + (votingOption == null ? "" : votingOption.Description);
            // A null option is reported with VotingOptionId 0.
            var votingOutcome = new APIParamList("Id", agendaItemId, "VotingOptionId", votingOption == null ? 0 : votingOption.Id, "OutCome", fullResultMessage);
            var _votingOutcomeRoot = new APIParamList("VotingOutcome", votingOutcome);

            ApiClientConnection.FireEvent(_votingOutcomeRoot.ParseToJson(), Scheme.SubscribeMode.Voting);
        }

        /// <summary>
        /// Sends a HungVotingOccured event whose State is always true, keyed by the current agenda
        /// item Id.
        /// </summary>
        public void HungVotingOccured()
        {
            var agendaItemId = _currentAgendaItem == null ? -1 : _currentAgendaItem.Id;

            var hungVotingOccured = new APIParamList("Id", agendaItemId, "State", true);

            var _hungVotingOccured = new APIParamList("HungVotingOccured", hungVotingOccured);

            ApiClientConnection.FireEvent(_hungVotingOccured.ParseToJson(), Scheme.SubscribeMode.Voting);
        }

        public void FinishHungVotingEvent() { }

        public void AddMeetingUserToCurrentMeeting(List<MeetingUser> auMeetingUsers) { }

        /// <summary>
        /// Sends the full result summary to clients only when overall results may be seen by all.
        /// The internal signage notification, carrying just the item Id, is sent in every case. Any
        /// exception is logged and swallowed.
        /// </summary>
        public void NotifyVotingSummaryToClient(VotingAgendaItemResult resultSummary, SeeVotingOverallResults seeResults)
        {
            try
            {
                var agendaItemId = _currentAgendaItem == null ? -1 : _currentAgendaItem.Id;

                // Any visibility other than All skips the public GeneralVotingResults event.
                if (seeResults == SeeVotingOverallResults.All)
                {
                    var overallVoteResult = new APIParamList("Id", agendaItemId, "VotingResults", new APIVotingResultSummaryData(resultSummary));

                    var _generalVotingResultsRoot = new APIParamList("GeneralVotingResults", overallVoteResult);

                    ApiClientConnection.FireEvent(_generalVotingResultsRoot.ParseToJson(), Scheme.SubscribeMode.Voting);
                }

                //send internal to frontend
                var overAllResultCocon = new APIParamList("WebSignageGeneralVotingResults", new APIParamList("Id", agendaItemId));
                // Uses the CoconInternal subscribe mode rather than Voting.
                ApiClientConnection.FireEvent(overAllResultCocon.ParseToJson(), Scheme.SubscribeMode.CoconInternal);
            }
            //If exception is happened, just ignore it.
            catch (Exception ex)
            {
                Logger.Error(ex, ex.Message);
                return;
            }
        }

        public void GetOperatorChoice(List<VotingOption> votingOptions)  { }
        
        public void RemoveVoteUser(SolnoRia.UserInfo user) { }
        
        public void ReponseTempVoteUser(SolnoRia.UserInfo user) { }
        
        public void VotingStopped() { }
        
        public void HungVotingStopped() { }

        /// <summary>
        /// Sends a VotingState event only when the status actually changes. VotingRetrieved and
        /// VotingInitialized are recorded as the previous status but never sent.
        /// </summary>
        public void VotingStatusChanged(VotingStatus votingStatus, string votingTemplateString)
        {
            try
            {

                lock (votingStatusLoc)
                {
                    // Only a change of status is acted on. For example, Started, then Started
                    // again, sends one Start. Then Initialized sends nothing but is recorded, so a
                    // following Started sends Start again.
                    if (_previousVotingStatus != votingStatus)
                    {
                        switch (votingStatus)
                        {
                            // These two statuses are recorded as the previous status but produce
                            // no event.
                            case VotingStatus.VotingRetrieved:
                            case VotingStatus.VotingInitialized:
                                break;
                            default:
                                // Any status not listed maps to an empty State string.
                                var votingState = votingStatus == VotingStatus.VotingStarted ? "Start" :
                                                              votingStatus == VotingStatus.VotingStopped ? "Stop" :
                                                              votingStatus == VotingStatus.VotingPaused ? "Pause" :
                                                              votingStatus == VotingStatus.VotingIdle ? "Clear" : "";


                                // The item Id comes from _currentAgendaItem, so it is -1 until an
                                // active agenda item is known.
                                var agendaItemId = _currentAgendaItem == null ? -1 : _currentAgendaItem.Id;

                                var votingStateData = new APIParamList("Id", agendaItemId, "State", votingState);

                                // The VotingTemplate key is added only for a non-empty template
                                // string.
                                if (!string.IsNullOrEmpty(votingTemplateString)) votingStateData.Add("VotingTemplate", votingTemplateString);

                                var _votingState = new APIParamList("VotingState", votingStateData);
                                ApiClientConnection.FireEvent(_votingState.ParseToJson(), Scheme.SubscribeMode.Voting);
                                break;
                        }

                        // Updated for every changed status, including the ones that were not sent.
                        _previousVotingStatus = votingStatus;
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.Error(ex, ex.Message);
                return;
            }
        }

        /// <summary>
        /// Sends each voter's choices for the active voting item. The shape depends on whether
        /// individual results are visible to all and on multiple selection. Voters whose choice
        /// array is empty are left out. If no voting item is active, nothing is sent.
        /// </summary>
        public void FeedbackMultipleVoteStates(Dictionary<UserInfo, int[]> votingChoices, SeeVotingIndividualResults seeVotingIndividualResults, ICollection<VotingOption> votingOptions)
        {
            try
            {
                // The agenda item comes from PluginHost here, not from _currentAgendaItem, so
                // these events carry the active voting item's own Id.
                var activeVotingAgendaItem = PluginHost.GetActiveVotingAgendaItem();

                if(activeVotingAgendaItem != null)
                {
                    // When individual results are not visible to all, the else branch still lists
                    // the voters and seats but hides each choice as 0.
                    if (seeVotingIndividualResults == SeeVotingIndividualResults.All)
                    {
                        if (activeVotingAgendaItem != null && activeVotingAgendaItem.IsMultipleSelectionEnabled)
                        {
                            // Choice arrays hold 1-based option numbers, so an option matches when
                            // OptionChoice + 1 appears in the array. For example, choices [1,3]
                            // select the options with OptionChoice 0 and 2 and send their Ids. The
                            // LINQ is deferred and runs during ParseToJson inside the try, so a
                            // null OptionChoice throws there and the event is logged, not sent.
                            var individualVotingArrayResults = new APIParamList("IndividualVotingResults", new 
                            {
                                Id = activeVotingAgendaItem.Id,
                                VotingChoices = votingChoices.Where(vc => vc.Value.Any()).Select(vc => new
                                {
                                    UserId = vc.Key.ID,
                                    VotingOptionChoices = votingOptions.Where(vo => vc.Value.Contains(vo.OptionChoice.Value + 1)).Select(vo => vo.Id).ToArray(),
                                    SeatNr = PluginHost.GetSeatBySystemUnitId(vc.Key.SystemUnitId) == null ? new int?() : PluginHost.GetSeatBySystemUnitId(vc.Key.SystemUnitId).Number.GetValueOrDefault()
                                })
                            });

                            ApiClientConnection.FireEvent(individualVotingArrayResults.ParseToJson(), Scheme.SubscribeMode.Voting);
                        }
                        else
                        {
                            // Single selection reads only the first choice. Choice [2] matches the
                            // option whose OptionChoice is 1; no match gives 0. SingleOrDefault
                            // throws if two options share a number, and that is caught and logged.
                            // SeatNr is null when the unit has no seat and 0 when the seat has no
                            // number.
                            var individualVotingResults = new APIParamList("IndividualVotingResults", new
                            {
                                Id = activeVotingAgendaItem.Id,
                                VotingChoices = votingChoices.Where(vc => vc.Value.Any()).Select(vc => new 
                                {
                                    UserId = vc.Key.ID,
                                    VotingOptionChoice = votingOptions.SingleOrDefault(vo => vo.OptionChoice + 1 == vc.Value[0]) == null ? 0 : votingOptions.SingleOrDefault(vo => vo.OptionChoice + 1 == vc.Value[0]).Id,
                                    SeatNr = PluginHost.GetSeatBySystemUnitId(vc.Key.SystemUnitId) == null ? new int?() : PluginHost.GetSeatBySystemUnitId(vc.Key.SystemUnitId).Number.GetValueOrDefault()
                                })
                            });

                            ApiClientConnection.FireEvent(individualVotingResults.ParseToJson(), Scheme.SubscribeMode.Voting);
                        }
                    }
                    else
                    {
                        // VotingOptionChoice is fixed at 0 in this branch, so clients learn who
                        // voted and where, but not what.
                        var individualVotingResults = new APIParamList("IndividualVotingResults", new
                        {
                            Id = activeVotingAgendaItem.Id,
                            VotingChoices = votingChoices.Where(vc => vc.Value.Any()).Select(vc => new
                            {
                                UserId = vc.Key.ID,
                                VotingOptionChoice = 0,
                                SeatNr = PluginHost.GetSeatBySystemUnitId(vc.Key.SystemUnitId) == null ? new int?() : PluginHost.GetSeatBySystemUnitId(vc.Key.SystemUnitId).Number.GetValueOrDefault()
                            })
                        });

                        ApiClientConnection.FireEvent(individualVotingResults.ParseToJson(), Scheme.SubscribeMode.Voting);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, ex.Message);
                return;
            }
        }
     

        /// <summary>
        /// Last seat lists sent by MicEvent; null until the first non-null lists arrive, so the
        /// first event is never suppressed.
        /// </summary>
        private int[][] previousSeatNrList;
        
        /// <summary>
        /// Sends a seat as free with an empty Delegate, under the Delegate subscribe mode.
        /// </summary>
        public void MeetingDelegateUnseated(int meetingId, int seatNumber)
        {
            // When the active meeting authenticates through the input device, seating changes are
            // not sent from this handler.
            if(PluginHost.GetCurrentActiveMeetingAuthenticationMode() == MeetingAuthenticationMode.InputDevice) return;

            // Events for meetings other than the currently active one are ignored.
            if(PluginHost.GetCurrentActiveMeeting() != meetingId) return;

            var onSeat = new APIParamList("SeatNr", seatNumber, "Delegate", "", "OnSeat", false);
            var onSeatRoot = new APIParamList("DelegateOnSeat", onSeat);


            ApiClientConnection.FireEvent(onSeatRoot.ParseToJson(), Scheme.SubscribeMode.Delegate);
        }
        
        /// <summary>
        /// Sends a seat as occupied with the delegate's identity and meeting groups, the badge
        /// number as "bid" and the authentication type as its integer value in "authtyp".
        /// </summary>
        public void MeetingDelegateSeated(int meetingId, int seatNumber, LoginAuthenticationType type, MeetingUser meetingDelegate, string badgeNumber = "")
        {
            if (PluginHost.GetCurrentActiveMeetingAuthenticationMode() == MeetingAuthenticationMode.InputDevice) return;

            if (PluginHost.GetCurrentActiveMeeting() != meetingId) return;

            // A seating with no delegate sends nothing, unlike unseating, which needs no delegate.
            if (meetingDelegate == null) return;

            // Each meeting group becomes an Id, Name and Color object. The list is materialized
            // with ToList before serialization.
            var onSeat = new APIParamList(
                    "SeatNr", seatNumber, 
                    "Delegate", new APIParamList
                                    ("Id", meetingDelegate.User.Id,
                                        "Title", meetingDelegate.User.Title,
                                        "FirstName", meetingDelegate.User.FirstName,
                                        "Name", meetingDelegate.User.Name,
                                        "MiddleName", meetingDelegate.User.MiddleName,
                                        "MeetingUserId", meetingDelegate.Id,
                                        "Groups", meetingDelegate.MeetingGroups.Select(
                                                mg => new APIParamList("Id", mg.Group.Id, "Name", mg.Group.Name, "Color", mg.Group.Color)).ToList()),
                    "OnSeat", true,
                    "bid", badgeNumber,
                    "authtyp", (int)type);

            var onSeatRoot = new APIParamList("DelegateOnSeat", onSeat);


            ApiClientConnection.FireEvent(onSeatRoot.ParseToJson(), Scheme.SubscribeMode.Delegate);
        }
        
        /// <summary>
        /// DelegatePresent and DelegatePresentViaAuthorityBadge are reported as occupied.
        /// NoDelegatePresent and WrongCredentialsEntered are reported as free. Every other status sends nothing.
        /// </summary>
        public void DelegateOnSeatStatusChanged(int seatNumber, LoginAuthenticationType type, MeetingUser meetingDelegate, DelegateOnSeatStatus status, string badgeNumber = "")
        {
            if (status == DelegateOnSeatStatus.DelegatePresent || status == DelegateOnSeatStatus.DelegatePresentViaAuthorityBadge)
            {
                // An occupied status without a delegate sends nothing.
                if (meetingDelegate != null)
                {
                    var onSeat = new APIParamList(
                        "SeatNr", seatNumber,
                        "Delegate", new APIParamList
                                        ("Id", meetingDelegate.User.Id,
                                            "Title", meetingDelegate.User.Title,
                                            "FirstName", meetingDelegate.User.FirstName,
                                            "Name", meetingDelegate.User.Name,
                                            "MiddleName", meetingDelegate.User.MiddleName,
                                            "MeetingUserId", meetingDelegate.Id,
                                            "Groups", meetingDelegate.MeetingGroups.Select(
                                                    mg => new APIParamList("Id", mg.Group.Id, "Name", mg.Group.Name, "Color", mg.Group.Color)).ToList()),
                        "OnSeat", true,
                        "bid", badgeNumber,
                        "authtyp", (int)type);

                    var onSeatRoot = new APIParamList("DelegateOnSeat", onSeat);


                    ApiClientConnection.FireEvent(onSeatRoot.ParseToJson(), Scheme.SubscribeMode.Delegate);
                }
            }
            else if (status == DelegateOnSeatStatus.NoDelegatePresent || status == DelegateOnSeatStatus.WrongCredentialsEntered)
            {
                var onSeat = new APIParamList("SeatNr", seatNumber, "Delegate", "", "OnSeat", false);
                var onSeatRoot = new APIParamList("DelegateOnSeat", onSeat);

                ApiClientConnection.FireEvent(onSeatRoot.ParseToJson(), Scheme.SubscribeMode.Delegate);
            }            
        }
        
        /// <summary>
        /// Reports the seat as free together with the badge and authentication type that failed.
        /// Unlike the seated and unseated handlers, it has no meeting or authentication-mode
        /// checks.
        /// </summary>
        public void SeatingWrongCredential(int seatNumber, LoginAuthenticationType type, string badgeNumber)
        {
            var onSeat = new APIParamList("SeatNr", seatNumber, "Delegate", "", "OnSeat", false, "bid", badgeNumber, "authtyp", (int)type);
            var onSeatRoot = new APIParamList("DelegateOnSeat", onSeat);

            ApiClientConnection.FireEvent(onSeatRoot.ParseToJson(), Scheme.SubscribeMode.Delegate);
        }
        
        public void ReponseBadgeInformation(int microphoneNumber, BadgeInformation badgeInformation) { }

        public void SinageBadgeIndicationChanged(bool indication) { }

        public void BadgeNumberChanged(int userId, int BadgeNumber) { }

        /// <summary>
        /// Forwards a title change under the MeetingAgenda subscribe mode.
        /// </summary>
        public void MeetingTitleChanged(int meetingId, string title)
        {
            var meetingTitleChanged = new APIParamList("MeetingId", meetingId, "Title", title);
            var meetingTitleChangedRoot = new APIParamList("MeetingTitleChanged", meetingTitleChanged);

            ApiClientConnection.FireEvent(meetingTitleChangedRoot.ParseToJson(), Scheme.SubscribeMode.MeetingAgenda);
        }

        public void NotifyDeletedAuthorityToClient(int auId) { }

        public void NotifyNewAuthorityToClient(Authority authority) { }

        /// <summary>
        /// Only the connected flag is sent, as "Connected" or "Disconnected". The result argument
        /// is not included.
        /// </summary>
        public void DBConnectionChanged(Boolean connected, GeneralResult result)
        {
            var state = "";

            if (connected)
            {
                state = "Connected";
            }
            else
            {
                state = "Disconnected";
            }
            
            var data = new APIParamList("State", state);
            var connectionDatabase = new APIParamList("Connection_Database", data);

            ApiClientConnection.FireEvent(connectionDatabase.ParseToJson(), Scheme.SubscribeMode.Logging);
        }
        
        /// <summary>
        /// Starts true, so timer events flow before any connection report. Once set false, all five
        /// timer handlers return early until it is set true again.
        /// </summary>
        bool _isSystemConnected = true;

        /// <summary>
        /// Records the central-unit connection state, tells CoConAPI about it, then notifies
        /// Logging subscribers.
        /// </summary>
        public void SystemConnectionChanged(Boolean connected, GeneralResult result)
        {
            _isSystemConnected = connected;

            var state = "";

            if (connected)
            {
                state = "Connected";
            }
            else
            {
                state = "Disconnected";
            }

            var data = new APIParamList("State", state);

            var connectionCentralUnit = new APIParamList("Connection_CentralUnit", data);
            // The JSON is built before CoConAPI is told, and it is fired afterwards.
            string jsonConnectionCentralUnit = connectionCentralUnit.ParseToJson();

            // Skipped before Initialize, when no API object exists yet.
            if(_api != null)
            {
                ((CoConAPI)_api).CuStateChanged(connected);
            }

            ApiClientConnection.FireEvent(jsonConnectionCentralUnit, Scheme.SubscribeMode.Logging);
        }

        /// <summary>
        /// The first MeetingActivated state with no current item loads the active agenda item. An item
        /// already set is never replaced here.
        /// </summary>
        public void ConferenceStateChanged(int meetingId, Meeting meeting, ConferenceStatus state)
        {
            if (ConferenceStatus.MeetingActivated == state && _currentAgendaItem == null)
            {
                _currentAgendaItem = PluginHost.GetAgendaItem(PluginHost.GetActiveAgendaItem());
            }

            // A call with meeting id 0 or without a meeting object can still load the agenda item
            // above, but sends no status event.
            if (meetingId != 0 && meeting != null)
            {
                // meeting.State is sent as it is stored on the meeting.
                var meetingState = new APIParamList("MeetingId", meetingId, "State", meeting.State);
                var meetingStateRootNode = new APIParamList("MeetingStatus", meetingState);

                // This check comes after the payload is built, so a null connection only skips the
                // send.
                if (ApiClientConnection == null) return;

                ApiClientConnection.FireEvent(meetingStateRootNode.ParseToJson(), Scheme.SubscribeMode.MeetingAgenda);
            }

        }
        
        /// <summary>
        /// Only ONLINE counts as Online; every other state is reported as Offline. The I-desk
        /// method below does the reverse: only BROKEN is Offline.
        /// </summary>
        public void UnitStateChanged(Unit unit, UnitState state, int batteryState, int snr, int packetLoss)
        {
            var unitState = new APIParamList("Id", unit.SystemUnitId, "State", state == UnitState.ONLINE ? UnitStateForAPI.Online : UnitStateForAPI.Offline);

            // Battery, signal-to-noise and packet-loss values are added only when the unit type
            // string matches this exact, case-sensitive value. Other units send just Id and State.
            if (unit.SystemUnitType == "Confidea Delegate Unit G3")
            {
                unitState.Add("BatteryState", batteryState);
                unitState.Add("Snr", snr);
                unitState.Add("PacketLoss", packetLoss);
            }

            var unitStateChanged = new APIParamList("UnitStateChanged", unitState);
            ApiClientConnection.FireEvent(unitStateChanged.ParseToJson(), Scheme.SubscribeMode.Room);
        }
        
        /// <summary>
        /// Only BROKEN is reported as Offline; every other UnitState counts as Online. Events go to
        /// Room subscribers.
        /// </summary>
        public void IDeskUnitStateChanged(int unitId, int boothId, int deskId, UnitState state)
        {
            var unitState = new APIParamList("UnitId", unitId, "BoothId", boothId, "DeskId", deskId, "State", state == UnitState.BROKEN ? UnitStateForAPI.Offline : UnitStateForAPI.Online);
            var idekUnitStateChaned = new APIParamList("IdeskUnitStateChanged", unitState);

            ApiClientConnection.FireEvent(idekUnitStateChaned.ParseToJson(), Scheme.SubscribeMode.Room);
        }
        
        /// <summary>
        /// Only conference unit faults are forwarded. Fault states other than Active and Resolved send
        /// nothing.
        /// </summary>
        public void FaultEvent(Fault fault)
        {
            try
            {
                // Returns silently when no connection exists. Faults of other types also fall
                // through without sending.
                if (ApiClientConnection == null) return;

                if (fault is ConferenceUnitFault)
                {
                    ConferenceUnitFault unitFault = fault as ConferenceUnitFault;
                    var error = "";

                    // Active maps to "Error" and Resolved to "OK". Any other state leaves error
                    // empty and is skipped below.
                    if (unitFault.State == FaultState.Active)
                    {
                        error = "Error";
                    }
                    else if (unitFault.State == FaultState.Resolved)
                    {
                        error = "OK";
                    }

                    if (!string.IsNullOrEmpty(error))
                    {
                        var unitError = new APIParamList("UnitId", unitFault.SystemUnitId, "State", error);

                        var unitErrorRoot = new APIParamList("UnitError", unitError);
                        ApiClientConnection.FireEvent(unitErrorRoot.ParseToJson(), Scheme.SubscribeMode.Logging);
                    }

                    // Returns after handling a unit fault whether or not an event was sent.
                    return;
                }
            }
            //If exception is happened, just ignore it.
            catch (Exception ex)
            {
                Logger.Error(ex, ex.Message);
                return;
            }    
        }
        
        public void ClearFaultEvents() { }
        
        /// <summary>
        /// Sends the user's full delegate data as DelegateUpdated. The groups argument is not part
        /// of the payload.
        /// </summary>
        public void DelegateEdited(User user, List<Group> groups)
        {
            var delegateEdited = new APIDelegateFullData(user);
            var delegateEditedRoot = new APIParamList("DelegateUpdated", delegateEdited);

            ApiClientConnection.FireEvent(delegateEditedRoot.ParseToJson(), Scheme.SubscribeMode.Delegate);
        }
        
        /// <summary>
        /// Sends the removed ids as a bare list under DelegateRemoved.
        /// </summary>
        public void DelegatesRemoved(List<int> ids)
        {
            var delegatesRemoved = new APIParamList("DelegateRemoved", ids);

            ApiClientConnection.FireEvent(delegatesRemoved.ParseToJson(), Scheme.SubscribeMode.Delegate);
        }

        public void GroupsRemoved(List<int> ids) { }

        public void UsersAddedToGroup(List<User> users, int groupId) { }

        public void UsersRemovedFromGroup(List<int> users, int groupId) { }

        /// <summary>
        /// Sends one Agenda_ItemChanged event per item, each tagged with the meeting id, and tracks
        /// the item currently marked active.
        /// </summary>
        public void AgendaItemsStateChanged(int meetingId, IList<AgendaItem> agendaItems)
        {

            // A null list sends nothing; an empty list loops zero times.
            if (agendaItems != null)
            {
                foreach (var agendaItem in agendaItems)
                {
                    APIAgendaItemData agendaItemChanged;

                    // Voting items are checked first and get the voting-specific data with
                    // ChangeOrder applied, lecturer items get the lecture data, and all other
                    // items get the base data.
                    if (agendaItem is VotingAgendaItem)
                    {
                        agendaItemChanged = new APIVotingAgendaItemData(agendaItem as VotingAgendaItem).ChangeOrder();
                    }
                    else if (agendaItem is LecturerAgendaItem)
                    {
                        agendaItemChanged = new APILectureAgendaItemData(agendaItem as LecturerAgendaItem);
                    }
                    else
                    {
                        agendaItemChanged = new APIAgendaItemData(agendaItem);
                    }

                    // Matches the exact lowercase string "active". If several items in one call
                    // are active, the last one wins. Non-active items never clear the current
                    // item.
                    if (agendaItem.State == "active")
                    {
                        _currentAgendaItem = agendaItem;
                    }

                    // Unlike most events, MeetingId sits beside the payload at the root level
                    // instead of inside a wrapper object.
                    var agendaItemChangedRoot = new APIParamList("MeetingId", meetingId, "Agenda_ItemChanged", agendaItemChanged);

                    ApiClientConnection.FireEvent(agendaItemChangedRoot.ParseToJson(), Scheme.SubscribeMode.MeetingAgenda);

                }
            }
        }

        public void AgendaItemSessionChanged(int agendaItemId, AgendaItemSession session) { }

        public void VotingTimeChanged(int itemId, DateTime time, string state) { }

        public void GetVoteMaster(bool isused, string votemaster) { }

        public void RequestSessionMasterChanged(bool used, string reqMaster) { }

        public void RequestSessionTempMasterChanged(string temRequestMaster) { }

        public void DecreaseSignageAgendaFontSizeEvent() { }

        public void IncreaseSignageAgendaFontSizeEvent() { }

        public void ResetSignageAgendaFontSizeEvent() { }

        /// <summary>
        /// Tells the internal front end to clear the signage message, keyed by the current agenda
        /// item Id (-1 if none).
        /// </summary>
        public void ClearMessageOnSignageEvent()
        {
            var agendaItemId = _currentAgendaItem == null ? -1 : _currentAgendaItem.Id;

            var clearMessageOnSignage = new APIParamList("ClearMessageOnSignageEvent", new APIParamList("Id", agendaItemId));

            ApiClientConnection.FireEvent(clearMessageOnSignage.ParseToJson(), Scheme.SubscribeMode.CoconInternal);
        }

        public void ShowAgendaTypeEvent(string appMode) { }

        public void HideAgendaTypeEvent(string appMode) { }

        public void ChangeTcastState(bool state) { }

        public void TcastLoginChanged() { }

        public void TcastStarted() { }

        public void AgendaItemAdded(int id) { }

        public void AgendaItemUpdated(AgendaItem item) { }

        public void AgendaItemDeleted(int Id) { }

        public void AllAgendaItemDeleted(int Id) { }

        /// <summary>
        /// Only the meeting id is sent; clients must reload the agenda themselves.
        /// </summary>
        public void MeetingAgendaChanged(int meetingId)
        {
            var meetingAgendaChanged = new APIParamList("MeetingId", meetingId);
            var agendaItemChangedRoot = new APIParamList("MeetingAgendaChanged", meetingAgendaChanged);

            ApiClientConnection.FireEvent(agendaItemChangedRoot.ParseToJson(), Scheme.SubscribeMode.MeetingAgenda);
        }

        /// <summary>
        /// Sends the full template under Voting. Exceptions from CreateVotingTemplateJson are not
        /// caught here and propagate to the caller.
        /// </summary>
        public void VotingTemplateAdded(VotingTemplate template)
        {
            var votingTemplateAdded = new APIParamList("VotingTemplateAdded", CreateVotingTemplateJson(template));
            ApiClientConnection.FireEvent(votingTemplateAdded.ParseToJson(), Scheme.SubscribeMode.Voting);
        }

        /// <summary>
        /// Builds an anonymous object whose property names become the JSON field names. Absent
        /// speech-time settings stay null, and voting options are placed into a fixed-size array
        /// ordered by their Index.
        /// </summary>
        private object CreateVotingTemplateJson(VotingTemplate template)
        {
            // Null when the template has no agenda item speech-time settings; otherwise the
            // settings are flattened into named fields.
            object agendaItemSpeechTimeSettings = template.AgendaItemSpeechTimeSettings == null ? null : new
            {
                SpeechTimeSettingsId = template.AgendaItemSpeechTimeSettings.Id,
                IsSpeechTimeEnabled = template.AgendaItemSpeechTimeSettings.IsEnabled,
                SpeechTime = template.AgendaItemSpeechTimeSettings.SpeechTime,
                WarningTime = template.AgendaItemSpeechTimeSettings.WarningTime,
                IsCountDown = template.AgendaItemSpeechTimeSettings.CountDown,
                CanGoNegative = template.AgendaItemSpeechTimeSettings.CanGoNegative
            };

            object votingAgendaTimeSetting = template.VotingAgendaTimeSetting == null ? null : new
            {
                SpeechTimeSettingsId = template.VotingAgendaTimeSetting.Id,
                IsSpeechTimeEnabled = template.VotingAgendaTimeSetting.IsEnabled,
                SpeechTime = template.VotingAgendaTimeSetting.SpeechTime,
                WarningTime = template.VotingAgendaTimeSetting.WarningTime,
                IsCountDown = template.VotingAgendaTimeSetting.CountDown,
                CanGoNegative = template.VotingAgendaTimeSetting.CanGoNegative
            };

            //doing that because it is necessary to detect correctly the difference between a null value and empty which are different things
            object votingOptions = new object[template.NrOfVotingOption.Value];
            // Requires NrOfVotingOption to have a value, because .Value on an empty nullable
            // throws InvalidOperationException.
            for (int i = 0; i < template.NrOfVotingOption.Value; i++)
            {
                // Slot i holds the option whose Index is i + 1. For example, with NrOfVotingOption
                // 3, slots 0, 1 and 2 take Index 1, 2 and 3. Every index from 1 to N needs a
                // matching option; otherwise vo is null and reading vo.Id throws.
                var vo = template.VotingOptions.FirstOrDefault(x => x.Index == (i + 1));
                (votingOptions as dynamic)[i] = new
                {
                    Id = vo.Id,
                    Description = vo.Description,
                    Name = vo.Name,
                    OptionChoice = vo.OptionChoice,
                    LedColor = vo.LedColor,
                    IsAbstain = vo.IsAbstain,
                    MajorityAchievedDetail = vo.MajorityAchievedDetail,
                };
            }

            // NrOfVotingOption is sent as the nullable value itself, while VotingOptions is the
            // array built above.
            return new {
                Id = template.Id,
                Title = template.Title,
                NrOfVotingOption = template.NrOfVotingOption,
                IsPrint = template.IsPrint,
                IsVotingChoiceNumber = template.IsVotingChoiceNumber,
                BadgeOption = template.BadgeOption,
                SeeOverallVoteResultOption = template.SeeOverallVoteResultOption,
                VotingOptions = votingOptions,
                SeeIndividualVoteResultOption = template.SeeIndividualVoteResultOption,
                IsCorrection = template.IsCorrection,
                IsVotingWithPin = template.IsVotingWithPin,
                IsIncludingVotingWeight = template.IsIncludingVotingWeight,
                IsOperatorIndicate = template.IsOperatorIndicate,
                IsSignageIndicate = template.IsSignageIndicate,
                VotePanelIndicateChoice = template.VotePanelIndicateChoice,
                AgendaItemSpeechTimeSettings = agendaItemSpeechTimeSettings,
                VotingAgendaTimeSetting = votingAgendaTimeSetting,
                IsQuorumEnable = template.IsQuorumEnable,
                IsQuorumAbsolute = template.IsQuorumAbsolute ,
                QuorumValue = template.QuorumValue,
                QuorumDeterminedBy = template.QuorumDeterminedBy,
                IsEnableQuorumMsg = template.IsEnableQuorumMsg,
                QuorumFailedMsg = template.QuorumFailedMsg,
                IsMajorityAbsolute = template.IsMajorityAbsolute,
                MajorityValue = template.MajorityValue,
                MajorityOption = template.MajorityOption,
                IsOutcomeEnable = template.IsOutcomeEnable,
                PassMsg = template.PassMsg,
                FailMsg = template.FailMsg,
                HungMsg = template.HungMsg,
                IsMajorityAchievedDetailsEnabled = template.IsMajorityAchievedDetailsEnabled,
                HungVoteSetting = template.HungVoteSetting,
                IsUnanimous = template.IsUnanimous,
                IsMultipleSelectionEnabled = template.IsMultipleSelectionEnabled,
                MultipleSelectionNumber = template.MultipleSelectionNumber,
                IsReLoginBeforeVote = template.IsReLoginBeforeVote
            };
        }

        public void VotingTemplateDeleted(int id) { }

        public void VotingTempCleared() { }

        public void RelatedChangesByAgendaItemAction(Dictionary<int, KeyValuePair<string, decimal>> dictionary) { }

        public void VotingResultDeleted(int votingAgendaItemId) { }

        public void ResponseRequestState(bool state) { }

        public void ResponseRequestSetting(TimeSpan totalTime, TimeSpan warningTime, bool countDown, TimeSpan usedTime) { }

        public void RequestTimeSettingChanged(TimeSpan totalTime, TimeSpan warningTime, bool countDown) { }

        public void ReponseWriteBadgeResult(WriteBadgeResult result) { }

        public void SpeechTimeEnabledDisabled(Dictionary<SpeechTimeType, List<string>> speechTimeTypeAndIdsDic, bool enable) { }

        /// <summary>
        /// Sends a pause or resume notice for one timer with its Paused and Enabled flags. timer is
        /// dereferenced in every case, so it must not be null.
        /// </summary>
        public void SpeechTimePauseResumed(SpeechTimeType type, string id, bool paused, CoConTimer timer)
        {
            // Suppressed while the central unit is disconnected.
            if (!_isSystemConnected) return;

            APIParamList _speechTimePauseResume, _speechTimePauseResumeRoot;

            switch (type)
            {
                // The meeting, agenda item and voting cases differ only in their event and
                // property names.
                case SpeechTimeType.Meeting:

                    APIBaseObjectTimerData meetingTimerData = new APIBaseObjectTimerData(timer);
                    _speechTimePauseResume = new APIParamList("Paused", paused , "Enabled", timer.IsEnable, "MeetingTimer", meetingTimerData);
                    _speechTimePauseResumeRoot = new APIParamList("MeetingTimerPauseResumed", _speechTimePauseResume);

                    ApiClientConnection.FireEvent(_speechTimePauseResumeRoot.ParseToJson(), Scheme.SubscribeMode.Timer);

                    break;

                case SpeechTimeType.AgendaItem:
                    APIBaseObjectTimerData activeAgendaItemTimerData = new APIBaseObjectTimerData(timer);
                    _speechTimePauseResume = new APIParamList("Paused", paused, "Enabled", timer.IsEnable, "ActiveAgendaItemTimer", activeAgendaItemTimerData);
                    _speechTimePauseResumeRoot = new APIParamList("ActiveAgendaItemTimerPauseResumed", _speechTimePauseResume);
                    ApiClientConnection.FireEvent(_speechTimePauseResumeRoot.ParseToJson(), Scheme.SubscribeMode.Timer);

                    break;

                case SpeechTimeType.VotingAgendaItem:
                    APIBaseObjectTimerData votingTimerData = new APIBaseObjectTimerData(timer);
                    _speechTimePauseResume = new APIParamList("Paused", paused, "Enabled", timer.IsEnable, "VotingTimer", votingTimerData);
                    _speechTimePauseResumeRoot = new APIParamList("VotingTimerPauseResumed", _speechTimePauseResume);
                    ApiClientConnection.FireEvent(_speechTimePauseResumeRoot.ParseToJson(), Scheme.SubscribeMode.Timer);
                    break;

                case SpeechTimeType.Seat:

                    // An id without '&' is ignored here, so the split below always has a second
                    // part.
                    if (!id.Contains("&")) return;

                    // Same format as in SpeechTimeTimeRemainingEvent: "a&delegateId=5" gives sa =
                    // {"delegateId","5"}.
                    string[] sa = id.Split('&')[1].ToString().Split('=');

                    if (sa[0] == "seatNr")
                    {
                        // The timer data is built before the seat number is parsed, so it is
                        // discarded when parsing fails.
                        APITimerData timer4SeatData = new APITimerData(timer);

                        if (int.TryParse(sa[1], out int x))
                        {
                            APISeatTimerData seatTimerData = new APISeatTimerData
                            {
                                SeatNr = x,
                                Timer = timer4SeatData
                            };

                            _speechTimePauseResume = new APIParamList("Paused", paused, "Enabled", timer.IsEnable, "SeatTimer", seatTimerData);
                            _speechTimePauseResumeRoot = new APIParamList("SeatTimerPauseResumed", _speechTimePauseResume);

                            ApiClientConnection.FireEvent(_speechTimePauseResumeRoot.ParseToJson(), Scheme.SubscribeMode.Timer);
                        }

                    }

                    if (sa[0] == "delegateId")
                    {
                        APITimerData timer4DelegateData = new APITimerData(timer);

                        // The number parsed from the id is sent as DelegateIdInDb.
                        if (int.TryParse(sa[1], out int id4DB))
                        {
                            // DelegateId comes from the timer's Context, which must hold a boxed
                            // int; any other value makes the cast throw InvalidCastException.
                            APIDelegateTimerData delegateTimerData = new APIDelegateTimerData
                            {
                                DelegateId = (int)timer.Context,
                                Timer = timer4DelegateData
                            };

                            _speechTimePauseResume = new APIParamList("Paused", paused, "Enabled", timer.IsEnable, "DelegateIdInDb", id4DB, "DelegateTimer", delegateTimerData);
                            _speechTimePauseResumeRoot = new APIParamList("DelegateTimerPauseResumed", _speechTimePauseResume);

                            ApiClientConnection.FireEvent(_speechTimePauseResumeRoot.ParseToJson(), Scheme.SubscribeMode.Timer);
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Sends a group timer pause or resume notice with the group settings flags. Exceptions,
        /// including a null groupTimer, are caught and logged.
        /// </summary>
        public void SpeechGroupTimePauseResumed(string id, bool paused, CoConGroupTimer groupTimer)
        {
            if (!_isSystemConnected) return;

            APIGroupTimerData groupTimerData = null;

            try
            {

                // The group id is read from Context through its string form. For example, a
                // Context of 7 parses to 7, and a non-numeric context sends nothing.
                if (int.TryParse(groupTimer.Context.ToString(), out int groupId))
                {
                    groupTimerData = new APIGroupTimerData
                    {
                        GroupId = groupId,
                        Timer = new APITimerData(groupTimer)
                    };

                    var groupTimerStateChanged = new APIParamList("Paused", paused, "Enabled", groupTimer.IsEnable, "GroupTimer", groupTimerData, "IncludeChairmen", groupTimer.IncludeChairmen, "CountForEverySpeaker", groupTimer.CountForEverySpeaker);
                    var groupTimerStateChangedRootNode = new APIParamList("GroupTimerPauseResumed", groupTimerStateChanged);

                    ApiClientConnection.FireEvent(groupTimerStateChangedRootNode.ParseToJson(), Scheme.SubscribeMode.Timer);
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Group message", ex.Message);
                return;
            }
        }

        

        public void GroupEdited(int groupId) { }

        public void GroupAdded(int id) { }

        public void DelegateCopied(int oldDelegateId, int newDelegateId, int[] meetingUserIds) { }

        /// <summary>
        /// Builds two payloads with the same DelegateAdded root: the full delegate data, and one
        /// holding just the id. FireEvent receives both for the Delegate mode.
        /// </summary>
        public void DelegateAdded(User user)
        {
            var data = new APIDelegateFullData(user);

            var delegateAdded = new APIParamList("DelegateAdded", data);
            string jsonDelegateListUpdated = delegateAdded.ParseToJson();

            // The id-only form is passed to FireEvent as its third argument.
            var delegateDataId = new APIParamList("DelegateId", user.Id);
            var gelegateIdAdded = new APIParamList("DelegateAdded", delegateDataId);
            string jsonDelegateIdAdded = gelegateIdAdded.ParseToJson();

            ApiClientConnection.FireEvent(jsonDelegateListUpdated, Scheme.SubscribeMode.Delegate, jsonDelegateIdAdded);
        }
        
        /// <summary>
        /// Reports which seat a delegate is now assigned to, under the Delegate subscribe mode.
        /// </summary>
        public void DelegateSeatingUpdated(int delegateId, int seatId)
        {
            var updatedSeat = new APIParamList("DelegateId", delegateId, "SeatId", seatId);
            var delegateSeatingUpdated = new APIParamList("DelegateSeatingUpdated", updatedSeat);

            ApiClientConnection.FireEvent(delegateSeatingUpdated.ParseToJson(), Scheme.SubscribeMode.Delegate);
        }
        
        /// <summary>
        /// Adding and removing meeting users both send DelegatesInMeetingUpdated with only the
        /// meeting id. The user lists themselves are not included.
        /// </summary>
        public void UsersInMeetingAdded(int meetingId, IEnumerable<MeetingUser> meetingUsers)
        {
            var usersInMeeting = new APIParamList("MeetingId", meetingId);
            var usersInMeetingAdded = new APIParamList("DelegatesInMeetingUpdated", usersInMeeting);

            ApiClientConnection.FireEvent(usersInMeetingAdded.ParseToJson(), Scheme.SubscribeMode.Delegate);
        }
        
        public void UsersInMeetingRemoved(int meetingId, IEnumerable<int> meetingUserIds)
        {
            var usersInMeeting = new APIParamList("MeetingId", meetingId);
            var usersInMeetingRemoved = new APIParamList("DelegatesInMeetingUpdated", usersInMeeting);

            ApiClientConnection.FireEvent(usersInMeetingRemoved.ParseToJson(), Scheme.SubscribeMode.Delegate);
        }

        public void MeetingUserFromMeetingGroupRemoved(int meetingId, List<KeyValuePair<int, int>> usersGroups) { }
        
        public void GroupsInMeetingRemoved(int meetingId, List<MeetingGroup> meetingGroups) { }

        public void DelegateListAdded(IEnumerable<User> users) { }

        /// <summary>
        /// Reports a badge insertion or removal on a seat. Delegate is null when no user is known.
        /// </summary>
        public void BadgeEventForCoConAPI(int seatNr, User @delegate, bool isInserted, string badgeId)
        {
            // The badge id is upper-cased, so "ab12" is sent as "AB12". A null badgeId throws
            // NullReferenceException.
            var badgeEvent = new APIParamList("SeatNr", seatNr, "Delegate", @delegate == null ? null : new APIDelegateData(seatNr, @delegate), "BadgeInserted", isInserted, "bid", badgeId.ToUpper());
            var badgeEventRoot = new APIParamList("BadgeEvent", badgeEvent);

            ApiClientConnection.FireEvent(badgeEventRoot.ParseToJson(), Scheme.SubscribeMode.Delegate);
        }
        
        /// <summary>
        /// Sends every meeting user's delegate data when a meeting starts. A null or empty list
        /// sends an empty Users list with MeetingId -1.
        /// </summary>
        public void CoConApiFeedBackMeetingUserInMeeting(List<MeetingUser> meetingUsers)
        {
            var users = new List<APIDelegateData>();
            var meetingId = -1;

            if (meetingUsers != null)
            {
                foreach (var meetingUser in meetingUsers)
                {
                    var user = new APIDelegateData(meetingUser);
                    users.Add(user);

                    // The meeting id is taken from the first user only; later users are assumed to
                    // share it.
                    if (meetingId == -1)
                    {
                        meetingId = meetingUser.MeetingId;
                    }
                }
            }
            
            var usersInMeeting = new APIParamList("MeetingId", meetingId, "Users", users);
            var usersInMeetingRoot = new APIParamList("MeetingStartsUserInformation", usersInMeeting);

            ApiClientConnection.FireEvent(usersInMeetingRoot.ParseToJson(), Scheme.SubscribeMode.Delegate);
        }
        
        /// <summary>
        /// Reports a microphone state change on a seat, with full delegate details when a meeting
        /// user is known. A null seat sends nothing.
        /// </summary>
        public void CoConApiMicStateChangedInRunningMeeting(MeetingUser mu, Seat seat, MicrophoneState state)
        {           
            if (seat != null)
            {
                // Without a meeting user only SeatNr and state are sent. Otherwise missing values
                // get defaults: StreetNumber 0, an empty BirthDate, SeatId 0, an empty
                // Fingerprints list and an empty Keypad string. Each fingerprint is sent as
                // "Index:Data".
                var microphone = mu == null ? 
                                    (object)new { SeatNr = seat.Number, state = state.ToString() }
                                    :
                                    new { SeatNr = seat.Number, state = state.ToString(),
                                            Delegate = new
                                            {
                                                Id = mu.UserId,
                                                FirstName = mu.User.FirstName,
                                                Name = mu.User.Name,
                                                MiddleName = mu.User.MiddleName,
                                                Street = mu.User.Street,
                                                StreetNumber = mu.User.StreetNumber.GetValueOrDefault(),
                                                PostCode = mu.User.PostCode,
                                                City = mu.User.City,
                                                Country = mu.User.Country,
                                                Title = mu.User.Title,
                                                BirthDate = mu.User.BirthDate.HasValue ? mu.User.BirthDate.Value.ToString("yyyy-MM-dd") : "",
                                                District = mu.User.District,
                                                Groups = mu.MeetingGroups.Select(mg => new { Id = mg.Group.Id, Name = mg.Group.Name }),
                                                SeatId = mu.Seat == null ? 0 : mu.Seat.Number,
                                                BadgeId = mu.User.BadgeNumber,
                                                Fingerprints = mu.User.Fingerprints == null ? new List<string>() : mu.User.Fingerprints.Select(fp => string.Format("{0}:{1}", fp.Index, fp.Data)),
                                                Keypad = mu.User.NumericKeypadData ?? ""
                                            }
                                        };

                var cocon_microphone_delegate = new APIParamList("MicStateChangedInRunningMeeting", microphone);

                ApiClientConnection.FireEvent(cocon_microphone_delegate.ParseToJson(), Scheme.SubscribeMode.Microphone);
            }
        }

        /// <summary>
        /// Only seat timers send an update, and it carries only the
        /// IncludeChairmen setting.
        /// </summary>
        public void SpeechTimeUpdated(SpeechTimeType speechTimeType, string seatid, int hostId, bool paused, TimeSpan speechTime,
                       TimeSpan speechTimeUsed, SpeechTimeSettings speechtimesettings)
        {
            // Suppressed while the central unit is disconnected.
            if (!_isSystemConnected) return;

            switch (speechTimeType)
            {
                // speechtimesettings must be non-null here, since its IncludeChairman flag is read
                // directly.
                case SpeechTimeType.Seat:
                    var delegateTimerData = new APIParamList("IncludeChairmen", speechtimesettings.IncludeChairman);

                    var delegateTimerUpdatedRoot = new APIParamList("DelegateTimerUpdate", delegateTimerData);

                    ApiClientConnection.FireEvent(delegateTimerUpdatedRoot.ParseToJson(), Scheme.SubscribeMode.Timer);

                    break;

                    default:
                    break;
            }
        }

        public void PasswordChanged(int delegateId, string password) { }

        public void HungVotingOptionChanged(int newOption) { }

        public void CoConServiceAdded(int coConServiceId) { }

        public void CoConServiceEdited(int coConServiceId) { }

        public void CoConServicesDeleted(List<int> coConServiceIDs) { }

        /// <summary>
        /// Translates a service request from a unit into its seat number. Units without a seat send
        /// nothing, and ServiceState is sent as its integer value.
        /// </summary>
        public void CoConServiceSeatSeted(int unitId, int coConServiceID, CoConServiceState serviceState)
        {
            var seat = PluginHost.GetSeatBySystemUnitId(unitId);
            if (seat != null)
            {
                var coConservice = new APIParamList("ServiceRequestEvent", new APIParamList("SeatId", seat.Number, "ServiceId", coConServiceID, "ServiceState", (int)serviceState));
                ApiClientConnection.FireEvent(coConservice.ParseToJson(), Scheme.SubscribeMode.Interactive);
            }
        }

        /// <summary>
        /// The whole Document object is serialized as it is, nested under DocumentAdded.
        /// </summary>
        public void DocumentAdded(Document document)
        {
            var documentAdded = new APIParamList("Document", document);
            var documentAddedRoot = new APIParamList("DocumentAdded", documentAdded);

            ApiClientConnection.FireEvent(documentAddedRoot.ParseToJson(), Scheme.SubscribeMode.CoconInternal);
        }
        public void DocumentEdited(Document document) { }

        public void DocumentDeleted(List<int> documentIDs) { }

        public void DocumentAddedToAgenda(int documentId, int agendaItemId) { }

        public void DocumentWithAgendaAdded(int id) { }

        public void DocumentRemoveFromAgenda(List<int> documentIDs, int agendaItemId) { }

        /// <summary>
        /// Sends the page and scale of the synchronized document, identified by its file name
        /// without the extension.
        /// </summary>
        public void SignageSynchronised(DocumentSyncOption option)
        {
            try
            {
                // option.Doc must be an integer string; otherwise int.Parse throws and the
                // exception is logged. An unknown document id sends nothing.
                var doc = PluginHost.GetDocument(int.Parse(option.Doc));

                if (doc != null)
                {
                    // For example, a document whose FileName is "agenda.pdf" is sent with DocId
                    // "agenda".
                    var synchronizeSignage = new APIParamList("SignageSynchronizationEvent", new APIParamList("Status", true, "DocId", Path.GetFileNameWithoutExtension(doc.FileName), "Page", option.Page, "Scale", option.Scale));

                    ApiClientConnection.FireEvent(synchronizeSignage.ParseToJson(), Scheme.SubscribeMode.CoconInternal);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return;
            }
        }

        public void SignageUnSynchronised()
        {
            var synchronizeSignage = new APIParamList("SignageSynchronizationEvent", new APIParamList("Status", false));

            ApiClientConnection.FireEvent(synchronizeSignage.ParseToJson(), Scheme.SubscribeMode.CoconInternal);
        }

        public void PdfScrollTopChanged(double scrollTop) { }

        public void DocumentSyncStateChange(DocumentSyncState state) { }

        public void DocumentNotExistFault(List<string> fileNames) { }

        public void MessageSent(Message msg) { }

        /// <summary>
        /// Converts the screen control options to API form according to their runtime type and
        /// sends them, together with the lock, go-to and show flags, to Interactive subscribers.
        /// </summary>
        public void DelegateScreenSet(bool isLocked, bool isGoto, bool isShow, CoConScreen screen, ScreenControlOptions options)
        {
            APIScreenControlOptions apiScreenControlOptions = null;

            if (options is DiscussionControl)
            {
                var discussionControlOptions = options as DiscussionControl;

                // The stream is sent 1-based: an absent stream becomes 0 + 1 = 1, and an
                // underlying value of 2 becomes 3.
                apiScreenControlOptions = new APIDiscussionControl
                {
                    video = discussionControlOptions.video,
                    stream = (int)discussionControlOptions.videoStream.GetValueOrDefault() + 1
                };
            }
            else if (options is AgendaControl)
            {
                var agendaControlOptions = options as AgendaControl;

                apiScreenControlOptions = new APIAgendaControl
                {
                    select = agendaControlOptions.select
                };
            }
            else if (options is VotingControl)
            {
                var votingControlOptions = options as VotingControl;

                apiScreenControlOptions = new APIVotingControl
                {
                    graph = votingControlOptions.graph,
                    res = votingControlOptions.res
                };
            }
            else if(options is DocumentsControl)
            {
                var documentControlOptions = options as DocumentsControl;

                apiScreenControlOptions = new APIDocumentsControl
                {
                    doc = documentControlOptions.doc,
                    docfs = documentControlOptions.docfs,
                    lck = documentControlOptions.lck,
                    page = documentControlOptions.page
                };
            }
            else
            {
                // Option types not listed above are sent as an empty base options object.
                apiScreenControlOptions = new APIScreenControlOptions();
            }
            
            var delegateScreenSetChanged = new APIParamList("IsLocked", isLocked, "IsGoTo", isGoto, "IsShow", isShow, "Screen", screen.ToString());
            // Option is added after construction, so it appears last in the payload.
            delegateScreenSetChanged.Add("Option", apiScreenControlOptions);

            var delegateScreenSetRoot = new APIParamList("DelegateScreenSetChanged", delegateScreenSetChanged);

            ApiClientConnection.FireEvent(delegateScreenSetRoot.ParseToJson(), Scheme.SubscribeMode.Interactive);       
        }
        
        public void ScreenLockRemoved()
        {
            // The value is the string "true", not a boolean.
            var screenLockRemoved = new APIParamList("ScreenLockRemoved", "true");
            ApiClientConnection.FireEvent(screenLockRemoved.ParseToJson(), Scheme.SubscribeMode.Interactive);
        }

        public void MeetingPuausedTimeUpdated(int meetingId, TimeStamp timeStamp) { }

        /// <summary>
        /// This plugin keeps no client list, so callers receive null.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<ClientConnection> GetClients() { return null; }

        public void DelegateNumberWithVotingRight(int mu, int muWithVR) { }

        public void MsgToOperatorSent(string msg) { }

        /// <summary>
        /// The only event here sent under the External subscribe mode.
        /// </summary>
        public void OperatorPopupClosed()
        {
            var operatorPopupClosed = new APIParamList("OperatorPopupClosed", "Closed");
            ApiClientConnection.FireEvent(operatorPopupClosed.ParseToJson(), Scheme.SubscribeMode.External);
        }

        /// <summary>
        /// The room id comes from PluginHost, so the volume is attributed to this server's room.
        /// </summary>
        public void DefaultVolumeUpdated(int volume)
        {
            int serverRoom = PluginHost.GetServerRoom();
            var data = new APIParamList("Id", serverRoom, "Volume", volume);
            var defaultVolumeChangedForRoom = new APIParamList("DefaultVolumeChangedForRoom", data);

            ApiClientConnection.FireEvent(defaultVolumeChangedForRoom.ParseToJson(), Scheme.SubscribeMode.Room);
        }

        public void CurrentVolumeUpdated(int volume)
        {
            // Sent only while the ERS connection is disabled. The parameter is read through
            // PluginHost rather than the SystemRouter-based IsErsConnected.
            if(!PluginHost.GetSystemRouterPluginParameters().EnabledErsConnection)
            {
                int serverRoom = PluginHost.GetServerRoom();
                var data = new APIParamList("Id", serverRoom, "Volume", volume);
                var volumeChangedForRoom = new APIParamList("VolumeChangedForRoom", data);

                ApiClientConnection.FireEvent(volumeChangedForRoom.ParseToJson(), Scheme.SubscribeMode.Room);

                return;
            }                
        }

        public void OperatorAppModeUpdated() { }

        public void AgendaItemLevelUpReturn(int id) { }

        public void AgendaItemLevelDownReturn(int id) { }

        public void AgendaItemMoveDownReturn(int id) { }

        public void AgendaItemMoveUpReturn(int id) { }

        public void IntroducedBadgeStarted() { }

        public void IntroducedBadgeStopped() { }

        /// <summary>
        /// The button event is sent as its enum name in lower case, keyed by seat and button id.
        /// </summary>
        public void CustomButtonEvent(int seatNr, int bid, ButtonEvent buttonEvent)
        {
            var customButtonEvt = new APIParamList("SeatId", seatNr, "ButtonId", bid, "Event", buttonEvent.ToString().ToLower());
            var customButtonEvtRoot = new APIParamList("CustomButtonEvent", customButtonEvt);

            ApiClientConnection.FireEvent(customButtonEvtRoot.ParseToJson(), Scheme.SubscribeMode.Interactive);
        }

        /// <summary>
        /// Same encoding as CustomButtonEvent, but without a button id.
        /// </summary>
        public void MicButtonEvent(int seatNr, ButtonEvent buttonEvt)
        {
            var micButtonEvt = new APIParamList("SeatNr", seatNr, "Event", buttonEvt.ToString().ToLower());
            var micButtonEvtRoot = new APIParamList("MicButtonEvent", micButtonEvt);

            ApiClientConnection.FireEvent(micButtonEvtRoot.ParseToJson(), Scheme.SubscribeMode.Interactive);
        }

        public void BadgeInsertedDuringVoting(int systemUnitId, int userId) { }

        public void BadgeRemovedDuringVoting(int systemUnitId) { }

        public void RoomServiceStateChanged(string state) { }

        public void RoomServiceErsConnectionChanged(string state) { }

        public void LectureUsersUpdated(int removedUserId, int addedUserId, int lectureId) { }

        /// <summary>
        /// Sends all given seats in one UnitInMeetingState list. A null list throws in the foreach.
        /// </summary>
        public void SeatLoginStateUpdated(List<SeatLoginState> seatLoginStates)
        {
            var seatStates = new List<APIParamList>();

            foreach (var seatLoginState in seatLoginStates)
            {
                // State is true only for UnitLogIn. Every other login state is sent as false.
                seatStates.Add(new APIParamList("SeatNr", seatLoginState.SeatNumber, "State", seatLoginState.UnitLoginState == UnitLoginState.UnitLogIn));
            }

            // The root value is a list, not a single object.
            var unitInMeetingState = new APIParamList("UnitInMeetingState", seatStates);
            ApiClientConnection.FireEvent(unitInMeetingState.ParseToJson(), Scheme.SubscribeMode.Delegate);
        }

        /// <summary>
        /// The badge state is sent as its enum name, under CoconInternal.
        /// </summary>
        public void BadgeStateUpdated(SeatBadgeState seatBadgeState)
        {
            var badgeStates = new APIParamList("SeatNr", seatBadgeState.SeatNumber, "BadgeState", seatBadgeState.BadgeState.ToString());
            var badgeStateChanged = new APIParamList("BadgeStateChanged", badgeStates);
            ApiClientConnection.FireEvent(badgeStateChanged.ParseToJson(), Scheme.SubscribeMode.CoconInternal);
        }

        /// <summary>
        /// This overload and the one with a delegate id share the keypad_login_code event name.
        /// Only the second adds DelegateId.
        /// </summary>
        public void KeypadLogInEvent(int seatNumber, string code)
        {
            var loginCodeEvent = new APIParamList("keypad_login_code", new APIParamList("SeatNr", seatNumber, "LoginCode", code));

            ApiClientConnection.FireEvent(loginCodeEvent.ParseToJson(), Scheme.SubscribeMode.MeetingAgenda);
        }

        public void TimerOnMeetingUsersUpdated(List<MeetingUser> meetingUsers) { }

        public void TimerOnMeetingGroupsUpdated(List<MeetingGroup> meetingGroups) { }

        public void VotingOptionDescriptionChanged(int agendaItemId, int optionId, string description) { }

        public void DelegateUnitSynchronizationChanged(bool value) { }

        public void DocumentsUpdated(int meetingId, List<Document> documents)
        {
            var documentsUpdated = new APIParamList("MeetingId", meetingId, "Documents", documents);
            var documentsUpdatedRoot = new APIParamList("DocumentsUpdated", documentsUpdated);
            ApiClientConnection.FireEvent(documentsUpdatedRoot.ParseToJson(), Scheme.SubscribeMode.CoconInternal);
        }

        public void MeetingsUpdated() { }

        public void ResponseRequestEnable(bool isEnable) { }

        public void AdvancedSpeechTimerTemplateUpdated()
        {
        }

        public void AdvancedDelegateSpeechTimersUpdated(ICollection<AgendaDelegateSpeechTimer> timers)
        {
        }

        public void AdvancedGroupSpeechTimersUpdated(ICollection<AgendaGroupSpeechTimer> timers)
        {
        }

        public void ActiveAgendaItemChanged(int agendaItemId, string agendaItemSequenceNumber)
        {
            try
            {
                var activeAgendaItemDescriptionChanged = new APIParamList("MeetingId", PluginHost.GetCurrentActiveMeeting(), "AgendaItemActived", new APIParamList("Id", agendaItemSequenceNumber));
                ApiClientConnection.FireEvent(activeAgendaItemDescriptionChanged.ParseToJson(), Scheme.SubscribeMode.CoconInternal);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);

                return;
            }
        }

        public void ActiveAdvancedSpeechTimerChanged(int agendaItemId) { }

        public void MeetingInstantAdvancedSpeechTimerChanged(int meetingId, bool isInstant)
        {
            try
            {
                var instantTimerEvent = new APIParamList("MeetingId", meetingId, "IsInstantStatus", isInstant);
                var instantTimerEventRoot = new APIParamList("InstantTimerEvent", instantTimerEvent);
                ApiClientConnection.FireEvent(instantTimerEventRoot.ParseToJson(), Scheme.SubscribeMode.CoconInternal);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, ex.Message);
                return;
            }
        }

        /// <summary>
        /// Adds the delegate id to the keypad login payload.
        /// </summary>
        public void KeypadLogInEvent(int seatNumber, string code, int delegateId)
        {
            var loginCodeEvent = new APIParamList("keypad_login_code", new APIParamList("SeatNr", seatNumber, "LoginCode", code, "DelegateId", delegateId));

            ApiClientConnection.FireEvent(loginCodeEvent.ParseToJson(), Scheme.SubscribeMode.MeetingAgenda);
        }

        /// <summary>
        /// Fingerprint data is forwarded as the given string, under MeetingAgenda.
        /// </summary>
        public void FingerprintEvent(int seatNumber, string fingerprintData, int delegateId)
        {
            var loginCodeEvent = new APIParamList("FingerprintEvent", new APIParamList("SeatNr", seatNumber, "FingerprintData", fingerprintData, "DelegateId", delegateId));

            ApiClientConnection.FireEvent(loginCodeEvent.ParseToJson(), Scheme.SubscribeMode.MeetingAgenda);
        }

        /// <summary>
        /// Reports a quorum voting event, keyed by the current agenda item Id (-1 if none).
        /// </summary>
        public void QuorumVotingOccured()
        {
            var agendaItemId = _currentAgendaItem == null ? -1 : _currentAgendaItem.Id;

            var hungVotingOccured = new APIParamList("QuorumVotingOccured", new APIParamList("Id", agendaItemId));

            ApiClientConnection.FireEvent(hungVotingOccured.ParseToJson(), Scheme.SubscribeMode.Voting);
        }

        public void RoomUpdated() { }

       

        /// <summary>
        /// Forwards an operator custom button press only when the server license enables operator
        /// customization.
        /// </summary>
        public void OperatorCustomButtonRaised(int index, string text)
        {
            // Reads the license singleton on every call, so a license change applies to the next
            // press.
            if (!SolnoRia.Processor.License.GetInstance(SolnoRia.Processor.LicenseMode.Server).IsOperatorCustomizationLicensed) return;

            var customButtonPressed = new APIParamList("CustomButtonPressed", new APIParamList("Id", index, "Text", text));

            ApiClientConnection.FireEvent(customButtonPressed.ParseToJson(), Scheme.SubscribeMode.OperatorCustomization);
        }

        public void MeetingDeleted(int id) { }

        public void MeetingProgressChanged(int meetingId, MeetingProgress progress) { }

        /// <summary>
        /// Sends the remaining-time state of a group timer with its group settings flags, under
        /// Timer.
        /// </summary>
        public void SpeechGroupTimeTimeRemainingEvent(string id, CoConGroupTimer groupTimer)
        {
            // As with the individual timers, zero used time is skipped. A null groupTimer passes
            // here, and then throws inside the try when Context is read; the exception is logged.
            if (groupTimer != null)
            {
                if (groupTimer.SpeechTimeUsed.Equals(new TimeSpan(0, 0, 0))) return;
            }

            if (!_isSystemConnected) return;

            try
            {
                // Non-numeric contexts send nothing; see SpeechGroupTimePauseResumed for the same
                // parsing.
                if (int.TryParse(groupTimer.Context.ToString(), out int groupId))
                {
                    var groupTimer4API = new APIGroupTimerData
                    {
                        GroupId = groupId,
                        Timer = new APITimerData(groupTimer)
                    };

                    // IncludeChairmen and CountForEverySpeaker sit beside the timer data, not
                    // inside it.
                    var groupTimerRoot = new APIParamList("GroupTimer", groupTimer4API, "IncludeChairmen", groupTimer.IncludeChairmen, "CountForEverySpeaker", groupTimer.CountForEverySpeaker);

                    var _speechGroupTimeTimeRemainingRoot = new APIParamList("GroupTimerEvent", groupTimerRoot);

                    ApiClientConnection.FireEvent(_speechGroupTimeTimeRemainingRoot.ParseToJson(), Scheme.SubscribeMode.Timer);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, ex.Message);
                return;
            }
        }

        public void MeetingUserLoginBehaviorUpdated(SolnoRia.DataAccess.DelegateLoginBehavior behavior)
        {
        }

        public void MeetingMicrophoneRequestUpdated(int meetingId, SolnoRia.DataAccess.MicrophoneRequest request)
        {
        }

        public void MeetingMicrophoneSpeakBehaviorUpdated(int meetingId, SolnoRia.DataAccess.MicrophoneSpeakBehavior behavior)
        {
        }

        public void MeetingUserLogoutBehaviorUpdated(SolnoRia.DataAccess.DelegateLogoutBehavior behavior)
        {
        }

        /// <summary>
        /// Sends a logout request for the seat under MeetingAgenda.
        /// </summary>
        public void LogoutRequestEvent(int seatNumber)
        {
            var data = new APIParamList("LogoutRequest", new APIParamList("SeatNr", seatNumber));

            ApiClientConnection.FireEvent(data.ParseToJson(), Scheme.SubscribeMode.MeetingAgenda);
        }

    }
}
