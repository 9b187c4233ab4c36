/*
 * Connects the server's processor events to network clients over WCF. It hosts a CoCoS service and
 * an event publisher service on net.tcp port 8889 of this machine, and relays notifications
 * through an in-process MemBus bus. Initialize needs PluginHost already assigned: it builds both
 * service objects from that host, opens the two ServiceHosts, then builds the bus and subscribes a
 * handler that passes every MessageBroker to the publisher's FireEvent. Most event methods pack a
 * name string and selected arguments into a MessageBroker and publish it, so nothing goes out
 * before the bus exists. Opened hosts are kept in a list that Close walks.
 */
namespace SolnoRia.ClientRouter
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Reflection;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.ServiceModel.Description;
    using System.ServiceModel.Discovery;
    using System.Xml.Linq;
    using MemBus;
    using MemBus.Configurators;
    using MemBus.Setup;
    using NLog;
    using ServerShared;
    using ServerShared.Dto;
    using ServerShared.MicStateSharedNs;

    /// <summary>
    /// MEF exports this class under the contract name "ClientManagerPlugin" with
    /// IClientManagerPlugin as its type, so an importer asking for that name and interface receives
    /// an instance of it.
    /// </summary>
    [Export("ClientManagerPlugin", typeof(IClientManagerPlugin))]
    public class ClientServicePlugin : IClientManagerPlugin, SolnoRia.Processor.INotifyToClients, SolnoRia.Processor.IMicrophoneEvents, SolnoRia.Processor.IVotingEvents, SolnoRia.Processor.IBadgeEvents, SolnoRia.Processor.ICoConServiceEvents, SolnoRia.Processor.IDocumentEvents, SolnoRia.Processor.IMessageEvents, SolnoRia.Processor.IScreenEvents, SolnoRia.Processor.ITimeRecordEvents, SolnoRia.Processor.IMeetingEvents, SolnoRia.Processor.IControlRoomEvents, SolnoRia.Processor.IRoomEvents, SolnoRia.Processor.IAuthenticationEvents
    {
        /// <summary>
        /// Both endpoint URLs below are built from this one port, so the CoCoS service and the
        /// event publisher share it and differ only in their path.
        /// </summary>
        public int Port { get; } = 8889;

        private string _coCoSServiceUrl
        {
            get { return string.Format("net.tcp://{0}:{1}/CoCoS", Environment.MachineName, Port); }
        }

        private string _coCoSEventPublisherUrl
        {
            get { return string.Format("net.tcp://{0}:{1}/EventPublisher", Environment.MachineName, Port); }
        }

        /// <summary>
        /// Version of the assembly that holds this class, read once at construction and advertised
        /// to clients as ServerVersion in the discovery metadata.
        /// </summary>
        private readonly string _cocosServiceVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();

        /// <summary>
        /// Set only by Initialize and read when the publisher endpoint's discovery metadata is
        /// built, so it must be assigned before HostEventPublisherService runs.
        /// </summary>
        private string _serverName;

        /// <summary>
        /// Service object handed directly to its ServiceHost, so every client call on that host
        /// reaches this one instance.
        /// </summary>
        private CoCoSService _service;

        /// <summary>
        /// Both hosted as a single instance and used as the bus subscriber's target, so events
        /// published on the bus reach clients through this object.
        /// </summary>
        private SolnoRiaEventPublisherService _eventPublisherService;

        /// <summary>
        /// Stays null until Initialize builds it. Every event method publishes through "?.", so
        /// calls made before that point, or after an exception in Initialize skipped that line,
        /// publish nothing.
        /// </summary>
        private IBus _bus;

        /// <summary>
        /// Collection of service hosts. (WCF hosts)
        /// </summary>
        private readonly List<ServiceHost> _hosts = new List<ServiceHost>();

        /// <summary>
        /// Fixed display name of this plugin.
        /// </summary>
        public string ThisName
        {
            get
            {
                return "WCF CoCoS Plugin";
            }
        }

        /// <summary>
        /// Assigned from outside; Initialize and Test pass it to both service constructors, so it
        /// has to be set before either is called.
        /// </summary>
        public IClientMangerPluginHost PluginHost { get; set; }

        /// <summary>
        /// Creates both services, hosts CoCoS then the event publisher, then builds the bus. Any
        /// exception is logged as fatal and swallowed, so the caller gets no signal that the plugin
        /// failed to start.
        /// </summary>
        public void Initialize(string name)
        {
            // The services are created before the try block, so an exception from a constructor is
            // not caught here and reaches the caller.
            _service = new CoCoSService(this.PluginHost);
            _eventPublisherService = new SolnoRiaEventPublisherService(this.PluginHost);
            // Must be stored before HostEventPublisherService, which copies it into the discovery
            // ServerName element.
            _serverName = name;
            try
            {
                // Order matters inside the try: if the CoCoS host fails to open, the publisher is
                // never hosted and the bus is never built, so every later event is dropped.
                this.HostCoCoSService();
                this.HostEventPublisherService();
                // MemBus bus built with its Conservative setup. It is created only after both
                // hosts opened without throwing.
                _bus = BusSetup.StartWith<Conservative>().Construct();
                // The only subscriber: each MessageBroker published by the event methods is handed
                // to the publisher service's FireEvent.
                _bus.Subscribe((MessageBroker msg) =>
                {
                    _eventPublisherService.FireEvent(msg);
                });
            }
            catch (Exception ex)
            {
                // Logged and swallowed; hosts opened before the failure stay in _hosts and can
                // still be shut down with Close.
                Logger.Fatal(ex, ex.Message);
            }
        }

        /// <summary>
        /// Creates and hosts the same two services as Initialize, but builds no bus, catches
        /// nothing and leaves _serverName untouched. Events raised afterwards publish nothing, and
        /// the ServerName element carries whatever name was stored before (none if Initialize never
        /// ran).
        /// </summary>
        public void Test()
        {
            _service = new CoCoSService(PluginHost);
            _eventPublisherService = new SolnoRiaEventPublisherService(PluginHost);
            this.HostCoCoSService();
            this.HostEventPublisherService();
        }

        /// <summary>
        /// Hosts the CoCoS service object at its URL. HostService adds the metadata and discovery
        /// behaviors and opens the host, and no UDP discovery endpoint is added for it.
        /// </summary>
        public void HostCoCoSService()
        {
            // Uses the singleton-instance ServiceHost constructor, so the already-built _service
            // object serves every call.
            var host = new ServiceHost(_service, new Uri(_coCoSServiceUrl));
            this.HostService(host);
        }

        /// <summary>
        /// Hosts the event publisher on a net.tcp endpoint with no security and large message
        /// limits, attaches discovery metadata to that endpoint, then opens it with a UDP discovery
        /// endpoint so clients can find it on the network.
        /// </summary>
        public void HostEventPublisherService()
        {
            var host = new ServiceHost(_eventPublisherService, new Uri(_coCoSEventPublisherUrl));

            // SecurityMode.None leaves the channel unauthenticated and unencrypted. The second
            // argument turns on reliable sessions. Message and buffer sizes are raised to
            // int.MaxValue so large event payloads are not rejected for size.
            var binding = new NetTcpBinding(SecurityMode.None, true)
            {
                MaxReceivedMessageSize = int.MaxValue,
                MaxBufferPoolSize = int.MaxValue,
                MaxBufferSize = int.MaxValue,
                OpenTimeout = TimeSpan.FromSeconds(10),
                CloseTimeout = TimeSpan.FromSeconds(10),
                SendTimeout = TimeSpan.FromSeconds(10),
                ReceiveTimeout = TimeSpan.FromSeconds(20),
            };
            // Reader quotas are raised to their maxima as well, since an XML reader quota, such as
            // string length or array length, can reject a large message even when the size limit
            // allows it.
            binding.ReaderQuotas.MaxDepth = Int32.MaxValue;
            binding.ReaderQuotas.MaxStringContentLength = Int32.MaxValue;
            binding.ReaderQuotas.MaxArrayLength = Int32.MaxValue;
            binding.ReaderQuotas.MaxBytesPerRead = Int32.MaxValue;
            binding.ReaderQuotas.MaxNameTableCharCount = Int32.MaxValue;
            // An empty address makes the endpoint listen at the host's base address, the
            // EventPublisher URL.
            host.AddServiceEndpoint(typeof(ICoCoSEventPublisherService), binding, "");

            // Runs before HostService adds the mex and UDP discovery endpoints, so at this point
            // the only endpoint in the list is the publisher endpoint just added, and only it
            // receives the discovery extensions.
            foreach (ServiceEndpoint endpoint in host.Description.Endpoints)
            {
                EndpointDiscoveryBehavior edb = new EndpointDiscoveryBehavior();
                // Each value goes in its own "root" element with a single named child, so clients
                // reading the discovery extensions find ServerName, ServerVersion and
                // ServerIpAddress as three separate elements.
                edb.Extensions.Add(new XElement("root", new XElement("ServerName", _serverName)));
                edb.Extensions.Add(new XElement("root", new XElement("ServerVersion", _cocosServiceVersion)));
                edb.Extensions.Add(new XElement("root", new XElement("ServerIpAddress", string.Join(",", Dns.GetHostEntry(string.Empty).AddressList.Where(o => o.AddressFamily == AddressFamily.InterNetwork)))));
                endpoint.Behaviors.Add(edb);
            }

            // Passing true makes HostService add the UDP discovery endpoint, which the CoCoS host
            // does not get.
            this.HostService(host, true);
        }

        /// <summary>
        /// Shared final step for both hosts: adds metadata and discovery behaviors and a "mex"
        /// endpoint, optionally adds UDP discovery, then opens the host and records it.
        /// </summary>
        private void HostService(ServiceHost host, bool isDiscoveried = false)
        {
            // With HTTP GET off, metadata is published only through the net.tcp mex endpoint added
            // below.
            var smb = new ServiceMetadataBehavior() { HttpGetEnabled = false };
            host.Description.Behaviors.Add(smb);

            // Makes the host discoverable; it is the UDP discovery endpoint, added only when
            // isDiscoveried is true, that lets clients probe for it over the network.
            host.Description.Behaviors.Add(new ServiceDiscoveryBehavior());

            host.AddServiceEndpoint(typeof(IMetadataExchange), MetadataExchangeBindings.CreateMexTcpBinding(), "mex");

            // True only for the event publisher host.
            if (isDiscoveried)
            {
                host.AddServiceEndpoint(new UdpDiscoveryEndpoint());
            }

            // If Open throws, the host is not added to _hosts, so Close will not try to close it.
            host.Open();

            // Record this running host :
            _hosts.Add(host);
        }

        /// <summary>
        /// Closes every recorded host in order, then empties the list. If one Close throws, the
        /// loop stops there, the hosts after it stay open and the list is not cleared. The error is
        /// logged and swallowed.
        /// </summary>
        public void Close()
        {
            // Close all ServiceHost :
            try
            {
                // Hosts are closed in the order they were opened, CoCoS first, then the event
                // publisher.
                foreach (var host in _hosts)
                {
                    host.Close();
                }

                // Clearing lets a later Initialize or Test record a fresh set of hosts.
                _hosts.Clear();
            }
            catch (Exception ex)
            {
                Logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Called when the microphone status has changed
        /// </summary>
        public void MicEvent(Guid[][] lists, int[][] seatNrList)
        {
            // Nothing is published when lists is null. seatNrList is not forwarded in either case.
            if (lists != null)
            {
                _bus?.Publish(new MessageBroker("MicEvent", lists));
            }
        }

        /// <summary>
        /// Calls when the mic state is a new state due to changment other than user status.
        /// </summary>
        public void SeatMicEvent(List<SeatMicStateDto> updatedSeats)
        {
            // Forwards the updated seats unchanged under the name "SeatMicEvent".
            _bus?.Publish(new MessageBroker("SeatMicEvent", updatedSeats));
        }

        /// <summary>
        /// Calls than a new microphone unit of change, like battery change or others..
        /// </summary>
        public void MicUnitEvent(int systemId, MicrophoneState state)
        {
            // Both the system id and the new state travel in one message, so subscribers receive
            // them together.
            _bus?.Publish(new MessageBroker("MicUnitEvent", systemId, state));
        }

        /// <summary>
        /// From here on, most methods share one pattern: wrap an event name and some or all of the
        /// arguments in a MessageBroker and publish it, and publish nothing while _bus is null.
        /// </summary>
        public void MicGlobalSettingsEvent(MicrophoneGlobalSettings settings)
        {
            _bus?.Publish(new MessageBroker("MicGlobalSettingsEvent", settings));
        }

        /// <summary>
        /// Group ids are trimmed before publishing; other timer types pass their id through
        /// unchanged.
        /// </summary>
        public void SpeechTimeTimeRemainingEvent(SpeechTimeType type, string id, CoConTimer timer)
        {
            if (type == SpeechTimeType.Group)
            {
                // Keeps the text before the first '&'. For example "12&34" becomes "12", and an id
                // with no '&' stays whole. A null id throws here.
                id = id.Split(new char[] { '&' })[0];
            }
            // Published name matches the method name, with type, trimmed id and timer as
            // arguments.
            _bus?.Publish(new MessageBroker("SpeechTimeTimeRemainingEvent", type, id, timer));
        }

        public void SpeechGroupTimeTimeRemainingEvent(string id, CoConGroupTimer groupTimer)
        {
            _bus?.Publish(new MessageBroker("SpeechGroupTimeTimeRemainingEvent", id, groupTimer));
        }

        public void SpeechTimeSettingsChanged(MicrophoneSpeechTimeSettings settings)
        {
            _bus?.Publish(new MessageBroker("SpeechTimeSettingsChanged", settings));
        }

        public void DefaultMicrophoneModeUpdate(OperationMode mode)
        {
        }

        /// <summary>
        /// The connection flag and its result are sent together so clients see the outcome that
        /// caused the change.
        /// </summary>
        public void DBConnectionChanged(bool connected, GeneralResult result)
        {
            _bus?.Publish(new MessageBroker("DBConnectionChanged", connected, result));
        }

        public void SystemConnectionChanged(bool connected, GeneralResult result)
        {
            _bus?.Publish(new MessageBroker("SystemConnectionChanged", connected, result));
        }

        /// <summary>
        /// Only the status is published; votingTemplateString is not forwarded.
        /// </summary>
        public void VotingStatusChanged(VotingStatus votingStatus, string votingTemplateString)
        {
            _bus?.Publish(new MessageBroker("VotingStatusChanged", votingStatus));
        }

        public void VotingStopped()
        {
            _bus?.Publish(new MessageBroker("VotingStopped"));
        }

        public void HungVotingStopped()
        {
            _bus?.Publish(new MessageBroker("HungVotingStopped"));
        }

        /// <summary>
        /// Only votingChoices is published; the visibility setting and the voting options stay on
        /// the server.
        /// </summary>
        public void FeedbackMultipleVoteStates(Dictionary<UserInfo, int[]> votingChoices, SeeVotingIndividualResults seeVotingIndividualResults, ICollection<SolnoRia.DataAccess.VotingOption> votingOptions)
        {
            _bus?.Publish(new MessageBroker("FeedbackMultipleVoteStates", votingChoices));
        }

        public void ReponsePresentNr(int presentNr)
        {
            _bus?.Publish(new MessageBroker("ReponsePresentNr", presentNr));
        }

        public void ReponseVoteUsers(List<UserInfo> users)
        {
            _bus?.Publish(new MessageBroker("ReponseVoteUsers", users));
        }

        public void ReponseTempVoteUser(UserInfo user)
        {
            _bus?.Publish(new MessageBroker("ReponseTempVoteUser", user));
        }

        public void RemoveVoteUser(UserInfo user)
        {
            _bus?.Publish(new MessageBroker("RemoveVoteUser", user));
        }

        /// <summary>
        /// Meeting id and seat number are forwarded as given, with no lookup of the delegate.
        /// </summary>
        public void MeetingDelegateUnseated(int meetingId, int seatNumber)
        {
            _bus?.Publish(new MessageBroker("MeetingDelegateUnseated", meetingId, seatNumber));
        }

        public void ReponseBadgeInformation(int microphoneNumber, BadgeInformation badgeInformation)
        {
            _bus?.Publish(new MessageBroker("ReponseBadgeInformation", microphoneNumber, badgeInformation));
        }

        public void ReponseWriteBadgeResult(WriteBadgeResult result)
        {
            _bus?.Publish(new MessageBroker("ReponseWriteBadgeResult", result));
        }

        public void SinageBadgeIndicationChanged(bool indication)
        {
            _bus?.Publish(new MessageBroker("SinageBadgeIndicationChanged", indication));
        }

        public void PresenceCheckingCount(int count)
        {
            _bus?.Publish(new MessageBroker("PresenceCheckingCount", count));
        }

        public void PresentCheckingResult(bool isReached, int totalNum, int presenceNum, string strQuorum)
        {
            _bus?.Publish(new MessageBroker("PresentCheckingResult", isReached, totalNum, presenceNum, strQuorum));
        }

        public void VotingResultChanged(string outcomeMsg, SolnoRia.DataAccess.VotingOption votingOption)
        {
            _bus?.Publish(new MessageBroker("VotingResultChanged", outcomeMsg, votingOption));
        }

        /// <summary>
        /// The meeting object is not sent; clients get only the meeting id and the new state.
        /// </summary>
        public void ConferenceStateChanged(int meetingId, SolnoRia.DataAccess.Meeting meeting, ConferenceStatus state)
        {
            _bus?.Publish(new MessageBroker("ConferenceStateChanged", meetingId, state));
        }

        /// <summary>
        /// Publishes the unit's SystemUnitId, not the unit object, and drops battery, snr and
        /// packet loss. A null unit throws here.
        /// </summary>
        public void UnitStateChanged(SolnoRia.DataAccess.Unit unit, UnitState state, int batteryState, int snr, int packetLoss)
        {
            _bus?.Publish(new MessageBroker("UnitStateChanged", unit.SystemUnitId, state));
        }

        /// <summary>
        /// Uses the same event name as UnitStateChanged, so subscribers receive desk units and
        /// system units as one kind of message; booth and desk ids are dropped.
        /// </summary>
        public void IDeskUnitStateChanged(int unitId, int boothId, int deskId, UnitState state)
        {
            _bus?.Publish(new MessageBroker("UnitStateChanged", unitId, state));
        }

        public void FaultEvent(Fault fault)
        {
            _bus?.Publish(new MessageBroker("FaultEvent", fault));
        }

        public void ClearFaultEvents()
        {
            _bus?.Publish(new MessageBroker("ClearFaultEvents"));
        }

        public void DecreaseSignageAgendaFontSizeEvent()
        {
            _bus?.Publish(new MessageBroker("DecreaseSignageAgendaFontSizeEvent"));
        }

        public void IncreaseSignageAgendaFontSizeEvent()
        {
            _bus?.Publish(new MessageBroker("IncreaseSignageAgendaFontSizeEvent"));
        }

        public void ResetSignageAgendaFontSizeEvent()
        {
            _bus?.Publish(new MessageBroker("ResetSignageAgendaFontSizeEvent"));
        }

        public void ClearMessageOnSignageEvent()
        {
            _bus?.Publish(new MessageBroker("ClearMessageOnSignageEvent"));
        }

        public void ShowAgendaTypeEvent(string appMode)
        {
            _bus?.Publish(new MessageBroker("ShowAgendaTypeEvent", appMode));
        }

        public void HideAgendaTypeEvent(string appMode)
        {
            _bus?.Publish(new MessageBroker("HideAgendaTypeEvent", appMode));
        }

        /// <summary>
        /// Same id trimming as SpeechTimeTimeRemainingEvent, applied only to group timers.
        /// </summary>
        public void SpeechTimePauseResumed(SpeechTimeType type, String id, bool paused, CoConTimer timer)
        {
            if (type == SpeechTimeType.Group)
            {
                // For example "7&2" becomes "7"; a null id throws.
                id = id.Split(new char[] { '&' })[0];
            }

            _bus?.Publish(new MessageBroker("SpeechTimePauseResumed", type, id, paused, timer));
        }

        public void SpeechGroupTimePauseResumed(string id, bool paused, CoConGroupTimer groupTimer)
        {
            _bus?.Publish(new MessageBroker("SpeechGroupTimePauseResumed", id, paused, groupTimer));
        }

        public void SpeechTimeEnabledDisabled(Dictionary<SpeechTimeType, List<string>> speechTimeTypeAndIdsDic, bool enable)
        {
            _bus?.Publish(new MessageBroker("SpeechTimeEnabledDisabled", speechTimeTypeAndIdsDic, enable));
        }

        /// <summary>
        /// The published name is "SpeechTimeUpdate", not the method name, so subscribers must match
        /// that string. All seven arguments are forwarded.
        /// </summary>
        public void SpeechTimeUpdated(SpeechTimeType speechTimeType, string seatid, int hostId, bool paused, TimeSpan speechTime, TimeSpan speechTimeUsed, SolnoRia.DataAccess.SpeechTimeSettings speechtimesettings)
        {
            _bus?.Publish(new MessageBroker("SpeechTimeUpdate", speechTimeType, seatid, hostId, paused, speechTime, speechTimeUsed, speechtimesettings));
        }

        public void DelegateAdded(SolnoRia.DataAccess.User user)
        {
            _bus?.Publish(new MessageBroker("DelegateAdded", user));
        }

        public void DelegateSeatingUpdated(int delegateId, int seatId)
        {
        }

        /// <summary>
        /// The meeting id and the user collection are both forwarded as given.
        /// </summary>
        public void UsersInMeetingAdded(int meetingId, IEnumerable<SolnoRia.DataAccess.MeetingUser> meetingUsers)
        {
            _bus?.Publish(new MessageBroker("UsersInMeetingAdded", meetingId, meetingUsers));
        }

        public void UsersInMeetingRemoved(int meetingId, IEnumerable<int> meetingUserIds)
        {
            _bus?.Publish(new MessageBroker("UsersInMeetingRemoved", meetingId, meetingUserIds));
        }

        public void MeetingUserFromMeetingGroupRemoved(int meetingId, List<KeyValuePair<int, int>> usersGroups)
        {
            _bus?.Publish(new MessageBroker("MeetingUserFromMeetingGroupRemoved", meetingId, usersGroups));
        }

        public void GroupsInMeetingRemoved(int meetingId, List<SolnoRia.DataAccess.MeetingGroup> meetingGroups)
        {
            _bus?.Publish(new MessageBroker("GroupsInMeetingRemoved", meetingId, meetingGroups));
        }

        public void DelegateListAdded(IEnumerable<SolnoRia.DataAccess.User> users)
        {
            _bus?.Publish(new MessageBroker("DelegateListAdded", users));
        }

        public void DelegateEdited(SolnoRia.DataAccess.User user, List<SolnoRia.DataAccess.Group> groups)
        {
            _bus?.Publish(new MessageBroker("DelegateEdited", user, groups));
        }

        public void DelegatesRemoved(List<int> ids)
        {
            _bus?.Publish(new MessageBroker("DelegatesRemoved", ids));
        }

        public void DelegateCopied(int oldDelegateId, int newDelegateId, int[] meetingUserIds)
        {
            _bus?.Publish(new MessageBroker("DelegateCopied", oldDelegateId, newDelegateId, meetingUserIds));
        }

        public void NotifyDeletedAuthorityToClient(int auId)
        {
            _bus?.Publish(new MessageBroker("NotifyDeletedAuthorityToClient", auId));
        }

        public void NotifyNewAuthorityToClient(SolnoRia.DataAccess.Authority authority)
        {
            _bus?.Publish(new MessageBroker("NotifyNewAuthorityToClient", authority));
        }

        public void GroupAdded(int id)
        {
            _bus?.Publish(new MessageBroker("GroupAdded", id));
        }

        public void GroupEdited(int groupId)
        {
            _bus?.Publish(new MessageBroker("GroupEdited", groupId));
        }

        /// <summary>
        /// Users come first and the group id second in the published arguments, matching this
        /// method's parameter order.
        /// </summary>
        public void UsersAddedToGroup(List<SolnoRia.DataAccess.User> users, int groupId)
        {
            _bus?.Publish(new MessageBroker("UsersAddedToGroup", users, groupId));
        }

        public void UsersRemovedFromGroup(List<int> users, int groupId)
        {
            _bus?.Publish(new MessageBroker("UsersRemovedFromGroup", users, groupId));
        }

        public void AgendaItemsStateChanged(int meetingId, IList<SolnoRia.DataAccess.AgendaItem> agendaitemstates)
        {
        }

        public void VotingTimeChanged(int itemId, DateTime time, string state)
        {
            _bus?.Publish(new MessageBroker("VotingTimeChanged", itemId, time, state));
        }

        public void AgendaItemSessionChanged(int agendaItemId, SolnoRia.DataAccess.AgendaItemSession session)
        {
            _bus?.Publish(new MessageBroker("AgendaItemSessionChanged", agendaItemId, session));
        }

        public void GetVoteMaster(bool isused, string votemaster)
        {
            _bus?.Publish(new MessageBroker("GetVoteMaster", isused, votemaster));
        }

        public void RequestSessionMasterChanged(bool used, string reqMaster)
        {
            _bus?.Publish(new MessageBroker("RequestSessionMasterChanged", used, reqMaster));
        }

        public void GroupsRemoved(List<int> ids)
        {
            _bus?.Publish(new MessageBroker("GroupsRemoved", ids));
        }

        public void ChangeTcastState(bool state)
        {
            _bus?.Publish(new MessageBroker("ChangeTcastState", state));
        }

        public void TcastLoginChanged()
        {
            _bus?.Publish(new MessageBroker("TcastLoginChanged"));
        }

        public void TcastStarted()
        {
            _bus?.Publish(new MessageBroker("TcastStarted"));
        }

        public void AgendaItemAdded(int id)
        {
            _bus?.Publish(new MessageBroker("AgendaItemAdded", id));
        }

        /// <summary>
        /// Only the item's Id is published; a null item throws.
        /// </summary>
        public void AgendaItemUpdated(SolnoRia.DataAccess.AgendaItem item)
        {
            _bus?.Publish(new MessageBroker("AgendaItemUpdated", item.Id));
        }

        public void AgendaItemDeleted(int Id)
        {
            _bus?.Publish(new MessageBroker("AgendaItemDeleted", Id));
        }

        public void AllAgendaItemDeleted(int meetingId)
        {
            _bus?.Publish(new MessageBroker("AllAgendaItemDeleted", meetingId));
        }
        public void MeetingAgendaChanged(int meetingId)
        {
        }

        /// <summary>
        /// Only the template's Id is published; a null item throws.
        /// </summary>
        public void VotingTemplateAdded(SolnoRia.DataAccess.VotingTemplate item)
        {
            _bus?.Publish(new MessageBroker("VotingTemplateAdded", item.Id));
        }

        public void VotingTemplateDeleted(int id)
        {
            _bus?.Publish(new MessageBroker("VotingTemplateDeleted", id));
        }

        public void VotingTempCleared()
        {
            _bus?.Publish(new MessageBroker("VotingTempCleared"));
        }

        /// <summary>
        /// The dictionary is forwarded as it is, keyed by int with a string and decimal pair as
        /// each value.
        /// </summary>
        public void RelatedChangesByAgendaItemAction(Dictionary<int, KeyValuePair<string, decimal>> dictionary)
        {
            _bus?.Publish(new MessageBroker("RelatedChangesByAgendaItemAction", dictionary));
        }

        public void AgendaItemLevelUpReturn(int id)
        {
            _bus?.Publish(new MessageBroker("AgendaItemLevelUpReturn", id));
        }

        public void AgendaItemLevelDownReturn(int id)
        {
            _bus?.Publish(new MessageBroker("AgendaItemLevelDownReturn", id));
        }

        public void AgendaItemMoveDownReturn(int id)
        {
            _bus?.Publish(new MessageBroker("AgendaItemMoveDownReturn", id));
        }

        public void AgendaItemMoveUpReturn(int id)
        {
            _bus?.Publish(new MessageBroker("AgendaItemMoveUpReturn", id));
        }

        public void VotingResultDeleted(int votingAgendaItemId)
        {
            _bus?.Publish(new MessageBroker("VotingResultDeleted", votingAgendaItemId));
        }

        public void GetOperatorChoice(List<SolnoRia.DataAccess.VotingOption> votingOptions)
        {
            _bus?.Publish(new MessageBroker("GetOperatorChoice", votingOptions));
        }

        public void RequestPresentCount()
        {
            _bus?.Publish(new MessageBroker("RequestPresentCount"));
        }

        public void BadgeNumberChanged(int userId, int BadgeNumber)
        {
            _bus?.Publish(new MessageBroker("BadgeNumberChanged", userId, BadgeNumber));
        }

        public void MeetingTitleChanged(int meetingId, string title)
        {
            _bus?.Publish(new MessageBroker("MeetingTitleChanged", meetingId, title));
        }

        public void HungVotingOccured()
        {
            _bus?.Publish(new MessageBroker("HungVotingOccured"));
        }

        public void HungVotingOptionChanged(int newOption)
        {
            _bus?.Publish(new MessageBroker("HungVotingOptionChanged", newOption));
        }

        public void FinishHungVotingEvent()
        {
            _bus?.Publish(new MessageBroker("FinishHungVotingEvent"));
        }

        /// <summary>
        /// Publishes whatever resultSummary.Copy() returns rather than the argument itself;
        /// seeResults is not forwarded. A null resultSummary throws.
        /// </summary>
        public void NotifyVotingSummaryToClient(SolnoRia.DataAccess.VotingAgendaItemResult resultSummary, SeeVotingOverallResults seeResults)
        {
            _bus?.Publish(new MessageBroker("NotifyVotingSummaryToClient", resultSummary.Copy()));
        }

        public void AddMeetingUserToCurrentMeeting(List<SolnoRia.DataAccess.MeetingUser> auMeetingUsers)
        {
            _bus?.Publish(new MessageBroker("AddMeetingUserToCurrentMeeting", auMeetingUsers));
        }

        public void ResponseRequestState(bool state)
        {
            _bus?.Publish(new MessageBroker("ResponseRequestState", state));
        }

        public void ResponseRequestSetting(TimeSpan totalTime, TimeSpan warningTime, bool countDown, TimeSpan usedTime)
        {
            _bus?.Publish(new MessageBroker("ResponseRequestSetting", totalTime, warningTime, countDown, usedTime));
        }

        public void RequestTimeSettingChanged(TimeSpan totalTime, TimeSpan warningTime, bool countDown)
        {
            _bus?.Publish(new MessageBroker("RequestTimeSettingChanged", totalTime, warningTime, countDown));
        }

        public void RequestSessionTempMasterChanged(string temRequestMaster)
        {
            _bus?.Publish(new MessageBroker("RequestSessionTempMasterChanged", temRequestMaster));
        }

        public void CoConServiceAdded(int coConServiceId)
        {
            _bus?.Publish(new MessageBroker("CoConServiceAdded", coConServiceId));
        }

        public void CoConServiceEdited(int coConServiceId)
        {
            _bus?.Publish(new MessageBroker("CoConServiceEdited", coConServiceId));
        }

        public void CoConServicesDeleted(List<int> coConServiceIDs)
        {
            _bus?.Publish(new MessageBroker("CoConServicesDeleted", coConServiceIDs));
        }

        public void CoConServiceSeatSeted(int unitId, int coConServiceID, CoConServiceState serviceState)
        {
            _bus?.Publish(new MessageBroker("CoConServiceSeatSeted", unitId, coConServiceID, serviceState));
        }

        /// <summary>
        /// The whole document object is forwarded, where the agenda and template methods send only
        /// ids.
        /// </summary>
        public void DocumentAdded(SolnoRia.DataAccess.Document document)
        {
            _bus?.Publish(new MessageBroker("DocumentAdded", document));
        }

        public void DocumentWithAgendaAdded(int id)
        {
            _bus?.Publish(new MessageBroker("DocumentWithAgendaAdded", id));
        }

        public void DocumentRemoveFromAgenda(List<int> documentIDs, int agendaItemId)
        {
            _bus?.Publish(new MessageBroker("DocumentRemoveFromAgenda", documentIDs, agendaItemId));
        }

        public void DocumentEdited(SolnoRia.DataAccess.Document document)
        {
            _bus?.Publish(new MessageBroker("DocumentEdited", document));
        }

        public void DocumentDeleted(List<int> documentIDs)
        {
            _bus?.Publish(new MessageBroker("DocumentDeleted", documentIDs));
        }

        public void DocumentAddedToAgenda(int documentId, int agendaItemId)
        {
            _bus?.Publish(new MessageBroker("DocumentAddedToAgenda", documentId, agendaItemId));
        }

        /// <summary>
        /// The message object is forwarded unchanged under the name "MessageSent".
        /// </summary>
        public void MessageSent(SolnoRia.Message msg)
        {
            _bus?.Publish(new MessageBroker("MessageSent", msg));
        }

        public void SignageSynchronised(DocumentSyncOption option)
        {
            _bus?.Publish(new MessageBroker("SignageSynchronised", option));
        }

        public void SignageUnSynchronised()
        {
            _bus?.Publish(new MessageBroker("SignageUnSynchronised"));
        }

        public void PdfScrollTopChanged(double scrollTop)
        {
            _bus?.Publish(new MessageBroker("PdfScrollTopChanged", scrollTop));
        }

        public void DocumentSyncStateChange(DocumentSyncState state)
        {
            _bus?.Publish(new MessageBroker("DocumentSyncStateChange", state));
        }

        public void DocumentNotExistFault(List<string> fileNames)
        {
            _bus?.Publish(new MessageBroker("DocumentNotExistFault", fileNames));
        }

        public ObservableCollection<ClientConnection> GetClients()
        {
            return null;
        }

        /// <summary>
        /// All five screen arguments are forwarded in parameter order.
        /// </summary>
        public void DelegateScreenSet(bool isLocked, bool isGoto, bool isShow, CoConScreen screen, ScreenControlOptions options)
        {
            _bus?.Publish(new MessageBroker("DelegateScreenSet", isLocked, isGoto, isShow, screen, options));
        }

        public void ScreenLockRemoved()
        {
            _bus?.Publish(new MessageBroker("ScreenLockRemoved"));
        }

        /// <summary>
        /// Forwards the delegate id together with the password string as given.
        /// </summary>
        public void PasswordChanged(int delegateId, string password)
        {
            _bus?.Publish(new MessageBroker("PasswordChanged", delegateId, password));
        }

        /// <summary>
        /// The login type and badge number are not forwarded.
        /// </summary>
        public void DelegateOnSeatStatusChanged(int seatNumber, LoginAuthenticationType type, SolnoRia.DataAccess.MeetingUser meetingDelegate, DelegateOnSeatStatus status, string badgeNumber = "")
        {
            // When meetingDelegate is null, 0 is published in place of its Id, so the event still
            // goes out.
            _bus?.Publish(new MessageBroker("DelegateOnSeatStatusChanged", seatNumber, meetingDelegate != null ? meetingDelegate.Id : 0, status));
        }

        public void BadgeStateUpdated(SeatBadgeState seatBadgeStates)
        {
        }

        public void BadgeEventForCoConAPI(int seatNr, SolnoRia.DataAccess.User @delegate, bool isInserted, string badgeId)
        {
        }

        public void CoConApiFeedBackMeetingUserInMeeting(List<SolnoRia.DataAccess.MeetingUser> meetingUsers)
        {
        }

        public void DelegateNumberWithVotingRight(int mu, int meetingUserWithVotingRight)
        {
            _bus?.Publish(new MessageBroker("DelegateNumberWithVotingRight", mu, meetingUserWithVotingRight));
        }

        public void CoConApiMicStateChangedInRunningMeeting(SolnoRia.DataAccess.MeetingUser mu, SolnoRia.DataAccess.Seat seat, MicrophoneState state)
        {
        }

        public void MeetingPuausedTimeUpdated(int meetingId, SolnoRia.DataAccess.TimeStamp timeStamp)
        {
            _bus?.Publish(new MessageBroker("MeetingPuausedTimeUpdated", meetingId, timeStamp));
        }

        public void MsgToOperatorSent(string msg)
        {
            _bus?.Publish(new MessageBroker("MsgToOperatorSent", msg));
        }

        public void OperatorPopupClosed()
        {
        }

        public void DefaultVolumeUpdated(int volume)
        {
            _bus?.Publish(new MessageBroker("DefaultVolumeUpdated", volume));
        }

        public void CurrentVolumeUpdated(int volume)
        {
            _bus?.Publish(new MessageBroker("CurrentVolumeUpdated", volume));
        }

        public void OperatorAppModeUpdated()
        {
            _bus?.Publish(new MessageBroker("OperatorAppModeUpdated"));
        }

        public void IntroducedBadgeStarted()
        {
            _bus?.Publish(new MessageBroker("IntroducedBadgeStarted"));
        }

        public void IntroducedBadgeStopped()
        {
            _bus?.Publish(new MessageBroker("IntroducedBadgeStopped"));
        }

        public void CustomButtonEvent(int seatNr, int bid, ButtonEvent buttonEvent)
        {
        }

        public void MicButtonEvent(int seatNr, ButtonEvent buttonEvent)
        {
        }

        /// <summary>
        /// Carries the unit and the user together so clients can tell which badge was inserted
        /// where.
        /// </summary>
        public void BadgeInsertedDuringVoting(int systemUnitId, int userId)
        {
            _bus?.Publish(new MessageBroker("BadgeInsertedDuringVoting", systemUnitId, userId));
        }

        public void BadgeRemovedDuringVoting(int systemUnitId)
        {
            _bus?.Publish(new MessageBroker("BadgeRemovedDuringVoting", systemUnitId));
        }

        public void RoomServiceStateChanged(string state)
        {
            _bus?.Publish(new MessageBroker("RoomServiceStateChanged", state));
        }

        public void RoomServiceErsConnectionChanged(string state)
        {
            _bus?.Publish(new MessageBroker("RoomServiceErsConnectionChanged", state));
        }

        public void LectureUsersUpdated(int removedUserId, int addedUserId, int lectureId)
        {
            _bus?.Publish(new MessageBroker("LectureUsersUpdated", removedUserId, addedUserId, lectureId));
        }

        /// <summary>
        /// The list of seat login states is forwarded as one message.
        /// </summary>
        public void SeatLoginStateUpdated(List<SeatLoginState> seatLoginStates)
        {
            _bus?.Publish(new MessageBroker("SeatLoginStateUpdated", seatLoginStates));
        }

        public void KeypadLogInEvent(int seatNumber, string code)
        {
            _bus?.Publish(new MessageBroker("KeypadLogInEvent", seatNumber, code));
        }

        public void FingerprintEvent(int seatNumber, string fingerprintData)
        {
            _bus?.Publish(new MessageBroker("FingerprintEvent", seatNumber, fingerprintData));
        }

        public void TimerOnMeetingUsersUpdated(List<SolnoRia.DataAccess.MeetingUser> meetingUsers)
        {
            _bus?.Publish(new MessageBroker("TimerOnMeetingUsersUpdated", meetingUsers));
        }

        public void TimerOnMeetingGroupsUpdated(List<SolnoRia.DataAccess.MeetingGroup> meetingGroups)
        {
            _bus?.Publish(new MessageBroker("TimerOnMeetingGroupsUpdated", meetingGroups));
        }

        /// <summary>
        /// Agenda item, option and new description are all forwarded in parameter order.
        /// </summary>
        public void VotingOptionDescriptionChanged(int agendaItemId, int optionId, string description)
        {
            _bus?.Publish(new MessageBroker("VotingOptionDescriptionChanged", agendaItemId, optionId, description));
        }

        public void DelegateUnitSynchronizationChanged(bool value)
        {
            _bus?.Publish(new MessageBroker("DelegateUnitSynchronizationChanged", value));
        }

        public void DocumentsUpdated(int meetingId, List<SolnoRia.DataAccess.Document> documents)
        {
        }

        public void MeetingsUpdated()
        {
            _bus?.Publish(new MessageBroker("MeetingsUpdated"));
        }

        public void ResponseRequestEnable(bool isEnable)
        {
            _bus?.Publish(new MessageBroker("ResponseRequestEnable", isEnable));
        }

        public void AdvancedSpeechTimerTemplateUpdated()
        {
            _bus?.Publish(new MessageBroker("AdvancedSpeechTimerTemplateUpdated"));
        }

        public void AdvancedDelegateSpeechTimersUpdated(ICollection<SolnoRia.DataAccess.AgendaDelegateSpeechTimer> timers)
        {
            _bus?.Publish(new MessageBroker("AdvancedDelegateSpeechTimersUpdated", timers));
        }

        public void AdvancedGroupSpeechTimersUpdated(ICollection<SolnoRia.DataAccess.AgendaGroupSpeechTimer> timers)
        {
            _bus?.Publish(new MessageBroker("AdvancedGroupSpeechTimersUpdated", timers));
        }

        /// <summary>
        /// Only the agenda item id is published; the sequence number is dropped.
        /// </summary>
        public void ActiveAgendaItemChanged(int agendaItemId, string agendaItemSequenceNumber)
        {
            _bus?.Publish(new MessageBroker("ActiveAgendaItemChanged", agendaItemId));
        }

        public void ActiveAdvancedSpeechTimerChanged(int agendaItemId)
        {
            _bus?.Publish(new MessageBroker("ActiveAdvancedSpeechTimerChanged", agendaItemId));
        }

        public void MeetingInstantAdvancedSpeechTimerChanged(int meetingId, bool isInstant)
        {
            _bus?.Publish(new MessageBroker("MeetingInstantAdvancedSpeechTimerChanged", meetingId, isInstant));
        }

        /// <summary>
        /// Publishes under the same name as the two-argument overload. Subscribers tell them apart
        /// only by the extra delegateId argument, three arguments here against two.
        /// </summary>
        public void KeypadLogInEvent(int seatNumber, string code, int delegateId)
        {
            _bus?.Publish(new MessageBroker("KeypadLogInEvent", seatNumber, code, delegateId));
        }

        /// <summary>
        /// Same naming as the keypad overload: "FingerprintEvent" with three arguments here and two
        /// in the shorter overload.
        /// </summary>
        public void FingerprintEvent(int seatNumber, string fingerprintData, int delegateId)
        {
            _bus?.Publish(new MessageBroker("FingerprintEvent", seatNumber, fingerprintData, delegateId));
        }

        public void QuorumVotingOccured()
        {
        }

        public void RoomUpdated()
        {
            _bus?.Publish(new MessageBroker("RoomUpdated"));
        }

        public void OperatorCustomButtonRaised(int index, string text)
        {
        }

        public void MeetingDeleted(int id)

        {
            _bus?.Publish(new MessageBroker("MeetingDeleted", id));
        }

        /// <summary>
        /// Only the seat number is published; the login type and badge number stay on the server.
        /// </summary>
        public void SeatingWrongCredential(int seatNumber, LoginAuthenticationType type, string badgeNumber)
        {
            _bus?.Publish(new MessageBroker("SeatingWrongCredential", seatNumber));
        }

        /// <summary>
        /// The login type and badge number are not forwarded.
        /// </summary>
        public void MeetingDelegateSeated(int meetingId, int seatNumber, LoginAuthenticationType type, SolnoRia.DataAccess.MeetingUser meetingDelegate, string badgeNumber = "")
        {
            // Unlike DelegateOnSeatStatusChanged, a null delegate publishes nothing at all.
            if (meetingDelegate != null)
            {
                _bus?.Publish(new MessageBroker("MeetingDelegateSeated", meetingId, seatNumber, meetingDelegate.Id));
            }
        }

        /// <summary>
        /// Meeting id and progress value are forwarded as given.
        /// </summary>
        public void MeetingProgressChanged(int meetingId, MeetingProgress progress)
        {
            _bus?.Publish(new MessageBroker("MeetingProgressChanged", meetingId, progress));
        }

        public void MeetingUserLoginBehaviorUpdated(SolnoRia.DataAccess.DelegateLoginBehavior behavior)
        {
            _bus?.Publish(new MessageBroker("MeetingUserLoginBehaviorUpdated", behavior));
        }

        public void MeetingMicrophoneRequestUpdated(int meetingId, SolnoRia.DataAccess.MicrophoneRequest request)
        {
            _bus?.Publish(new MessageBroker("MeetingMicrophoneRequestUpdated", meetingId, request));
        }

        public void MeetingMicrophoneSpeakBehaviorUpdated(int meetingId, SolnoRia.DataAccess.MicrophoneSpeakBehavior behavior)
        {
            _bus?.Publish(new MessageBroker("MeetingMicrophoneSpeakBehaviorUpdated", meetingId, behavior));
        }

        public void MeetingUserLogoutBehaviorUpdated(SolnoRia.DataAccess.DelegateLogoutBehavior behavior)
        {
            _bus?.Publish(new MessageBroker("MeetingUserLogoutBehaviorUpdated", behavior));
        }

        public void LogoutRequestEvent(int seatNumber)
        {

        }

        /// <summary>
        /// Static logger for this class, used by Initialize for fatal startup errors and by Close
        /// for errors while closing hosts.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
    }
}
