/*
 * Drives editing of one audio routing configuration inside its parent ConfigurationsViewModel.
 * Activation loads the routing data and the enabled interpretation channels from the services and
 * builds a RoutingViewModel for the grid. Deactivation or closing asks whether to save pending
 * changes and then tears that view model down. Pending changes are the dirty name on
 * ConfigurationInfo plus any routing changes, and GetAudioRoutingConfiguration packs the current
 * state back into one AudioRoutingConfiguration. The floor and lock toggles save straight through
 * the parent, and they are refused while the configuration is locked, predefined or, for floors,
 * activated.
 */
using System;
using Caliburn.Micro;
using CoCon.AudioApplication.Configurations;
using CoCon.Client.Framework.Caliburn;
using CoCon.Client.Framework.Components;
using CoCon.Client.Framework.Services.AudioRouting;
using CoCon.Client.Framework.Services.Interpretation;
using CoCon.Client.Framework.Services.RoomConfiguration.RoomConfiguration;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using CoCon.AudioApplication.Configuration.Routing;
using CoCon.AudioApplication.Configuration.Advanced;

namespace CoCon.AudioApplication.Configuration
{
    public class ConfigurationViewModel : Screen
    {
        private readonly ConfigurationsViewModel _parent;
        private readonly IAudioRoutingService _audioRoutingService;
        private readonly IInterpretationService _interpretationService;
        private readonly IRoomConfigurationService _roomConfigurationService;
        private readonly IEventAggregator _eventAggregator;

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

        private ConfigurationInfo _configurationInfo;
        public ConfigurationInfo ConfigurationInfo
        {
            get { return _configurationInfo; }
            set
            {
                _configurationInfo = value;
                NotifyOfPropertyChange(() => ConfigurationInfo);
            }
        }

        /// <summary>
        /// False when the configuration is locked or predefined; the floor toggles build on this.
        /// </summary>
        public bool IsEditable
        {
            get { return !IsLocked && !ConfigurationInfo.IsPredefined; }
        }

        /// <summary>
        /// Raw flag filled by LoadAudioConfiguration without saving; MultipleFloors wraps it with
        /// the guard and the save.
        /// </summary>
        public bool IsMultipleFloors { get; set; }
        public bool CanChangeMultipleFloors
        {
            get { return IsEditable && !ConfigurationInfo.IsActivated; }
        }

        public bool MultipleFloors
        {
            get { return IsMultipleFloors; }
            set
            {
                // Writes are dropped without notice when the configuration is locked, predefined
                // or activated, so the flag keeps its old value.
                if (CanChangeMultipleFloors)
                {
                    IsMultipleFloors = value;
                    _parent.SaveConfiguration();
                }
            }
        }

        /// <summary>
        /// Like IsMultipleFloors: a raw flag set on load, then guarded and saved through
        /// InterpreterFloor.
        /// </summary>
        public bool IsInterpreterFloorEnabled { get; set; }
        public bool CanInterpreterFloor
        {
            get { return IsEditable && !ConfigurationInfo.IsActivated; }
        }
        public bool InterpreterFloor
        {
            get { return IsInterpreterFloorEnabled; }
            set
            {
                if (CanInterpreterFloor)
                {
                    IsInterpreterFloorEnabled = value;
                    _parent.SaveConfiguration();
                }
            }
        }

        public bool IsLocked { get; set; }

        public bool CanLock
        {
            get { return !IsLocked; }
        }

        public void Lock()
        {
            // Runs after the prompt returns. The entered text is compared with the
            // LockedConfigPassword setting, and only a match sets IsLocked and awaits the parent's
            // save.
            TelerikWindowManager.Prompt("Locking configuration", "Please enter password", "", async pass =>
            {
                if (pass == Properties.Settings.Default.LockedConfigPassword)
                {
                    IsLocked = true;
                    await _parent.SaveConfiguration();
                }
                else
                {
                    TelerikWindowManager.Alert("Locking configuration failed", "Password incorrect!");
                }
            });
        }

        public bool CanUnlock
        {
            // A predefined configuration can never be unlocked here, even when IsLocked is true.
            get { return IsLocked && !ConfigurationInfo.IsPredefined; }
        }

        public void Unlock()
        {
            // Mirrors Lock: a matching password clears IsLocked and saves through the parent;
            // otherwise an alert is shown and nothing changes.
            TelerikWindowManager.Prompt("Unlocking configuration", "Please enter password", "", async pass =>
            {
                if (pass == Properties.Settings.Default.LockedConfigPassword)
                {
                    IsLocked = false;
                    await _parent.SaveConfiguration();
                }
                else
                {
                    TelerikWindowManager.Alert("Unlocking configuration failed", "Password incorrect!");
                }
            });
        }

        public RoutingViewModel RoutingViewModel { get; private set; }

        public bool IsConfigurationChanged
        {
            // With no RoutingViewModel loaded, only a dirty name counts as a change.
            get { return ConfigurationInfo.HasDirtied || (RoutingViewModel != null && RoutingViewModel.IsRoutingChanged); }
        }

        public ConfigurationViewModel(ConfigurationsViewModel parent, AudioRoutingDescription config, IAudioRoutingService audioRoutingService,
            IInterpretationService interpretationService, IRoomConfigurationService roomConfigurationService, IEventAggregator eventAggregator)
        {
            _parent = parent;
            _configurationInfo = new ConfigurationInfo(config);
            _audioRoutingService = audioRoutingService;
            _interpretationService = interpretationService;
            _roomConfigurationService = roomConfigurationService;
            _eventAggregator = eventAggregator;
        }

        /// <summary>
        /// Declared async void, so nothing awaits this; load errors are caught inside
        /// LoadAudioConfiguration itself.
        /// </summary>
        protected override async void OnActivate()
        {
            await LoadAudioConfiguration();
        }

        public async Task LoadAudioConfiguration()
        {
            // IsBusy is raised before the half-second delay and lowered in finally, so the busy
            // state covers the wait and both service calls, even when a call fails.
            IsBusy = true;
            await Task.Delay(500);
            try
            {
                var audioConfig = await _audioRoutingService.GetAudioRoutingConfigurationAsync(_configurationInfo.Id);
                var activeConfig = await _interpretationService.GetActiveConfigurationAsync();
                // Deferred LINQ query that leaves out channels whose routing mode is Disabled; the
                // filter runs whenever RoutingViewModel enumerates it.
                var languageChannels = activeConfig.Channels.Where(ch => ch.RoutingMode != LanguageChannelAudioRoutingMode.Disabled);

                // These three setters raise no change notification; the Refresh call below is what
                // makes bindings see the new values.
                IsMultipleFloors = audioConfig.IsMultipleFloor;
                IsInterpreterFloorEnabled = audioConfig.IsInterpreterFloor;
                IsLocked = audioConfig.IsLocked;
            
                // The screen may have been deactivated during the awaits above; in that case no
                // RoutingViewModel is built and nothing is refreshed.
                if (IsActive)
                {
                    RoutingViewModel = new RoutingViewModel(_audioRoutingService, _roomConfigurationService, _eventAggregator, audioConfig, languageChannels, this);

                    // Refresh notifies every property of this screen, and the parent is then
                    // refreshed as well.
                    Refresh();
                    _parent.Refresh();
                }
            }
            catch (Exception)
            {
                // A failure in either service call lands here before the flags are touched.
                TelerikWindowManager.Alert("Error", "Loading audio configuration failed.");
            }
            finally
            {
                IsBusy = false;
            }
        }

        protected override void OnDeactivate(bool close)
        {
            UnloadAudioConfiguration();
        }

        /// <summary>
        /// Order matters: changes are processed while RoutingViewModel still exists, because
        /// GetAudioRoutingConfiguration reads the groups and channels from it. Only after that is
        /// it unloaded and dropped.
        /// </summary>
        public void UnloadAudioConfiguration()
        {
            if (IsConfigurationChanged)
            {
                ProcessConfigurationChanges();
            }
            if (RoutingViewModel != null)
            {
                RoutingViewModel.UnloadRoutingViewModel();
                RoutingViewModel = null;
                GC.Collect();
            }
        }

        public override void CanClose(Action<bool> callback)
        {
            // Pending changes bring up the save prompt, but the close then goes on through
            // base.CanClose without waiting for the answer.
            if (IsConfigurationChanged)
            {
                ProcessConfigurationChanges();
            }
            base.CanClose(callback);
        }

        /// <summary>
        /// The dialog result arrives later, but changes are cleared right away; the configuration
        /// and the old name are therefore read before the prompt.
        /// </summary>
        private void ProcessConfigurationChanges()
        {
            var configuration = GetAudioRoutingConfiguration();
            var oldValue = ConfigurationInfo.GetDirtiedProperty("Name");
            // Confirming sends the captured configuration to UpdateAudioRoutingConfigurationAsync.
            // Declining puts back the old name when one was recorded.
            TelerikWindowManager.Confirm("Confirm", "Current configuration has changed, do you want to save it?", async () =>
             {
                 try
                 {
                     await _audioRoutingService.UpdateAudioRoutingConfigurationAsync(configuration);
                 }
                 catch (Exception)
                 {
                     TelerikWindowManager.Alert("Error", "Execute UpdateAudioRoutingConfiguration failed!");
                 }
             },
             () =>
             {
                 if (oldValue != null)
                     ConfigurationInfo.Name = oldValue.ToString();
             });
            ClearConfigurationChanges();
        }

        public async void ConfigurationNameEditingFinished(EditingFinishedEventArgs e)
        {
            // A rename is saved at once only for an activated configuration; otherwise the dirty
            // name stays and is handled by the save prompt on deactivation or close.
            if (ConfigurationInfo.IsActivated)
            {
                try
                {
                    await _audioRoutingService.SaveActiveConfigurationAsync(e.NewHeader, e.NewHeader);
                }
                catch (Exception)
                {
                    TelerikWindowManager.Alert("Error", "Execute ConfigurationNameEditing failed!");
                    // On failure the name returns to the old header. Either way the dirty mark is
                    // then cleared, so this rename never brings up the save prompt later.
                    ConfigurationInfo.Name = e.OldHeader;
                }

                ConfigurationInfo.ClearTheDirty();
            }
        }

        public AudioRoutingConfiguration GetAudioRoutingConfiguration()
        {
            // Without a RoutingViewModel, the groups and channels go out as empty arrays, not
            // null.
            AudioInputGroup[] inputGroups = new AudioInputGroup[0];
            AudioOutputGroup[] outputGroups = new AudioOutputGroup[0];
            Channel[] channels = new Channel[0];
            if (RoutingViewModel != null)
            {
                var detailedConfig = RoutingViewModel.GetDetailedAudioRoutingConfiguration();
                inputGroups = detailedConfig.InputGroups;
                outputGroups = detailedConfig.OutputGroups;
                channels = detailedConfig.Channels;
            }

            // Description falls back to the name when it is null, so Name "Hall A" with no
            // description is sent with Description "Hall A". The lock and floor flags come from
            // this view model, not from ConfigurationInfo.
            var retVal = new AudioRoutingConfiguration()
            {
                Id = _configurationInfo.Id,
                Name = _configurationInfo.Name,
                Description = _configurationInfo.Description ?? _configurationInfo.Name,
                IsPredefined = _configurationInfo.IsPredefined,
                IsLocked = IsLocked,
                InputGroups = inputGroups,
                OutputGroups = outputGroups,
                Channels = channels,
                IsMultipleFloor = IsMultipleFloors,
                IsInterpreterFloor = IsInterpreterFloorEnabled
            };
            return retVal;
        }

        /// <summary>
        /// Clears both change sources that IsConfigurationChanged reads: the dirty name and the
        /// routing changes.
        /// </summary>
        public void ClearConfigurationChanges()
        {
            ConfigurationInfo.ClearTheDirty();
            if (RoutingViewModel != null)
            {
                RoutingViewModel.ClearRoutingChanges();
            }
        }

        public void Dynamics()
        {
            // Opens AudioDynamicsViewModel as a modal dialog through the IoC window manager with a
            // localized Header setting; nothing is read back from the dialog.
            IoC.Get<IWindowManager>().ShowDialog(new AudioDynamicsViewModel(), null, new Dictionary<string, object>
            {
                { "Header", LocalizationProvider.GetLocalizedValue<string>("AudioRouting_Header_DisableDynamics") }
            });
        }
    }
}
