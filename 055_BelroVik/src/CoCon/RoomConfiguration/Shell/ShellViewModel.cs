/*
 * Shell view model titled "CoCon Room Configurator". After each main screen activation and each
 * central unit connection change, it calls ChangeDesksPerBoothAsync with 0, but only when the
 * shell is connected and can navigate. Both handlers are async void, so failures of that call are
 * caught and logged and never passed on.
 */
using Caliburn.Micro;
using CoCon.Client.Framework;
using CoCon.Client.Framework.Caliburn.Shell;
using CoCon.Client.Framework.Resources.Localization;
using CoCon.Client.Framework.Services.EventPublisher;
using CoCon.Client.Framework.Services.RoomConfiguration.RoomConfiguration;
using System;
using System.Threading.Tasks;
using System.Windows;

namespace CoCon.RoomConfiguration.Shell
{
    public class ShellViewModel : global::CoCon.Client.Framework.Caliburn.Shell.ShellViewModel
    {
        private readonly IRoomConfigurationService _roomConfigurationService;

        private readonly ILog _log = LogManager.GetLog(typeof(ShellViewModel));

        public ShellViewModel(IRoomConfigurationService roomConfigurationService) : base ("CoCon Room Configurator")
        {
            _roomConfigurationService = roomConfigurationService;
        }

        protected override async void OnActivationProcessed(IMainScreen item, bool success)
        {
            await UpdateDesksPerBooth();

        }

        public override async void Handle(CentralUnitConnectionChanged message)
        {
            base.Handle(message);

            await UpdateDesksPerBooth();
        }

        private async Task UpdateDesksPerBooth()
        {
            // Both conditions come from the base shell; when either is false, nothing is sent.
            if (IsConnected && CanNavigate)
            {
                try
                {
                    await _roomConfigurationService.ChangeDesksPerBoothAsync(0);
                }
                catch (Exception ex)
                {
                    _log.Error(ex);
                }
            }
        }
    }
}
