/*
 * Edits room-wide defaults: interface language, floor name, microphone mode and maximum speakers,
 * loudspeaker and default headphone volume, auto gain reduction and the number of language
 * channels. OnActivate loads all of them from the services into backing fields, then refreshes
 * every binding once. After that, most setters push their change to a service at once, through
 * async void helpers that toggle IsBusy. Both volumes are held as slider positions that index
 * gainArray, and a label shows the matching dB. Incoming volume messages set a flag so their
 * values are not sent back. The conference settings are saved and reloaded whenever that object
 * reports a change.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Caliburn.Micro;
using CoCon.Client.Framework.Caliburn.Shell;
using CoCon.Client.Framework.Resources.Localization;
using CoCon.Client.Framework.Services.AudioRouting;
using CoCon.Client.Framework.Services.Discussion;
using CoCon.Client.Framework.Services.EventPublisher;
using CoCon.Client.Framework.Services.Interpretation;
using CoCon.Client.Framework.Services.License;
using CoCon.Client.Framework.Services.RoomConfiguration.RoomConfiguration;
using CoCon.Client.Framework.Services.RoomConfiguration.RoomInitialization;
using MicrophoneMode = CoCon.Client.Framework.Services.Discussion.MicrophoneMode;

namespace CoCon.RoomConfiguration.RoomDefaults
{
    public class DefaultsViewModel : Screen,
       IHandle<LanguageChanged>,
       IHandle<DefaultChannelSelectorVolumeUpdate>,
       IHandle<LoudSpeakerVolumeChanged>
    {
        private readonly IDiscussionService _discussionService;
        private readonly IEventAggregator _eventAggregator;
        private readonly IRoomInitializationService _roomInitializationService;
        private readonly IAudioRoutingService _audioRoutingService;
        private readonly IInterpretationService _interpretationService;
        private readonly IRoomConfigurationService _roomConfigurationService;
        private readonly ILicenseService _licenseService;
        private bool _isBusy;
        private string _floorName;
        private ObservableCollection<UnicosInterfaceLanguage> _languages;
        private ObservableCollection<int> _speakers;
        private UnicosInterfaceLanguage _selectedLanguage;
        private ObservableCollection<MicrophoneModeModel> _microphoneModes;
        public MicrophoneModeModel _selectedMicrophoneMode;
        public int _selectedMaximumNumberOfSpeakers;
        private bool _canInterpretationLicense;
        private int _loudSpeakerVolume;
        private string _loudSpeakerVolumeGain;
        private int _defaultHeadphoneVolume;
        private string _defaultHeadphoneVolumeGain;
        /// <summary>
        /// Maps slider positions to gain in dB by index: position 0 is -96 (shown as MUTE), 13 is 0
        /// dB and 25 is 12 dB. Both volume sliders use this table.
        /// </summary>
        private readonly int[] gainArray = { -96, -24, -22, -20, -18, -16, -14, -12, -10, -8, -6, -4, -2, 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 };
        private AutoGainReduction _autoGainReduction;
        private int _maximumNumberOfLanguageChannels;
        /// <summary>
        /// These two flags are set while a message handler applies an incoming value, so the volume
        /// setters do not send that same value back.
        /// </summary>
        private bool isDefaultHeadphoneVolumeUpdate;
        private bool isLoudSpeakerVolumeUpdate;
        /// <summary>
        /// Choices offered for the maximum number of speakers, 1 to 25.
        /// </summary>
        private int[] speakernumber =
            {1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, };

        public DefaultsViewModel(IDiscussionService discusstionService,
            IRoomInitializationService roomInitializationService,
            IAudioRoutingService audioRoutingService,
            IInterpretationService interpretationService,
            IRoomConfigurationService roomConfigurationService,
            IEventAggregator eventAggregator, ILicenseService licenseService)
        {
            SetDisplayName();
            // Placeholder so the setters that write into ConferenceSettings have an object before
            // activation. UpdateConferenceSettings replaces it.
            ConferenceSettings = new RoomConferenceSettings();
            _discussionService = discusstionService;
            _audioRoutingService = audioRoutingService;
            _roomInitializationService = roomInitializationService;
            _interpretationService = interpretationService;
            _roomConfigurationService = roomConfigurationService;
            _licenseService = licenseService;
            _eventAggregator = eventAggregator;
            _eventAggregator.Subscribe(this);
        }

        public bool HasRibbon
        {
            get { return false; }
        }

        public bool NeedsCentralUnitConnection
        {
            get { return true; }
        }

        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                _isBusy = value;
                NotifyOfPropertyChange(() => IsBusy);
            }
        }

        public string FloorName 
        {
            get
            {
                return _floorName;
            }
            set
            {
                // Assignments are ignored until OnActivate has loaded the name into the field, and
                // an unchanged name is not sent again.
                if (_floorName == null || _floorName.Equals(value))
                {
                    return;
                }

                _floorName = value;
                NotifyOfPropertyChange(() => FloorName);

                // Fire-and-forget: ChangeFloorName is async void, so the setter returns before the
                // name is stored.
                ChangeFloorName(value);
            }
        }

        public ObservableCollection<UnicosInterfaceLanguage> Languages
        {
            get { return _languages; }
            set
            {
                if (_languages != value)
                {
                    _languages = value;

                    NotifyOfPropertyChange(() => Languages);
                }
            }
        }

        public ObservableCollection<int> Speakers
        {
            get { return _speakers; }
            set
            {
                _speakers = value;
                NotifyOfPropertyChange(() => Speakers);
            }
        }

        public UnicosInterfaceLanguage SelectedLanguage
        {
            get { return _selectedLanguage; }
            set
            {
                // A null selection is ignored and the stored language is kept. Any other value is
                // saved through the service at once.
                if (value != null)
                {
                    _selectedLanguage = value;
                    _roomConfigurationService.SaveUnicosInterfaceLanguage(_selectedLanguage.Id);
                    NotifyOfPropertyChange(() => SelectedLanguage);
                }
            }
        }

        public ObservableCollection<MicrophoneModeModel> MicrophoneModes
        {
            get { return _microphoneModes; }
            set
            {
                _microphoneModes = value;
                NotifyOfPropertyChange(() => MicrophoneModes);
            }
        }

        public MicrophoneModeModel SelectedMicrophoneMode
        {
            get { return _selectedMicrophoneMode; }
            set
            {
                _selectedMicrophoneMode = value;
                // Writing into ConferenceSettings is what saves the mode: if the settings object
                // reports the change, RoomConferenceSettingsOnPropertyChanged sends the settings
                // and reloads them.
                ConferenceSettings.MicrophoneMode = _selectedMicrophoneMode.MicrophoneMode;
                NotifyOfPropertyChange(() => SelectedMicrophoneMode);
            }
        }

        public int SelectedMaximumNumberOfSpeakers
        {
            get
            {
                return _selectedMaximumNumberOfSpeakers;
            }
            set
            {
                _selectedMaximumNumberOfSpeakers = value;
                // Saved the same way as the microphone mode: through the settings object's change
                // notification.
                ConferenceSettings.MaximumNumberOfSpeakers = _selectedMaximumNumberOfSpeakers;
                NotifyOfPropertyChange(() => SelectedMaximumNumberOfSpeakers);
            }
        }

        public bool CanInterpretationLicense
        {
            get { return _canInterpretationLicense; }
            set
            {
                _canInterpretationLicense = value;
                NotifyOfPropertyChange(() => CanInterpretationLicense);
            }
        }

        public void Handle(LanguageChanged message)
        {
            SetDisplayName();
        }

        protected override async void OnActivate()
        {
            // The fields below are filled directly, without property notifications. This keeps the
            // setters from sending the loaded values back to the services.
            IsBusy = true;

            //get Loudspeaker gain
            _loudSpeakerVolume = await _roomInitializationService.GetLoudSpeakerVolumeAsync();

            //get DefaultHeadphoneVolume gain
            var defaultHeadphoneVolume = await _discussionService.GetDefaultHeadphoneVolumeFromCuAsync();
            // The headphone value is ten times the dB figure, and integer division gives dB. For
            // example, -60 becomes -6 and is labelled "-6 db"; -960 becomes -96 and is labelled
            // MUTE.
            _defaultHeadphoneVolumeGain = defaultHeadphoneVolume / 10 == -96
                ? "MUTE"
                : $"{(defaultHeadphoneVolume / 10)} db";
            // The loudspeaker volume arrives as an index into gainArray; for example, index 13
            // reads 0 and is labelled "0 db".
            var loudSpeakerVolume = gainArray[_loudSpeakerVolume];
            _loudSpeakerVolumeGain = loudSpeakerVolume == -96 ? "MUTE" : $"{loudSpeakerVolume} db";
            // Finds the slider position whose dB matches. If nothing matches, the position keeps
            // its earlier value (0 on the first load).
            for (int i = 0; i < gainArray.Length; i++)
            {
                if (gainArray[i] == defaultHeadphoneVolume / 10)
                {
                    _defaultHeadphoneVolume = i;
                }
            }
            _maximumNumberOfLanguageChannels = await _audioRoutingService.GetMaximumNumberOfLanguageChannelsAsync();
            _autoGainReduction = await _audioRoutingService.GetAutoGainReductionAsync();
            // Filled before UpdateConferenceSettings runs, because that method looks up the
            // selected mode in MicrophoneModes.
            _microphoneModes = new ObservableCollection<MicrophoneModeModel>();
            _microphoneModes.Add(new MicrophoneModeModel(MicrophoneMode.AllSpeakersSameChannelSelection));
            _microphoneModes.Add(new MicrophoneModeModel(MicrophoneMode.ChairmanControlsQueue));
            _microphoneModes.Add(new MicrophoneModeModel(MicrophoneMode.QueueWithOverride));
            _microphoneModes.Add(new MicrophoneModeModel(MicrophoneMode.Queue));
            Speakers = new ObservableCollection<int>(speakernumber);
            await UpdateConferenceSettings();
            _floorName = await _interpretationService.GetFloorNameAsync();

            var languages = await _roomConfigurationService.GetUnicosInterfaceLanguagesAsync();
            _languages = new ObservableCollection<UnicosInterfaceLanguage>(languages);
            // Set through the field so the SelectedLanguage setter does not save it back.
            // SingleOrDefault gives null when no id matches and throws if two do.
            _selectedLanguage = Languages.SingleOrDefault(o => o.Id == _roomConfigurationService.GetSelectedUnicosInterfaceLanguage().Id);
            _canInterpretationLicense = _licenseService.ValidateLicense(LicenseModule.Interpretation);

            // An empty property name refreshes every binding at once, covering all the fields that
            // were filled silently above.
            NotifyOfPropertyChange("");
            IsBusy = false;
        }

        /// <summary>
        /// Replaces ConferenceSettings with the stored defaults and moves the change handler from
        /// the old object to the new one, so only the current object triggers saves. The selection
        /// fields are set directly, because their setters write into ConferenceSettings and would
        /// start another save.
        /// </summary>
        private async Task UpdateConferenceSettings()
        {
            if (ConferenceSettings != null)
            {
                ConferenceSettings.PropertyChanged -= RoomConferenceSettingsOnPropertyChanged;
            }
            ConferenceSettings = await _discussionService.GetDefaultRoomConferenceSettingsAsync();
            ConferenceSettings.PropertyChanged += RoomConferenceSettingsOnPropertyChanged;
            // Null if no listed mode matches, or if the list has not been built yet.
            _selectedMicrophoneMode = MicrophoneModes?.FirstOrDefault(x => x.MicrophoneMode == ConferenceSettings.MicrophoneMode);
            _selectedMaximumNumberOfSpeakers = ConferenceSettings.MaximumNumberOfSpeakers;
        }

        /// <summary>
        /// Nothing is saved here; each change was already sent when it was made.
        /// </summary>
        protected override void OnDeactivate(bool close)
        {
            base.OnDeactivate(close);

        }

        public RoomConferenceSettings ConferenceSettings { get; set; }

        /// <summary>
        /// These visibility flags are computed from MicrophoneMode and raise no notifications of
        /// their own. They update through the full refreshes after activation and after each
        /// settings save.
        /// </summary>
        public bool IsMicrophoneActivationTypeVisible
        {
            get
            {
                return ConferenceSettings != null &&
                       ConferenceSettings.MicrophoneMode != MicrophoneMode.AllSpeakersSameChannelSelection;
            }
        }

        public bool IsCanSpeakerOverrideOtherSpeakerVisible
        {
            get
            {
                return ConferenceSettings != null &&
                       ConferenceSettings.MicrophoneMode == MicrophoneMode.QueueWithOverride;
            }
        }

        public bool IsCanSpeakerCancelRequestVisible
        {
            get
            {
                return ConferenceSettings != null &&
                       (ConferenceSettings.MicrophoneMode == MicrophoneMode.ChairmanControlsQueue ||
                        ConferenceSettings.MicrophoneMode == MicrophoneMode.Queue);
            }
        }

        public bool IsCanSwitchOffVisible
        {
            get
            {
                return ConferenceSettings != null &&
                       ConferenceSettings.MicrophoneMode != MicrophoneMode.AllSpeakersSameChannelSelection;
            }
        }

        public int LoudSpeakerVolume
        {
            get { return _loudSpeakerVolume; }
            set
            {
                // Equal values return early. The change is sent only when it does not come from
                // the LoudSpeakerVolumeChanged handler.
                if (_loudSpeakerVolume.Equals(value))
                {
                    return;
                }

                _loudSpeakerVolume = value;
                NotifyOfPropertyChange(() => LoudSpeakerVolume);
                if (!isLoudSpeakerVolumeUpdate)
                {
                    ChangeLoudSpeakerVolume();
                }
            }
        }

        public string LoudSpeakerVolumeGain
        {
            get { return _loudSpeakerVolumeGain; }
            set
            {
                // Ignored while the field is still null, that is, before OnActivate fills it;
                // unchanged text is not re-notified.
                if (_loudSpeakerVolumeGain == null || _loudSpeakerVolumeGain.Equals(value))
                {
                    return;
                }

                _loudSpeakerVolumeGain = value;
                NotifyOfPropertyChange(() => LoudSpeakerVolumeGain);
            }
        }

        public int DefaultHeadphoneVolume
        {
            get { return _defaultHeadphoneVolume; }
            set
            {
                // Same pattern as the loudspeaker: equal values return early, and values from the
                // DefaultChannelSelectorVolumeUpdate handler are not sent back.
                if (_defaultHeadphoneVolume.Equals(value))
                {
                    return;
                }

                _defaultHeadphoneVolume = value;
                NotifyOfPropertyChange(() => DefaultHeadphoneVolume);
                if (!isDefaultHeadphoneVolumeUpdate)
                {
                    ChangeDefaultHeadphoneVolume();
                }

            }
        }

        public string DefaultHeadphoneVolumeGain
        {
            get { return _defaultHeadphoneVolumeGain; }
            set
            {
                // Ignored until OnActivate has set the field.
                if (_defaultHeadphoneVolumeGain == null || _defaultHeadphoneVolumeGain.Equals(value))
                {
                    return;
                }

                _defaultHeadphoneVolumeGain = value;
                NotifyOfPropertyChange(() => DefaultHeadphoneVolumeGain);
            }
        }

        /// <summary>
        /// Converts the slider position to dB, updates the label and sends ten times the dB. For
        /// example, position 10 gives -6 dB, the label "-6 db" and -60 sent; position 0 gives MUTE
        /// and -960.
        /// </summary>
        private async void ChangeDefaultHeadphoneVolume()
        {
            IsBusy = true;
            var value = gainArray[DefaultHeadphoneVolume];
            DefaultHeadphoneVolumeGain = value == -96 ? "MUTE" : $"{value} db";

            await _discussionService.NotifyDefaultHeadphoneVolumeToCuAsync(value * 10);
            IsBusy = false;
        }

        /// <summary>
        /// Unlike the headphone path, the loudspeaker volume is sent as the slider position itself,
        /// not as dB.
        /// </summary>
        private async void ChangeLoudSpeakerVolume()
        {
            IsBusy = true;
            var value = gainArray[LoudSpeakerVolume];
            LoudSpeakerVolumeGain = value == -96 ? "MUTE" : $"{value} db";

            await _roomInitializationService.SetLoudSpeakerVolumeAsync(LoudSpeakerVolume);
            IsBusy = false;
        }

        /// <summary>
        /// Only asks the discussion service to apply the default channel selector volume. Nothing
        /// here changes the slider or the label.
        /// </summary>
        public async void DefaultHeadphoneVolumeReset()
        {
            IsBusy = true;

            await _discussionService.ApplyDefaultChannelSelectorVolumeToCuAsync();
            IsBusy = false;
        }

        public AutoGainReduction AutoGainReduction
        {
            get { return _autoGainReduction; }
            set
            {
                _autoGainReduction = value;
                NotifyOfPropertyChange(() => AutoGainReduction);

                // Sent on every assignment, even when the value is unchanged.
                ChangeAutoGainReduction();
            }
        }

        private async void ChangeAutoGainReduction()
        {
            IsBusy = true;

            await _audioRoutingService.SetAutoGainReductionAsync(AutoGainReduction);

            IsBusy = false;
        }

        public int MaximumNumberOfLanguageChannels
        {
            get { return _maximumNumberOfLanguageChannels; }
            set
            {
                _maximumNumberOfLanguageChannels = value;
                NotifyOfPropertyChange(() => MaximumNumberOfLanguageChannels);

                // Sent on every assignment, even when the value is unchanged.
                ChangeMaximumNumberOfLanguageChannels();
            }
        }

        private async void ChangeMaximumNumberOfLanguageChannels()
        {
            IsBusy = true;

            await _audioRoutingService.SetMaximumNumberOfLanguageChannelsAsync(MaximumNumberOfLanguageChannels);

            IsBusy = false;
        }

        /// <summary>
        /// Any property change on the settings object saves the whole object, then reloads it. The
        /// reload swaps in a new object and unhooks this handler from the old one, so the reload
        /// does not save again. The full refresh updates the visibility flags that depend on the
        /// mode.
        /// </summary>
        private async void RoomConferenceSettingsOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            IsBusy = true;

            await _discussionService.ChangeDefaultRoomConferenceSettingsAsync(ConferenceSettings);
            await UpdateConferenceSettings();

            NotifyOfPropertyChange("");
            IsBusy = false;
        }

        private async void ChangeFloorName(string newName)
        {
            IsBusy = true;

            // A blank name is replaced with "Floor" through the FloorName setter, which calls this
            // method again with "Floor". That second call stores the name and clears IsBusy, so
            // this call returns without doing either.
            if (string.IsNullOrEmpty(newName) || string.IsNullOrWhiteSpace(newName))
            {
                FloorName = "Floor";
                return;
            }
       
            await _interpretationService.SetFloorNameAsync(newName);
            IsBusy = false;
        }

        /// <summary>
        /// The title comes from localized strings and is read again on LanguageChanged.
        /// </summary>
        private void SetDisplayName()
        {
            DisplayName = Strings.RoomConfig_Defaults;
        }


        /// <summary>
        /// Gain arrives as ten times the dB figure. For example, -65 truncates to -6, giving the
        /// label "-6 db" and slider position 10. The flag keeps the DefaultHeadphoneVolume setter
        /// from sending the value back. If no table entry matches, the label changes but the slider
        /// does not.
        /// </summary>
        public void Handle(DefaultChannelSelectorVolumeUpdate message)
        {
            isDefaultHeadphoneVolumeUpdate = true;
            var value = message.DefaultChannelSelectorVolumeInfo.gain/10;
            DefaultHeadphoneVolumeGain = value == -96 ? "MUTE" : $"{value} db";

            for (int i = 0; i < gainArray.Length; i++)
            {
                if (gainArray[i] == value)
                {
                    DefaultHeadphoneVolume = i;
                }
            }
            isDefaultHeadphoneVolumeUpdate = false;
        }

        /// <summary>
        /// Volume is a slider position; for example, 13 gives 0 dB and the label "0 db". The flag
        /// stops the LoudSpeakerVolume setter from calling ChangeLoudSpeakerVolume for this value.
        /// </summary>
        public void Handle(LoudSpeakerVolumeChanged message)
        {
            isLoudSpeakerVolumeUpdate = true;
            LoudSpeakerVolume = message.Volume;
            var value = gainArray[message.Volume];
            LoudSpeakerVolumeGain = value == -96 ? "MUTE" : $"{value} db";
            isLoudSpeakerVolumeUpdate = false;
        }
    }
}
