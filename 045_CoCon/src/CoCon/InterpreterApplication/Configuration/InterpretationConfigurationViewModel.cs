/*
 * Edits one interpretation configuration: a Floor channel plus language channels routed to room
 * booths, and per-desk setups held as the items of a Caliburn conductor. The constructor sets only
 * Id, name and description; OnActivate then loads the full configuration from the interpretation
 * service, builds channel and desk view models, merges channel languages into the language list
 * and snapshots the result as JSON. AddChannel, InsertChannel and DeleteChannel shift or renumber
 * channel orders and rebuild desk setups from the current ones. GetConfiguration turns the view
 * models back into a configuration, which Save, Lock, Unlock and the prompt on deactivation
 * compare with the snapshot before writing it through the service.
 */
namespace CoCon.InterpreterApplication.Configuration
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using Caliburn.Micro;
    using Client.Framework.Caliburn;
    using Client.Framework.Extensions;
    using Client.Framework.Services;
    using Client.Framework.Services.AudioRouting;
    using Client.Framework.Services.Interpretation;
    using Client.Framework.Services.RoomConfiguration;
    using Telerik.Windows.Controls.GridView;
    using InterpretationConfiguration;
    using Newtonsoft.Json;
    using Telerik.Windows.Controls;

    public sealed class InterpretationConfigurationViewModel : Conductor<DeskConfigurationViewModel>
    {
        /// <summary>
        /// Holds the JSON of GetConfiguration taken at the last load or save; HasChanged compares
        /// against it, and it stays null until OnActivate finishes a load, so nothing counts as
        /// changed before that.
        /// </summary>
        string _original;
        private string _configurationName;
        private bool _intraBoothIsMultiple;
        /// <summary>
        /// Booths of the room, each with a Number and its Desks; channel booth lists and saved desk
        /// layouts are checked against this list.
        /// </summary>
        private readonly IList<Client.Framework.Services.RoomConfiguration.RoomConfiguration.Booth> _booths;
        /// <summary>
        /// Empty until UpdateLanguages replaces it with the service list plus any language names
        /// that loaded channels use but that list lacks.
        /// </summary>
        private List<Language> _languages;
        private readonly IInterpretationService _interpretationService;
        private readonly IAudioRoutingService _audioRoutingService;
        private IEnumerable<RoutingBooth> _routingBooths;
        private bool _isActiveConfiguration;

        public int Id { get; set; }

        [Required(AllowEmptyStrings = false)]
        public string ConfigurationName
        {
            get { return _configurationName; }
            set
            {
                // Validation runs on every assignment, including the one in the constructor and
                // the one from ConfigurationNameEditingFinished.
                this.ValidateProperty("ConfigurationName", value);
                _configurationName = value;
                NotifyOfPropertyChange(() => ConfigurationName);
            }
        }

        public string Description { get; set; }

        /// <summary>
        /// Raised by OnActivate once channels, desks and languages are loaded and all bindings
        /// refreshed, just before the change snapshot is taken.
        /// </summary>
        public event EventHandler ConfigurationLoaded;

        public IObservableCollection<ChannelViewModel> Channels { get; set; }
        public IObservableCollection<DeskConfigurationViewModel> DeskConfigurations { get; set; }
        public InterBoothInterpretationMode InterBooth { get; set; }
        public IntraBoothInterpretationMode IntraBoothMode { get; set; }
        public bool IsAudienceIndicationEnabled { get; set; }
        public int AudienceIndicationUpdateInterval { get; set; }
        public bool IsSlowdownEnabled { get; set; }
        public bool IsLocked { get; set; }

        public bool IntraBoothIsMultiple
        {
            get { return _intraBoothIsMultiple; }
            set
            {
                NotifyOfPropertyChange(() => IntraBoothIsMultiple);
                _intraBoothIsMultiple = value;
            }
        }

        public IEnumerable<Language> SelectableLanguages
        {
            get
            {
                // Yields languages whose Name no channel uses; the query is deferred, so each
                // enumeration re-reads Channels, e.g. with English, French and German and one
                // channel on French it yields English and German.
                var used = Channels.Select(c => c.Language.Name);
                return _languages.Except(_languages.Where(l => used.Contains(l.Name)));
            }
        }

        public IEnumerable<ChannelViewModel> EditableChannels
        {
            // Order 0 is the Floor channel added by CreateChannels; it is left out here and in
            // GetChannels, so it is neither edited nor saved.
            get { return Channels.Where(c => c.Order != 0).OrderBy(c => c.Order); }
        }

        public IEnumerable<LanguageChannelAudioRoutingMode> SelectableRoutingModes
        {
            // Every value of the enum, for the routing mode selector.
            get { return Enum.GetValues(typeof(LanguageChannelAudioRoutingMode)).OfType<LanguageChannelAudioRoutingMode>(); }
        }

        private IEnumerable<RoutingBooth> RoutingBooths
        {
            get
            {
                // Built on first read from _booths and kept; the stored sequence is a deferred
                // Select, so each enumeration constructs new RoutingBooth objects.
                if (_routingBooths == null)
                    _routingBooths = _booths.Select(x => new RoutingBooth(x.Number));
                return _routingBooths;
            }
        }

        public IList<Client.Framework.Services.RoomConfiguration.RoomConfiguration.Booth> SelectableBooths
        {
            get
            {
                // Collects booth numbers of all channels, then returns the booths none of them
                // uses; e.g. room booths 1, 2 and 3 with one channel on booth 2 give 1 and 3.
                // AddChannel takes the first of these for a new channel.
                var usedBooths = new List<int>();
                foreach (var channelViewModel in Channels)
                {
                    var booths = channelViewModel.GetBoothNumbers();
                    usedBooths.AddRange(booths);
                }

                return _booths.Where(x => !usedBooths.Any(y => y == x.Number)).ToList();
            }
        }

        public IEnumerable<BoothChannelViewModel> BoothChannels
        {
            // One row per room booth with the channel allocated to it, or null if none;
            // SingleOrDefault throws InvalidOperationException when two channels claim the same
            // booth. Rows are new objects on every read, so routing and lock changes raise a
            // change for this property.
            get { return _booths.Select(b => new BoothChannelViewModel(this, b.Number, Channels.SingleOrDefault(c => c.IsAllocated(b.Number)))); }
        }

        public bool IsActiveConfiguration
        {
            get { return _isActiveConfiguration; }
            set
            {
                _isActiveConfiguration = value;
                NotifyOfPropertyChange(() => IsActiveConfiguration);
            }
        }

        private bool _isBusy;
        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                NotifyOfPropertyChange(() => IsBusy);
            }
        }

        private bool _isInEditMode;
        public bool IsInEditMode
        {
            get { return _isInEditMode; }
            set
            {
                _isInEditMode = value;
                NotifyOfPropertyChange(() => IsInEditMode);
            }
        }

        public bool CanShowDeskConfigurations { get { return !IsLocked; } }

        public bool ShowDeskConfigurations
        {
            get { return Properties.Settings.Default.ShowDeskConfigurations; }
            set
            {
                Properties.Settings.Default.ShowDeskConfigurations = value;
                NotifyOfPropertyChange(() => ShowDeskConfigurations);
                // Both apply guards read this flag, so their enabled state is refreshed along with
                // it.
                NotifyOfPropertyChange(() => CanApplyToAllDesks);
                NotifyOfPropertyChange(() => CanApplyAllDeskInBooth);
            }
        }

        public bool CanShowConfigurationProperties { get { return !IsLocked; } }

        public bool ShowConfigurationProperties
        {

            // Read and written through the shared application settings, so the value is common to
            // every configuration, not stored per configuration.
            get { return Properties.Settings.Default.ShowConfigurationProperties; }
            set
            {
                Properties.Settings.Default.ShowConfigurationProperties = value;
                NotifyOfPropertyChange(() => ShowConfigurationProperties);
            }
        }

        public InterpretationConfigurationViewModel(
            InterpretationConfigurationDescription configuration,
            IInterpretationService interpretationService,
            IAudioRoutingService audioRoutingService,
            IList<Client.Framework.Services.RoomConfiguration.RoomConfiguration.Booth> booths)
        {
            // Only the header fields come from the description; channels, modes and desk setups
            // stay empty until OnActivate loads the full configuration by Id.
            _interpretationService = interpretationService;
            _audioRoutingService = audioRoutingService;
            _languages = new List<Language>();
            _booths = booths;

            Id = configuration.Id;
            ConfigurationName = configuration.Name;
            Description = configuration.Description;
            Channels = new BindableCollection<ChannelViewModel>();
            // Keeps EditableChannels bindings in step with adds and removals; changes to a
            // channel's Order alone do not raise this event.
            Channels.CollectionChanged += Channels_CollectionChanged;

            DeskConfigurations = new BindableCollection<DeskConfigurationViewModel>();
        }

        private void Channels_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            NotifyOfPropertyChange(() => EditableChannels);
        }

        /// <summary>
        /// Refreshes the four guards that depend on channel selection or on the active desk; also
        /// called after a desk is activated.
        /// </summary>
        public void NotifySelectionChanged()
        {
            NotifyOfPropertyChange(() => CanApplyAllDeskInBooth);
            NotifyOfPropertyChange(() => CanApplyToAllDesks);
            NotifyOfPropertyChange(() => CanInsertChannel);
            NotifyOfPropertyChange(() => CanDeleteChannel);
        }

        public bool CanAddChannel
        {
            // Adding needs an unlocked configuration and at least one unused language, as
            // AddChannel takes the first of SelectableLanguages.
            get { return !IsLocked && SelectableLanguages.Any(); }
        }

        public bool CanDeleteChannel
        {
            get { return !IsLocked && Channels.Any(x => x.IsSelected); }
        }

        public bool CanInsertChannel
        {
            // Inserting also needs exactly one selected channel, which marks the insertion point.
            get { return !IsLocked && Channels.Count(x => x.IsSelected) == 1 && SelectableLanguages.Any(); }
        }

        public bool CanApplyAllDeskInBooth
        {
            // ApplyAllDeskInBooth and ApplyToAllDesks copy from ActiveItem, so both need a desk to
            // be active and the desk section shown.
            get { return ActiveItem != null && ShowDeskConfigurations; }
        }

        public bool CanApplyToAllDesks
        {
            get { return ActiveItem != null && ShowDeskConfigurations; }
        }

        public void InsertChannel()
        {
            // The selected channel's Order becomes the insertion point; AddChannel moves it and
            // all later channels up by one.
            var selectedChannel = Channels.FirstOrDefault(c => c.IsSelected);
            if (selectedChannel != null)
                AddChannel(selectedChannel.Order);

            NotifyOfPropertyChange(() => CanAddChannel);
            NotifyOfPropertyChange(() => CanInsertChannel);
        }

        public void NotifyAudioRoutingChanged()
        {
            // Booth rows and desk setups both depend on channel routing, so both are rebuilt.
            NotifyOfPropertyChange(() => BoothChannels);
            UpdateDeskConfigurations();
        }

        private ChannelViewModel CreateChannelViewModel(int order, Language lanugae, int[] booths)
        {
            // Returns null when no language is left, so AddChannel then adds nothing; a new
            // channel starts with External routing on the given booths and shows the language's
            // Iso code.
            if (lanugae == null)
                return null;

            var channelViewModel = new ChannelViewModel(this, new LanguageChannel())
                {
                    Order = order,
                    Language = lanugae,
                    DisplayText = lanugae.Iso,
                    RoutingMode = LanguageChannelAudioRoutingMode.External,
                };
            channelViewModel.UpdateRoutingBooths(booths);
            return channelViewModel;
        }

        public void AddChannel(int? order)
        {
            // Takes the first unused language and the first booth no channel routes to; with no
            // free booth the channel starts with an empty booth list.
            var language = SelectableLanguages.FirstOrDefault();
            var boothViewModel = SelectableBooths.FirstOrDefault();
            var booths = boothViewModel == null ? new int[] { } : new int[] { boothViewModel.Number };

            if (!order.HasValue)
            {
                // Append case: the new channel gets the highest Order plus one, e.g. orders 0, 1,
                // 2 give 3, and an empty list gives 1.
                var lastChannel = Channels.OrderBy(c => c.Order).LastOrDefault();
                order = lastChannel != null ? lastChannel.Order + 1 : 1;

                var newChannelViewModel = CreateChannelViewModel(order.Value, language, booths);
                if (newChannelViewModel != null)
                    Channels.Add(newChannelViewModel);
            }
            else
            {
                // Insert case: the new channel takes the selected channel's Order, and every
                // channel at or above the given order moves up, e.g. orders 0, 1, 2, 3 with 2
                // selected become 0, 1, 3, 4 and the new channel gets 2.
                var selectedChannel = Channels.FirstOrDefault(c => c.IsSelected);
                if (selectedChannel != null)
                {
                    var newChannelViewModel = CreateChannelViewModel(selectedChannel.Order, language, booths);
                    if (newChannelViewModel != null)
                    {
                        foreach (var channel in Channels.Where(x => x.Order >= order))
                            channel.Order++;

                        Channels.Add(newChannelViewModel);
                    }
                }
            }

            NotifyOfPropertyChange(() => CanAddChannel);
            NotifyOfPropertyChange(() => CanInsertChannel);
            // Desk setups are rebuilt so they follow the new channel list.
            UpdateDeskConfigurations();
        }

        private void UpdateDeskConfigurations()
        {
            // Clearing DeskConfigurations on the snapshot sends CreateDeskConfigurations into its
            // copy branch, which rebuilds the desk view models from the current ones, keeping
            // booth, desk and six relay presets but resetting output presets to zeros and allowed
            // output channels to null.
            var configuration = GetConfiguration();
            configuration.DeskConfigurations = null;
            CreateDeskConfigurations(configuration);

            NotifyOfPropertyChange(() => DeskConfigurations);
        }

        public void OnChannelViewKeyDown(object sender, KeyEventArgs e)
        {
            // The Delete key removes every selected channel and marks the key as handled so it
            // goes no further.
            if (e.Key == Key.Delete)
            {
                DeleteChannel();
                e.Handled = true;
            }
        }

        public void OnAddNewChannel()
        {
            // Returns without adding when the guard is false, e.g. when locked or when every
            // language is already in use.
            if (!CanAddChannel)
                return;

            AddChannel(null);
        }

        public void DeleteChannel()
        {
            // ToList copies the selection first, since the loop removes from Channels. Each desk
            // hears the removed channel's Order and the remaining count including Floor;
            // renumbering waits until every removal is reported, so all orders passed are the ones
            // from before the delete.
            foreach (var channel in Channels.Where(x => x.IsSelected).ToList())
            {
                Channels.Remove(channel);
                var numChannels = Channels.Count;
                foreach (var deskConfigurationViewModel in DeskConfigurations)
                    deskConfigurationViewModel.OnChannelRemoved(channel.Order, numChannels);
            }

            // E.g. deleting order 2 from 0, 1, 2, 3 leaves 0, 1, 3, which becomes 0, 1, 2.
            var index = 0;
            // Orders are renumbered 0, 1, 2 and so on, following the current Order. Floor has the
            // lowest Order, so it keeps 0.
            var channels = Channels.OrderBy(c => c.Order).ToList();
            foreach (var channel in channels)
            {
                channel.Order = index;
                index += 1;
            }

            NotifyOfPropertyChange(() => CanAddChannel);
            NotifyOfPropertyChange(() => CanInsertChannel);
            // Booths freed by the deleted channels show as unallocated once the rows are rebuilt.
            NotifyOfPropertyChange(() => BoothChannels);

            UpdateDeskConfigurations();
        }

        public void ApplyAllDeskInBooth()
        {
            // Copies the active desk's setup into every desk of its booth, the active one
            // included; needs ActiveItem, which CanApplyAllDeskInBooth checks.
            var desk = ActiveItem;
            foreach (var d in DeskConfigurations.Where(c => c.BoothNumber == desk.BoothNumber))
                d.Clone(desk);
        }

        public void ApplyToAllDesks()
        {
            // Same copy as ApplyAllDeskInBooth, but over every desk of every booth.
            var desk = ActiveItem;
            foreach (var d in DeskConfigurations)
                d.Clone(desk);
        }

        /// <summary>
        /// Runs as async void, so the base activation happens only after the load has finished or
        /// failed, and load errors surface only as the alert.
        /// </summary>
        protected override async void OnActivate()
        {
            try
            {
                IsBusy = true;

                // All settings come from the service by Id, not from the description passed to the
                // constructor.
                var configuration = await _interpretationService.GetInterpretationConfigurationAsync(Id);

                InterBooth = configuration.InterBoothInterpretationMode;
                IntraBoothMode = configuration.IntraBoothConfiguration.InterpretationMode;
                IntraBoothIsMultiple = configuration.IntraBoothConfiguration.IsMultipleChannelActivationAllowed;
                IsAudienceIndicationEnabled = configuration.IsAudienceIndicationEnabled;
                AudienceIndicationUpdateInterval = configuration.AudienceIndicationUpdateInterval;
                IsSlowdownEnabled = configuration.IsSlowdownEnabled;
                IsLocked = configuration.IsLocked;

                if (IsLocked)
                {
                    // if the configuration is locked then hide advanced sections by default
                    ShowConfigurationProperties = false;
                    ShowDeskConfigurations = false;
                }

                // Channels come first because UpdateLanguages reads their language names; desk
                // setups come from the configuration unless its per-booth desk counts disagree
                // with the room.
                CreateChannels(configuration);
                CreateDeskConfigurations(configuration);
                await UpdateLanguages();

                // An empty property name tells bindings that every property changed, covering the
                // auto-properties set above, which raise nothing themselves.
                NotifyOfPropertyChange("");

                ConfigurationLoaded?.Invoke(this, System.EventArgs.Empty);

                IsBusy = false;
                // The snapshot is taken last so the freshly loaded state counts as unchanged.
                UpdateOriginal();
            }
            catch (Exception)
            {
                TelerikWindowManager.Alert("Error", "Failed to load configuration");
            }
            finally
            {
                // Clears the busy flag on failure as well.
                IsBusy = false;
            }

            base.OnActivate();
        }


        /// <summary>
        /// Grids registered by OnGridLoaded; FinishEditing commits their pending edits.
        /// </summary>
        private List<RadGridView> _radGridViews;

        public void OnGridLoaded(object sender)
        {
            var grid = sender as RadGridView;

            if (_radGridViews == null)
                _radGridViews = new List<RadGridView>();

            // Each grid is kept once, however often its Loaded event fires.
            if (grid != null && !_radGridViews.Contains(grid))
                _radGridViews.Add(grid);
        }

        private void FinishEditing()
        {
            // Pending cell edits reach the view models only when committed, so Save runs this
            // before comparing against the snapshot.
            foreach (var grid in _radGridViews)
            {
                grid.CommitEdit();
            }
        }

        public async Task Save()
        {
            FinishEditing();

            // Writes only when the JSON differs from the snapshot; the snapshot moves only after
            // the update call returns, so a failed write leaves the change pending.
            if (HasChanged)
            {
                await _interpretationService.UpdateInterpretationConfigurationAsync(GetConfiguration());
                UpdateOriginal();
            }
        }

        public void Lock()
        {
            // The entered password is compared with the one in application settings. On a match
            // the advanced sections are hidden, the view and channels are locked, and Save stores
            // the lock, which HasChanged sees because IsLocked is part of the snapshot.
            TelerikWindowManager.Prompt("Locking configuration", "Please enter password", "", async (pass) =>
            {
                if (pass == Properties.Settings.Default.LockedConfigPassword)
                {
                    ShowDeskConfigurations = false;
                    ShowConfigurationProperties = false;

                    LockView(true);
                    await Save();
                    NotifyOfPropertyChange("");
                }
                else
                {
                    TelerikWindowManager.Alert("Locking configuration failed", "Password incorrect!");
                }
            });
        }

        public void Unlock()
        {
            TelerikWindowManager.Prompt("Unlocking configuration", "Please enter password", "", async (pass) =>
            {
                // On a match the view and channels are unlocked and the cleared lock flag is
                // saved; the hidden sections stay as they are.
                if (pass == Properties.Settings.Default.LockedConfigPassword)
                {
                    LockView(false);
                    await Save();
                    NotifyOfPropertyChange("");
                }
                else
                {
                    TelerikWindowManager.Alert("Unlocking configuration failed", "Password incorrect!");
                }
            });
        }

        private void LockView(bool enabled)
        {
            // The lock flag is copied into every channel view model, and booth rows are rebuilt so
            // they reflect it.
            IsLocked = enabled;
            foreach (var c in Channels)
                c.IsLocked = enabled;

            NotifyOfPropertyChange(() => BoothChannels);
        }

        public void UpdateOriginal()
        {
            // Serializes the full configuration, channels and desk setups included.
            _original = JsonConvert.SerializeObject(GetConfiguration());
        }

        public bool HasChanged
        {
            // False before the first snapshot; after that any difference in the serialized
            // configuration counts, including the order of channels or desks.
            get { return _original != null && _original != JsonConvert.SerializeObject(GetConfiguration()); }
        }

        private void CreateChannels(Client.Framework.Services.Interpretation.InterpretationConfiguration configuration)
        {
            // Floor is a client-side channel at Order 0 with no booths; GetChannels drops it, so
            // it never reaches the service. Loaded channels get their booth lists checked against
            // the room and take the configuration's lock flag.
            Channels.Clear();
            Channels.Add(new ChannelViewModel(this, new LanguageChannel()
            {
                Order = 0,
                Language = "Floor",
                DisplayText = "Floor",
                Booths = new int[0]
            }));

            Channels.AddRange(configuration.Channels.Select(c =>
                new ChannelViewModel(this, ValidateLanguageChannel(c))
                {
                    IsLocked = configuration.IsLocked
                }));
        }

        private void CreateDeskConfigurations(Client.Framework.Services.Interpretation.InterpretationConfiguration configuration)
        {
            // The saved desk count per booth must match the room's, e.g. a room with booths 1 and
            // 2 of two desks each against a saved set with two desks for booth 1 and one for booth
            // 2 mismatches, and every desk gets an empty setup. Only counts are compared, not desk
            // numbers, and sorting by booth makes input order irrelevant.
            if (configuration.DeskConfigurations != null)
            {
                var desksPerBooth = configuration.DeskConfigurations
                    .GroupBy(d => d.Booth)
                    .ToDictionary(g => g.Key, g => g.Count());

                if (!_booths.ToDictionary(b => b.Number, b => b.Desks.Length).OrderBy(pair => pair.Key)
                    .SequenceEqual(desksPerBooth.OrderBy(pair => pair.Key)))
                {
                    configuration.DeskConfigurations = CreateEmptyDeskConfigurations().ToArray();
                }
            }
            else
            {
                // With no saved list, the current view models are copied; on first load that
                // collection is still empty, so no desks result.
                configuration.DeskConfigurations = CopyDeskConfigurations(DeskConfigurations).ToArray();
            }

            DeskConfigurations.Clear();
            // The existing view models are replaced rather than updated.
            DeskConfigurations?.AddRange(configuration.DeskConfigurations.Select(c => new DeskConfigurationViewModel(this, c)));
        }

        private async Task UpdateLanguages()
        {
            // A language used by a non-Floor channel but missing from the service list is added
            // with the channel's DisplayText as its Iso, and the extended list is written back
            // only if something was added.
            var languages = await _interpretationService.GetLanguagesAsync();
            _languages = new List<Language>(languages);

            var isDirty = false;
            foreach (var c in Channels.Where(c => c.Order != 0))
            {
                if (_languages.All(l => l.Name != c.Language.Name))
                {
                    _languages.Add(new Language() { Name = c.Language.Name, Iso = c.DisplayText });
                    isDirty = true;
                }
            }

            if (isDirty)
                await _interpretationService.SaveLanguagesAsync(_languages.ToArray());
        }

        private LanguageChannel ValidateLanguageChannel(LanguageChannel c)
        {
            // For External channels with booths, drops booth numbers not in the room, e.g. booths
            // 1 and 4 in a room with booths 1 to 3 leave booth 1. The passed object is changed in
            // place and returned.
            if (c.RoutingMode == LanguageChannelAudioRoutingMode.External && c.Booths != null && c.Booths.Length > 0)
            {
                c.RoutingMode = LanguageChannelAudioRoutingMode.External;
                c.Booths = c.Booths.Where(x => _booths.Select(b => b.Number).Contains(x)).Select(x => x).ToArray();
            }

            return c;
        }

        private ICollection<InterpretationDeskConfiguration> CreateEmptyDeskConfigurations()
        {
            // One setup per desk of every booth, with six relay presets and three output presets,
            // all zero, and no allowed output channels.
            var configurations = new List<InterpretationDeskConfiguration>();
            foreach (var b in _booths)
            {
                foreach (var d in b.Desks)
                {
                    configurations.Add(new InterpretationDeskConfiguration()
                    {
                        Booth = b.Number,
                        Desk = d.Number,
                        AllowedOutputChannels = null,
                        RelayChannelPresets = new int[6],
                        OutputChannelPresets = new int[3]
                    });
                }
            }

            return configurations;
        }

        private ICollection<InterpretationDeskConfiguration> CopyDeskConfigurations(IObservableCollection<DeskConfigurationViewModel> deskConfigurations)
        {
            // Booth, desk and the six relay presets come from each view model; output presets are
            // reset to three zeros.
            var configurations = new List<InterpretationDeskConfiguration>();
            foreach (var c in deskConfigurations)
            {
                configurations.Add(new InterpretationDeskConfiguration()
                {
                    Booth = c.BoothNumber,
                    Desk = c.DeskNumber,
                    AllowedOutputChannels = null,
                    RelayChannelPresets = new[] { c.Relay1, c.Relay2, c.Relay3, c.Relay4, c.Relay5, c.Relay6 },
                    OutputChannelPresets = new int[3],
                });
            }

            return configurations;
        }

        public Client.Framework.Services.Interpretation.InterpretationConfiguration GetConfiguration()
        {
            // Builds a new object from the current state on every call; Save, HasChanged,
            // UpdateOriginal and UpdateDeskConfigurations all use it.
            return new Client.Framework.Services.Interpretation.InterpretationConfiguration()
            {
                Id = Id,
                Description = Description,
                Name = ConfigurationName,
                InterBoothInterpretationMode = InterBooth,
                IntraBoothConfiguration = GetIntraBooth(),
                IsLocked = IsLocked,
                AudienceIndicationUpdateInterval = AudienceIndicationUpdateInterval,
                IsAudienceIndicationEnabled = IsAudienceIndicationEnabled,
                IsSlowdownEnabled = IsSlowdownEnabled,
                Channels = GetChannels().ToArray(),
                DeskConfigurations = GetDeskConfigurations().ToArray()
            };
        }

        private IEnumerable<InterpretationDeskConfiguration> GetDeskConfigurations()
        {
            return DeskConfigurations.Select(c => c.GetInterpretationDeskConfiguration());
        }

        private IntraBoothConfiguration GetIntraBooth()
        {
            return new IntraBoothConfiguration()
            {
                InterpretationMode = IntraBoothMode,
                IsMultipleChannelActivationAllowed = IntraBoothIsMultiple
            };
        }

        private IEnumerable<LanguageChannel> GetChannels()
        {
            return Channels.Where(c => c.Order != 0).Select(c => c.GetLanguageChannel());
        }

        protected override void OnDeactivate(bool close)
        {
            // On unsaved changes the user is asked; on yes the service's channel limit is checked
            // and a warning replaces the save when the check fails. The base deactivation runs
            // inside the dialog callbacks, after either answer.
            if (HasChanged)
            {
                TelerikWindowManager.Confirm("Confirm", "Current configuration has changed, do you want to save it?",
                    (async () =>
                    {
                        var maxNumberOfChannels = await _audioRoutingService.GetMaximumNumberOfLanguageChannelsAsync();
                        if (CanSave(maxNumberOfChannels))
                        {
                            await Save();
                        }
                        else
                        {
                            TelerikWindowManager.Alert("Warning", "You are saving an active configuration with more channels than the maximum allowed. \r\n You can modify this maximum using the Room Configurator in the Defaults tab");
                        }
                        base.OnDeactivate(close);
                    }),
                    () => base.OnDeactivate(close));
            }
        }

        public Client.Framework.Services.Interpretation.InterpretationConfiguration Clone(string name)
        {
            // Copies the current state under a new name, with Id left at its default and the lock
            // cleared.
            return new Client.Framework.Services.Interpretation.InterpretationConfiguration()
            {
                Name = name,
                Description = Description,
                InterBoothInterpretationMode = InterBooth,
                IntraBoothConfiguration = new IntraBoothConfiguration()
                {
                    InterpretationMode = IntraBoothMode,
                    IsMultipleChannelActivationAllowed = IntraBoothIsMultiple
                },
                IsLocked = false,
                AudienceIndicationUpdateInterval = AudienceIndicationUpdateInterval,
                IsAudienceIndicationEnabled = IsAudienceIndicationEnabled,
                IsSlowdownEnabled = IsSlowdownEnabled,
                Channels = GetChannels().ToArray(),
                DeskConfigurations = GetDeskConfigurations().ToArray()
            };
        }

        public void ConfigurationNameEditingFinished(Client.Framework.Components.EditingFinishedEventArgs e)
        {
            ConfigurationName = e.NewHeader;
        }

        public bool isDefaultSetting
        {
            // Id 0 marks the default configuration, whose name cannot be changed.
            get { return Id == 0; }
        }

        public bool CanChangeConfigurationName
        {
            get { return (!IsActiveConfiguration && !isDefaultSetting); }
        }

        public void ChangeConfigurationName()
        {
            // Turns on the name editor; ConfigurationNameEditingFinished stores the edited name.
            IsInEditMode = true;
        }

        public bool CanActive(int maxNumberOfChannels)
        {
            // Count minus one leaves out Floor, e.g. Floor plus four channels fits a maximum of
            // four.
            return (Channels.Count - 1) <= maxNumberOfChannels;
        }

        public bool CanSave(int maxNumberOfChannels)
        {
            // Only an active configuration is held to the channel limit; an inactive one can
            // always be saved.
            return (IsActiveConfiguration && CanActive(maxNumberOfChannels)) || !IsActiveConfiguration;
        }

        protected override void OnActivationProcessed(DeskConfigurationViewModel item, bool success)
        {
            // After a desk has been activated successfully, the apply and channel guards are
            // refreshed.
            base.OnActivationProcessed(item, success);
            if (success)
                NotifySelectionChanged();
        }

        public void ValidateDisplayText(GridViewCellValidatingEventArgs eventArg)
        {
            // Only the DisplayText column is checked, and null or unchanged values pass without a
            // check.
            if (!"DisplayText".Equals(eventArg.Cell.Column.UniqueName) || eventArg.NewValue == null ||
                eventArg.NewValue.Equals(eventArg.OldValue))
                return;

            // Rejects text that any channel already shows, e.g. renaming a channel to EN while
            // another channel shows EN fails.
            eventArg.IsValid = !Channels.Any(x => eventArg.NewValue.Equals(x.DisplayText));
        }
    }
}
