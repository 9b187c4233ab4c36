/*
 * Shows and persists which lists the delegate and chairperson roles may see. On activation it
 * reads the room configuration, wraps each role's three flags in a RoleSettingsModel and
 * subscribes to both models' change handlers. Any later flag change writes a RoomConfiguration
 * built from both models back to the service. Deactivation unsubscribes, so models from an earlier
 * activation stop triggering saves.
 */
namespace CoCon.RoomConfiguration.RoomDefaults
{
    using CoCon.Client.Framework.Caliburn;
    using CoCon.Client.Framework.Services.RoomConfiguration.RoomConfiguration;
    using Caliburn.Micro;

    public class RoleManagementViewModel : Screen
    {
        private readonly IRoomConfigurationService _RoomConfigurationService;

        private RoleSettingsModel _DelegateRoleSettings;
        private RoleSettingsModel _ChairpersonRoleSettings;

        public RoleSettingsModel DelegateRoleSettings
        {
            get { return _DelegateRoleSettings; }
            set
            {
                _DelegateRoleSettings = value;
                NotifyOfPropertyChange(() => DelegateRoleSettings);
            }
        }

        public RoleSettingsModel ChairpersonRoleSettings
        {
            get { return _ChairpersonRoleSettings; }
            set
            {
                _ChairpersonRoleSettings = value;
                NotifyOfPropertyChange(() => ChairpersonRoleSettings);
            }
        }

        public RoleManagementViewModel(IRoomConfigurationService roomConfigurationService)
        {
            _RoomConfigurationService = roomConfigurationService;
        }

        /// <summary>
        /// Both models are built before handlers are attached, so the constructors' flag
        /// assignments trigger no save. If loading fails, only an alert is shown; the exception is
        /// not logged, and the model properties keep whatever they held before.
        /// </summary>
        protected override async void OnActivate()
        {
            try
            {
                RoomConfiguration roomConfiguration = await _RoomConfigurationService.GetRoomConfigurationAsync();
                DelegateRoleSettings = new RoleSettingsModel(
                    roomConfiguration.DelegateShowSpeakerList,
                    roomConfiguration.DelegateShowRequestList,
                    roomConfiguration.DelegateShowReplyList);

                ChairpersonRoleSettings = new RoleSettingsModel(
                    roomConfiguration.ChairpersonShowSpeakerList,
                    roomConfiguration.ChairpersonShowRequestList,
                    roomConfiguration.ChairpersonShowReplyList);

                DelegateRoleSettings.OnRoleSettingsChanged += OnRoleSettingsChanged;
                ChairpersonRoleSettings.OnRoleSettingsChanged += OnRoleSettingsChanged;
            }
            catch (System.Exception e)
            {
                TelerikWindowManager.Alert("Error", "Get role settings failed.");
            }
        }

        protected override void OnDeactivate(bool close)
        {
            // Only the delegate model is null-checked; OnActivate assigns both models one after
            // the other.
            if (DelegateRoleSettings != null)
            {
                DelegateRoleSettings.OnRoleSettingsChanged -= OnRoleSettingsChanged;
                ChairpersonRoleSettings.OnRoleSettingsChanged -= OnRoleSettingsChanged;
            }

            base.OnDeactivate(close);
        }

        /// <summary>
        /// Runs synchronously inside the flag setter that raised it, after the new value is stored.
        /// Either role's change rebuilds the whole object from the current values of both roles.
        /// Any members of RoomConfiguration not set here keep their default values in the saved
        /// object.
        /// </summary>
        public void OnRoleSettingsChanged(object sender, System.EventArgs args)
        {
            try
            {
                _RoomConfigurationService.SaveRoomConfiguration(new RoomConfiguration
                {
                    DelegateShowSpeakerList = DelegateRoleSettings.ShowSpeakerList,
                    DelegateShowRequestList = DelegateRoleSettings.ShowRequestList,
                    DelegateShowReplyList = DelegateRoleSettings.ShowReplyList,
                    ChairpersonShowSpeakerList = ChairpersonRoleSettings.ShowSpeakerList,
                    ChairpersonShowRequestList = ChairpersonRoleSettings.ShowRequestList,
                    ChairpersonShowReplyList = ChairpersonRoleSettings.ShowReplyList,
                });
            }
            catch (System.Exception e)
            {
                TelerikWindowManager.Alert("Error", "Failed to update room configuration.");
            }
        }
    }
}
