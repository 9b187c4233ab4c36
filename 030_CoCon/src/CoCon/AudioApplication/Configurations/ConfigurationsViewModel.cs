/*
 * Shows the audio routing configurations from the routing service as child screens and lets the
 * user activate, save, create, clone, remove, export and import them. Children are built from the
 * service when the screen activates and cleared when it deactivates. The event aggregator
 * subscription is made only after that load and removed on deactivation. Most operations set
 * IsBusy around their service calls and report failures with an alert. A successful save replaces
 * the child with a new one built from the stored result instead of updating it in place.
 */
#region Using Directives

using Caliburn.Micro;
using CoCon.AudioApplication.Configuration;
using CoCon.AudioApplication.Configuration.Routing.Events;
using CoCon.Client.Framework.Caliburn;
using CoCon.Client.Framework.Caliburn.Shell;
using CoCon.Client.Framework.Services.AudioRouting;
using CoCon.Client.Framework.Services.EventPublisher;
using CoCon.Client.Framework.Services.Interpretation;
using CoCon.Client.Framework.Services.RoomConfiguration.RoomConfiguration;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

#endregion Using Directives


namespace CoCon.AudioApplication.Configurations
{
	/// <summary>
	/// ActiveItem is the configuration the user has open, while ConfigurationInfo.IsActivated marks
	/// the one the service runs; the Can* guards below combine both.
	/// </summary>
	public class ConfigurationsViewModel : Conductor<ConfigurationViewModel>.Collection.OneActive, IMainScreen,
		IHandle<ActivatedConfigChangesSaved>, IHandle<ActiveAudioConfigurationChanged>, IHandle<ActiveConfigurationChanged>
	{
		private IAudioRoutingService _audioRoutingService;
		private IInterpretationService _interpretationService;
		private IRoomConfigurationService _roomConfigurationService;
		/// <summary>
		/// Set by the constructor and passed to children; OnActivate replaces it with the
		/// container's aggregator before subscribing, and OnDeactivate unsubscribes through it.
		/// </summary>
		private IEventAggregator _eventAggregator;
		private bool _isBusy;


		#region IMainScreen

		public bool HasRibbon
		{
			get { return true; }
		}

		public bool NeedsCentralUnitConnection
		{
			get { return true; }
		}

		#endregion IMainScreen

		/// <summary>
		/// Raises change notification on every set so the view can show a busy state while service
		/// calls run.
		/// </summary>
		public bool IsBusy
		{
			get { return this._isBusy; }
			set
			{
				this._isBusy = value;
				NotifyOfPropertyChange(() => IsBusy);
			}
		}

		#region Child ViewModel

		/// <summary>
		/// Created once in the constructor and kept across activations, unlike the configuration
		/// items.
		/// </summary>
		public AuxiliaryLevelsSettingViewModel
			AuxiliaryLevelsSettingViewModel { get; private set; }

		#endregion Child ViewModel

		/// <summary>
		/// Read by Caliburn.Micro as the guard of ActivateConfiguration; the Refresh calls below
		/// re-raise it after activation flags change.
		/// </summary>
		public bool CanActivateConfiguration
		{
			get
			{
				return this.ActiveItem != null && !this.ActiveItem.ConfigurationInfo.IsActivated;
			}
		}

		/// <summary>
		/// Only editable, non-activated configurations can be saved from the UI; the
		/// ActivatedConfigChangesSaved handler calls SaveConfiguration without this guard.
		/// </summary>
		public bool CanSaveConfiguration
		{
			get
			{
				return this.ActiveItem != null && this.ActiveItem.IsEditable && !this.ActiveItem.ConfigurationInfo.IsActivated;
			}
		}

		public bool CanRemoveConfiguration
		{
			get
			{
				return this.ActiveItem != null && this.ActiveItem.IsEditable && !this.ActiveItem.ConfigurationInfo.IsActivated;
			}
		}

		#region Constructor
		public ConfigurationsViewModel(IAudioRoutingService audioRoutingService, IInterpretationService interpretationService,
			IRoomConfigurationService roomConfigurationService, IEventAggregator eventAggregator)
		{
			this.DisplayName = "Configurations";
			this._audioRoutingService = audioRoutingService;
			this._interpretationService = interpretationService;
			this._roomConfigurationService = roomConfigurationService;
			this._eventAggregator = eventAggregator;

			// ConductWith ties the child's activation and deactivation to this screen's own
			// lifecycle.
			this.AuxiliaryLevelsSettingViewModel = new AuxiliaryLevelsSettingViewModel(this._audioRoutingService, eventAggregator);
			this.AuxiliaryLevelsSettingViewModel.ConductWith(this);
		}
		#endregion Constructor

		/// <summary>
		/// async void, so exceptions outside the try would not reach a caller; the busy flag covers
		/// only the load.
		/// </summary>
		protected override async void OnActivate()
		{
			this.IsBusy = true;

			try
			{
				AudioRoutingDescription[] configs = await this._audioRoutingService.GetAudioRoutingConfigurationsAsync();
				// With no configurations, no items are added and ActivateItem below receives null.
				if (configs.Any())
				{
					var activeConfig = await this._audioRoutingService.GetActiveConfigurationAsync();
					foreach (AudioRoutingDescription config in configs)
					{
						ConfigurationViewModel configVM =
							new ConfigurationViewModel(this, config,
								this._audioRoutingService, this._interpretationService,
								this._roomConfigurationService, this._eventAggregator);
						// Only the item whose Id equals the service's active configuration is
						// marked; if GetActiveConfigurationAsync returns null, this throws and the
						// catch alerts, keeping items added so far.
						if (config.Id == activeConfig.Id)
						{
							configVM.ConfigurationInfo.IsActivated = true;
						}
						this.Items.Add(configVM);
					}
				}
			}
			catch (Exception)
			{
				TelerikWindowManager.Alert("Error", "Failed loading audio configurations.");
			}
			finally
			{
				this.IsBusy = false;
			}

			// Opens the activated configuration; SingleOrDefault yields null when none was marked.
			this.ActivateItem(this.Items.SingleOrDefault(c => c.ConfigurationInfo.IsActivated));

			this._eventAggregator = IoC.Get<IEventAggregator>();
			// Subscribing after the load keeps the handlers from acting on a half-filled Items
			// list.
			this._eventAggregator.Subscribe(this);
		}

		protected override void OnDeactivate(bool close)
		{
			// Cleared so the next activation rebuilds everything from the service.
			this.Items.Clear();

			this._eventAggregator.Unsubscribe(this);

			base.OnDeactivate(close);
		}

		#region Configuration Operations
		/// <summary>
		/// Saves pending edits first, then switches the service's active configuration and mirrors
		/// that in the local flags.
		/// </summary>
		public async void ActivateConfiguration()
		{
			this.IsBusy = true;

			try
			{
				if (this.ActiveItem.ConfigurationInfo.HasDirtied)
				{
					// SaveConfiguration replaces ActiveItem with a new view model, so the lines
					// below act on that new item; it also catches its own errors, so activation
					// continues after a failed save.
					await this.SaveConfiguration();
				}

				await this._audioRoutingService.ChangeActiveConfigurationAsync(this.ActiveItem.ConfigurationInfo.Id);

				// If we have reached here, the service method returned successfully.
				// Set all config isActivated to false.
				foreach (ConfigurationViewModel config in Items)
				{
					if (config.ConfigurationInfo.IsActivated)
					{
						config.ConfigurationInfo.IsActivated = false;
					}
				}
				// Set current config to activated.
				this.ActiveItem.ConfigurationInfo.IsActivated = true;

				// Refresh raises change for all properties so the Can* guards re-evaluate against
				// the new flags.
				Refresh();
			}
			catch (Exception)
			{
                TelerikWindowManager.Alert("Error", "Execute ActivateConfiguration failed!");
			}
			finally
			{
				this.IsBusy = false;
			}
		}

		public async Task SaveConfiguration()
		{
			this.IsBusy = true;

			try
			{
				// Captured before the item is replaced, since the new view model starts with
				// IsActivated unset.
				var isActivatedConfig = this.ActiveItem.ConfigurationInfo.IsActivated;

				// retrieve routing from view model
				AudioRoutingConfiguration savedConfig =
					await this._audioRoutingService.UpdateAudioRoutingConfigurationAsync(this.ActiveItem.GetAudioRoutingConfiguration());
				// getting back updated Audio Routing Configuration

				if (savedConfig != null)
				{
					// Cleared on the old view model, which is then discarded; a null result leaves
					// the item and its changes untouched.
					this.ActiveItem.ClearConfigurationChanges();

					// Removing and inserting at the same index keeps the list order; for example
					// the third of five items stays third.
					int index = this.Items.IndexOf(this.ActiveItem);
					this.Items.RemoveAt(index);
					var newAudioConfig = new ConfigurationViewModel(this, 
                        GetAudioRoutingDescription(savedConfig),
						this._audioRoutingService, this._interpretationService, 
                        this._roomConfigurationService, this._eventAggregator);
					newAudioConfig.ConfigurationInfo.IsActivated = isActivatedConfig;
					this.Items.Insert(index, newAudioConfig);
					this.ActivateItem(newAudioConfig);
				}
			}
			catch (Exception)
			{
				TelerikWindowManager.Alert("Error", "Execute SaveCurrentConfiguration failed!");
			}
			finally
			{
				this.IsBusy = false;
			}
		}

        /// <summary>
        /// Copies only Id, Name, Description and IsPredefined, the fields a child view model is
        /// built from.
        /// </summary>
        private static AudioRoutingDescription GetAudioRoutingDescription(AudioRoutingConfiguration savedConfig)
        {
            return new AudioRoutingDescription
            {
                Id = savedConfig.Id,
                Name = savedConfig.Name,
                Description = savedConfig.Description,
                IsPredefined = savedConfig.IsPredefined
            };
        }

        /// <summary>
        /// Creates an empty configuration on the service under a generated unique name, then
        /// appends and opens it.
        /// </summary>
        public async void CreateConfiguration()
		{
			this.IsBusy = true;

			try
			{
				AudioRoutingDescription createdConfig =
					await this._audioRoutingService.CreateAudioRoutingConfigurationAsync(
						this.GenerateConfigurationName());
				if (createdConfig != null)
				{
					this.Items.Add(new ConfigurationViewModel(this, createdConfig,
						this._audioRoutingService, this._interpretationService,
						this._roomConfigurationService, this._eventAggregator));
					this.ActivateItem(this.Items.Last());
				}
			}
			catch (Exception)
			{
				TelerikWindowManager.Alert("Error", "Execute CreateConfiguration failed!");
			}
			finally
			{
				this.IsBusy = false;
			}
		}

		/// <summary>
		/// Copies the open configuration's routing, has the service create a new configuration to
		/// obtain an Id and Name, then stores the copied routing under that identity.
		/// </summary>
		public async void CloneConfiguration()
		{
			this.IsBusy = true;

			try
			{
				AudioRoutingConfiguration currentConfig = this.ActiveItem.GetAudioRoutingConfiguration();

				AudioRoutingDescription newConfigDescription =
					await this._audioRoutingService.CreateAudioRoutingConfigurationAsync(
						this.GenerateConfigurationName());

				if (newConfigDescription != null)
				{
					currentConfig.Id = newConfigDescription.Id;
					currentConfig.Name = newConfigDescription.Name;
					currentConfig.IsLocked = false; // editable

					// The copy keeps the source's other fields, such as its description and
					// routing, under the new Id and Name.
					AudioRoutingConfiguration createdConfig = await this._audioRoutingService.UpdateAudioRoutingConfigurationAsync(currentConfig);
					if (createdConfig != null)
					{
						this.Items.Add(new ConfigurationViewModel(this, GetAudioRoutingDescription(createdConfig),
							this._audioRoutingService, this._interpretationService,
							this._roomConfigurationService, this._eventAggregator));
						this.ActivateItem(this.Items.Last());
					}
				}
			}
			catch (Exception)
			{
				TelerikWindowManager.Alert("Error", "Execute CloneConfiguration failed!");
			}
			finally
			{
				this.IsBusy = false;
			}
		}

		/// <summary>
		/// Deletes on the service first; the local item is removed only if that call does not
		/// throw.
		/// </summary>
		public async void RemoveConfiguration()
		{
			this.IsBusy = true;

			try
			{
				await this._audioRoutingService.DeleteAudioRoutingConfigurationAsync(this.ActiveItem.ConfigurationInfo.Id);
				this.Items.Remove(this.ActiveItem);
				// Focus moves to the last remaining item, whichever was removed.
				this.ActivateItem(this.Items.Last());
			}
			catch (Exception)
			{
                TelerikWindowManager.Alert("Error", "Execute RemoveConfiguration failed!");
			}
			finally
			{
				this.IsBusy = false;
			}
		}
		#endregion Configuration Operations

		#region Export & Import Operations
		public bool CanExport
		{
			get
			{
				return this.ActiveItem != null;
			}
		}

		/// <summary>
		/// Writes the open configuration's full routing to a user-chosen file as indented JSON;
		/// unlike the other operations it does not set IsBusy.
		/// </summary>
		public void Export()
		{
			if (this.CanExport)
			{
				// Open save file dialog
				// Write information to text file in json format

				using (var dialog = new SaveFileDialog
				{
					FileName = this.ActiveItem.ConfigurationInfo.Name + ".json",
					Filter = "json files (*.json)|*.json|All files (*.*)|*.*"
				})
				{
					// Cancelling the dialog writes nothing.
					if (dialog.ShowDialog() == DialogResult.OK)
					{
						try
						{
							var serializer = JsonSerializer.Create();
							serializer.Formatting = Formatting.Indented;

							using (Stream stream = dialog.OpenFile())
							{
								using (var sw = new StreamWriter(stream))
								{
									serializer.Serialize(sw, this.ActiveItem.GetAudioRoutingConfiguration());
								}
							}
						}
						catch (Exception exception)
						{
							// Shows the exception's own message rather than a fixed text.
							TelerikWindowManager.Alert("Export Failed", exception.Message);
						}
					}
				}
			}
		}

		/// <summary>
		/// Reads a routing configuration from JSON and stores it as a new configuration, never
		/// overwriting the one it was exported from.
		/// </summary>
		public async void Import()
		{
			using (var ofd = new OpenFileDialog())
			{
				ofd.Filter = "json files (*.json)|*.json|All files (*.*)|*.*";

				if (ofd.ShowDialog() == DialogResult.OK)
				{
					this.IsBusy = true;

					try
					{
						JsonSerializer serializer = JsonSerializer.Create();

						using (Stream stream = ofd.OpenFile())
						{
							using (var sr = new StreamReader(stream))
							{
								using (var reader = new JsonTextReader(sr))
								{
									var config = serializer.Deserialize<AudioRoutingConfiguration>(reader);

									AudioRoutingDescription createdConfigDesc =
										await this._audioRoutingService.CreateAudioRoutingConfigurationAsync(this.GenerateConfigurationName());

									// The file's Id and Name are replaced by the newly created
									// ones, so only the routing content comes from the file.
									config.Id = createdConfigDesc.Id;
									config.Name = createdConfigDesc.Name;

									config = await this._audioRoutingService.UpdateAudioRoutingConfigurationAsync(config);

									// On this conductor ActivateItem also adds the new view model
									// to Items, which is why no explicit Add appears.
									this.ActivateItem(new ConfigurationViewModel(this, GetAudioRoutingDescription(config),
										this._audioRoutingService, this._interpretationService,
										this._roomConfigurationService, this._eventAggregator));
								}
							}
						}
					}
					catch (Exception exception)
					{
						TelerikWindowManager.Alert("Import Failed", exception.Message);
					}
					finally
					{
						this.IsBusy = false;
					}
				}
			}
		}
		#endregion Export & Import Operations

		#region Handlers

		/// <summary>
		/// Published by a child when changes to the activated configuration should be stored;
		/// SaveConfiguration acts on the current ActiveItem.
		/// </summary>
		public async void Handle(ActivatedConfigChangesSaved message)
		{
			await this.SaveConfiguration();
		}

		public void Handle(ActiveAudioConfigurationChanged message)
		{
			// If no item is marked activated, the message is ignored entirely and no new item is
			// marked.
			ConfigurationViewModel config = this.Items.SingleOrDefault(c => c.ConfigurationInfo.IsActivated);
			if (config != null)
			{
				// Config activated field earlier
				config.ConfigurationInfo.IsActivated = false;

				// Find new activated config
				config = this.Items.SingleOrDefault(c => c.ConfigurationInfo.Id.ToString() == message.ConfigurationId);
				if (config != null)
				{
					// IsActivated field for current activated config
					config.ConfigurationInfo.IsActivated = true;
					config.Refresh();

					this.Refresh();
				}
			}
		}

		/// <summary>
		/// Reloads the open configuration's audio data so it reflects the new room or
		/// interpretation setup.
		/// </summary>
		public async void Handle(ActiveConfigurationChanged message)
		{
			if (this.ActiveItem != null)
			{
				this.ActiveItem.UnloadAudioConfiguration();
				await this.ActiveItem.LoadAudioConfiguration();
			}
		}

		#endregion Handlers

		#region Private Operations

		/// <summary>
		/// Tries "New Configuration 1", then 2, and so on; with items named 1 and 2 present it
		/// returns "New Configuration 3". Only local names are checked.
		/// </summary>
		private string GenerateConfigurationName()
		{
			int counter = 1; // use as postfix to ensure the name uniqueness
			var newName = string.Format("New Configuration {0}", counter);

			while (this.Items.Any(c => c.ConfigurationInfo.Name == newName))
			{
				newName = string.Format("New Configuration {0}", ++counter);
			}

			return newName;
		}
		#endregion Private Operations
	}
}
