/*
 * Routes traffic between the room-server processor and a set of client plugins that MEF discovers,
 * and keeps the list of live client connections. The processor registers itself through
 * RegisterClientsToProcessorObject and then calls the many event methods, most of which loop over
 * ClientPlugins and pass the arguments on unchanged; three of them go only to API plugins. Plugins
 * are given one shared EventsFromClientPlugin host to report back through. Connection adds,
 * removals and heartbeats are queued onto the dispatcher captured at construction, so the
 * observable list changes on one thread. License and settings checks decide which clients may
 * connect and which models are enabled.
 */
using SolnoRia.DataAccess;
using SolnoRia.Processor;
using SolnoRia.Processor.ClientsToProcessor;
using ServerShared;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Threading;

namespace SolnoRia.ClientRouter
{
    /// <summary>
    /// Exported to MEF under the contract name "ClientRouter", so importers must ask for that name
    /// rather than for the type. Because it implements the notification interface and all the event
    /// interfaces, one instance can be handed to the processor as each of them, and every event
    /// that arrives through any of them ends up in the plugin loops below.
    /// </summary>
    [Export("ClientRouter")]
    public class ClientManager : IPartImportsSatisfiedNotification, System.ComponentModel.INotifyPropertyChanged, INotifyToClients,
        IMicrophoneEvents, IVotingEvents, IBadgeEvents, ICoConServiceEvents, IDocumentEvents, IMessageEvents, IScreenEvents,
        ITimeRecordEvents, IMeetingEvents, IControlRoomEvents, IRoomEvents, IAuthenticationEvents
    {
        /// <summary>
        /// One static NLog logger for the class; only the constructor, the license check and its
        /// counting step write to it.
        /// </summary>
        private readonly static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// A single host object is built in the constructor around this instance and handed to
        /// every plugin in OnImportsSatisfied, so every plugin is given the same object to report
        /// back through.
        /// </summary>
        EventsFromClientPlugin eventsFromClientPlugin;
        /// <summary>
        /// All current client connections are stores in this list
        /// </summary>
        private ObservableCollection<ClientConnection> _ClientConnections;

        /// <summary>
        /// Dispatcher of the thread that ran the constructor. Dispatcher.CurrentDispatcher creates
        /// one for that thread if none exists. All changes to ClientConnections are queued or
        /// invoked on it, and queued work runs only while that thread processes its dispatcher
        /// queue.
        /// </summary>
        private Dispatcher _myDispatcher;

        /// <summary>
        /// Live list of connected clients, read and changed inside callbacks on _myDispatcher.
        /// GetClients and the ClientConnectionsChanged notification hand out this same instance, so
        /// whoever holds it sees later changes.
        /// </summary>
        public ObservableCollection<ClientConnection> ClientConnections
        {
            get { return _ClientConnections;}
            // The setter raises PropertyChanged on every assignment, even when the same list or
            // null is assigned. Once null is assigned, the add, remove and alive callbacks skip
            // their work, including the ClientConnectionsChanged notification.
            set
            {
                _ClientConnections = value;
                RaisePropertyChanged("ClientConnections");
            }
        }

        private String m_ServerName;

        public String ServerName
        {
            get
            {
                return m_ServerName;
            }
            set
            {
                // Notifies only on a real change or whenever the old value is null. From null,
                // even assigning null again raises PropertyChanged. From "A", assigning "A" is
                // silent, while assigning "B" stores it and raises the event. The comparison is
                // case-sensitive string equality.
                if ((m_ServerName != null && !m_ServerName.Equals(value)) ||
                    m_ServerName == null)
                {
                    m_ServerName = value;
                    RaisePropertyChanged("ServerName");
                 }
            }
        }

        /// <summary>
        /// MEF fills this with every export under the "ClientManagerPlugin" contract. It stays null
        /// until composition has run, and every loop in this class iterates it with foreach, so
        /// calling any of them earlier throws NullReferenceException. With no matching exports it
        /// is an empty array and the loops do nothing.
        /// </summary>
        [ImportMany("ClientManagerPlugin", typeof(IClientManagerPlugin))]
        public IClientManagerPlugin[] ClientPlugins { get; set; }

        /// <summary>
        /// Composition follows a fixed order: MEF constructs the part, sets ClientPlugins, then
        /// calls OnImportsSatisfied, which hands out the plugin host created here. Assigning the
        /// list through the property raises PropertyChanged, which has no subscribers at this
        /// point.
        /// </summary>
        public ClientManager()
        {
            eventsFromClientPlugin = new EventsFromClientPlugin(this);
            ClientConnections = new ObservableCollection<ClientConnection>();
            _myDispatcher = Dispatcher.CurrentDispatcher;
            logger.Info("ClientManager: instantiated");
        }

        /// <summary>
        /// Initializes the API client plugins if the API is active
        /// </summary>
        /// <param name="serverName"></param>
        public void ApiClientInitialize(string serverName)
        {
            // Only plugins whose ThisName contains "CoCon API" (a case-sensitive substring test)
            // are started, and only when the server setting APIActive parses as true; when the
            // setting is null they are skipped. bool.Parse accepts only true or false in any
            // letter case, so other text throws FormatException, which is not caught here and
            // reaches the caller. The setting is read again for each matching plugin.
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                if (plugin.ThisName.Contains("CoCon API"))
                {
                    string val = SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER).GetSetting("APIActive");
                    if (val != null)
                    {
                        if (bool.Parse(val))
                        {
                            plugin.Initialize(serverName);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Starts every plugin that is not an API plugin, using the same name test as
        /// ApiClientInitialize, so the two calls together cover each plugin once. APIActive is not
        /// consulted here. Each plugin receives the serverName argument, not the ServerName
        /// property.
        /// </summary>
        public void Initialize(String serverName)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                if (!plugin.ThisName.Contains("CoCon API"))
                {
                    plugin.Initialize(serverName);
                }
            }
        }

        /// <summary>
        /// Ckecks if a client connection shall be allowed.
        /// 
        /// If a roomserver only license exists, no client connections are allowed at all. 
        /// 
        /// For signage clients: if no license is found, the connection is refused.
        /// If more connections than allowed by license are discovered,
        /// the connection is refused. 
        /// A license stating 0 connections equals "unlimited connections".
        /// </summary>
        /// <param name="clientType"></param>
        /// <returns></returns>
        internal bool ClientConnectionAllowed(String clientType)
        {
            // Decision path: a RoomServerOnly license refuses every client type. After that, any
            // type other than signage is allowed, and a signage client is checked against its
            // license count. The whole body sits in one try, so any exception from the processor
            // or dispatcher calls is logged and the method returns true.
            try
            {
                bool isOk;
                //this one must not come from a connected client:
                var rsOnlyLicense = _ClientsToProcessor.getLicenseParameters("RoomServerOnly", out isOk);
                // A RoomServerOnly license counts only when the isOk flag is set and the result is
                // non-null; if either check fails, the method goes on to the per-type check.
                if (isOk && rsOnlyLicense != null)
                {
                    return false;
                }
                // Only the signage type is limited by count. The == comparison against
                // SettingsHelper.CONFIGSIGNAGE is ordinal and case-sensitive.
                if (clientType == SettingsHelper.CONFIGSIGNAGE)
                {
                    int currentNrInstances = 0;
                    //this one must not come from a connected client:
                    _myDispatcher.Invoke(new Action(() =>
                    {
                        try
                        {
                            if (ClientConnections != null)
                            {
                                //count number of clients of this type
                                currentNrInstances = ClientConnections.Count(p => p.ClientType != null && p.ClientType.Equals(clientType));
                            }
                        }
                        catch (Exception e)
                        {
                            string msg = "Error while counting the number of instances";
                            logger.Error(e, msg);
                        }
                    }));
                    //this one must not come from a connected client:
                    //returns the NumberAllowed for the connected client type:
                    var clientTypeLicense = _ClientsToProcessor.getLicenseParameters(clientType, out isOk);
                    // isOk is reused here and now holds the result of this second license lookup,
                    // so it also decides the final answer.
                    var allowedNumberOfIntances = 0;
                    // If the signage type has no license entry, the connection is refused
                    // outright.
                    if (clientTypeLicense == null)
                    {
                        return false;
                    }
                    // NumberAllowed is text. TryParse leaves 0 for text that is not a number, and
                    // 0 is then read as unlimited and stored as int.MaxValue. If the key is absent
                    // the limit stays 0, so the connection is refused whenever at least one
                    // signage client is already listed.
                    if (clientTypeLicense.ContainsKey("NumberAllowed"))
                    {
                        int.TryParse(clientTypeLicense["NumberAllowed"], out allowedNumberOfIntances);
                        if (allowedNumberOfIntances == 0)
                        {
                            allowedNumberOfIntances = int.MaxValue;
                        }
                    }
                    // The connection is refused only when the number of connections of this type
                    // already listed is strictly greater than the limit. For a limit of 3: with 2
                    // listed, 2 > 3 is false, so the result is isOk; with 4 listed, 4 > 3 is true,
                    // so the result is false.
                    return isOk && !(currentNrInstances > allowedNumberOfIntances);
                }
                return true;
            }
            catch (Exception ex)
            {
                var msg = "Exception in ClientManager.ClientConnectionAllowed";
                logger.Error(ex, msg);
                // Failures fall back to allowing the connection, so an error inside this method
                // never refuses a client.
                return true;
            }
        }

        /// <summary>
        /// Check if a model is licensed and in the case of "Reply" also enabled
        /// </summary>
        /// <param name="modelName"></param>
        /// <returns></returns>
        internal bool CommonLicenseModelState(string modelName)
        {
            // The out arguments below always assign isOk, so this initial false only satisfies the
            // compiler; "Reply" returns before any license lookup.
            bool isOk = false;
            // "Reply" depends only on the server setting ReplyEnabled. It is true when the setting
            // parses as true in any letter case and false when the setting is missing or not a
            // boolean; no license is consulted. The match on "Reply" is exact and case-sensitive.
            if ("Reply".Equals(modelName))
            {
                if (!Boolean.TryParse(SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER).GetSetting("ReplyEnabled"), out bool isReplyEnabled))
                {
                    isReplyEnabled = false;
                }
                return isReplyEnabled;
            }
            string msgService = "Messages_Services";
            // This is a substring test on the fixed text, not an equality test. "Messages",
            // "Services", "Messages_Services" and even "" all use the combined Messages_Services
            // license, while any other name is looked up under its own name. A null modelName
            // makes Contains throw ArgumentNullException.
            if (msgService.Contains(modelName))
            {
                // Only the isOk out value is used; the returned parameters are discarded.
                _ClientsToProcessor.getLicenseParameters(msgService, out isOk);
            }
            else
            {
                _ClientsToProcessor.getLicenseParameters(modelName, out isOk);
            }
            // "Messages" needs one more condition on top of the license: the server setting
            // IsMessageEnabled must equal "true", ignoring letter case. A missing setting or any
            // other text gives false. "Services" has no such extra check.
            if (isOk && modelName == "Messages")
            {
                String msgonly = SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER).GetSetting("IsMessageEnabled");
                if (msgonly == null) { return false; }
                if (!msgonly.ToLower().Equals("true")) { return false; }
            }
            return isOk;
        }
        /// <summary>
        /// The servers returns with a correct id if agendaitem is saved in the db.
        /// </summary>
        public int SaveAddedAgendaItem(AgendaItem item, int relatedItemId, bool isChild, int OpenedMeetingId)
        {
            // Passes the call straight to the processor and returns its result unchanged. These
            // agenda methods use the processor field directly rather than the checked
            // ClientsToProcessor property, so they rely on RegisterClientsToProcessorObject having
            // run first.
            return _ClientsToProcessor.SaveAddedAgendaItem(item, relatedItemId, isChild, OpenedMeetingId);
        }

        internal void UpdateAgendaItem(int itemId, AgendaItem item)
        {
            _ClientsToProcessor.UpdateAgendaItem(itemId, item);
        }

        internal void RemoveAgendaItem(int Id)
        {
            _ClientsToProcessor.RemoveAgendaItem(Id);
        }

        internal void RemoveAllAgendaItems(int Id)
        {
            _ClientsToProcessor.RemoveAllAgendaItems(Id);
        }

        /// <summary>
        /// The four move and level methods return the processor's boolean as it is. They do not
        /// touch the connection list or notify plugins from here.
        /// </summary>
        internal bool LevelUpAgendaItem(int id)
        {
            return _ClientsToProcessor.LevelUpAgendaItem(id);
        }

        internal bool LevelDownAgendaItem(int id)
        {
            return _ClientsToProcessor.LevelDownAgendaItem(id);
        }

        internal bool MoveAgendaItemUp(int id)
        {
            return _ClientsToProcessor.MoveAgendaItemUp(id);
        }

        internal bool MoveAgendaItemDown(int id)
        {
            return _ClientsToProcessor.MoveAgendaItemDown(id);
        }

        /// <summary>
        /// Returns at once: the add runs later on _myDispatcher through BeginInvoke, so the
        /// connection is not yet in the list when this method returns. A null conn is not added,
        /// but the processor is still sent ClientConnectionsChanged with the unchanged list. The
        /// list passed is the live collection, not a copy.
        /// </summary>
        internal void ClientConnectionAdded(ClientConnection conn)
        {
            _myDispatcher.BeginInvoke(new Action(() =>
            {
                if(ClientConnections != null)
                {
                    if (conn != null)
                    {
                        ClientConnections.Add(conn);
                    }
                    // Uses the checked ClientsToProcessor property, which throws
                    // MemberAccessException inside the dispatcher callback if no processor has
                    // been registered.
                    ClientsToProcessor.ClientConnectionsChanged(_ClientConnections);
                }
            }));
        }

        /// <summary>
        /// Also queued onto _myDispatcher. Only the first connection with a matching Id is removed.
        /// An unknown Id does nothing at all, not even a notification.
        /// </summary>
        internal void ClientConnectionRemoved(string clientId)
        {
            _myDispatcher.BeginInvoke(new Action(() =>
            {
                if (ClientConnections != null)
                {
                    ClientConnection clientConnectionToRemove
                        = ClientConnections.Where(x => x.Id == clientId).FirstOrDefault();
                    if (clientConnectionToRemove != null)
                    {
                        // The connection leaves the list before edit mode is cleared, before the
                        // processor is notified and before the MeetingManager count below, so the
                        // removed client is never counted among those that remain.
                        ClientConnections.Remove(clientConnectionToRemove);
                        ClientsToProcessor.DisableEditMode(clientId);
                        ClientsToProcessor.ClientConnectionsChanged(_ClientConnections);
                        // A connection without a type ends the handling here, after removal and
                        // notification have already happened.
                        if (clientConnectionToRemove.ClientType == null)
                        {
                            return;
                        }
                        // Meetings held in edit state are cleared only when the last
                        // MeetingManager client leaves. With two connected, the first removal
                        // finds one left and keeps the meetings; the second removal finds none and
                        // clears them. The type is compared through ToString against the exact
                        // text.
                        if (clientConnectionToRemove.ClientType.ToString() == "MeetingManager")
                        {
                            if (ClientConnections.Where(x => x.ClientType != null && x.ClientType.ToString() == "MeetingManager").Count() == 0)
                            {
                                ClientsToProcessor.ClearMeetingsInEditState();
                            }
                        }
                    }
                }
            }));
        }

        /// <summary>
        /// Heartbeat: queued onto _myDispatcher, it stamps the first connection with this Id with
        /// the local time. An unknown Id or a null list is ignored. Because the update is queued,
        /// LastSeen records when the dispatcher ran it, not when the call arrived.
        /// </summary>
        public void ClientConnectionAlive(string clientId)
        {
            _myDispatcher.BeginInvoke(new Action(() =>
            {
                if (ClientConnections != null)
                {
                    ClientConnection clientConnectionAlive
                        = ClientConnections.Where(x => x.Id == clientId).FirstOrDefault();
                    if (clientConnectionAlive != null)
                    {
                        clientConnectionAlive.LastSeen = DateTime.Now;
                    }
                }
            }));
        }

        //Room Server Interface -----------------------------------------------
        private IClientsToProcessor _ClientsToProcessor;
        /// <summary>
        /// Checked access to the processor: it throws MemberAccessException until
        /// RegisterClientsToProcessorObject has stored one. The connection callbacks use this
        /// property, while the license and agenda methods read the field directly.
        /// </summary>
        public IClientsToProcessor ClientsToProcessor
        {
            get
            {
                if (_ClientsToProcessor == null)
                {
                    throw new MemberAccessException("ClientsToProcessor has not been initialized");
                }
                return _ClientsToProcessor;
            }
        }

        /// <summary>
        /// Stores the processor without a null check. Passing null puts the property back into its
        /// throwing state, and a later call replaces the earlier processor.
        /// </summary>
        public void RegisterClientsToProcessorObject(IClientsToProcessor iClientsToProcessor)
        {
            _ClientsToProcessor = iClientsToProcessor;
        }

        /// <summary>
        /// Returns this same instance typed as the notification interface, so the processor can be
        /// given the event methods below.
        /// </summary>
        public INotifyToClients GetNotifyToClients()
        {
            return this;
        }
        //---------------------------------------------------------------------



        public void OnImportsSatisfied()
        {
            // MEF calls OnImportsSatisfied after setting ClientPlugins, so the array is already
            // filled here. Every plugin gets the one host created in the constructor.
            foreach (IClientManagerPlugin iimp in ClientPlugins)
            {
                iimp.PluginHost = eventsFromClientPlugin;
            }
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// PROPERTY CHANGED
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Copies the handler to a local first, so a subscriber removed by another thread between
        /// the null check and the call cannot cause a null invocation.
        /// </summary>
        protected void RaisePropertyChanged(String propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// Closes each plugin in array order. An exception from one plugin stops the loop and
        /// leaves the later plugins open. ShutDown does the same work.
        /// </summary>
        public void Close()
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.Close();
            }
        }

        /// <summary>
        /// Pass events methods to the plugins
        /// </summary>
        public void UnitStateChanged(Unit unit, UnitState state, int batteryState, int snr, int packetLoss)
        {
            // Like every forwarder below, this runs on the caller's thread, not on _myDispatcher.
            // It calls the plugins one after another in array order and passes the arguments
            // unchanged. An exception thrown by one plugin stops the loop, so later plugins miss
            // the event.
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.UnitStateChanged(unit, state, batteryState, snr, packetLoss);
            }
        }
        /// <summary>
        /// Forwards a desk-level unit change with the booth and desk ids as separate integers.
        /// Nothing in this class looks them up in ClientConnections or in any unit list.
        /// </summary>
        public void IDeskUnitStateChanged(int unitId, int boothID, int deskId, UnitState state)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.IDeskUnitStateChanged(unitId, boothID, deskId, state);
            }
        }
        /// <summary>
        /// Each fault object goes out as the same instance to every plugin. ClearFaultEvents below
        /// uses the same loop with no argument, so plugins are not told which faults to drop.
        /// </summary>
        public void FaultEvent(Fault fault)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.FaultEvent(fault);
            }
        }
        public void ClearFaultEvents()
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.ClearFaultEvents();
            }
        }

        /// <summary>
        /// The three signage font-size events and ClearMessageOnSignageEvent carry no value. They
        /// reach every plugin, not only plugins that serve signage clients, because this class does
        /// not filter by client type.
        /// </summary>
        public void DecreaseSignageAgendaFontSizeEvent()
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.DecreaseSignageAgendaFontSizeEvent();
            }
        }

        public void IncreaseSignageAgendaFontSizeEvent()
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.IncreaseSignageAgendaFontSizeEvent();
            }
        }

        public void ResetSignageAgendaFontSizeEvent()
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.ResetSignageAgendaFontSizeEvent();
            }
        }

        public void ClearMessageOnSignageEvent()
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.ClearMessageOnSignageEvent();
            }
        }

        /// <summary>
        /// ShowAgendaTypeEvent and HideAgendaTypeEvent pass appMode as received, with no check
        /// against known modes, null or empty text.
        /// </summary>
        public void ShowAgendaTypeEvent(string appMode)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.ShowAgendaTypeEvent(appMode);
            }
        }

        public void HideAgendaTypeEvent(string appMode)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.HideAgendaTypeEvent(appMode);
            }
        }

        /// <summary>
        /// The CoConTimer object is shared by every plugin in the loop, so a change one plugin
        /// makes to it is visible to the plugins after it. The paused flag and the id are plain
        /// values.
        /// </summary>
        public void SpeechTimePauseResumed(SpeechTimeType type, string id, bool paused, ServerShared.CoConTimer timer)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.SpeechTimePauseResumed(type, id, paused, timer);
            }
        }

        public void SpeechGroupTimePauseResumed(string id, bool paused, CoConGroupTimer groupTimer)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.SpeechGroupTimePauseResumed(id, paused, groupTimer);
            }
        }

        /// <summary>
        /// speechTime and speechTimeUsed are TimeSpan values, so each plugin receives its own copy,
        /// while the SpeechTimeSettings object is the same instance for all plugins.
        /// </summary>
        public void SpeechTimeUpdated(SpeechTimeType speechTimeType, String seatid, int hostId, bool paused, System.TimeSpan speechTime, System.TimeSpan speechTimeUsed, SpeechTimeSettings speechtimesettings)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.SpeechTimeUpdated(speechTimeType, seatid, hostId, paused, speechTime, speechTimeUsed, speechtimesettings);
            }
        }

        public void DelegateNumberWithVotingRight(int mu, int muWithVR)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.DelegateNumberWithVotingRight(mu, muWithVR);
            }
        }

        /// <summary>
        /// The dictionary maps each SpeechTimeType to a list of ids and is shared across plugins,
        /// not copied. A single enable flag covers every id in it.
        /// </summary>
        public void SpeechTimeEnabledDisabled(System.Collections.Generic.Dictionary<SpeechTimeType, System.Collections.Generic.List<string>> speechTimeTypeAndIdsDic, bool enable)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.SpeechTimeEnabledDisabled(speechTimeTypeAndIdsDic, enable);
            }
        }

        public void DelegateAdded(User user)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.DelegateAdded(user);
            }
        }

        /// <summary>
        /// Hands on the IEnumerable itself. If the caller passes a deferred query, each plugin that
        /// enumerates it runs the query again and may see different items.
        /// </summary>
        public void DelegateListAdded(System.Collections.Generic.IEnumerable<User> users)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.DelegateListAdded(users);
            }
        }

        public void DelegateSeatingUpdated(int delegateId, int seatId)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.DelegateSeatingUpdated(delegateId, seatId);
            }
        }

        /// <summary>
        /// UsersInMeetingAdded and UsersInMeetingRemoved pass their sequences without materializing
        /// them, so the note on deferred queries at DelegateListAdded applies to both.
        /// </summary>
        public void UsersInMeetingAdded(int meetingId, System.Collections.Generic.IEnumerable<MeetingUser> meetingUsers)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.UsersInMeetingAdded(meetingId, meetingUsers);
            }
        }

        public void UsersInMeetingRemoved(int meetingId, System.Collections.Generic.IEnumerable<int> meetingUserIds)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.UsersInMeetingRemoved(meetingId, meetingUserIds);
            }
        }

        /// <summary>
        /// The pairs are passed as one shared List; entries are not validated or deduplicated here.
        /// </summary>
        public void MeetingUserFromMeetingGroupRemoved(int meetingId, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, int>> usersGroups)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.MeetingUserFromMeetingGroupRemoved(meetingId, usersGroups);
            }
        }

        public void GroupsInMeetingRemoved(int meetingId, System.Collections.Generic.List<MeetingGroup> meetingGroups)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.GroupsInMeetingRemoved(meetingId, meetingGroups);
            }
        }

        /// <summary>
        /// Sends the user together with a group list in one call, both as shared references.
        /// </summary>
        public void DelegateEdited(User user, System.Collections.Generic.List<Group> groups)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.DelegateEdited(user, groups);
            }
        }

        public void DelegatesRemoved(System.Collections.Generic.List<int> ids)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.DelegatesRemoved(ids);
            }
        }

        /// <summary>
        /// The meetingUserIds array is the same instance for every plugin, so a plugin that writes
        /// into it changes what later plugins receive.
        /// </summary>
        public void DelegateCopied(int oldDelegateId, int newDelegateId, int[] meetingUserIds)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.DelegateCopied(oldDelegateId, newDelegateId, meetingUserIds);
            }
        }

        /// <summary>
        /// Group events carry only an id for add and edit and an id list for removal; no group
        /// objects are sent from here.
        /// </summary>
        public void GroupAdded(int id)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.GroupAdded(id);
            }
        }
        
        public void GroupEdited(int groupId)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.GroupEdited(groupId);
            }
        }

        public void GroupsRemoved(System.Collections.Generic.List<int> ids)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.GroupsRemoved(ids);
            }
        }

        /// <summary>
        /// Membership changes differ in payload: additions carry User objects, removals carry only
        /// user ids, and both put the target group id last.
        /// </summary>
        public void UsersAddedToGroup(System.Collections.Generic.List<User> users, int groupId)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.UsersAddedToGroup(users, groupId);
            }
        }

        public void UsersRemovedFromGroup(System.Collections.Generic.List<int> users, int groupId)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.UsersRemovedFromGroup(users, groupId);
            }
        }

        /// <summary>
        /// The agenda states for a single meeting arrive as an IList and go out as that same list
        /// to each plugin.
        /// </summary>
        public void AgendaItemsStateChanged(int meetingId, IList<AgendaItem> agendaitemstates)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.AgendaItemsStateChanged(meetingId, agendaitemstates);
            }
        }

        public void AgendaItemSessionChanged(int agendaItemId, AgendaItemSession session)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.AgendaItemSessionChanged(agendaItemId, session);
            }
        }

        /// <summary>
        /// The time is a DateTime value copied for each plugin, and the state is free text passed
        /// on unchanged.
        /// </summary>
        public void VotingTimeChanged(int itemId, DateTime time, string state)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.VotingTimeChanged(itemId, time, state);
            }
        }

        /// <summary>
        /// Returns nothing: the used flag and the master name go to the plugins like any other
        /// event.
        /// </summary>
        public void GetVoteMaster(bool isused, string votemaster)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.GetVoteMaster(isused, votemaster);
            }
        }

        public void RequestSessionMasterChanged(bool used, string reqMaster)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.RequestSessionMasterChanged(used, reqMaster);
            }
        }

        /// <summary>
        /// Only the temporary master name is sent, with no flag alongside it, unlike
        /// RequestSessionMasterChanged.
        /// </summary>
        public void RequestSessionTempMasterChanged(string temRequestMaster)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.RequestSessionTempMasterChanged(temRequestMaster);
            }
        }
        /// <summary>
        /// Same loop as Close: each plugin's Close is called in turn. Calling both methods calls
        /// Close on each plugin twice.
        /// </summary>
        public void ShutDown()
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.Close();
            }
        }

        /// <summary>
        /// Time-remaining ticks take the same path as every other event, so plugins receive them at
        /// exactly the rate the caller sends them.
        /// </summary>
        public void SpeechTimeTimeRemainingEvent(SpeechTimeType type, string id, CoConTimer timer)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.SpeechTimeTimeRemainingEvent(type, id, timer);
            }
        }

        /// <summary>
        /// Both jagged arrays are shared by all plugins and passed on without any check on their
        /// lengths.
        /// </summary>
        public void MicEvent(Guid[][] lists, int[][] seatNrList)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.MicEvent(lists, seatNrList);
            }
        }

        /// <summary>
        /// The updatedSeats list of seat state objects is one instance shared by every plugin.
        /// </summary>
        public void SeatMicEvent(List<ServerShared.MicStateSharedNs.SeatMicStateDto> updatedSeats)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.SeatMicEvent(updatedSeats);
            }
        }

        public void MicUnitEvent(int systemId, MicrophoneState state)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.MicUnitEvent(systemId, state);
            }
        }

        public void MicGlobalSettingsEvent(MicrophoneGlobalSettings settings)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.MicGlobalSettingsEvent(settings);
            }
        }

        /// <summary>
        /// Database and system connection changes both carry a connected flag plus a GeneralResult
        /// and are forwarded on the caller's thread like the rest.
        /// </summary>
        public void DBConnectionChanged(bool connected, GeneralResult result)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.DBConnectionChanged(connected, result);
            }
        }

        public void SystemConnectionChanged(bool connected, GeneralResult result)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.SystemConnectionChanged(connected, result);
            }
        }

        /// <summary>
        /// Both the meeting id and the Meeting object are forwarded; nothing here checks that they
        /// refer to the same meeting.
        /// </summary>
        public void ConferenceStateChanged(int meetingId, Meeting meeting, ConferenceStatus state)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.ConferenceStateChanged(meetingId, meeting, state);
            }
        }

        public void SpeechTimeSettingsChanged(MicrophoneSpeechTimeSettings settings)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.SpeechTimeSettingsChanged(settings);
            }
        }

        public void DefaultMicrophoneModeUpdate(OperationMode mode)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.DefaultMicrophoneModeUpdate(mode);
            }
        }

        /// <summary>
        /// The three Tcast events carry at most one bool; the login and start changes send no data
        /// at all.
        /// </summary>
        public void ChangeTcastState(bool state)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.ChangeTcastState(state);
            }
        }

        public void TcastLoginChanged()
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.TcastLoginChanged();
            }
        }

        public void TcastStarted()
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.TcastStarted();
            }
        }

        /// <summary>
        /// Agenda notifications mix payloads: additions and deletions send ids, while updates send
        /// the whole AgendaItem object.
        /// </summary>
        public void AgendaItemAdded(int id)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.AgendaItemAdded(id);
            }
        }

        public void AgendaItemUpdated(AgendaItem item)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.AgendaItemUpdated(item);
            }
        }

        public void AgendaItemDeleted(int Id)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.AgendaItemDeleted(Id);
            }
        }

        public void AllAgendaItemDeleted(int Id)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.AllAgendaItemDeleted(Id);
            }
        }

        public void MeetingAgendaChanged(int meetingId)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.MeetingAgendaChanged(meetingId);
            }
        }

        public void VotingTemplateAdded(VotingTemplate item)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.VotingTemplateAdded(item);
            }
        }

        public void VotingTemplateDeleted(int id)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.VotingTemplateDeleted(id);
            }
        }

        public void VotingTempCleared()
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.VotingTempCleared();
            }
        }

        /// <summary>
        /// The dictionary is forwarded as one shared instance; its int keys and string-decimal
        /// pairs are not read or checked here.
        /// </summary>
        public void RelatedChangesByAgendaItemAction(System.Collections.Generic.Dictionary<int, System.Collections.Generic.KeyValuePair<string, decimal>> dictionary)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.RelatedChangesByAgendaItemAction(dictionary);
            }
        }

        public void AgendaItemLevelUpReturn(int id)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.AgendaItemLevelUpReturn(id);
            }
        }

        public void AgendaItemLevelDownReturn(int id)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.AgendaItemLevelDownReturn(id);
            }
        }

        public void AgendaItemMoveDownReturn(int id)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.AgendaItemMoveDownReturn(id);
            }
        }

        public void AgendaItemMoveUpReturn(int id)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.AgendaItemMoveUpReturn(id);
            }
        }

        public void VotingResultDeleted(int votingAgendaItemId)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.VotingResultDeleted(votingAgendaItemId);
            }
        }

        /// <summary>
        /// The voting template travels as a string rather than a VotingTemplate object and is
        /// passed on unparsed.
        /// </summary>
        public void VotingStatusChanged(VotingStatus votingStatus, string votingTemplateString)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.VotingStatusChanged(votingStatus, votingTemplateString);
            }
        }

        public void VotingStopped()
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.VotingStopped();
            }
        }

        public void HungVotingStopped()
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.HungVotingStopped();
            }
        }

        public void ReponsePresentNr(int presentNr)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.ReponsePresentNr(presentNr);
            }
        }

        /// <summary>
        /// The list of UserInfo objects is shared with every plugin, while ReponseTempVoteUser and
        /// RemoveVoteUser below each send a single UserInfo.
        /// </summary>
        public void ReponseVoteUsers(System.Collections.Generic.List<UserInfo> users)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.ReponseVoteUsers(users);
            }
        }

        public void ReponseTempVoteUser(UserInfo user)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.ReponseTempVoteUser(user);
            }
        }

        public void RemoveVoteUser(UserInfo user)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.RemoveVoteUser(user);
            }
        }

        /// <summary>
        /// Unseating carries only the meeting and seat number. MeetingDelegateSeated further down
        /// also sends the LoginAuthenticationType and the MeetingUser.
        /// </summary>
        public void MeetingDelegateUnseated(int meetingId, int seatNumber)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.MeetingDelegateUnseated(meetingId, seatNumber);
            }
        }

        public void SinageBadgeIndicationChanged(bool indication)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.SinageBadgeIndicationChanged(indication);
            }
        }

        /// <summary>
        /// Arguments reach the plugin in the same order, user id first and badge number second,
        /// both as integers.
        /// </summary>
        public void BadgeNumberChanged(int userId, int BadgeNumber)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.BadgeNumberChanged(userId, BadgeNumber);

            }
        }

        public void MeetingTitleChanged(int meetingId, string title)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.MeetingTitleChanged(meetingId, title);
            }
        }

        /// <summary>
        /// HungVotingOccured, HungVotingOptionChanged and FinishHungVotingEvent sit alongside
        /// HungVotingStopped above. Each is forwarded independently, and this class keeps no state
        /// about a hung voting.
        /// </summary>
        public void HungVotingOccured()
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.HungVotingOccured();
            }
        }

        public void HungVotingOptionChanged(int newOption)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.HungVotingOptionChanged(newOption);
            }
        }

        public void FinishHungVotingEvent()
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.FinishHungVotingEvent();
            }
        }

        /// <summary>
        /// Badge information reaches the plugins keyed by microphone number, not by seat number.
        /// </summary>
        public void ReponseBadgeInformation(int microphoneNumber, BadgeInformation badgeInformation)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.ReponseBadgeInformation(microphoneNumber, badgeInformation);
            }
        }

        public void ReponseWriteBadgeResult(WriteBadgeResult result)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.ReponseWriteBadgeResult(result);
            }
        }

        public void PresenceCheckingCount(int count)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.PresenceCheckingCount(count);
            }
        }

        /// <summary>
        /// The quorum outcome arrives already computed: isReached, both counts and a quorum string.
        /// No arithmetic on totalNum or presenceNum happens here.
        /// </summary>
        public void PresentCheckingResult(bool isReached, int totalNum, int presenceNum, string strQuorum)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.PresentCheckingResult(isReached, totalNum, presenceNum, strQuorum);
            }
        }

        public void VotingResultChanged(string outcomeMsg, VotingOption votingOption)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.VotingResultChanged(outcomeMsg, votingOption);
            }
        }

        /// <summary>
        /// The votingChoices dictionary is keyed by UserInfo objects, each mapped to an int array.
        /// The dictionary, its arrays and the option collection are shared across all plugins.
        /// </summary>
        public void FeedbackMultipleVoteStates(System.Collections.Generic.Dictionary<UserInfo, int[]> votingChoices, SeeVotingIndividualResults seeVotingIndividualResults, System.Collections.Generic.ICollection<VotingOption> votingOptions)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.FeedbackMultipleVoteStates(votingChoices, seeVotingIndividualResults, votingOptions);
            }
        }

        public void GetOperatorChoice(System.Collections.Generic.List<VotingOption> votingOptions)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.GetOperatorChoice(votingOptions);
            }
        }

        public void RequestPresentCount()
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.RequestPresentCount();
            }
        }

        public void NotifyVotingSummaryToClient(VotingAgendaItemResult resultSummary, SeeVotingOverallResults seeResults)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.NotifyVotingSummaryToClient(resultSummary, seeResults);
            }
        }

        /// <summary>
        /// The meeting user list is shared, so any plugin that adds or removes items changes what
        /// later plugins receive.
        /// </summary>
        public void AddMeetingUserToCurrentMeeting(System.Collections.Generic.List<MeetingUser> auMeetingUsers)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.AddMeetingUserToCurrentMeeting(auMeetingUsers);
            }
        }

        /// <summary>
        /// Deleting an authority sends only its id, while adding one sends the whole Authority
        /// object.
        /// </summary>
        public void NotifyDeletedAuthorityToClient(int auId)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.NotifyDeletedAuthorityToClient(auId);
            }
        }

        public void NotifyNewAuthorityToClient(Authority authority)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.NotifyNewAuthorityToClient(authority);
            }
        }

        /// <summary>
        /// Service events carry an id for add and edit and an id list for deletion. Seat assignment
        /// sends the unit id, the service id and a CoConServiceState value.
        /// </summary>
        public void CoConServiceAdded(int coConServiceId)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.CoConServiceAdded(coConServiceId);
            }
        }

        public void CoConServiceEdited(int coConServiceId)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.CoConServiceEdited(coConServiceId);
            }
        }

        public void CoConServicesDeleted(System.Collections.Generic.List<int> coConServiceIDs)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.CoConServicesDeleted(coConServiceIDs);
            }
        }

        public void CoConServiceSeatSeted(int unitId, int coConServiceID, CoConServiceState serviceState)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.CoConServiceSeatSeted(unitId, coConServiceID, serviceState);
            }
        }

        /// <summary>
        /// Document events mix payloads: DocumentAdded and DocumentEdited send the Document object,
        /// deletions send an id list, and the agenda link events send ids only.
        /// </summary>
        public void DocumentAdded(Document document)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.DocumentAdded(document);
            }
        }

        public void DocumentWithAgendaAdded(int id)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.DocumentWithAgendaAdded(id);
            }
        }

        public void DocumentRemoveFromAgenda(System.Collections.Generic.List<int> documentIDs, int agendaItemId)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.DocumentRemoveFromAgenda(documentIDs, agendaItemId);
            }
        }

        public void DocumentEdited(Document document)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.DocumentEdited(document);
            }
        }

        public void DocumentDeleted(System.Collections.Generic.List<int> documentIDs)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.DocumentDeleted(documentIDs);
            }
        }

        public void DocumentAddedToAgenda(int documentId, int agendaItemId)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.DocumentAddedToAgenda(documentId, agendaItemId);
            }
        }

        /// <summary>
        /// The Message object goes to every plugin in one pass; nothing here selects recipients by
        /// connection or client type.
        /// </summary>
        public void MessageSent(Message msg)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.MessageSent(msg);
            }
        }

        /// <summary>
        /// Returns the live collection, the same instance the dispatcher callbacks change, so
        /// callers see later adds and removals.
        /// </summary>
        public ObservableCollection<ClientConnection> GetClients()
        {
            return ClientConnections;
        }

        /// <summary>
        /// Signage synchronisation and PDF scroll positions go to every plugin, not only signage
        /// plugins. The scroll offset is a double passed on as received.
        /// </summary>
        public void SignageSynchronised(DocumentSyncOption option)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.SignageSynchronised(option);
            }
        }

        public void SignageUnSynchronised()
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.SignageUnSynchronised();
            }
        }

        public void PdfScrollTopChanged(double scrollTop)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.PdfScrollTopChanged(scrollTop);
            }
        }

        public void DocumentSyncStateChange(DocumentSyncState state)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.DocumentSyncStateChange(state);
            }
        }

        /// <summary>
        /// Missing documents are reported only as file name strings, in one shared list.
        /// </summary>
        public void DocumentNotExistFault(System.Collections.Generic.List<string> fileNames)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.DocumentNotExistFault(fileNames);
            }
        }

        /// <summary>
        /// The three flags, the screen and the options arrive in one call and go out together, so
        /// plugins see a single combined screen change.
        /// </summary>
        public void DelegateScreenSet(bool isLocked, bool isGoto, bool isShow, CoConScreen screen, ScreenControlOptions options)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.DelegateScreenSet(isLocked, isGoto, isShow, screen, options);
            }
        }

        public void ScreenLockRemoved()
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.ScreenLockRemoved();
            }
        }

        /// <summary>
        /// The password string is passed to every plugin, API plugins included, because this loop
        /// has no name filter.
        /// </summary>
        public void PasswordChanged(int delegateId, string password)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.PasswordChanged(delegateId, password);
            }
        }

        /// <summary>
        /// badgeNumber defaults to empty text and is always passed on explicitly, so a plugin's own
        /// default for this parameter is never used from here.
        /// </summary>
        public void DelegateOnSeatStatusChanged(int seatNumber, LoginAuthenticationType type, MeetingUser meetingDelegate, DelegateOnSeatStatus status, string badgeNumber = "")
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.DelegateOnSeatStatusChanged(seatNumber, type, meetingDelegate, status, badgeNumber);
            }
        }

        public void BadgeStateUpdated(SeatBadgeState seatBadgeStates)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.BadgeStateUpdated(seatBadgeStates);
            }
        }

        public void ResponseRequestState(bool state)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.ResponseRequestState(state);
            }
        }

        /// <summary>
        /// ResponseRequestSetting carries the used time in addition to the three values that
        /// RequestTimeSettingChanged sends. Every TimeSpan is copied for each plugin.
        /// </summary>
        public void ResponseRequestSetting(TimeSpan totalTime, TimeSpan warningTime, bool countDown, TimeSpan usedTime)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.ResponseRequestSetting(totalTime, warningTime, countDown, usedTime);
            }
        }

        public void RequestTimeSettingChanged(TimeSpan totalTime, TimeSpan warningTime, bool countDown)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.RequestTimeSettingChanged(totalTime, warningTime, countDown);
            }
        }

        /// <summary>
        /// Unlike the forwarders around it, this method and the next two reach only API plugins,
        /// picked by the same case-sensitive "CoCon API" substring test as ApiClientInitialize.
        /// They are called whether or not APIActive is true.
        /// </summary>
        public void BadgeEventForCoConAPI(int seatNr, User @delegate, bool isInserted, string badgeId = "")
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                if (plugin.ThisName.Contains("CoCon API"))
                {
                    plugin.BadgeEventForCoConAPI(seatNr, @delegate, isInserted, badgeId);
                }
            }
        }
        public void CoConApiFeedBackMeetingUserInMeeting(System.Collections.Generic.List<MeetingUser> meetingUsers)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                if (plugin.ThisName.Contains("CoCon API"))
                {
                    plugin.CoConApiFeedBackMeetingUserInMeeting(meetingUsers);
                }
            }
        }
        /// <summary>
        /// The MeetingUser and the Seat are sent, together with the new microphone state, to API
        /// plugins only.
        /// </summary>
        public void CoConApiMicStateChangedInRunningMeeting(MeetingUser mu, Seat seat, MicrophoneState state)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                if (plugin.ThisName.Contains("CoCon API"))
                {
                    plugin.CoConApiMicStateChangedInRunningMeeting(mu, seat, state);
                }
            }
        }

        public void MeetingPuausedTimeUpdated(int meetingId, TimeStamp timeStamp)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.MeetingPuausedTimeUpdated(meetingId, timeStamp);
            }
        }

        /// <summary>
        /// Operator messages travel as plain strings; closing the operator popup sends no data.
        /// </summary>
        public void MsgToOperatorSent(string msg)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.MsgToOperatorSent(msg);
            }
        }

        public void OperatorPopupClosed()
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.OperatorPopupClosed();
            }
        }

        /// <summary>
        /// Default volume and current volume are separate events, each carrying one int passed on
        /// without a range check.
        /// </summary>
        public void DefaultVolumeUpdated(int volume)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.DefaultVolumeUpdated(volume);
            }
        }

        public void CurrentVolumeUpdated(int volume)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.CurrentVolumeUpdated(volume);
            }
        }

        public void OperatorAppModeUpdated()
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.OperatorAppModeUpdated();
            }
        }

        public void IntroducedBadgeStarted()
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.IntroducedBadgeStarted();
            }
        }

        public void IntroducedBadgeStopped()
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.IntroducedBadgeStopped();
            }
        }

        /// <summary>
        /// Custom buttons send a button id as well as the seat, while MicButtonEvent below sends
        /// only the seat and the ButtonEvent.
        /// </summary>
        public void CustomButtonEvent(int seatNr, int bid, ButtonEvent buttonEvent)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.CustomButtonEvent(seatNr, bid, buttonEvent);
            }
        }

        public void MicButtonEvent(int seatNr, ButtonEvent buttonEvent)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.MicButtonEvent(seatNr, buttonEvent);
            }
        }

        /// <summary>
        /// A badge inserted during voting carries the unit id and the user id; a badge removed
        /// carries only the unit id.
        /// </summary>
        public void BadgeInsertedDuringVoting(int systemUnitId, int userId)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.BadgeInsertedDuringVoting(systemUnitId, userId);
            }
        }

        public void BadgeRemovedDuringVoting(int systemUnitId)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.BadgeRemovedDuringVoting(systemUnitId);
            }
        }

        /// <summary>
        /// Room service state and ERS connection changes both arrive as strings and are not parsed
        /// here.
        /// </summary>
        public void RoomServiceStateChanged(string state)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.RoomServiceStateChanged(state);
            }
        }

        public void RoomServiceErsConnectionChanged(string state)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.RoomServiceErsConnectionChanged(state);
            }
        }

        /// <summary>
        /// The removed and added user ids arrive together in one call for the given lecture id.
        /// </summary>
        public void LectureUsersUpdated(int removedUserId, int addedUserId, int lectureId)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.LectureUsersUpdated(removedUserId, addedUserId, lectureId);
            }
        }

        public void SeatLoginStateUpdated(System.Collections.Generic.List<SeatLoginState> seatLoginStates)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.SeatLoginStateUpdated(seatLoginStates);
            }
        }

        /// <summary>
        /// There are two KeypadLogInEvent overloads. This one has no delegate id and calls the
        /// plugin overload with the same two arguments; the other also passes delegateId.
        /// </summary>
        public void KeypadLogInEvent(int seatNumber, string code)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.KeypadLogInEvent(seatNumber, code);
            }
        }

        /// <summary>
        /// Timer updates for meeting users and for meeting groups are separate events, each with
        /// its own shared list.
        /// </summary>
        public void TimerOnMeetingUsersUpdated(System.Collections.Generic.List<MeetingUser> meetingUsers)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.TimerOnMeetingUsersUpdated(meetingUsers);
            }
        }
        
        public void TimerOnMeetingGroupsUpdated(System.Collections.Generic.List<MeetingGroup> meetingGroups)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.TimerOnMeetingGroupsUpdated(meetingGroups);
            }
        }

        public void VotingOptionDescriptionChanged(int agendaItemId, int optionId, string description)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.VotingOptionDescriptionChanged(agendaItemId, optionId, description);
            }
        }

        public void DelegateUnitSynchronizationChanged(bool value)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.DelegateUnitSynchronizationChanged(value);
            }
        }

        /// <summary>
        /// The documents list for one meeting is sent whole, while MeetingsUpdated below carries no
        /// data at all.
        /// </summary>
        public void DocumentsUpdated(int meetingId, System.Collections.Generic.List<Document> documents)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.DocumentsUpdated(meetingId, documents);
            }
        }

        public void MeetingsUpdated()
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.MeetingsUpdated();
            }
        }

        public void ResponseRequestEnable(bool isEnable)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.ResponseRequestEnable(isEnable);
            }
        }

        /// <summary>
        /// The template update sends nothing, while the delegate and group timer updates send their
        /// timer collections, shared across plugins.
        /// </summary>
        public void AdvancedSpeechTimerTemplateUpdated()
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.AdvancedSpeechTimerTemplateUpdated();
            }
        }

        public void AdvancedDelegateSpeechTimersUpdated(System.Collections.Generic.ICollection<AgendaDelegateSpeechTimer> timers)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.AdvancedDelegateSpeechTimersUpdated(timers);
            }
        }

        public void AdvancedGroupSpeechTimersUpdated(System.Collections.Generic.ICollection<AgendaGroupSpeechTimer> timers)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.AdvancedGroupSpeechTimersUpdated(timers);
            }
        }

        /// <summary>
        /// The active item is sent both as an id and as its sequence number text.
        /// </summary>
        public void ActiveAgendaItemChanged(int agendaItemId, string agendaItemSequenceNumber)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.ActiveAgendaItemChanged(agendaItemId, agendaItemSequenceNumber);
            }
        }

        public void ActiveAdvancedSpeechTimerChanged(int agendaItemId)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.ActiveAdvancedSpeechTimerChanged(agendaItemId);
            }
        }

        public void MeetingInstantAdvancedSpeechTimerChanged(int meetingId, bool isInstant)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.MeetingInstantAdvancedSpeechTimerChanged(meetingId, isInstant);
            }
        }

        /// <summary>
        /// This overload takes delegateId. Overloads are chosen at compile time by their arguments,
        /// so each caller decides which plugin overload runs.
        /// </summary>
        public void KeypadLogInEvent(int seatNumber, string code, int delegateId)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.KeypadLogInEvent(seatNumber, code, delegateId);
            }
        }

        /// <summary>
        /// The fingerprint data is forwarded as a string to every plugin, along with the seat
        /// number and the delegate id.
        /// </summary>
        public void FingerprintEvent(int seatNumber, string fingerprintData, int delegateId)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.FingerprintEvent(seatNumber, fingerprintData, delegateId);
            }
        }

        public void QuorumVotingOccured()
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.QuorumVotingOccured();
            }
        }

        public void RoomUpdated()
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.RoomUpdated();
            }
        }

        public void OperatorCustomButtonRaised(int index, string text)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.OperatorCustomButtonRaised(index, text);
            }
        }

        public void MeetingDeleted(int id)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.MeetingDeleted(id);
            }
        }

        /// <summary>
        /// A wrong credential sends the seat, the LoginAuthenticationType and the badge number,
        /// with no delegate argument.
        /// </summary>
        public void SeatingWrongCredential(int seatNumber, LoginAuthenticationType type, string badgeNumber)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.SeatingWrongCredential(seatNumber, type, badgeNumber);
            }
        }

        /// <summary>
        /// As with DelegateOnSeatStatusChanged, the optional badgeNumber is always passed on
        /// explicitly.
        /// </summary>
        public void MeetingDelegateSeated(int meetingId, int seatNumber, LoginAuthenticationType type, MeetingUser meetingDelegate, string badgeNumber = "")
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.MeetingDelegateSeated(meetingId, seatNumber, type, meetingDelegate, badgeNumber);
            }
        }

        /// <summary>
        /// The MeetingProgress DTO is the same instance for every plugin.
        /// </summary>
        public void MeetingProgressChanged(int meetingId, ServerShared.Dto.MeetingProgress progress)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.MeetingProgressChanged(meetingId, progress);
            }
        }

        public void SpeechGroupTimeTimeRemainingEvent(string id, CoConGroupTimer groupTimer)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.SpeechGroupTimeTimeRemainingEvent(id, groupTimer);
            }
        }

        /// <summary>
        /// Login and logout behavior updates each carry only their behavior value and no meeting
        /// id, unlike the microphone request and speak behavior updates that follow.
        /// </summary>
        public void MeetingUserLoginBehaviorUpdated(DelegateLoginBehavior behavior)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.MeetingUserLoginBehaviorUpdated(behavior);
            }
        }

        public void MeetingUserLogoutBehaviorUpdated(DelegateLogoutBehavior behavior)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.MeetingUserLogoutBehaviorUpdated(behavior);
            }
        }

        public void MeetingMicrophoneRequestUpdated(int meetingId, MicrophoneRequest request)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.MeetingMicrophoneRequestUpdated(meetingId, request);
            }
        }

        public void MeetingMicrophoneSpeakBehaviorUpdated(int meetingId, MicrophoneSpeakBehavior behavior)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.MeetingMicrophoneSpeakBehaviorUpdated(meetingId, behavior);
            }
        }

        /// <summary>
        /// A logout request carries only the seat number and, like the other forwarders, reaches
        /// every plugin in array order.
        /// </summary>
        public void LogoutRequestEvent(int seatNumber)
        {
            foreach (IClientManagerPlugin plugin in ClientPlugins)
            {
                plugin.LogoutRequestEvent(seatNumber);
            }
        }
    }
}
