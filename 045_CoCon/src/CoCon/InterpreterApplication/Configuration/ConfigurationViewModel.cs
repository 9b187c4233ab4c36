/*
 * Shows the interpretation configurations kept by the interpretation service as a tab, with one
 * configuration view model shown at a time, and turns ribbon commands into calls on that item or
 * on the services. The commands are lock, unlock, save, clone, delete, JSON import and export,
 * activate and reset. OnActivate loads the room, the active configuration and the list of
 * descriptions, and it must finish first, because create, clone and import pass the booths of the
 * loaded room to every new item. Most long-running commands raise IsBusy and clear it in a finally
 * block. Event aggregator messages keep the active-configuration flags, the tab title and the
 * loaded list up to date, and keyboard shortcuts start save and create.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using Caliburn.Micro;
using CoCon.Client.Framework.Caliburn;
using CoCon.Client.Framework.Caliburn.Shell;
using CoCon.Client.Framework.Resources.Localization;
using CoCon.Client.Framework.Services.AudioRouting;
using CoCon.Client.Framework.Services.Discussion;
using CoCon.Client.Framework.Services.EventPublisher;
using CoCon.Client.Framework.Services.Interpretation;
using CoCon.Client.Framework.Services.RoomConfiguration.RoomConfiguration;
using CoCon.Client.Framework.Shortcuts;
using Newtonsoft.Json;

namespace CoCon.InterpreterApplication.Configuration
{
    /// <summary>
    /// Caliburn.Micro conductor with one active item: Items holds a view model per configuration,
    /// and ActiveItem is the one the commands act on.
    /// </summary>
    public class ConfigurationViewModel : Conductor<InterpretationConfigurationViewModel>.Collection.OneActive
        , IMainScreen, IHandle<ActiveConfigurationChanged>,
        IHandle<LanguageChanged>,
          IHandle<CTRL_N>, IHandle<CTRL_S>, IHandle<InteractioConnectionStatusChanged>
    {
        private readonly IInterpretationService _interpretationService;
        private readonly IRoomConfigurationService _roomConfigurationService;
        private readonly IAudioRoutingService _audioRoutingService;
        private readonly IDiscussionService _discussionService;
        /// <summary>
        /// Null until OnActivate has fetched the room. The methods that build configuration view
        /// models read its Booths.
        /// </summary>
        private Room _room;
        private bool _isBusy;

        /// <summary>
        /// Raises a change notification on every set, even when the value is unchanged.
        /// </summary>
        public bool IsBusy
        {
            get => _isBusy;
            set
            {
                _isBusy = value;
                NotifyOfPropertyChange(() => IsBusy);
            }
        }

        /// <summary>
        /// Subscribing here routes the aggregator messages to the Handle methods below for the
        /// lifetime of this screen. The fixed English title stays until a LanguageChanged message
        /// replaces it with the localized name.
        /// </summary>
        public ConfigurationViewModel(IInterpretationService interpretationService, IAudioRoutingService audioRoutingService, IRoomConfigurationService roomConfigurationService, IDiscussionService discussionService, IEventAggregator publisher)
        {
            DisplayName = "Configuration";
            _interpretationService = interpretationService;
            _audioRoutingService = audioRoutingService;
            _roomConfigurationService = roomConfigurationService;
            _discussionService = discussionService;
            publisher.Subscribe(this);
        }

        public void Handle(LanguageChanged message)
        {
            SetDisplayName();
        }

        private void SetDisplayName()
        {
            DisplayName = Strings.Interpreter_Configuration_TabName;
        }

        /// <summary>
        /// The ConfigurationLoaded subscription added here is removed in DeactivateItem. This keeps
        /// a switched-away item from triggering refreshes on this screen.
        /// </summary>
        public override void ActivateItem(InterpretationConfigurationViewModel item)
        {
            if (item != null)
                item.ConfigurationLoaded += ItemOnConfigurationLoaded;
            base.ActivateItem(item);
        }

        public override void DeactivateItem(InterpretationConfigurationViewModel item, bool close)
        {
            if (item != null)
                item.ConfigurationLoaded -= ItemOnConfigurationLoaded;
            base.DeactivateItem(item, close);
        }

        /// <summary>
        /// Runs when the shown item reports that its configuration has loaded. The refresh lets
        /// guards such as CanLock and CanUnlock, which read the item's state, be checked again.
        /// </summary>
        private void ItemOnConfigurationLoaded(object sender, EventArgs eventArgs)
        {
            NotifyOfPropertyChange("");
        }

        /// <summary>
        /// Caliburn guard for Lock. Lock also checks it itself, so a call from code or a shortcut
        /// cannot bypass it.
        /// </summary>
        public bool CanLock => ActiveItem != null && !ActiveItem.IsLocked;


        /// <summary>
        /// Runs synchronously, so IsBusy is raised and cleared within the same call.
        /// </summary>
        public void Lock()
        {
            if (!CanLock)
                return;

            IsBusy = true;

            ActiveItem.Lock();
            NotifyOfPropertyChange("");

            IsBusy = false;
        }

        public bool CanUnlock => ActiveItem != null && ActiveItem.IsLocked;

        public void Unlock()
        {
            if (!CanUnlock)
                return;

            IsBusy = true;

            // A default configuration is never unlocked from here. The user gets an alert, and the
            // item stays locked.
            if (ActiveItem.isDefaultSetting)
            {
                TelerikWindowManager.Alert("Unlocking configuration failed", "Default configuration only allowed to change via Plixus web server");
            }
            else
            {
                ActiveItem.Unlock();
            }
            NotifyOfPropertyChange("");

            IsBusy = false;
        }

        public bool CanExport => ActiveItem != null;

        /// <summary>
        /// Writes the item's configuration as indented JSON to a file the user picks, defaulting to
        /// "&lt;name&gt;.json". Cancelling the dialog does nothing, and I/O or serialization errors
        /// appear as an alert.
        /// </summary>
        public void Export()
        {
            if (!CanExport)
                return;

            using (var fileDialog = new SaveFileDialog())
            {
                fileDialog.FileName = ActiveItem.ConfigurationName + ".json";
                fileDialog.Filter = "json files (*.json)|*.json|All files (*.*)|*.*";
                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        var serializer = JsonSerializer.Create();
                        serializer.Formatting = Formatting.Indented;

                        using (var fileStream = fileDialog.OpenFile())
                        using (var streamWriter = new StreamWriter(fileStream))
                        {
                            serializer.Serialize(streamWriter, ActiveItem.GetConfiguration());
                        }
                    }
                    catch (Exception e)
                    {
                        TelerikWindowManager.Alert("Export Failed", e.Message);
                    }
                }
            }
        }

        /// <summary>
        /// The file's contents become a new server-side configuration rather than overwriting an
        /// existing one. The configuration is created on the server before it is shown as the
        /// active item. Being async void, any exception must be caught here, which the catch does
        /// by alerting.
        /// </summary>
        public async void Import()
        {
            using (var ofd = new OpenFileDialog())
            {
                ofd.Filter = "json files (*.json)|*.json|All files (*.*)|*.*";
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    IsBusy = true;

                    try
                    {
                        var serializer = JsonSerializer.Create();
                        using (var fs = ofd.OpenFile())
                        using (var sr = new StreamReader(fs))
                        using (var jtr = new JsonTextReader(sr))
                        {
                            var config = serializer.Deserialize<Client.Framework.Services.Interpretation.InterpretationConfiguration>(jtr);
                            // The imported name is discarded for a free one, so two imports of the
                            // same file do not collide by name.
                            config.Name = GenerateConfigurationName();
                            var viewModel = await CreateConfigurationViewmodel(config);
                            ActivateItem(viewModel);
                        }
                    }
                    catch (Exception e)
                    {
                        TelerikWindowManager.Alert("Import Failed", e.Message);
                    }
                    finally
                    {
                        IsBusy = false;
                    }
                }
            }
        }

        public bool HasRibbon => true;

        public bool NeedsCentralUnitConnection => true;
        /// <summary>
        /// Builds an empty configuration: mixed inter- and intra-booth modes, no channels, no desk
        /// configurations, unlocked, and audience indication off with an interval of 10. The server
        /// creates it, and the result is shown.
        /// </summary>
        public async void CreateConfiguration()
        {
            IsBusy = true;
            var config = new Client.Framework.Services.Interpretation.InterpretationConfiguration()
            {
                Name = GenerateConfigurationName(),
                Description = "",
                InterBoothInterpretationMode = InterBoothInterpretationMode.Mixed,
                IntraBoothConfiguration = new IntraBoothConfiguration()
                {
                    InterpretationMode = IntraBoothInterpretationMode.Mixed,
                    IsMultipleChannelActivationAllowed = true
                },
                IsLocked = false,
                AudienceIndicationUpdateInterval = 10,
                IsAudienceIndicationEnabled = false,
                Channels = new LanguageChannel[] { },
                DeskConfigurations = new InterpretationDeskConfiguration[] { },
            };
            try
            {
                var viewModel = await CreateConfigurationViewmodel(config);

                ActivateItem(viewModel);
            }
            catch (Exception)
            {
                TelerikWindowManager.Alert("Error", "Creating configuration failed");
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async Task<InterpretationConfigurationViewModel> CreateConfigurationViewmodel(Client.Framework.Services.Interpretation.InterpretationConfiguration config)
        {
            // Only Id, Name and Description of the server's returned configuration reach the view
            // model, through a description. The Id is the one the server assigned.
            return new InterpretationConfigurationViewModel(CreateConfigurationDescription(await _interpretationService.CreateInterpretationConfigurationAsync(config)), _interpretationService, _audioRoutingService, _room.Booths);
        }

        private static InterpretationConfigurationDescription CreateConfigurationDescription(Client.Framework.Services.Interpretation.InterpretationConfiguration config)
        {
            return new InterpretationConfigurationDescription()
            {
                Id = config.Id,
                Name = config.Name,
                Description = config.Description
            };
        }

        /// <summary>
        /// Produces one entry per desk across all booths, each with zeroed arrays of 6 relay
        /// presets and 3 output presets. For example, booths with 3 and 2 desks give 5 entries.
        /// </summary>
        private ICollection<InterpretationDeskConfiguration> CreateDeskConfigurations()
        {
            var result = new List<InterpretationDeskConfiguration>();
            foreach (var booth in _room.Booths)
            {
                foreach (var desk in booth.Desks)
                {
                    result.Add(new InterpretationDeskConfiguration
                    {
                        Booth = booth.Number,
                        Desk = desk.Number,
                        RelayChannelPresets = new int[6],
                        OutputChannelPresets = new int[3]
                    });
                }
            }

            return result;
        }

        public bool CanDeleteConfiguration => ActiveItem != null && !ActiveItem.IsLocked;

        /// <summary>
        /// Unlike the other guarded commands, this checks only that an item exists; the lock
        /// condition lives in CanDeleteConfiguration. The deletion happens only if the user
        /// confirms, and the empty second callback makes cancel a no-op.
        /// </summary>
        public void DeleteConfiguration()
        {
            if (ActiveItem == null)
                return;

            IsBusy = true;
            TelerikWindowManager.Confirm("Confirm",
                "Are you sure you want to delete this config ?",
                 async () =>
               {
                  // The item is removed from the server first and then from Items, using the Id of
                  // the item that is active when the callback runs.
                  ActiveItem.UpdateOriginal();

                  await _interpretationService.DeleteInterpretationConfigurationAsync(ActiveItem.Id);
                  Items.Remove(ActiveItem);
                  // Removing the shown item can leave no item active. In that case the first
                  // remaining one is shown, and an empty list is left with nothing active.
                  if (Items.Any() && Items.FirstOrDefault(x => x.IsActive) == null)
                      ActivateItem(Items.First());
              },
                () => { });

            IsBusy = false;
        }

        private void SetConfigurationName()
        {
            DisplayName = "Configuration";
        }

        /// <summary>
        /// Saves the current item when it is unlocked and within the channel limit, then creates a
        /// copy on the server under a fresh name. The copy is then shown as a new item.
        /// </summary>
        public async void CloneConfiguration()
        {
            if (ActiveItem == null)
                return;

            IsBusy = true;

            try
            {
                // The item is saved and awaited first when it can be, so the clone is created
                // after the save on the server has finished.
                var maximumNumberOfChannels = await _audioRoutingService.GetMaximumNumberOfLanguageChannelsAsync();
                if (!ActiveItem.IsLocked && ActiveItem.CanSave(maximumNumberOfChannels))
                    await ActiveItem.Save();

                // Clone receives a name unused among the loaded items, so the copy never shares
                // its source's name.
                var config = ActiveItem.Clone(GenerateConfigurationName());
                var saved = await _interpretationService.CreateInterpretationConfigurationAsync(config);

                ActivateItem(new InterpretationConfigurationViewModel(CreateConfigurationDescription(saved), _interpretationService, _audioRoutingService, _room.Booths));
            }
            catch (Exception)
            {
                TelerikWindowManager.Alert("Error", "Cloning configuration failed");
            }
            finally
            {
                IsBusy = false;
            }
        }

        public bool CanActivateConfiguration => ActiveItem != null;

        /// <summary>
        /// Saves pending edits when allowed, then asks the server to switch the active
        /// configuration only if the item passes CanActive against the room's channel maximum.
        /// Otherwise only a warning is shown. The IsActiveConfiguration flags are not changed here;
        /// Handle(ActiveConfigurationChanged) updates them.
        /// </summary>
        public async void ActivateConfiguration()
        {
            if (!CanActivateConfiguration)
                return;

            IsBusy = true;

            try
            {
                var maximumNumberOfChannels = await _audioRoutingService.GetMaximumNumberOfLanguageChannelsAsync();

                if (!ActiveItem.IsLocked && ActiveItem.CanSave(maximumNumberOfChannels))
                    await ActiveItem.Save();

                if (ActiveItem.CanActive(maximumNumberOfChannels))
                {
                    await _interpretationService.ChangeActiveConfigurationAsync(ActiveItem.Id);
                    TelerikWindowManager.Alert("Success", "Configuration successfully activated");
                }
                else
                {
                    TelerikWindowManager.Alert("Warning", "You are activating a configuration with more channels than the maximum allowed. \r\n You can modify this maximum using the Room Configurator in the Defaults tab");
                }
            }
            catch (Exception e)
            {
                TelerikWindowManager.Alert("Error", "Activating configuration failed");
            }
            finally
            {
                IsBusy = false;
            }
        }

        public bool CanSaveConfiguration => ActiveItem != null && !ActiveItem.IsLocked;

        /// <summary>
        /// The channel maximum comes from the audio routing service on every call, so a limit
        /// changed elsewhere applies to the next save.
        /// </summary>
        public async void SaveConfiguration()
        {
            if (!CanSaveConfiguration)
                return;

            IsBusy = true;

            try
            {
                var maximumNumberOfChannels = await _audioRoutingService.GetMaximumNumberOfLanguageChannelsAsync();

                if (ActiveItem.CanSave(maximumNumberOfChannels))
                {
                    await ActiveItem.Save();
                    TelerikWindowManager.Alert("Success", "Configuration successfully saved");
                }
                else
                {
                    TelerikWindowManager.Alert("Warning", "You are saving an active configuration with more channels than the maximum allowed. \r\n You can modify this maximum using the Room Configurator in the Defaults tab");
                }
            }
            catch (Exception e)
            {
                TelerikWindowManager.Alert("Error", "Saving configuration failed");
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Async void: the caller resumes at the first await, and base.OnActivate runs only after
        /// the loads complete or fail. Calls run in sequence: room, then active configuration, then
        /// descriptions.
        /// </summary>
        protected override async void OnActivate()
        {
            try
            {
                IsBusy = true;

                _room = await _roomConfigurationService.GetRoomAsync();

                var interpretationConfiguration = await _interpretationService.GetActiveConfigurationAsync();
                var descriptions = await _interpretationService.GetInterpretationConfigurationsAsync();

                // The busy flag is cleared before the item list is rebuilt; the finally block
                // clears it again, so it also ends up false when a call fails.
                IsBusy = false;
                // Clearing first means repeated activations, including those from connection
                // changes, rebuild the list instead of adding duplicates.
                Items.Clear();
                // Items are ordered by Id, and the one whose Id matches the active configuration
                // is flagged. For example, Ids 3, 1 and 2 with active Id 2 give the order 1, 2, 3,
                // and item 2 is shown.
                Items.AddRange(descriptions
                    .OrderBy(c => c.Id)
                    .Select(c => new InterpretationConfigurationViewModel(c, _interpretationService, _audioRoutingService,_room.Booths)
                    {
                        IsActiveConfiguration = interpretationConfiguration.Id == c.Id
                    }));

                // The active configuration is preferred; otherwise the first item is shown.
                if (Items.Any())
                    ActivateItem(Items.SingleOrDefault(c => c.IsActiveConfiguration) ?? Items.First());
            }
            catch (Exception)
            {
                TelerikWindowManager.Alert("Error", "Getting configuration failed.");
            }
            finally
            {
                IsBusy = false;
            }

            base.OnActivate();
        }

        /// <summary>
        /// Moves the active flag. The previously flagged item loses it, and the item whose Id, as a
        /// string, equals the message's ConfigurationId gains it. An Id not in Items leaves no item
        /// flagged.
        /// </summary>
        public void Handle(ActiveConfigurationChanged message)
        {
            var value = Items.SingleOrDefault(c => c.IsActiveConfiguration);
            if (value != null)
                value.IsActiveConfiguration = false;

            var configViewModel = Items.SingleOrDefault(c => c.Id.ToString() == message.ConfigurationId);
            if (configViewModel != null)
                configViewModel.IsActiveConfiguration = true;

            // Only these two guards depend on the active flag, so only they are re-raised.
            NotifyOfPropertyChange(() => CanActivateConfiguration);
            NotifyOfPropertyChange(() => CanResetConfiguration);
        }

        /// <summary>
        /// Returns the lowest free "ConfigurationN" among the loaded items' names. With
        /// Configuration1 and Configuration2 present it returns Configuration3. With only
        /// Configuration2 present it returns Configuration1.
        /// </summary>
        private string GenerateConfigurationName()
        {
            var i = 1;
            var name = $"Configuration{i}";
            while (Items.Any(c => c.ConfigurationName == name))
            {
                name = $"Configuration{++i}";
            }

            return name;
        }

        /// <summary>
        /// Only the configuration currently active on the system can be reset.
        /// </summary>
        public bool CanResetConfiguration => ActiveItem != null && ActiveItem.IsActiveConfiguration;

        /// <summary>
        /// Resets the discussion first and then the interpretation configuration of the shown item.
        /// A failure in the first step skips the second. IsBusy is cleared in finally even when the
        /// guard is false.
        /// </summary>
        public async void ResetConfiguration()
        {
            try
            {
                if (CanResetConfiguration)
                {
                    IsBusy = true;
                    await _discussionService.ResetDiscussionAsync();
                    await _interpretationService.ResetInterpretationConfigurationAsync(ActiveItem.Id);
                }
            }
            catch (Exception e)
            {
                TelerikWindowManager.Alert("Error", "Reset configuration failed.");
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Shortcuts are published to every subscriber, so the IsActive check keeps Ctrl+S from
        /// saving while another tab is shown.
        /// </summary>
        public void Handle(CTRL_S message)
        {
            if (IsActive)
                SaveConfiguration();
        }

        public void Handle(CTRL_N message)
        {
            if (IsActive)
                CreateConfiguration();
        }

        /// <summary>
        /// Reloads the room and the whole configuration list on any connection status change,
        /// whether or not this screen is shown.
        /// </summary>
        public void Handle(InteractioConnectionStatusChanged message)
        {
            OnActivate();
        }
    }
}
