/*
 * Loads the UniCOS/UniBOX tab configurations from the room configuration service when the screen
 * activates and exposes them as an observable collection for binding. ShowOrHideTab sends one tab
 * configuration back to the service. Both methods are async void, so failures are caught inside
 * and reported with an alert rather than reaching the caller. A failed load still leaves an empty,
 * non-null collection.
 */
using System;
using System.Collections.ObjectModel;
using Caliburn.Micro;
using CoCon.Client.Framework.Caliburn;
using CoCon.Client.Framework.Services.RoomConfiguration;

namespace CoCon.RoomConfiguration.RoomDefaults
{
    using RoomConfiguration = CoCon.Client.Framework.Services.RoomConfiguration.RoomConfiguration;

    public class TabConfigurationViewModel : Screen
    {
        #region Parameters
        /// <summary>
        /// RoomConfiguration resolves through the alias to
        /// CoCon.Client.Framework.Services.RoomConfiguration.RoomConfiguration, not to the
        /// enclosing CoCon.RoomConfiguration namespace, which the bare name would otherwise find
        /// first.
        /// </summary>
        private readonly RoomConfiguration.IRoomConfigurationService _roomConfigurationService;
        private ObservableCollection<RoomConfiguration.UnicosTabConfiguration> _tabConfigurations;

        public ObservableCollection<RoomConfiguration.UnicosTabConfiguration> TabConfigurations
        {
            get
            {
                return this._tabConfigurations;
            }
            set
            {
                this._tabConfigurations = value;
                this.NotifyOfPropertyChange(() => this.TabConfigurations);
            }
        }
        #endregion

        public TabConfigurationViewModel(RoomConfiguration.IRoomConfigurationService roomConfigurationService)
        {
            this._roomConfigurationService = roomConfigurationService;
        }

        protected override async void OnActivate()
        {
            try
            {
                var tabs = await _roomConfigurationService.GetUnicosTabConfigurationsAsync();
                // The fetched sequence is copied into a new collection, and replacing the property
                // notifies the view to rebind.
                this.TabConfigurations = new ObservableCollection<RoomConfiguration.UnicosTabConfiguration>(tabs);
            }
            catch (Exception)
            {
                TabConfigurations = new ObservableCollection<RoomConfiguration.UnicosTabConfiguration>();
                TelerikWindowManager.Alert("Error", "Load UniCOS/UniBOX tab configurations failed");
            }
        }

        /// <summary>
        /// Sends the given tab object as it is; on failure an alert is shown, and the object in
        /// TabConfigurations is left as it is.
        /// </summary>
        public async void ShowOrHideTab(RoomConfiguration.UnicosTabConfiguration unicosTab)
        {
            try
            {
                await _roomConfigurationService.ChangeUnicosTabConfigurationAsync(unicosTab);
            }
            catch (Exception)
            {
                TelerikWindowManager.Alert("Error", "Set UniCOS/UniBOX tab configuration failed");
            }
        }
    }
}
