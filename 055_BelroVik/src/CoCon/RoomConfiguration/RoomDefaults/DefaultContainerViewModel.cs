/*
 * Conducts five child screens that are all active at the same time, shown as one main screen
 * titled with a localized string. Each activation fetches the children from the IoC container,
 * adds them and activates them together. Deactivation deactivates and then removes them, so Items
 * does not pile up duplicates across repeated activations.
 */
namespace CoCon.RoomConfiguration.RoomDefaults
{
    using System.Linq;
    using CoCon.Client.Framework.Caliburn;
    using CoCon.Client.Framework.Caliburn.Shell;
    using CoCon.Client.Framework.Resources.Localization;
    using Caliburn.Micro;

    public class DefaultContainerViewModel : Conductor<Screen>.Collection.AllActive, IMainScreen
    {
        public bool HasRibbon => false;
        public bool NeedsCentralUnitConnection => true;

        public DefaultContainerViewModel()
        {
            SetDisplayName();
        }

        protected override void OnActivate()
        {
            Items.Add(IoC.Get<DefaultsViewModel>());
            Items.Add(IoC.Get<DefaultNameplateViewModel>());
            Items.Add(IoC.Get<TabConfigurationViewModel>());
            Items.Add(IoC.Get<RoleManagementViewModel>());
            Items.Add(IoC.Get<StandbyScreenViewModel>());
            // ToList takes a snapshot, so activating each item cannot disturb the enumeration of
            // Items.
            this.Items.ToList().ForEach(item => this.ActivateItem(item));
        }

        protected override void OnDeactivate(bool close)
        {
            this.Items.ToList().ForEach(item => this.DeactivateItem(item, close));

            base.OnDeactivate(close);
            // Clearing after the base call empties the list, so the next OnActivate starts again
            // from five freshly fetched screens.
            Items.Clear();
        }

        private void SetDisplayName()
        {
            DisplayName = Strings.RoomConfig_Defaults;
        }
    }
}
