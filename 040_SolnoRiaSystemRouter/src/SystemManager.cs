/*
 * Routes calls from the rest of the program to one communication plugin chosen from those that MEF
 * imports, and owns the list that describes them. The constructor creates the host object, MEF
 * fills CommunicationPlugins, and OnImportsSatisfied then runs SetHost. SetHost keeps only plugins
 * whose name contains "Plixus", hands each one the host, builds the sorted Plugins list and
 * selects its first entry. SelectSystemPlugin can later swap plugins by Id. Almost every other
 * public method forwards its arguments to SelectedPlugin. Most of them log and swallow the
 * plugin's exceptions, but a few let them reach the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Runtime.CompilerServices;
using SolnoRia;
using SolnoRia.DataAccess;
using SolnoRia.Processor;
using NLog;
using SolnoRia.SystemRouter.ProcessorToPlugin;

namespace SolnoRia.SystemRouter
{
    /// <summary>
    /// Exported under the contract name "SystemRouter". Every interface listed below is implemented
    /// by forwarding to the single selected ICommPlugin, so callers of any of these interfaces
    /// share the same selection and the same Plugins list.
    /// </summary>
    [Export("SystemRouter")]
    // ReSharper disable once InconsistentNaming
    public class SystemManager : IPartImportsSatisfiedNotification, INotifyPropertyChanged, INotifyToSystem, ISetVotingControl,
        IPluginControl, ISetMultiCosControl, ISetChairmanServiceControl, ISetCameraControl, Processor.ProcessorToSystem.ISetInteractiveControl,
        Processor.ProcessorToSystem.INameplateControl
    {
        /// <summary>
        /// One logger shared by all instances of this class; each failure is written here, usually
        /// with the exception's own message as text.
        /// </summary>
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        //MEF
        private ICommPlugin _SelectedPlugin;
        /// <summary>
        /// Created once in the constructor with a reference to this manager. SetHost passes this
        /// object, not the manager, to each plugin as its PluginHoster.
        /// </summary>
        private EventsFromSystemPlugin eventsFromSystemPlugin;

        /// <summary>
        /// Null until RegisterSystemToProcessorObject is called and again after Unregister;
        /// SystemPluginStateChanged checks it before forwarding.
        /// </summary>
        private ISystemToProcessor _SystemToProcessor;

        #region IPluginControl implementations

        #region PropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for the given name; with no subscribers the handler copy is null
        /// and nothing happens.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            // take a copy to prevent thread issues
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        /// <summary>
        /// Gets or sets the plugins.
        /// </summary>
        /// <value>
        /// A list of CoCoS.Plugin.
        /// </value>
        public List<Plugin> Plugins { get; set; }

        /// <summary>
        /// Null until SetHost or SelectSystemPlugin picks a plugin. Most forwarding methods below
        /// read it without a null check, so while it is null they either log a caught exception or
        /// throw to their caller.
        /// </summary>
        public ICommPlugin SelectedPlugin
        {
            get
            {
                return _SelectedPlugin;
            }
            set
            {
                // Equals is only consulted when a plugin is already set. Assigning the same
                // instance again raises no event, but assigning null while already null still
                // raises PropertyChanged, because the first test short-circuits.
                if (_SelectedPlugin != null && _SelectedPlugin.Equals(value))
                    return;
                _SelectedPlugin = value;
                RaisePropertyChanged("SelectedPlugin");
            }
        }

        /// <summary>
        /// NonShared asks MEF for new instances for this import rather than shared ones. The
        /// property stays null until composition fills it, so GetNumberOfPlugins and SetHost depend
        /// on running after imports are satisfied.
        /// </summary>
        [ImportMany("CentralUnitCommunicationPlugin", typeof(ICommPlugin), RequiredCreationPolicy = CreationPolicy.NonShared)]
        private IEnumerable<ICommPlugin> CommunicationPlugins { get; set; }

        /// <summary>
        /// Runs before MEF injects the imports, so only state that doesn't need the plugins is set
        /// up here.
        /// </summary>
        public SystemManager()
        {
            logger.Info("CentralUnitCommunication: instantiated");

            // No handler can be subscribed yet inside the constructor, so the PropertyChanged this
            // raises reaches nobody.
            SelectedPlugin = null;
            eventsFromSystemPlugin = new EventsFromSystemPlugin(this);
            // An empty list lets ToPlugin, GetSystemPlugins and SelectSystemPlugin work before
            // SetHost replaces it.
            Plugins = new List<Plugin>();
        }

        /// <summary>
        /// Matches the wrapper whose PluginObject is the given instance. It returns null when no
        /// entry wraps it, for example after SetHost dropped a plugin whose entry failed to add.
        /// </summary>
        public Plugin ToPlugin(ICommPlugin source)
        {
            return Plugins.FirstOrDefault(p => p.PluginObject == source);
        }



        #endregion

        #region Central unit communication very early stuff

        /// <summary>
        /// Counts every imported plugin, including those that SetHost later filters out by name, so
        /// it can exceed Plugins.Count.
        /// </summary>
        public int GetNumberOfPlugins()
        {
            return CommunicationPlugins.Count();
        }

        /// <summary>
        /// Rebuilds the plugin list from scratch and selects a plugin. OnImportsSatisfied calls it
        /// with eventsFromSystemPlugin as the host.
        /// </summary>
        public void SetHost(ICommPluginHost host)
        {
            // Replaces the list rather than clearing it. Earlier entries and their IsSelected
            // flags are dropped, and a caller still holding the old list from GetSystemPlugins
            // keeps seeing the old contents.
            Plugins = new List<Plugin>();
            logger.Debug(
                "CentralUnitCommunication: hosting " + GetNumberOfPlugins() + " communication plugins");

            // Ids are handed out in discovery order and only when the object initializer succeeds,
            // so they stay unique but need not match list positions.
            var i = 0;
            // string.Contains is ordinal and case-sensitive, so a name containing "plixus" in
            // lower case is skipped and never gets a host.
            foreach (var u in CommunicationPlugins.Where(u => u.PluginName.Contains("Plixus")))
            {
                // plugin selection (need because of possible MEF's multiple receive default behaviour )
                try
                {
                    Plugins.Add(new Plugin
                    {
                        Name = u.PluginName,
                        Description = u.Description,
                        Parameters = u.Parameters,
                        Id = i++,
                        PluginObject = u
                    });          
                    // The sort runs after every add, so Ids and positions drift apart. Example:
                    // discovery order "Plixus B" (Id 0), then "Plixus A" (Id 1), gives the list
                    // [A/1, B/0], and A is the one selected below.
                    Plugins.Sort((x, y) => String.Compare(x.Name, y.Name));
                }
                catch (Exception ex)
                {
                    // A failure is only logged and the loop continues, so that plugin still
                    // receives the host. It has no entry in Plugins, though, and can never be
                    // chosen by Id.
                    logger.Error(ex, ex.Message);
                }

                // ReSharper disable once SuspiciousTypeConversion.Global
                u.PluginHoster = host;

                // Logs each hosted plugin's ToString() followed by its name.
                logger.Debug(
                    "CentralUnitCommunication: plugin -> " + u + "; " +
                    u.PluginName);
            }
            // Picks the first entry after sorting, meaning the alphabetically smallest name.
            // Unlike SelectSystemPlugin, this neither unloads a previous plugin nor calls
            // InitPlugin.
            try
            {
                // When no name matched, FirstOrDefault yields null and the member access throws.
                // The catch only logs it, so SelectedPlugin keeps its previous value, which is
                // null on first composition.
                SelectedPlugin = (ICommPlugin)Plugins.FirstOrDefault().PluginObject;
                // Reached only after SelectedPlugin was assigned, so the IsSelected flag and the
                // selection agree on success.
                Plugins.FirstOrDefault().IsSelected = true;
                logger.Debug(
                    "CentralUnitCommunication: selected plugin is: " + SelectedPlugin);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Read-only view of whatever was last registered; null when nothing is.
        /// </summary>
        public ISystemToProcessor SystemToProcessor => _SystemToProcessor;

        /// <summary>
        /// Replaces any earlier registration without notice; only one processor is held at a time.
        /// </summary>
        public void RegisterSystemToProcessorObject(ISystemToProcessor iSystemToProcessor)
        {
            _SystemToProcessor = iSystemToProcessor;
        }

        /// <summary>
        /// The argument is not compared, so any caller clears the current registration, whichever
        /// object it was.
        /// </summary>
        public void Unregister(ISystemToProcessor ToProcess)
        {
            _SystemToProcessor = null;
        }

        /// <summary>
        /// Hands out this manager itself as the INotifyToSystem implementation.
        /// </summary>
        public INotifyToSystem GetNotifyToSystem()
        {
            return this;
        }

        /// <summary>
        /// Called after ALL imports in the stated contract have been fulfilled. This
        /// indicates that MEF has constructed all satisfying exports, and has injected all
        /// values into the import list.
        /// </summary>
        public void OnImportsSatisfied()
        {
            // System plugins only after compose importing - before that configuration should be there
            SetHost( eventsFromSystemPlugin );
        }

        /// <summary>
        /// The plugin's PluginResult is discarded and exceptions are not caught here, so failures
        /// reach the caller.
        /// </summary>
        public void ShutDown()
        {
            SelectedPlugin.UnloadSystemPlugin();
        }

        /// <summary>
        /// Returns false without calling the plugin when it reports it can't reboot. True means
        /// only that Reboot was invoked and returned.
        /// </summary>
        public bool RebootSystem()
        {
            if (SelectedPlugin.IsRebootable)
            {
                SelectedPlugin.Reboot();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Synchronized on an instance method takes the lock on this object. Every method with this
        /// attribute therefore runs one at a time, but methods without it can still run alongside
        /// them.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public List<Unit> GetUnitsFromCu(bool isRoutedEvent)
        {
            return SelectedPlugin.GetUnitsFromCu(isRoutedEvent);
        }

        /// <summary>
        /// Not locked and not guarded: exceptions from the plugin, or a null SelectedPlugin, reach
        /// the caller.
        /// </summary>
        public void SetMicrophonePriority(int unitId, MicrophonePriorityLevel level)
        {
            SelectedPlugin.SetMicrophonePriority(unitId, level);
        }

        /// <summary>
        /// Returns the plugin's ProcessorResult unchanged. Any exception propagates instead of
        /// being turned into a result.
        /// </summary>
        public ProcessorResult UpgradeCentralUnitVersion(bool overwriteOldBackups)
        {
            return SelectedPlugin.UpgradeCentralUnitVersion(overwriteOldBackups);
        }

        /// <summary>
        /// Routes to the plugin's NotifyVoteResultsToCd under a different name; any exception is
        /// logged and the caller gets no signal.
        /// </summary>
        public void NotifyVoteResultsToMulticos(Dictionary<int, int> result, int votingAgendaItemId, double notvoted, double total)
        {
            try
            {
                SelectedPlugin.NotifyVoteResultsToCd(result, votingAgendaItemId, notvoted, total);
            }
            catch(Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Any exception from the plugin is logged and swallowed, so the caller can't tell whether
        /// the list was delivered.
        /// </summary>
        public void NotifyServiceListToCd(List<ConferenceService> serviceList)
        {
            try
            {
                SelectedPlugin.NotifyServiceListToCd(serviceList);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Forwards the new state only when a processor is registered. It then always raises
        /// PropertyChanged("SelectedPlugin") so that bindings reread the plugin even though the
        /// reference did not change.
        /// </summary>
        public void SystemPluginStateChanged(PluginState state)
        {
            if(SystemToProcessor != null)
                SystemToProcessor.SystemPluginState(state);
            RaisePropertyChanged("SelectedPlugin");
        }

        public void StartUpdate(string relativePath, string checkSum)
        {
        }

        /// <summary>
        /// ExecutionError is returned only when forwarding throws. Ok means the call returned, not
        /// that the central unit applied the volume.
        /// </summary>
        public ProcessorResult SendVolumeToCu(int volume)
        {
            // This preset value is only returned from the catch path; success builds a fresh Ok
            // result.
            ProcessorResult result = new ProcessorResult(ProcessorState.ExecutionError);
            try
            {
                SelectedPlugin.NotifyCurrentVolumeToCd(volume);
                return new ProcessorResult(ProcessorState.Ok);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return result;
            }
        }

        /// <summary>
        /// Not guarded: the plugin's value is returned as is, and exceptions propagate.
        /// </summary>
        public int GetVolumeFromCu()
        {
            return SelectedPlugin.GetVolumeFromCu();
        }

        #region SyncCall: Plugin methods

        /// <summary>
        /// Swaps the active plugin under the instance lock. Selecting the plugin that is already
        /// active unloads it, finds the same entry, makes an assignment that raises no
        /// PropertyChanged because Equals matches, then runs InitPlugin on it again.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public PluginResult SelectSystemPlugin(Plugin p)
        {
            try
            {
                // Only reachable if a caller assigned null to the public Plugins property, since
                // the constructor and SetHost always set a list.
                if (Plugins == null)
                    return PluginResult.ExecutionError;

                // The old plugin is unloaded before the new Id is even looked up. An unknown Id
                // therefore leaves the old plugin unloaded and still selected, and the call
                // returns ExecutionError.
                if (SelectedPlugin != null )
                {
                    SelectedPlugin.UnloadSystemPlugin();

                    // The old entry is found by reference and cleared before the new one is found,
                    // so during a failed switch no entry is flagged as selected.
                    var oldSelected = Plugins.FirstOrDefault(x => x.PluginObject == SelectedPlugin);
                    if( oldSelected != null )
                        oldSelected.IsSelected = false;
                }

                // Matching is by Id, not by reference, so a Plugin copy received from a client
                // works as long as its Id is current. A null p throws here and ends in
                // ExecutionError after the old plugin was already unloaded.
                var newSelected = Plugins.FirstOrDefault(x => x != null && x.Id == p.Id);
                if (newSelected == null)
                    return PluginResult.ExecutionError;


                var pluginobject = newSelected.PluginObject;
                // SelectedPlugin is assigned before InitPlugin runs. If InitPlugin throws, the new
                // plugin stays selected with IsSelected still false, and the result is ExecutionError.
                SelectedPlugin = (ICommPlugin)pluginobject;

                // InitPlugin is the step that prepares the newly chosen plugin; its exceptions
                // land in the catch below.
                SelectedPlugin.InitPlugin();

                // Reached only when InitPlugin returned, so IsSelected marks a plugin that was
                // both assigned and initialised.
                newSelected.IsSelected = true;

                // Logs the selected plugin's ToString().
                logger.Debug("CentralUnitCommunication: selected plugin is: " + SelectedPlugin);

                return PluginResult.Ok;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return PluginResult.ExecutionError;
            }
        }

        /// <summary>
        /// Returns the live list itself, not a copy, so a caller that changes it changes what
        /// SelectSystemPlugin and ToPlugin search. The lock only covers handing out the reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public List<Plugin> GetSystemPlugins()
        {
            try
            {
                return Plugins;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return new List<Plugin>();
            }
        }

        /// <summary>
        /// Returns the wrapper for the active plugin, or null when no entry wraps SelectedPlugin,
        /// including when nothing is selected.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Plugin GetSelectedPlugin()
        {
            try
            {
                Plugin ret = ToPlugin(SelectedPlugin);
                return ret;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return new Plugin();
            }
        }

        /// <summary>
        /// Returns the raw ICommPlugin, which is null before any selection.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public ICommPlugin GetCurPlugin()
        {
            try
            {
                return SelectedPlugin;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return null;
            }
        }

        /// <summary>
        /// With no selected plugin the read throws, and the caller gets a newly constructed default
        /// parameters object instead of null.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public SystemRouterPluginParameters GetSystemPluginParameters()
        {
            try
            {
                SystemRouterPluginParameters ret = SelectedPlugin.Parameters;
                return ret;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return new SystemRouterPluginParameters();
            }
        }

        /// <summary>
        /// Sets parameters on the active plugin object only; the Plugin entry's Parameters, filled
        /// by SetHost, keeps its old value. It reports Ok whenever it returns, and exceptions
        /// propagate.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public PluginResult SetSystemPluginParameters(SystemRouterPluginParameters parameters)
        {
            SelectedPlugin.Parameters = parameters;
            return PluginResult.Ok;
        }

        /// <summary>
        /// Logs at Trace level before forwarding; connection failures thrown by the plugin reach
        /// the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Connect()
        {
            logger.Trace("Try to connect...");
            SelectedPlugin.Connect();
        }

        /// <summary>
        /// Returns the plugin's own PluginResult; only a thrown exception is mapped to
        /// ExecutionError.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public PluginResult LoadSystemPlugin()
        {
            try
            {
                PluginResult ret = SelectedPlugin.LoadSystemPlugin();
                return ret;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return PluginResult.ExecutionError;
            }
        }

        /// <summary>
        /// Same shape as LoadSystemPlugin. SelectSystemPlugin and ShutDown also unload, but they do
        /// it directly on the plugin rather than through this method.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public PluginResult UnloadSystemPlugin()
        {
            try
            {
                PluginResult ret = SelectedPlugin.UnloadSystemPlugin();
                return ret;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return PluginResult.ExecutionError;
            }
        }

        /// <summary>
        /// An unknown Id is silently ignored and still reports Ok. When the Id is found, both the
        /// stored copy and the plugin object get the same parameters object.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public PluginResult SetSystemPluginParameters(Plugin plugin, SystemRouterPluginParameters parameters)
        {
            try
            {
                // Looks up by Id across all entries, not just the active one, so parameters can be
                // set on a plugin that isn't selected.
                Plugin ourPlugin = Plugins.Where(x => x.Id == plugin.Id).FirstOrDefault();
                if (ourPlugin != null)
                {
                    ourPlugin.Parameters = parameters;
                    ((ICommPlugin)ourPlugin.PluginObject).Parameters = parameters;
                }

                return PluginResult.Ok;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return PluginResult.ExecutionError;
            }
        }

        /// <summary>
        /// Not guarded, so with no plugin selected the read throws to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public PluginState GetSystemPluginState()
        {
            return SelectedPlugin.PluginState;
        }

        #endregion Plugin methods

        #region SyncCall: System methods

        #region implementacji voteControlControl
        /// <summary>
        /// Each method in this region forwards one call to the active plugin. Exceptions are logged
        /// and swallowed, so callers cannot detect a failed LED or button command.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void ControlVoteLed(int panelNum, VoteButtonLedOption buttonLedOption, VoteLedState ledState)
        {
            try
            {
                SelectedPlugin.ControlVoteLed(panelNum, buttonLedOption, ledState);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// When the caller omits buttonLedOption, None is what reaches the plugin.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public  void ControlVoteButton(int panelNum, VoteButtonState buttonState, VoteButtonLedOption buttonLedOption = VoteButtonLedOption.None)
        {
            try
            {
                SelectedPlugin.ControlVoteButton(panelNum, buttonState, buttonLedOption);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// The specifier array is forwarded as the same array instance, so changes the caller makes
        /// after the call are visible to the plugin if it keeps the reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void ControlVoteButtonsAndLeds(int panelNum, VotingButtonLedSpecifier[] buttonLedSpecifier)
        {
            try
            {
                SelectedPlugin.ControlVoteButtonsAndLeds(panelNum, buttonLedSpecifier);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void StopVoting()
        {
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void ClearVoting()
        {
        }

        #endregion

        /// <summary>
        /// Routes to the plugin's NotifyVoteStatusToCd; failures are only logged.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void NotifyVoteStatusToMultiCos(int voteItemId, VotingStatusForCu status)
        {
            try
            {
                SelectedPlugin.NotifyVoteStatusToCd(voteItemId, status);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// The plugin receives the enum's numeric value, so renumbering MultiCosMeetingState
        /// changes what is sent.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void NotifyMeetingStatusToMulticos(int meetingId, MultiCosMeetingState meetingState)
        {
            try
            {
                SelectedPlugin.NotifyMeetingStatusToCu(meetingId, (int)meetingState);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Same integer conversion as the overload above, plus the card type and data block list
        /// for card handling.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void NotifyMeetingStatusToMulticos(int meetingId, MultiCosMeetingState meetingState, RFIDCardType cardType, List<int> dataBlock)
        {
            try
            {
                SelectedPlugin.NotifyMeetingStatusToCu(meetingId, (int)meetingState, cardType, dataBlock);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// All six screen arguments pass through unchanged and in the same order.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void NotifySetScreenToCd(int deskNumber, bool isLocked, bool isGoto, bool isShow, CoConScreen screen, ScreenControlOptions options)
        {
            try
            {
                SelectedPlugin.NotifySetScreenToCd(deskNumber, isLocked, isGoto, isShow, screen, options);
            }
            catch(Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Forwards the microphone id; failures are only logged.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void ResetDisplay(int micId)
        {
            try
            {
                SelectedPlugin.ResetDisplay(micId);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Forwards the desk number; failures are only logged.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void NotifyRemoveScreenLockToCd(int deskNumber)
        {
            try
            {
                SelectedPlugin.NotifyRemoveScreenLockToCd(deskNumber);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Routes to the plugin's TemplatePropertyChanged; name and value are forwarded as plain
        /// strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void NotifyPropertyChangedToCd(string name, string value)
        {
            try
            {
                SelectedPlugin.TemplatePropertyChanged(name, value);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Unlike its neighbours this call has no catch, so a plugin exception escapes while the
        /// instance lock is held and is released only by unwinding.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void NotifyTimersChangedToCd(ServerShared.CoConTimer meetingTimer, List<ServerShared.CoConTimer> delegateTimers, List<ServerShared.CoConGroupTimer> groupTimer, List<ServerShared.CoConTimer> agendaItemTimers, List<ServerShared.CoConTimer> votingItemTimer)
        {
            SelectedPlugin.TimersChanged(meetingTimer, delegateTimers, groupTimer, agendaItemTimers, votingItemTimer);
        }

        /// <summary>
        /// Not synchronized, so it can run at the same time as locked methods. The catch logs the
        /// exception without a separate message text.
        /// </summary>
        public void NotifyAllDelegateInfoToCd(ICollection<ServerShared.UniCosPlugin.UnicosGroupData> groups, ICollection<ServerShared.UniCosPlugin.UnicosDelegateData> delegates,
            ICollection<ServerShared.UniCosPlugin.UnicosUnitData> units)
        {
            try
            {
                SelectedPlugin.NotifyAllDelegateInfo(groups, delegates, units);
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Also not synchronized and logged without message text; the three integers are forwarded
        /// as given.
        /// </summary>
        public void NotifyMeetingInfoToCd(string title, string description, int authenticationMod, int authenticationType, int loginAuthType)
        {
            try
            {
                SelectedPlugin.NotifyMeetingInfoToCd(title, description, authenticationMod, authenticationType, loginAuthType);
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Takes no data of its own; the plugin decides what to send.
        /// </summary>
        public void NotifyLanguagesToCd()
        {
            try
            {
                SelectedPlugin.NotifyLanguagesToCd();
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Not synchronized; failures are only logged.
        /// </summary>
        public void NotifyAgendaToCd(Agenda agenda)
        {
            try
            {
                SelectedPlugin.NotifyAgendaToCd(agenda);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Forwards only the changed items that the caller collected.
        /// </summary>
        public void NotifyAgendaItemStateToCd(List<AgendaItem> changedAgendaItems)
        {
            try
            {
                SelectedPlugin.NotifyAgendaItemStateToCd(changedAgendaItems);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Arguments go in the order itemId, Lock, fullscreen. NotifySelectStreamToCd below takes
        /// fullscreen before Lock.
        /// </summary>
        public void NotifySelectAgendaItemToCd(int itemId, bool Lock, bool fullscreen)
        {
            try
            {
                SelectedPlugin.NotifySelectAgendaItemToCd(itemId, Lock, fullscreen);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// The document methods in this group are synchronized and swallow plugin exceptions after
        /// logging them.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void NotifyDocumentListToCd(List<Document> documents)
        {
            try
            {
                SelectedPlugin.NotifyDocumentListToCd(documents);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void NotifyAddDocumentToCd(Document document)
        {
            try
            {
                SelectedPlugin.NotifyAddDocumentToCd(document);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void NotifyUpdateDocumentToCd(List<Document> documents)
        {
            try
            {
                SelectedPlugin.NotifyUpdateDocumentToCd(documents);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Takes a list of ids, so several documents can be deleted in one call.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void NotifyDeleteDocumentToCd(List<int> docId)
        {
            try
            {
                SelectedPlugin.NotifyDeleteDocumentToCd(docId);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Same argument order as NotifySelectAgendaItemToCd: id, Lock, fullscreen.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void NotifySelectDocumentToCd(int documentId, bool Lock, bool fullscreen)
        {
            try
            {
                SelectedPlugin.NotifySelectDocumentToCd(documentId, Lock, fullscreen);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// The state arrives as a plain int and is forwarded without any check.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void NotifyMicStateChangedToCd(int unitId, int state)
        {
            try
            {
                SelectedPlugin.NotifyMicStateChangedToCd(unitId, state);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Not synchronized. When reply is omitted, null is what reaches the plugin.
        /// </summary>
        public void NotifyMicStatesChanged(List<int> speakers, List<int> requests, List<int> reply = null)
        {
            try
            {
                SelectedPlugin.NotifyMicStatesChanged(speakers, requests, reply);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Forwards the stream id; failures are only logged.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void RemoveStreamToCd(int streamId)
        {
            try
            {
                SelectedPlugin.RemoveStreamToCd(streamId);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// The picture URL string is forwarded unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void NotifyStreamPreviewChangedToCd(int streamId, string pictureUrl)
        {
            try
            {
                SelectedPlugin.NotifyStreamPreviewChangedToCd(streamId, pictureUrl);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Argument order here is fullscreen, then Lock, and the same order is used toward the
        /// plugin.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void NotifySelectStreamToCd(int streamId, bool fullscreen, bool Lock)
        {
            try
            {
                SelectedPlugin.NotifySelectStreamToCd(streamId, fullscreen, Lock);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Delegate id, counter and the time string are forwarded as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void NotifyEchoFrameToCd(int delegateId, int counter, String CoTime)
        {
            try
            {
                SelectedPlugin.NotifyEchoFrameToCd(delegateId, counter, CoTime);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// One message object is passed to the plugin's NotifyMsgToAll.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void NotifyMsgToAll(SolnoRia.Message message)
        {
            try
            {
                SelectedPlugin.NotifyMsgToAll(message);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// The three operator methods differ only in the plugin method they call: the full list,
        /// the added ones or the removed ones.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void NotifyOperatorToAll(List<ClientConnection> operators)
        {
            try
            {
                SelectedPlugin.NotifyOperatorToAll(operators);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void NotifyOperatorAddedToAll(List<ClientConnection> operators)
        {
            try
            {
                SelectedPlugin.NotifyOperatorAddedToAll(operators);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void NotifyOperatorRemovedToAll(List<ClientConnection> operators)
        {
            try
            {
                SelectedPlugin.NotifyOperatorRemovedToAll(operators);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        #endregion System methods

        #endregion

        /// <summary>
        /// Routes to the plugin's NotifyServiceStateToCd under a different name; not synchronized,
        /// and failures are only logged.
        /// </summary>
        public void SetSeatCoConService(int unitId, int coConServiceID, CoConServiceState serviceState)
        {
            try
            {
                SelectedPlugin.NotifyServiceStateToCd(unitId, coConServiceID, serviceState);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// A null securityLevel is forwarded as null; no default is applied here.
        /// </summary>
        public void NotifyDelegateOnSeatStatusToCd(
            int unitId, SeatStatus status, LoginAuthenticationType authenticationType, int badgeId, string metaData, int? securityLevel)
        {
            try
            {
                SelectedPlugin.NotifyDelegateOnSeatStatusToCd(unitId, status, authenticationType, badgeId, metaData, securityLevel);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// The delegate record is passed as the same object the caller holds.
        /// </summary>
        public void NotifyAddedDelegateToCd(ServerShared.UniCosPlugin.UnicosDelegateData delegateData)
        {
            try
            {
                SelectedPlugin.NotifyAddedDelegateToCd(delegateData);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// The password string is forwarded unchanged.
        /// </summary>
        public void NotifyEditedDelegateToCd(int delegateId, string password, int uid)
        {
            try
            {
                SelectedPlugin.NotifyEditedDelegateToCd(delegateId, password, uid);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Adding and updating a group use separate plugin calls with the same argument type.
        /// </summary>
        public void NotifyAddGroupToCd(ServerShared.UniCosPlugin.UnicosGroupData group)
        {
            try
            {
                SelectedPlugin.NotifyAddGroupToCd(group);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        public void NotifyUpdateGroupToCd(ServerShared.UniCosPlugin.UnicosGroupData group)
        {
            try
            {
                SelectedPlugin.NotifyUpdateGroupToCd(group);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Card type and data block list go to the plugin; DisableCardReader below takes no
        /// arguments.
        /// </summary>
        public void EnableCardReader(RFIDCardType cardType, List<int> dataBlocks)
        {
            try
            {
                SelectedPlugin.EnableCardReader(cardType, dataBlocks);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        public void DisableCardReader()
        {
            try
            {
                SelectedPlugin.DisableCardReader();
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// The language id is forwarded as a plain int.
        /// </summary>
        public void SetUnicosInterfaceLanguage(int id)
        {
            try
            {
                SelectedPlugin.SetUnicosInterfaceLanguage(id);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Passes the delegate record unchanged.
        /// </summary>
        public void ChangeDelegateInfo(ServerShared.UniCosPlugin.UnicosDelegateData delegateData)
        {
            try
            {
                SelectedPlugin.ChangeDelegateInfo(delegateData);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Type, message, target uids and the flag are forwarded in order.
        /// </summary>
        public void NotifyNotificationToCd(NotificationToCuType type, string msg, List<int> uids, bool isAllowed)
        {
            try
            {
                SelectedPlugin.NotifyNotificationToCd(type, msg, uids, isAllowed);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// The mask is forwarded as given; this method does not interpret it.
        /// </summary>
        public void SetVoteLedStatus(int mask, ServerShared.VotePanelSharedNs.VoteLedStatus voteLedStatus)
        {
            try
            {
                SelectedPlugin.SetVoteLedStatus(mask, voteLedStatus);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// The mask is forwarded as given, together with the button status.
        /// </summary>
        public void SetVoteButtonStatus(int mask, ServerShared.VotePanelSharedNs.VoteButtonStatus voteBtnStatus)
        {
            try
            {
                SelectedPlugin.SetVoteButtonStatus(mask, voteBtnStatus);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Forwards once to the plugin's HandleStuffAfterConnected; failures are only logged.
        /// </summary>
        public void HandleStuffAfterConnected()
        {
            try
            {
                SelectedPlugin.HandleStuffAfterConnected();
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// The status is a string passed through unchanged; SetPriorButtonLedStatus mirrors this.
        /// </summary>
        public void SetNextButtonLedStatus( int chairmanUnitId, string status )
        {
            try
            {
                SelectedPlugin.SetNextButtonLedStatus(chairmanUnitId, status);
            }
            catch ( Exception ex )
            {
                logger.Error(ex, ex.Message);
            }
        }

        public void SetPriorButtonLedStatus(int chairmanUnitId, string status)
        {
            try
            {
                SelectedPlugin.SetPriorButtonLedStatus(chairmanUnitId, status);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void SetCameraControlSettings(CameraControlSettings settings)
        {
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void SetCamera2ControlSettings(Camera2ControlSettings settings)
        {
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void SetCameraControlSettings(CameraControlSettings settings, bool needToRestart)
        {
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void SetCamera2ControlSettings(Camera2ControlSettings settings, bool needToRestart)
        {
        }

        /// <summary>
        /// Its body is empty, so none of these values reach the plugin.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void SetDelegateToMicrophone(int microphoneNumber, string name, string firstName, string[] parties, int votingRight, double votingWeight, string title)
        {
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void ResetDelegateList(int votingRight)
        {
        }

        /// <summary>
        /// From here to the end, each method forwards with no catch and no lock. Plugin exceptions,
        /// and a null SelectedPlugin, reach the caller, and the plugin's return value is passed
        /// back unchanged.
        /// </summary>
        public bool ExternalConversationInitiated(ICollection<int> unitIds, bool isBeep)
        {
            return SelectedPlugin.ExternalConversationInitiated(unitIds, isBeep);
        }

        /// <summary>
        /// The front and back bitmap arrays are handed over as the same instances the caller
        /// passed.
        /// </summary>
        public void SetNameplateBitmaps(int unitId, bool show, bool bothSide, byte[] bmpFront, byte[] bmpBack)
        {
            SelectedPlugin.SetNameplateBitmaps(unitId, show, bothSide, bmpFront, bmpBack);
        }

        /// <summary>
        /// Forwards the unit id and the black flag.
        /// </summary>
        public void SetEmptyNameplate(int unitId, bool black)
        {
            SelectedPlugin.SetEmptyNameplate(unitId, black);
        }

        /// <summary>
        /// Forwards with no arguments.
        /// </summary>
        public void ShowNameplateForRoom()
        {
            SelectedPlugin.ShowNameplateForRoom();
        }

        public void ShowNameplateForUnit(int unitId)
        {
            SelectedPlugin.ShowNameplateForUnit(unitId);
        }

        /// <summary>
        /// Room-wide counterpart of SetEmptyNameplate, taking the same black flag but no unit id.
        /// </summary>
        public void SetAllEmptyNameplate(bool black)
        {
            SelectedPlugin.SetAllEmptyNameplate(black);
        }

        /// <summary>
        /// Room-wide counterpart of SetNameplateBitmaps; the arrays are passed the same way.
        /// </summary>
        public void SetAllNameplateBitmaps(bool show, bool bothSide, byte[] bmpFront, byte[] bmpBack)
        {
            SelectedPlugin.SetAllNameplateBitmaps(show, bothSide, bmpFront, bmpBack);
        }

        /// <summary>
        /// The bool result is whatever the plugin returns; this method adds no check of its own.
        /// </summary>
        public bool SetCustomButtonOnUnit(int unitId, UnicosCustomButton customButton)
        {
            return SelectedPlugin.SetCustomButtonOnUnit(unitId, customButton);
        }

        public bool SetCustomButtonOnRoom(UnicosCustomButton customButton)
        {
            return SelectedPlugin.SetCustomButtonOnRoom(customButton);
        }

        public bool SetCustomLabelOnUnit(int unitId, UnicosCustomLabel customLabel)
        {
            return SelectedPlugin.SetCustomLabelOnUnit(unitId, customLabel);
        }

        public bool SetCustomLabelOnRoom(UnicosCustomLabel customLabel)
        {
            return SelectedPlugin.SetCustomLabelOnRoom(customLabel);
        }

        /// <summary>
        /// Room and unit variants differ only in whether a unit id is passed.
        /// </summary>
        public bool SetCustomScreenOnRoom(CustomScreen customScreen)
        {
            return SelectedPlugin.SetCustomScreenOnRoom(customScreen);
        }

        public bool SetCustomScreenOnUnit(int unitId, CustomScreen customScreen)
        {
            return SelectedPlugin.SetCustomScreenOnUnit(unitId, customScreen);
        }

        /// <summary>
        /// Colours, size and logo settings are forwarded in the same order the caller gives them.
        /// </summary>
        public void SetUnicosStartupScreen( int backgrouondColor, int fontColor, int fontSize, string logoPosition, string logoPath )
        {
            SelectedPlugin.SetUnicosStartupScreen( backgrouondColor, fontColor, fontSize, logoPosition, logoPath );
        }

        /// <summary>
        /// Reports the plugin's answer directly.
        /// </summary>
        public bool GetRestApiServiceState()
        {
            return SelectedPlugin.GetRestApiServiceState();
        }

        public void StartRestApiService()
        {
            SelectedPlugin.StartRestApiService();
        }

        public void SynchronizeDocumentWithIDC()
        {
            SelectedPlugin.SynchronizeDocumentWithIDC();
        }

        /// <summary>
        /// The unit list and stream id are forwarded as given.
        /// </summary>
        public void ForceVideoStream( List<MicrophoneUnit> units, int streamId )
        {
            SelectedPlugin.ForceVideoStream( units, streamId );
        }

        /// <summary>
        /// The sequence is passed without being enumerated here, so any enumeration happens inside
        /// the plugin.
        /// </summary>
        public void SendDelegateFingerprints( IEnumerable<ServerShared.DelegateFingerprint> delegateFingerprints )
        {
            SelectedPlugin.SendDelegateFingerprints( delegateFingerprints );
        }

        public void DisableDelegateScreen( bool isDisabled )
        {
            SelectedPlugin.DisableDelegateScreen( isDisabled );
        }

        public void SynchronizeSystemTime()
        {
            SelectedPlugin.SynchronizeSystemTime();
        }

        /// <summary>
        /// Only id, title and description are forwarded.
        /// </summary>
        public void PatchAgendaItem( int id, string title, string description )
        {
            SelectedPlugin.PatchAgendaItem( id, title, description );
        }

        /// <summary>
        /// The enumerable is forwarded without being enumerated here.
        /// </summary>
        public void SetVotingRights(IEnumerable<ServerShared.UniCosPlugin.VotingControl.UnicosDelegateVotingRight> authorityVotingRights)
        {
            SelectedPlugin.SetVotingRights(authorityVotingRights);
        }

        /// <summary>
        /// Takes no arguments; the plugin decides which seats and delegates are cleared.
        /// </summary>
        public void ClearVotingIndicationsForAllSeatsAndDelegates()
        {
            SelectedPlugin.ClearVotingIndicationsForAllSeatsAndDelegates();
        }
        /// <summary>
        /// Collection form of SetVotingIndicationsForDelegate below.
        /// </summary>
        public void SetVotingIndications(ICollection<ServerShared.UniCosPlugin.VotingControl.UnicosDelegateVotingIndications> votingIndications)
        {
            SelectedPlugin.SetVotingIndications(votingIndications);
        }

        /// <summary>
        /// Single-delegate form of SetVotingIndications above.
        /// </summary>
        public void SetVotingIndicationsForDelegate(ServerShared.UniCosPlugin.VotingControl.UnicosDelegateVotingIndications delegateVotingIndications)
        {
            SelectedPlugin.SetVotingIndicationsForDelegate(delegateVotingIndications);
        }
    }
}
