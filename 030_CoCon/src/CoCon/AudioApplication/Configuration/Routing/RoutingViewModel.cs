/*
 * Runs the editor for an audio routing matrix. Input groups are its rows and output groups its
 * columns, and each column is a vertical channel whose routing nodes are indexed in the same order
 * as InputGroups. The constructor builds the groups and channels from an AudioRoutingConfiguration
 * and the language channels, and GetDetailedAudioRoutingConfiguration turns the edited matrix back
 * into a configuration. Adding, editing and deleting a group goes through a dialog and a callback
 * that inserts or removes rows and columns at matching indexes, so OutputGroups, VerticalChannels
 * and every channel's RoutingNodes must stay aligned. Node state and mix edits are sent to the
 * audio routing service and saved only when the configuration is active; otherwise they change
 * local state alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Autofac;
using Caliburn.Micro;
using Telerik.Windows.Controls;
using CoCon.Client.Framework.Services.AudioRouting;
using CoCon.Client.Framework.Services.RoomConfiguration.RoomConfiguration;
using CoCon.Client.Framework.Services.Interpretation;
using CoCon.Client.Framework.Services.EventPublisher;
using AudioRoutingNodeState = CoCon.Client.Framework.Services.AudioRouting.AudioRoutingNodeState;
using AudioRoutingNode = CoCon.Client.Framework.Services.AudioRouting.AudioRoutingNode;
using AudioInputType = CoCon.Client.Framework.Services.AudioRouting.AudioInputType;
using AudioOutputType = CoCon.Client.Framework.Services.AudioRouting.AudioOutputType;
using Seat = CoCon.Client.Framework.Services.RoomConfiguration.RoomConfiguration.Seat;
using CoCon.Client.Framework.Caliburn;
using CoCon.Client.Framework.Mapping;
using CoCon.AudioApplication.Configuration.Routing.RoutingNodeStates;
using CoCon.AudioApplication.Configuration.Routing.AddOrEditGroup;
using CoCon.AudioApplication.Configuration.Routing.AddOrEditGroup.Events;
using CoCon.AudioApplication.Configuration.Routing.Events;

namespace CoCon.AudioApplication.Configuration.Routing
{
    /// <summary>
    /// Handles two aggregator messages. ActivatedConfigChangesConfirmed arms a one-shot flag that
    /// is read after a group dialog, and AudioRoutingNodesStateChanged pushes node states reported
    /// by the service into the matching routing node.
    /// </summary>
    public class RoutingViewModel : PropertyChangedBase, IHandle<ActivatedConfigChangesConfirmed>, IHandle<AudioRoutingNodesStateChanged>
    {
        /// <summary>
        /// Used for reading available inputs and outputs, setting node state or mix, and saving the
        /// active configuration.
        /// </summary>
        private IAudioRoutingService _audioRoutingService;
        /// <summary>
        /// Supplies the room whose Seat nodes decide which microphone inputs and speaker outputs
        /// can be offered in the group dialog.
        /// </summary>
        private IRoomConfigurationService _roomConfigurationService;
        private IEventAggregator _eventAggregator;
        /// <summary>
        /// The owning configuration. Its IsEditable, IsMultipleFloors and
        /// ConfigurationInfo.IsActivated values gate editing, rename the floor output and decide
        /// whether changes go to the service at once.
        /// </summary>
        private ConfigurationViewModel _parentConfiguration;
        /// <summary>
        /// Set by Handle(ActivatedConfigChangesConfirmed) and consumed by the next successful group
        /// dialog. That dialog then publishes ActivatedConfigChangesSaved instead of marking
        /// IsRoutingChanged.
        /// </summary>
        private bool _activatedConfigChangesConfirmed;
        /// <summary>
        /// One-shot guard that makes OnNodeMixValueChanged ignore the slider change raised when a
        /// failed mix update restores the old value.
        /// </summary>
        private bool _setBackMixValue;

        /// <summary>
        /// Set to true in this class only after a successful add or edit dialog while no
        /// confirmation is pending, and reset by ClearRoutingChanges. Node state and mix edits do
        /// not touch it.
        /// </summary>
        public bool IsRoutingChanged;

        private bool _isBusy;
        /// <summary>
        /// Raised around each service call made by the enable, backup and disable node actions, and
        /// cleared in their finally blocks, so a failed call still clears it.
        /// </summary>
        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                NotifyOfPropertyChange(() => IsBusy);
            }
        }

        /// <summary>
        /// Builds a new filtered collection on every read, so it never follows changes to
        /// InputGroups by itself. Every code path that changes the groups therefore raises this
        /// property's notification explicitly. Placeholder groups flagged IsEmptyGroup are left
        /// out.
        /// </summary>
        public IObservableCollection<InputGroupViewModel> InputGroupsForAutoCompleteBox
        {
            get
            {
                return new BindableCollection<InputGroupViewModel>(InputGroups.Where(x => !x.IsEmptyGroup));
            }
        }


        private IObservableCollection<InputGroupViewModel> _inputGroups;
        /// <summary>
        /// Setting this also notifies InputGroupsForAutoCompleteBox, because that list is derived
        /// from this one on each read.
        /// </summary>
        public IObservableCollection<InputGroupViewModel> InputGroups
        {
            get { return _inputGroups; }
            set
            {
                _inputGroups = value;
                NotifyOfPropertyChange(() => InputGroups);
                NotifyOfPropertyChange(() => InputGroupsForAutoCompleteBox);
            }
        }

        public IObservableCollection<OutputGroupViewModel> OutputGroupsForAutoCompleteBox
        {
            get
            {
                return new BindableCollection<OutputGroupViewModel>(OutputGroups.Where(x => !x.IsEmptyGroup));
            }
        }

        private IObservableCollection<OutputGroupViewModel> _outputGroups;
        /// <summary>
        /// The index of a group here is also the index of its column in VerticalChannels. The
        /// selection and delete code look up columns by this index.
        /// </summary>
        public IObservableCollection<OutputGroupViewModel> OutputGroups
        {
            get { return _outputGroups; }
            set
            {
                _outputGroups = value;
                NotifyOfPropertyChange(() => OutputGroups);
                NotifyOfPropertyChange(() => OutputGroupsForAutoCompleteBox);
            }
        }

        private IObservableCollection<VerticalChannelViewModel> _verticalChannels;
        /// <summary>
        /// Holds one entry per output group, in the same order, including the placeholder column.
        /// Each entry's RoutingNodes are indexed like InputGroups.
        /// </summary>
        public IObservableCollection<VerticalChannelViewModel> VerticalChannels
        {
            get { return _verticalChannels; }
            set
            {
                _verticalChannels = value;
                NotifyOfPropertyChange(() => VerticalChannels);
            }
        }

        private InputGroupViewModel _selectedInputGroup;
        /// <summary>
        /// Changing the selection re-evaluates the Caliburn guards CanEditInputGroup and
        /// CanDeleteInputGroup, which depend on it.
        /// </summary>
        public InputGroupViewModel SelectedInputGroup
        {
            get { return _selectedInputGroup; }
            set
            {
                _selectedInputGroup = value;
                NotifyOfPropertyChange(() => SelectedInputGroup);
                NotifyOfPropertyChange(() => CanEditInputGroup);
                NotifyOfPropertyChange(() => CanDeleteInputGroup);
            }
        }

        private OutputGroupViewModel _selectedOutputGroup;
        public OutputGroupViewModel SelectedOutputGroup
        {
            get { return _selectedOutputGroup; }
            set
            {
                _selectedOutputGroup = value;
                NotifyOfPropertyChange(() => SelectedOutputGroup);
                NotifyOfPropertyChange(() => CanEditOutputGroup);
                NotifyOfPropertyChange(() => CanDeleteOutputGroup);
            }
        }

        private RoutingNodeViewModel _selectedRoutingNode;
        /// <summary>
        /// Also notifies the node action guards, because each of them depends on the selected node.
        /// </summary>
        public RoutingNodeViewModel SelectedRoutingNode
        {
            get { return _selectedRoutingNode; }
            set
            {
                _selectedRoutingNode = value;
                NotifyOfPropertyChange(() => SelectedRoutingNode);
                NotifyOfPropertyChange(() => CanChangeNodeMix);
                NotifyOfPropertyChange(() => CanEnableNode);
                NotifyOfPropertyChange(() => CanDisableNode);
                NotifyOfPropertyChange(() => CanBackupNode);
            }
        }

        /// <summary>
        /// Requires both an editable configuration and a selected node before a mix change is
        /// allowed.
        /// </summary>
        public bool CanChangeNodeMix => _parentConfiguration.IsEditable && SelectedRoutingNode != null;
        /// <summary>
        /// Floor groups cannot be edited. IsEditable is not checked here, so on a non-editable
        /// configuration the action stays available and EditInputGroup shows the not-editable alert
        /// instead.
        /// </summary>
        public bool CanEditInputGroup => SelectedInputGroup != null && SelectedInputGroup.AudioInputGroupType != AudioInputGroupType.Floor;
        public bool CanEditOutputGroup => SelectedOutputGroup != null && SelectedOutputGroup.AudioOutputGroupType != AudioOutputGroupType.Floor;
        /// <summary>
        /// Only User groups can be deleted, and only when the configuration is editable. Floor,
        /// Language and Ambiance rows are fixed.
        /// </summary>
        public bool CanDeleteInputGroup => _parentConfiguration.IsEditable && SelectedInputGroup != null && SelectedInputGroup.AudioInputGroupType == AudioInputGroupType.User;
        public bool CanDeleteOutputGroup => _parentConfiguration.IsEditable && SelectedOutputGroup != null && SelectedOutputGroup.AudioOutputGroupType == AudioOutputGroupType.User;
        /// <summary>
        /// The decision is delegated to RoutingNodeUtility, which receives this view model, the
        /// parent configuration and the selected node.
        /// </summary>
        public bool CanEnableNode => RoutingNodeUtility.CanEnableNode(this, _parentConfiguration, SelectedRoutingNode);
        public bool CanBackupNode => RoutingNodeUtility.CanBackupNode(this, _parentConfiguration, SelectedRoutingNode);
        public bool CanDisableNode => RoutingNodeUtility.CanDisableNode(this, _parentConfiguration, SelectedRoutingNode);

        private bool _isShowMixOnNodes;
        public bool IsShowMixOnNodes
        {
            get { return _isShowMixOnNodes; }
            set
            {
                _isShowMixOnNodes = value;
                NotifyOfPropertyChange(() => IsShowMixOnNodes);
            }
        }

        private bool _autoBackup;
        /// <summary>
        /// Changing this re-raises the enable, disable and backup guards, because
        /// RoutingNodeUtility receives this view model when it evaluates them.
        /// </summary>
        public bool AutoBackup
        {
            get { return _autoBackup; }
            set
            {
                _autoBackup = value;
                NotifyOfPropertyChange(() => AutoBackup);
                UpdateNodeActionsState();
            }
        }

        /// <summary>
        /// The collections are created empty before InitRoutingBasedOnConfig runs. Their setters
        /// therefore never see null, and InitVerticalChannels can add to VerticalChannels.
        /// </summary>
        public RoutingViewModel(IAudioRoutingService audioRoutingService, IRoomConfigurationService roomConfigurationService, IEventAggregator eventAggregator,
            AudioRoutingConfiguration config, IEnumerable<LanguageChannel> boothLangs, ConfigurationViewModel parent)
        {
            _audioRoutingService = audioRoutingService;
            _roomConfigurationService = roomConfigurationService;
            _eventAggregator = eventAggregator;
            // Subscribes to the aggregator so that both Handle methods receive messages.
            // UnloadRoutingViewModel undoes this.
            _eventAggregator.Subscribe(this);
            _parentConfiguration = parent;

            InputGroups = new BindableCollection<InputGroupViewModel>();
            OutputGroups = new BindableCollection<OutputGroupViewModel>();
            VerticalChannels = new BindableCollection<VerticalChannelViewModel>();

            InitRoutingBasedOnConfig(config, boothLangs);

            // These events are declared on the types, not on instances, so each handler keeps this
            // view model reachable until UnloadRoutingViewModel detaches it.
            InputGroupViewModel.InputGroupSelected += new Action<string>(InputGroupSelected);
            InputGroupViewModel.InputGroupDoubleClicked += new Action<string>(InputGroupDoubleClicked);
            OutputGroupViewModel.OutputGroupSelected += new Action<string>(OutputGroupSelected);
            OutputGroupViewModel.OutputGroupDoubleClicked += new Action<string>(OutputGroupDoubleClicked);
            VerticalChannelViewModel.RoutingNodeOfVerticalChannelSelected += new Action<RoutingNodeViewModel>(RoutingNodeOfVerticalChannelSelected);
            VerticalChannelViewModel.RoutingNodeOfVerticalChannelDoubleClicked += new Action<RoutingNodeViewModel>(RoutingNodeOfVerticalChannelDoubleClicked);
        }

        /// <summary>
        /// The order of steps matters. Groups are sorted first, the "+" placeholders are appended
        /// last, language names are applied, the collections are published, and only then are
        /// vertical channels built by walking the published OutputGroups.
        /// </summary>
        private void InitRoutingBasedOnConfig(AudioRoutingConfiguration config, IEnumerable<LanguageChannel> langs)
        {
            var channels = config.Channels;

            var inputGroups = SortInputGroupsByType(InitInputGroups(config.InputGroups));
            var outputGroups = SortOutputGroupsByType(InitOutputGroups(channels, config.OutputGroups));

            // The "+" entries are clickable add buttons, so they exist only when the configuration
            // can be edited.
            if (_parentConfiguration.IsEditable) {
                inputGroups.Add(new InputGroupViewModel("+"));
                outputGroups.Add(new OutputGroupViewModel("+"));
            }

            // This runs on the plain lists before they are wrapped. Only display names and
            // visibility change, so the routing keys stay as they were.
            PopulateLangToGroups(inputGroups, outputGroups, langs);

            InputGroups = new BindableCollection<InputGroupViewModel>(inputGroups);
            OutputGroups = new BindableCollection<OutputGroupViewModel>(outputGroups);

            // This must come after the OutputGroups and InputGroups assignments, because it
            // iterates OutputGroups and hands InputGroups to every channel.
            InitVerticalChannels(channels);
        }


        /// <summary>
        /// Builds one column for each output group, in OutputGroups order, so that column index
        /// equals group index. Empty groups other than FloorCS and FloorID become empty columns.
        /// FloorCS and FloorID are bound to the channel with that exact name. Every other group
        /// gets the first channel whose first OutputGroups entry equals the group name.
        /// </summary>
        private void InitVerticalChannels(Channel[] channels)
        {
            foreach (var outputGroup in OutputGroups) {
                if (outputGroup.IsEmptyGroup
                    && outputGroup.OutputGroupName != "FloorCS"
                    && outputGroup.OutputGroupName != "FloorID")
                {
                    VerticalChannels.Add(new VerticalChannelViewModel(InputGroups));
                }
                else if (outputGroup.OutputGroupName == "FloorCS") {
                    // First finds a match here because InitOutputGroups adds the FloorCS group
                    // only when channels contains a channel named FloorCS.
                    var floorCSChannel = channels.First(x => x.Name == "FloorCS");
                    VerticalChannels.Add(new VerticalChannelViewModel(InputGroups, outputGroup, floorCSChannel));
                }
                else if (outputGroup.OutputGroupName == "FloorID") {
                    var floorIDChannel = channels.First(x => x.Name == "FloorID");
                    VerticalChannels.Add(new VerticalChannelViewModel(InputGroups, outputGroup, floorIDChannel));
                }
                else {
                    // Only the first output group name of each channel is compared. If no channel
                    // matches, channel is null and is passed to the column constructor as null.
                    var channel = channels.FirstOrDefault(x => {
                        var name = x.OutputGroups.FirstOrDefault();
                        if (name != null && name == outputGroup.OutputGroupName) {
                            return true;
                        }

                        return false;
                    });
                    VerticalChannels.Add(new VerticalChannelViewModel(InputGroups, outputGroup, channel));
                }
            }
        }

        /// <summary>
        /// Orders rows as Floor, Language, Ambiance, User, keeping the source order within each
        /// type. An input group of any other type is not copied into the result.
        /// </summary>
        private List<InputGroupViewModel> SortInputGroupsByType(IEnumerable<InputGroupViewModel> inputGroups)
        {
            var list = new List<InputGroupViewModel>();
            list.AddRange(inputGroups.Where(x => x.AudioInputGroupType == AudioInputGroupType.Floor));
            list.AddRange(inputGroups.Where(x => x.AudioInputGroupType == AudioInputGroupType.Language));
            list.AddRange(inputGroups.Where(x => x.AudioInputGroupType == AudioInputGroupType.Ambiance));
            list.AddRange(inputGroups.Where(x => x.AudioInputGroupType == AudioInputGroupType.User));
            return list;
        }

        /// <summary>
        /// Orders columns as Floor, Language, User. Other output group types are not copied into
        /// the result, so check the type of any group added before this sort, such as FloorCS and
        /// FloorID.
        /// </summary>
        private List<OutputGroupViewModel> SortOutputGroupsByType(IEnumerable<OutputGroupViewModel> outputGroups)
        {
            var list = new List<OutputGroupViewModel>();
            list.AddRange(outputGroups.Where(x => x.AudioOutputGroupType == AudioOutputGroupType.Floor));
            list.AddRange(outputGroups.Where(x => x.AudioOutputGroupType == AudioOutputGroupType.Language));
            list.AddRange(outputGroups.Where(x => x.AudioOutputGroupType == AudioOutputGroupType.User));
            return list;
        }

        private IEnumerable<InputGroupViewModel> InitInputGroups(IEnumerable<AudioInputGroup> inputGroups)
        {
            var list = new List<InputGroupViewModel>();
            foreach (AudioInputGroup g in inputGroups) {
                list.Add(new InputGroupViewModel(g));
            }

            return list;
        }

        /// <summary>
        /// Wraps each configured output group, then appends name-only groups for FloorCS and
        /// FloorID when a channel with that name exists.
        /// </summary>
        private IEnumerable<OutputGroupViewModel> InitOutputGroups(Channel[] channels, IEnumerable<AudioOutputGroup> outputGroups)
        {
            var list = new List<OutputGroupViewModel>();
            foreach (AudioOutputGroup g in outputGroups) {
                var outputGroup = new OutputGroupViewModel(g);
                if (g.Name == "Floor OUT" && _parentConfiguration.IsMultipleFloors) {
                    // If there is more than one floor and the output name is still Floor OUT, change this name to Floor LS
                    // Floor must still be used as the routing OutputPort parameter in communication with the backend so use the original name as the OutputGroupName
                    outputGroup.OutputGroupLangName = "FloorLS";
                }
                list.Add(outputGroup);
            }

            // Equals is called on each channel name, so every channel passed in needs a non-null
            // Name.
            if (channels.Any(channel => channel.Name.Equals("FloorCS"))) {
                list.Add(new OutputGroupViewModel("FloorCS"));
            }

            if (channels.Any(channel => channel.Name.Equals("FloorID"))) {
                list.Add(new OutputGroupViewModel("FloorID"));
            }

            return list;
        }

        /// <summary>
        /// Must be called when the view closes. It tells listeners through RoutingViewModelClosing,
        /// stops aggregator delivery, unloads each column, and detaches the static event handlers.
        /// </summary>
        public void UnloadRoutingViewModel()
        {
            _eventAggregator.PublishOnUIThread(new RoutingViewModelClosing());
            _eventAggregator.Unsubscribe(this);

            foreach (VerticalChannelViewModel vc in VerticalChannels) {
                vc.UnloadVerticalChannelViewModel();
            }

            // Removing a new delegate works because delegates compare equal when they have the
            // same target and method.
            InputGroupViewModel.InputGroupSelected -= new Action<string>(InputGroupSelected);
            InputGroupViewModel.InputGroupDoubleClicked -= new Action<string>(InputGroupDoubleClicked);
            OutputGroupViewModel.OutputGroupSelected -= new Action<string>(OutputGroupSelected);
            OutputGroupViewModel.OutputGroupDoubleClicked -= new Action<string>(OutputGroupDoubleClicked);
            VerticalChannelViewModel.RoutingNodeOfVerticalChannelSelected -= new Action<RoutingNodeViewModel>(RoutingNodeOfVerticalChannelSelected);
            VerticalChannelViewModel.RoutingNodeOfVerticalChannelDoubleClicked -= new Action<RoutingNodeViewModel>(RoutingNodeOfVerticalChannelDoubleClicked);
        }


        /// <summary>
        /// After the editable check returns early, the readOnly argument below is always false. The
        /// dialog's callback renames and refills SelectedInputGroup.
        /// </summary>
        public void EditInputGroup()
        {
            if (!_parentConfiguration.IsEditable) {
                AlertNotEditableOfPredefinedConfiguration();
                return;
            }

            // Assumes a group is selected. The CanEditInputGroup guard normally ensures this.
            if (!SelectedInputGroup.IsEmptyGroup) // double check the function trigger
                AddOrEditGroupProcess<AudioInputViewModel<AudioInput>, AudioInput, InputGroupViewModel, AudioInputGroupType>(
                    !_parentConfiguration.IsEditable, false, ProcessAfterUpdatedSelectedInputGroup);
        }

        /// <summary>
        /// Clicking "+" opens the add dialog. This is not gated on IsEditable, because "+" exists
        /// only on editable configurations. Any other name selects that row.
        /// </summary>
        private void InputGroupSelected(string inputGroupName)
        {
            if (inputGroupName != "+")
                ProcessNonEmptyInputGroupSelection(inputGroupName);
            else
                AddOrEditGroupProcess<AudioInputViewModel<AudioInput>, AudioInput, InputGroupViewModel, AudioInputGroupType>(false, true, ProcessAfterAddedInputGroup);
        }

        /// <summary>
        /// A double click on a real row opens the edit dialog. A double click on "+" does nothing
        /// here, because the single click has already opened the add dialog.
        /// </summary>
        private void InputGroupDoubleClicked(string inputGroupName)
        {
            if (!_parentConfiguration.IsEditable) {
                AlertNotEditableOfPredefinedConfiguration();
                return;
            }
            if (inputGroupName != "+")
                AddOrEditGroupProcess<AudioInputViewModel<AudioInput>, AudioInput, InputGroupViewModel, AudioInputGroupType>(!_parentConfiguration.IsEditable, false, ProcessAfterUpdatedSelectedInputGroup);
        }

        /// <summary>
        /// Non-language groups may be renamed, so routing nodes in every non-empty column are
        /// renamed before the selected group. Each node is found by the group's old name, so
        /// reversing these steps would make the First lookup fail. Language groups keep their name
        /// and type, and only their inputs are replaced.
        /// </summary>
        private void ProcessAfterUpdatedSelectedInputGroup(AddOrEditGroupViewModel<AudioInputViewModel<AudioInput>, AudioInput, InputGroupViewModel, AudioInputGroupType> editedGroup)
        {
            // update selected input group display
            if (editedGroup.GroupInfo.GroupType != AudioInputGroupType.Language) {
                foreach (var verticalChannel in VerticalChannels.Where(x => !x.IsEmpty)) {
                    // update input groups in each vertical channel
                    var tmpNode = verticalChannel.RoutingNodes.First(x => x.InputGroupName.Equals(SelectedInputGroup.InputGroupName));
                    tmpNode.InputGroupName = editedGroup.GroupInfo.GroupName;
                }
                SelectedInputGroup.InputGroupName = editedGroup.GroupInfo.GroupName; // update selected input group display
                SelectedInputGroup.AudioInputGroupType = editedGroup.GroupInfo.GroupType;
            }

            // Clears and refills the existing AudioInputs collection in place, taking the inputs
            // chosen in the dialog.
            SelectedInputGroup.AudioInputs.Clear();
            foreach (AudioInputViewModel<AudioInput> audioInput in editedGroup.CurrentGroupAudioPuts) {
                // update selected input group later
                SelectedInputGroup.AudioInputs.Add(audioInput.AudioPut);
            }
        }

        /// <summary>
        /// Mirrors EditInputGroup for columns. ProcessAfterUpdatedSelectedOutputGroup applies the
        /// dialog's result.
        /// </summary>
        public void EditOutputGroup()
        {
            if (!_parentConfiguration.IsEditable) {
                AlertNotEditableOfPredefinedConfiguration();
                return;
            }

            if (!SelectedOutputGroup.IsEmptyGroup)
                AddOrEditGroupProcess<AudioOutputViewModel<AudioOutput>, AudioOutput, OutputGroupViewModel, AudioOutputGroupType>(
                    !_parentConfiguration.IsEditable, false, ProcessAfterUpdatedSelectedOutputGroup);
        }

        /// <summary>
        /// "+" opens the add dialog for a new column. Any other name selects that column.
        /// </summary>
        private void OutputGroupSelected(string outputGroupName)
        {
            if (outputGroupName != "+")
                ProcessNonEmptyOutputGroupSelection(outputGroupName);
            else
                AddOrEditGroupProcess<AudioOutputViewModel<AudioOutput>, AudioOutput, OutputGroupViewModel, AudioOutputGroupType>(false, true, ProcessAfterAddedOutputGroup);
        }

        private void OutputGroupDoubleClicked(string outputGroupName)
        {
            if (!_parentConfiguration.IsEditable) {
                AlertNotEditableOfPredefinedConfiguration();
                return;
            }
            // Double clicks on "+" and on empty columns are ignored here.
            if (outputGroupName != "+" && !SelectedOutputGroup.IsEmptyGroup) {
                AddOrEditGroupProcess<AudioOutputViewModel<AudioOutput>, AudioOutput, OutputGroupViewModel, AudioOutputGroupType>(
                    !_parentConfiguration.IsEditable, false, ProcessAfterUpdatedSelectedOutputGroup);
            }
        }

        /// <summary>
        /// Shared dialog flow for input and output groups, chosen by the type of TPut. It loads the
        /// room and the available puts, builds the add or edit view model, shows it modally, and
        /// runs postAction only when the dialog returns true. The method is async void, so any
        /// failure is caught here and reported with an alert.
        /// </summary>
        private async void AddOrEditGroupProcess<TPutViewModel, TPut, TGroup, TGroupType>(bool readOnly, bool addingGroup, Action<AddOrEditGroupViewModel<TPutViewModel, TPut, TGroup, TGroupType>> postAction)
            where TPutViewModel : AudioPutViewModel<TPut>, new()
            where TPut : class
            where TGroup : class
            where TGroupType : struct
        {
            // Caliburn applies these entries to the dialog window's properties, so "Header"
            // becomes the window title area text.
            var settings = new Dictionary<string, object>();

            try {
                var room = await _roomConfigurationService.GetRoomAsync(); // get current available aud put list

                IEnumerable<TPut> audPuts;
                AddOrEditGroupViewModel<TPutViewModel, TPut, TGroup, TGroupType> editGroup;

                // Inputs are filtered so that a microphone is offered only when the room contains
                // a Seat whose Id equals its NodeId. All other input types pass through.
                if (typeof(TPut) == typeof(AudioInput)) {
                    // input node
                    var inputPuts = (await _audioRoutingService.GetAvailableAudioInputsAsync()).Where(
                            x => x.InputType != AudioInputType.Microphone || room.Nodes.OfType<Seat>().Any(s => s.Id == x.NodeId));

                    // This cast succeeds when TPut is AudioInput, which the type check above
                    // guarantees. Otherwise the method returns without showing a dialog.
                    audPuts = inputPuts as IEnumerable<TPut>;

                    if (audPuts == null) {
                        return;
                    }

                    if (addingGroup) {
                        settings.Add("Header", LocalizationProvider.GetLocalizedValue<string>("AudioRouting_AddInputGroup"));
                        editGroup = new AddOrEditGroupViewModel<TPutViewModel, TPut, TGroup, TGroupType>(audPuts, _parentConfiguration);
                    }
                    else {
                        settings.Add("Header", LocalizationProvider.GetLocalizedValue<string>("AudioRouting_EditInputGroup"));
                        // Edit mode starts from the selected row and offers every filtered input,
                        // including inputs already used by other rows.
                        editGroup = new AddOrEditGroupViewModel<TPutViewModel, TPut, TGroup, TGroupType>(readOnly, SelectedInputGroup as TGroup, audPuts, _parentConfiguration);
                    }
                }
                else {
                    // TPut is AudioRouting.AudioOutput, output node
                    var outputPuts = (await _audioRoutingService.GetAvailableAudioOutputsAsync()).Where(
                            o => o.OutputType != AudioOutputType.Speaker || room.Nodes.OfType<Seat>().Any(s => s.Id == o.NodeId)) as IEnumerable<TPut>;

                    if (outputPuts == null) {
                        return;
                    }

                    // Collects every output already assigned to any output group, so that each
                    // output belongs to at most one column.
                    var needToBeRemoved = new List<TPut>();

                    foreach (OutputGroupViewModel g in OutputGroups) {
                        if (g.AudioOutputs != null) {
                            needToBeRemoved.AddRange(g.AudioOutputs.Select(x => x as TPut));
                        }
                    }

                    // Outputs are compared by the Name of a wrapping AudioOutputViewModel, not by
                    // reference. The Where runs lazily, each time the dialog view model enumerates
                    // it.
                    var noAssignedOutputs = outputPuts.Where(audioPut => {
                        var audioOutput = new AudioOutputViewModel<TPut>();

                        audioOutput.AudioPut = audioPut;
                        if (needToBeRemoved.Select(x => new AudioOutputViewModel<TPut>() { AudioPut = x }).FirstOrDefault(y =>
                                y.Name == audioOutput.Name) != null) {
                            return false;
                        }

                        return true;
                    });

                    if (addingGroup) {
                        settings.Add("Header", LocalizationProvider.GetLocalizedValue<string>("AudioRouting_AddOutputGroup"));
                        editGroup = new AddOrEditGroupViewModel<TPutViewModel, TPut, TGroup, TGroupType>(noAssignedOutputs, _parentConfiguration);
                    }
                    else {
                        settings.Add("Header", LocalizationProvider.GetLocalizedValue<string>("AudioRouting_EditOutputGroup"));
                        // In edit mode the selected group's own outputs are appended back, because
                        // the filter above removed them along with every other assigned output.
                        var editableOutput = noAssignedOutputs.Concat(SelectedOutputGroup.AudioOutputs.Select(x => x as TPut));
                        editGroup = new AddOrEditGroupViewModel<TPutViewModel, TPut, TGroup, TGroupType>(readOnly, SelectedOutputGroup as TGroup, editableOutput, _parentConfiguration);
                    }

                }

                // Shows the dialog modally. A null or false result, such as a cancelled dialog,
                // leaves everything unchanged.
                bool? result = IoC.Get<IWindowManager>().ShowDialog(editGroup, settings: settings);

                if (result.HasValue && result.Value == true) {
                    postAction.Invoke(editGroup);

                    // A pending confirmation is consumed here, so it applies to exactly one
                    // successful dialog. Without one, the change is only marked in
                    // IsRoutingChanged.
                    if (_activatedConfigChangesConfirmed) {
                        _activatedConfigChangesConfirmed = false;
                        await _eventAggregator.PublishOnUIThreadAsync(new ActivatedConfigChangesSaved());
                    }
                    else {
                        IsRoutingChanged = true;
                    }
                }
            }
            catch (Exception) {
                TelerikWindowManager.Alert("Error", "Start AddOrEditGroup failed!");
            }
        }

        /// <summary>
        /// Finish process of AddOrEditGroupProcess method of output node
        /// update selected output node and check the corresponding vertical channel display
        /// </summary>
        /// <param name="editedGroup"></param>
        private void ProcessAfterUpdatedSelectedOutputGroup(AddOrEditGroupViewModel<AudioOutputViewModel<AudioOutput>, AudioOutput, OutputGroupViewModel, AudioOutputGroupType> editedGroup)
        {
            // get crossing vertical channel
            var thisVerticalChannel = VerticalChannels.First(x => x.OutputGroupName.Equals(SelectedOutputGroup.OutputGroupName));

            // update edited output group display
            if (editedGroup.GroupInfo.GroupType != AudioOutputGroupType.Language) {
                // The column is found by the old name before any renaming, so the column, its
                // nodes and the selected group are renamed together and stay matched by name.
                thisVerticalChannel.OutputGroupName = editedGroup.GroupInfo.GroupName;
                // update output groups in this vertical channel
                foreach (RoutingNodeViewModel node in thisVerticalChannel.RoutingNodes) {
                    node.OutputGroupName = editedGroup.GroupInfo.GroupName;
                }

                SelectedOutputGroup.OutputGroupName = editedGroup.GroupInfo.GroupName; // update selected output group display
                SelectedOutputGroup.AudioOutputGroupType = editedGroup.GroupInfo.GroupType;
            }

            // Clears and refills the existing AudioOutputs collection in place, from the outputs
            // chosen in the dialog.
            SelectedOutputGroup.AudioOutputs.Clear();
            foreach (AudioOutputViewModel<AudioOutput> audioOutput in editedGroup.CurrentGroupAudioPuts) {
                // update selected Output group later
                SelectedOutputGroup.AudioOutputs.Add(audioOutput.AudioPut);
            }
        }

        /// <summary>
        /// The confirmation text depends on whether the configuration is active. The deletion
        /// itself runs only in the confirm callback, and it reads SelectedInputGroup at the time
        /// the callback runs.
        /// </summary>
        public void DeleteInputGroup()
        {
            string msg = string.Empty;
            if (_parentConfiguration.ConfigurationInfo.IsActivated) {
                msg = "Saving the changes will interrupt the audio. Do you want to continue?";
            }
            else {
                msg = "Do you really want to delete the InputGroup: " + SelectedInputGroup.InputGroupName + " ?";
            }

            TelerikWindowManager.Confirm("Confirm", msg,
                async () => {
                    // The node at the row's index is removed from every column before the row
                    // itself, keeping the columns aligned. For example, with rows [Floor, Lang1,
                    // Amb, Mine, +], deleting Mine removes index 3 from each column.
                    int index = InputGroups.IndexOf(SelectedInputGroup);
                    foreach (VerticalChannelViewModel vp in VerticalChannels) {
                        vp.RoutingNodes.RemoveAt(index);
                    }

                    InputGroups.Remove(SelectedInputGroup);
                    NotifyOfPropertyChange(() => InputGroupsForAutoCompleteBox);
                    // Clearing the selection also re-evaluates the edit and delete guards through
                    // the SelectedInputGroup setter.
                    SelectedInputGroup = null;

                    // On an active configuration the deletion is announced as saved right away
                    // through ActivatedConfigChangesSaved.
                    if (_parentConfiguration.ConfigurationInfo.IsActivated) {
                        await _eventAggregator.PublishOnUIThreadAsync(new ActivatedConfigChangesSaved());
                    }
                },
                null
            );
        }

        /// <summary>
        /// The column is removed by matching its OutputGroupName to the selected group's name, and
        /// then the group is removed. Both lists shrink at the same position, so they stay aligned.
        /// </summary>
        public void DeleteOutputGroup()
        {
            TelerikWindowManager.Confirm("Confirm", "Do you really want to delete the OutputGroup: " + SelectedOutputGroup.OutputGroupName + " ?",
                async () => {
                    VerticalChannelViewModel vp = VerticalChannels.First(x => x.OutputGroupName.Equals(SelectedOutputGroup.OutputGroupName));
                    VerticalChannels.Remove(vp);

                    OutputGroups.Remove(SelectedOutputGroup);
                    NotifyOfPropertyChange(() => OutputGroupsForAutoCompleteBox);
                    SelectedOutputGroup = null;

                    if (_parentConfiguration.ConfigurationInfo.IsActivated) {
                        await _eventAggregator.PublishOnUIThreadAsync(new ActivatedConfigChangesSaved());
                    }
                },
                null
            );
        }

        public void EnableNode()
        {
            ProcessEnableNode();
        }

        public void BackupNode()
        {
            ProcessBackupNode();
        }

        public void DisableNode()
        {
            ProcessDisableNode();
        }

        /// <summary>
        /// Finds the channel of the selected node through the column with the same output group
        /// name, then sends a copy of the node with the new state. Any failure is rethrown as a
        /// generic exception, and the Process*Node callers catch it and alert.
        /// </summary>
        private async Task SetAudioRoutingInputNodeState(AudioRoutingNodeState state)
        {
            string channelName = VerticalChannels.First(x => x.OutputGroupName == SelectedRoutingNode.OutputGroupName).ChannelName;
            var node = SelectedRoutingNode.GetAudioRoutingNode();

            node.State = state;

            try {
                await _audioRoutingService.SetAudioRoutingInputNodeStateAsync(channelName, node);
            }
            catch (Exception) {
                throw new Exception("Execute SetAudioRoutingInputNodeState failed!");
            }
        }

        /// <summary>
        /// When the configuration is active, the new mix is sent and the active configuration
        /// saved. If either step fails, the local value is restored. The values are truncated to
        /// int, so a move from 40.0 to 55.7 sends 55.
        /// </summary>
        public async void OnNodeMixValueChanged(RoutedPropertyChangedEventArgs<double> e)
        {
            // Set by the rollback below. The change raised when MixValue is put back to its old
            // value is skipped, so that value is not sent to the service again.
            if (_setBackMixValue) {
                _setBackMixValue = false;
                return;
            }

            if (SelectedRoutingNode != null) {
                var oldMixValue = (int)e.OldValue;
                var mixValue = (int)e.NewValue;
                // The local value is updated before the service call. On an inactive configuration
                // this is the only effect.
                SelectedRoutingNode.MixValue = mixValue;

                if (_parentConfiguration.ConfigurationInfo.IsActivated) {
                    try {
                        await SetAudioRoutingInputNodeMixValue(mixValue);
                        await _audioRoutingService.SaveActiveConfigurationAsync(_parentConfiguration.ConfigurationInfo.Name, _parentConfiguration.ConfigurationInfo.Description);
                    }
                    catch (Exception) {
                        TelerikWindowManager.Alert("Error", "Execute OnNodeMixValueChanged failed!");
                        _setBackMixValue = true;
                        SelectedRoutingNode.MixValue = oldMixValue;
                    }
                }
            }
        }

        /// <summary>
        /// Re-raises the enable, disable and backup guards after a node state or AutoBackup change,
        /// so the bound buttons re-check RoutingNodeUtility.
        /// </summary>
        private void UpdateNodeActionsState()
        {
            NotifyOfPropertyChange(() => CanEnableNode);
            NotifyOfPropertyChange(() => CanDisableNode);
            NotifyOfPropertyChange(() => CanBackupNode);
        }

        /// <summary>
        /// This rethrows its own failure after the alert. OnNodeMixValueChanged then skips the
        /// save and rolls the slider back.
        /// </summary>
        private async Task SetAudioRoutingInputNodeMixValue(int mixValue)
        {
            string channelName = VerticalChannels.First(x => x.OutputGroupName == SelectedRoutingNode.OutputGroupName).ChannelName;
            var node = SelectedRoutingNode.GetAudioRoutingNode();
            node.MixValue = mixValue;

            try {
                await _audioRoutingService.SetAudioRoutingInputNodeStateAsync(channelName, node);
            }
            catch (Exception) {
                TelerikWindowManager.Alert("Error", "Execute SetAudioRoutingInputNodeMixValue failed!");
                throw;
            }
        }

        /// <summary>
        /// Handles the auto-complete box. Only the first added item is used, and reselecting the
        /// same item is ignored.
        /// </summary>
        public void OnInputGroupNameSelectionChanged(SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0) {
                if (e.RemovedItems.Count > 0) {
                    if (e.AddedItems[0] == e.RemovedItems[0]) {
                        return;
                    }
                }

                string inputGroupName = ((InputGroupViewModel)e.AddedItems[0]).InputGroupName;
                ProcessNonEmptyInputGroupSelection(inputGroupName);
            }
        }

        public void OnOutputGroupNameSelectionChanged(SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0) {
                if (e.RemovedItems.Count > 0) {
                    if (e.AddedItems[0] == e.RemovedItems[0]) {
                        return;
                    }
                }

                string outputGroupName = ((OutputGroupViewModel)e.AddedItems[0]).OutputGroupName;
                ProcessNonEmptyOutputGroupSelection(outputGroupName);
            }
        }

        /// <summary>
        /// Reverse of InitRoutingBasedOnConfig. Placeholder groups, empty columns and nodes that
        /// carry no routing are dropped, so the result holds only real routing.
        /// </summary>
        public AudioRoutingConfiguration GetDetailedAudioRoutingConfiguration()
        {
            return new AudioRoutingConfiguration
            {
                InputGroups = GetAudioInputGroups().ToArray(),
                OutputGroups = GetAudioOutputGroups().ToArray(),
                Channels = GetChannels().ToArray()
            };
        }

        public void ClearRoutingChanges()
        {
            IsRoutingChanged = false;
        }

        /// <summary>
        /// Only arms the flag. AddOrEditGroupProcess reads and resets it after the next successful
        /// dialog.
        /// </summary>
        public void Handle(ActivatedConfigChangesConfirmed message)
        {
            _activatedConfigChangesConfirmed = true;
        }

        /// <summary>
        /// For each language channel, the Language group named "Lang{Order} IN" or "Lang{Order}
        /// OUT" gets a display name. For example, Order 2 with Language German turns "Lang2 IN"
        /// into display name "German IN". SingleOrDefault throws if two groups share that name.
        /// </summary>
        private void PopulateLangToGroups(List<InputGroupViewModel> inputGroups, List<OutputGroupViewModel> outputGroups, IEnumerable<LanguageChannel> langs)
        {
            foreach (LanguageChannel lang in langs) {
                InputGroupViewModel inputGroup = inputGroups.SingleOrDefault(g =>
                        g.AudioInputGroupType == AudioInputGroupType.Language && g.InputGroupName == $"Lang{lang.Order} IN");
                if (inputGroup != null) {
                    inputGroup.InputGroupLangName = lang.Language + " IN";

                    // Rows whose language is routed in booth mode are hidden, but they still
                    // occupy their index in InputGroups and in each column.
                    if (lang.RoutingMode == LanguageChannelAudioRoutingMode.Booths) {
                        inputGroup.IsShown = false;
                    }
                }

                OutputGroupViewModel outputGroup =
                    outputGroups.SingleOrDefault(g =>
                        g.AudioOutputGroupType == AudioOutputGroupType.Language && g.OutputGroupName == $"Lang{lang.Order} OUT");
                if (outputGroup != null)
                    outputGroup.OutputGroupLangName = lang.Language + " OUT";
            }
        }

        /// <summary>
        /// Builds the new row from the dialog and inserts it just before the first empty group,
        /// which keeps "+" last when it is the only empty row. Each column then receives a node at
        /// that same index. With rows [Floor, Lang1, +], "+" is at 2, so the new row and every new
        /// node go in at index 2.
        /// </summary>
        private void ProcessAfterAddedInputGroup(AddOrEditGroupViewModel<AudioInputViewModel<AudioInput>, AudioInput, InputGroupViewModel, AudioInputGroupType> addedGroup)
        {
            // prepare new input group
            var newInputGroupPuts = new List<AudioInput>();
            foreach (AudioInputViewModel<AudioInput> audioInput in addedGroup.CurrentGroupAudioPuts) {
                newInputGroupPuts.Add(audioInput.AudioPut);
            }

            var emptyInputGroup = InputGroups.First(x => x.IsEmptyGroup);
            int index = InputGroups.IndexOf(emptyInputGroup);
            InputGroups.Insert(index, new InputGroupViewModel(new AudioInputGroup {
                Name = addedGroup.GroupInfo.GroupName,
                Type = addedGroup.GroupInfo.GroupType, // here need to use the original input group type
                Inputs = newInputGroupPuts.ToArray()
            }));

            // The collection was changed in place, so the derived auto-complete list has to be
            // told explicitly.
            NotifyOfPropertyChange(() => InputGroups);
            NotifyOfPropertyChange(() => InputGroupsForAutoCompleteBox);

            // update all vertical channel's routing node list
            foreach (VerticalChannelViewModel vc in VerticalChannels) {
                if (vc.IsEmpty) {
                    // Empty columns get an empty node, so that every column keeps one entry per
                    // row.
                    vc.RoutingNodes.Insert(index, new RoutingNodeViewModel(true));
                }
                else {
                    // get input group state from current output group state
                    vc.RoutingNodes.Insert(index, new RoutingNodeViewModel(addedGroup.GroupInfo.GroupName, vc.OutputGroupName));
                }
            }

            // Selects the new row, which also selects its node in the currently selected column,
            // if there is one.
            ProcessNonEmptyInputGroupSelection(addedGroup.GroupInfo.GroupName);
        }

        /// <summary>
        /// Inserts the new output group and its column at the same index, just before the first
        /// empty group, so OutputGroups and VerticalChannels stay aligned.
        /// </summary>
        private void ProcessAfterAddedOutputGroup(AddOrEditGroupViewModel<AudioOutputViewModel<AudioOutput>, AudioOutput, OutputGroupViewModel, AudioOutputGroupType> addedGroup)
        {
            // prepare new output group
            var audioOutputs = new List<AudioOutput>();
            foreach (AudioOutputViewModel<AudioOutput> audioPut in addedGroup.CurrentGroupAudioPuts) {
                audioOutputs.Add(audioPut.AudioPut);
            }

            var emptyOutputGroup = OutputGroups.First(x => x.IsEmptyGroup);
            int index = OutputGroups.IndexOf(emptyOutputGroup);

            var newOutputGroup = new OutputGroupViewModel(new AudioOutputGroup {
                Name = addedGroup.GroupInfo.GroupName,
                Type = addedGroup.GroupInfo.GroupType,
                Outputs = audioOutputs.ToArray()
            });
            OutputGroups.Insert(index, newOutputGroup);

            NotifyOfPropertyChange(() => OutputGroups);
            NotifyOfPropertyChange(() => OutputGroupsForAutoCompleteBox);

            // add vertical channel
            VerticalChannels.Insert(index, new VerticalChannelViewModel(InputGroups, newOutputGroup, new Channel {
                Name = "Channel " + addedGroup.GroupInfo.GroupName,
                InputNodes = new AudioRoutingNode[] { },
                OutputGroups = new string[] { addedGroup.GroupInfo.GroupName }
            }));

            ProcessNonEmptyOutputGroupSelection(addedGroup.GroupInfo.GroupName);
        }

        private IEnumerable<AudioInputGroup> GetAudioInputGroups()
        {
            var list = new List<AudioInputGroup>();
            foreach (InputGroupViewModel inputGroup in InputGroups.Where(x => !x.IsEmptyGroup)) {
                list.Add(new AudioInputGroup {
                    Inputs = inputGroup.AudioInputs.ToArray(),
                    Name = inputGroup.InputGroupName,
                    Type = inputGroup.AudioInputGroupType
                });
            }

            return list;
        }

        private IEnumerable<AudioOutputGroup> GetAudioOutputGroups()
        {
            var list = new List<AudioOutputGroup>();
            foreach (OutputGroupViewModel outputGroup in OutputGroups.Where(x => !x.IsEmptyGroup)) {
                list.Add(new AudioOutputGroup {
                    Outputs = outputGroup.AudioOutputs.ToArray(),
                    Name = outputGroup.OutputGroupName,
                    Type = outputGroup.AudioOutputGroupType
                });
            }

            return list;
        }

        /// <summary>
        /// Since we have a boolean flag property "IsEmpty" to express the nodes like "+" and black borders inside,
        /// we do not need to transport these information to the server. 
        /// We just send those no "IsEmpty"nodes to the server.
        /// </summary>
        /// <returns></returns>
        private IEnumerable<Channel> GetChannels()
        {
            var channels = new List<Channel>();
            foreach (VerticalChannelViewModel vp in VerticalChannels.Where(x => !x.IsEmpty)) {
                var list = new List<AudioRoutingNode>();
                // A node is sent only if it is not Off or has a nonzero mix. For example, Off with
                // mix 0 is omitted, while Off with mix 30 is kept.
                foreach (RoutingNodeViewModel node in vp.RoutingNodes.Where(n => (n.State != AudioRoutingNodeState.Off || n.MixValue != 0) && !n.IsEmptyNode)) {
                    list.Add(new AudioRoutingNode { AudioInputGroupName = node.InputGroupName, IsLocked = node.IsLocked, MixValue = node.MixValue, State = node.State });
                }

                channels.Add(new Channel {
                    Name = vp.ChannelName,
                    InputNodes = list.ToArray(),
                    OutputGroups = new string[] { vp.OutputGroupName }
                });
            }

            return channels;
        }

        /// <summary>
        /// Highlights the chosen row across all columns. If an output group is already selected,
        /// the crossing node is selected as well. The name must exist in InputGroups, because its
        /// position there is the node index used in every column.
        /// </summary>
        private void ProcessNonEmptyInputGroupSelection(string inputGroupName)
        {
            // Clears the previous row's highlight first. This happens only when a row is currently
            // selected.
            ResetInputGroupSelection();

            var foundInputGroup = InputGroups.FirstOrDefault(x => x.InputGroupName == inputGroupName);
            if (foundInputGroup != null) {
                foundInputGroup.IsSelected = true;
                SelectedInputGroup = foundInputGroup;
            }

            var inputNameIndex = InputGroups.Select(x => x.InputGroupName).ToList().IndexOf(inputGroupName);
            for (int i = 0; i < VerticalChannels.Count; i++) {
                VerticalChannels[i].RoutingNodes[inputNameIndex].IsHorizontalCrossing = true;
            }

            if (SelectedOutputGroup != null) {
                ResetRoutingNodeSelection();
                // The column index comes from the position of the selected group in OutputGroups,
                // which is valid because columns are kept in the same order.
                var outputNameIndex = OutputGroups.IndexOf(SelectedOutputGroup);
                VerticalChannels[outputNameIndex].RoutingNodes[inputNameIndex].IsSelected = true;
                SelectedRoutingNode = VerticalChannels[outputNameIndex].RoutingNodes[inputNameIndex];
            }
        }

        /// <summary>
        /// Counterpart for columns. It highlights every node in the chosen column and, if a row is
        /// selected, selects the crossing node. The name must exist in OutputGroups.
        /// </summary>
        private void ProcessNonEmptyOutputGroupSelection(string outputGroupName)
        {
            ResetOutputGroupSelection();

            var foundOutputGroup = OutputGroups.FirstOrDefault(x => x.OutputGroupName == outputGroupName);
            if (foundOutputGroup != null) {
                foundOutputGroup.IsSelected = true;
                SelectedOutputGroup = foundOutputGroup;
            }

            var outputNameIndex = OutputGroups.Select(x => x.OutputGroupName).ToList().IndexOf(outputGroupName);
            foreach (RoutingNodeViewModel n in VerticalChannels[outputNameIndex].RoutingNodes) {
                n.IsVerticalCrossing = true;
            }

            if (SelectedInputGroup != null) {
                ResetRoutingNodeSelection();
                var inputNameIndex = InputGroups.IndexOf(SelectedInputGroup);
                VerticalChannels[outputNameIndex].RoutingNodes[inputNameIndex].IsSelected = true;
                SelectedRoutingNode = VerticalChannels[outputNameIndex].RoutingNodes[inputNameIndex];
            }
        }

        /// <summary>
        /// ProcessNodeSelection resets SelectedRoutingNode along with everything else, so the
        /// clicked node is assigned afterwards to remain selected.
        /// </summary>
        private void RoutingNodeOfVerticalChannelSelected(RoutingNodeViewModel node)
        {
            ProcessNodeSelection(node.InputGroupName, node.OutputGroupName);
            SelectedRoutingNode = node;
        }

        private void RoutingNodeOfVerticalChannelDoubleClicked(RoutingNodeViewModel node)
        {
            // A missing selection also leads to the not-editable alert.
            if (SelectedRoutingNode == null || !_parentConfiguration.IsEditable) {
                AlertNotEditableOfPredefinedConfiguration();
                return;
            }

            RoutingNodeUtility.OnDoubleClick(this, _parentConfiguration, SelectedRoutingNode);
        }

        private void AlertNotEditableOfPredefinedConfiguration()
        {
            TelerikWindowManager.Alert("Alert", "Predefined or locked configurations cannot be edited,\r\n please make a clone of this configuration or create a new one!");
        }


        /// <summary>
        /// Refuses when seven or more non-empty nodes in the node's column are already On. For
        /// example, with seven On the alert is shown and nothing changes. On an active
        /// configuration the local state changes only after both the service call and the save
        /// succeed.
        /// </summary>
        private async void ProcessEnableNode()
        {
            if ((VerticalChannels.First(x => x.OutputGroupName == SelectedRoutingNode.OutputGroupName).RoutingNodes.Where
                (o => o.State == AudioRoutingNodeState.On && !o.IsEmptyNode)).Count() >= 7) {
                TelerikWindowManager.Alert("Warning", "Maximum 7 nodes can set as activate for each output group");
                return;
            }

            if (_parentConfiguration.ConfigurationInfo.IsActivated) {
                IsBusy = true;
                try {
                    await SetAudioRoutingInputNodeState(AudioRoutingNodeState.On);
                    await _audioRoutingService.SaveActiveConfigurationAsync(_parentConfiguration.ConfigurationInfo.Name, _parentConfiguration.ConfigurationInfo.Description);
                    SelectedRoutingNode.State = AudioRoutingNodeState.On;
                    UpdateNodeActionsState();
                }
                catch (Exception) {
                    TelerikWindowManager.Alert("Error", "Execute EnableNode failed!");
                }
                finally {
                    IsBusy = false;
                }
            }
            else {
                SelectedRoutingNode.State = AudioRoutingNodeState.On;
                UpdateNodeActionsState();
            }
        }

        /// <summary>
        /// Same flow as enabling, with the limit counted over nodes in Backup state in the column.
        /// </summary>
        private async void ProcessBackupNode()
        {
            if ((VerticalChannels.First(x => x.OutputGroupName == SelectedRoutingNode.OutputGroupName).RoutingNodes.Where
                (o => o.State == AudioRoutingNodeState.Backup)).Count() >= 7) {
                TelerikWindowManager.Alert("Warning", "Maximum 7 nodes can set as backup for each output group");
                return;
            }

            if (_parentConfiguration.ConfigurationInfo.IsActivated) {
                IsBusy = true;
                try {
                    await SetAudioRoutingInputNodeState(AudioRoutingNodeState.Backup);
                    await _audioRoutingService.SaveActiveConfigurationAsync(_parentConfiguration.ConfigurationInfo.Name, _parentConfiguration.ConfigurationInfo.Description);
                    SelectedRoutingNode.State = AudioRoutingNodeState.Backup;
                    UpdateNodeActionsState();
                }
                catch (Exception) {
                    TelerikWindowManager.Alert("Error", "Execute EnableNode failed!");
                }
                finally {
                    IsBusy = false;
                }
            }
            else {
                SelectedRoutingNode.State = AudioRoutingNodeState.Backup;
                UpdateNodeActionsState();
            }
        }

        /// <summary>
        /// Turning a node Off has no limit. Otherwise it follows the same active or inactive split
        /// as enabling.
        /// </summary>
        private async void ProcessDisableNode()
        {
            if (_parentConfiguration.ConfigurationInfo.IsActivated) {
                IsBusy = true;
                try {
                    await SetAudioRoutingInputNodeState(AudioRoutingNodeState.Off);
                    await _audioRoutingService.SaveActiveConfigurationAsync(_parentConfiguration.ConfigurationInfo.Name, _parentConfiguration.ConfigurationInfo.Description);
                    SelectedRoutingNode.State = AudioRoutingNodeState.Off;
                    UpdateNodeActionsState();
                }
                catch (Exception) {
                    TelerikWindowManager.Alert("Error", "Execute EnableNode failed!");
                }
                finally {
                    IsBusy = false;
                }
            }
            else {
                SelectedRoutingNode.State = AudioRoutingNodeState.Off;
                UpdateNodeActionsState();
            }
        }

        /// <summary>
        /// Resets all three selections, then selects the row and column by name, highlights the row
        /// across all columns and the full column, and marks the crossing node. It does not set
        /// SelectedRoutingNode; the caller does that.
        /// </summary>
        private void ProcessNodeSelection(string inputGroupName, string outputGroupName)
        {
            ResetInputGroupSelection();
            ResetOutputGroupSelection();
            ResetRoutingNodeSelection();

            var foundInputGroup = InputGroups.FirstOrDefault(x => x.InputGroupName == inputGroupName);
            if (foundInputGroup != null) {
                foundInputGroup.IsSelected = true;
                SelectedInputGroup = foundInputGroup;
            }

            var foundOutputGroup = OutputGroups.FirstOrDefault(x => x.OutputGroupName == outputGroupName);
            if (foundOutputGroup != null) {
                foundOutputGroup.IsSelected = true;
                SelectedOutputGroup = foundOutputGroup;
            }

            var inputNameIndex = InputGroups.Select(x => x.InputGroupName).ToList().IndexOf(inputGroupName);
            var outputNameIndex = OutputGroups.Select(x => x.OutputGroupName).ToList().IndexOf(outputGroupName);

            for (int i = 0; i < VerticalChannels.Count; i++) {
                VerticalChannels[i].RoutingNodes[inputNameIndex].IsHorizontalCrossing = true;
            }
            for (int i = 0; i < VerticalChannels[outputNameIndex].RoutingNodes.Count; i++) {
                VerticalChannels[outputNameIndex].RoutingNodes[i].IsVerticalCrossing = true;
            }

            VerticalChannels[outputNameIndex].RoutingNodes[inputNameIndex].IsSelected = true;
        }

        /// <summary>
        /// Does nothing when no row is selected. Otherwise it clears every row flag and every
        /// column's horizontal highlight before clearing SelectedInputGroup.
        /// </summary>
        private void ResetInputGroupSelection()
        {
            if (SelectedInputGroup != null) {
                foreach (InputGroupViewModel inputGroup in InputGroups) {
                    if (inputGroup.IsSelected) {
                        inputGroup.IsSelected = false;
                    }
                }
                for (int i = 0; i < VerticalChannels.Count; i++) {
                    VerticalChannels[i].ResetRoutingNodeHorizontalCrossingInCurrentVerticalChannel();
                }
                SelectedInputGroup = null;
            }
        }

        /// <summary>
        /// Column counterpart: clears every column flag and vertical highlight, then
        /// SelectedOutputGroup.
        /// </summary>
        private void ResetOutputGroupSelection()
        {
            if (SelectedOutputGroup != null) {
                foreach (OutputGroupViewModel outputGroup in OutputGroups) {
                    if (outputGroup.IsSelected) {
                        outputGroup.IsSelected = false;
                    }
                }
                for (int i = 0; i < VerticalChannels.Count; i++) {
                    VerticalChannels[i].ResetRoutingNodeVerticalCrossingInCurrentVerticalChannel();
                }
                SelectedOutputGroup = null;
            }
        }

        /// <summary>
        /// Asks every column to clear its node selection, because the view model does not track
        /// which column holds the selected node.
        /// </summary>
        private void ResetRoutingNodeSelection()
        {
            if (SelectedRoutingNode != null) {
                for (int i = 0; i < VerticalChannels.Count; i++) {
                    VerticalChannels[i].ResetRoutingNodeSelectionInCurrentVerticalChannel();
                }
                SelectedRoutingNode = null;
            }
        }

        /// <summary>
        /// With Ctrl or Shift held, the wheel turns into a zoom request. The wheel delta, the
        /// pointer position relative to the Viewbox and the pointer position relative to the sender
        /// are published through ZoomBoxChangeZooming for the view to act on.
        /// </summary>
        public void OnScrollViewerPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Different from MouseDown MouseMove..., MouseWheel handling e.Handled on attached scrollviewer doesn't work (bug)
            // Scroll viewer is still scrolling vertival
            // Scroll event need to be handled to stop it bubbling up
            if ((Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Shift)) != 0) {
                Viewbox viewbox = (sender as FrameworkElement).FindChildByType<Viewbox>();
                if (viewbox != null) {
                    Point moveToPt = e.GetPosition(viewbox);
                    Point currentMousePt = e.GetPosition((IInputElement)sender);
                    ZoomBoxChangeZooming = new Tuple<int, Point, Point>(
                        e.Delta, moveToPt, currentMousePt);
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// Applies node states reported through the aggregator. The column is matched by
        /// ChannelName and the node by input group name. Unknown channels or nodes are ignored, and
        /// duplicates make SingleOrDefault throw.
        /// </summary>
        public void Handle(AudioRoutingNodesStateChanged message)
        {
            var vc = VerticalChannels.SingleOrDefault(t => t.ChannelName == message.SystemChannel);

            if (vc == null)
                return;

            var node = vc.RoutingNodes.SingleOrDefault(t => t.InputGroupName == message.Node.AudioInputGroupName);

            if (node == null)
                return;

            // Translate converts the message's state into the local AudioRoutingNodeState type.
            node.State = message.Node.State.Translate<AudioRoutingNodeState>();
        }


        private Tuple<int, Point, Point> _zoomBoxChangeZooming;
        /// <summary>
        /// Each wheel event assigns a new tuple, so a binding on this property sees a change even
        /// when the values repeat.
        /// </summary>
        public Tuple<int, Point, Point> ZoomBoxChangeZooming
        {
            get { return _zoomBoxChangeZooming; }
            set
            {
                _zoomBoxChangeZooming = value;
                NotifyOfPropertyChange(() => ZoomBoxChangeZooming);
            }
        }
    }
}
