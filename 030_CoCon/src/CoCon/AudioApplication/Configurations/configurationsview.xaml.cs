using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace CoCon.AudioApplication.Configurations
{
    /// <summary>
    /// Interaktionslogik für ConfigurationsView.xaml
    /// </summary>
    public partial class ConfigurationsView : UserControl
    {
        /// <summary>
        /// Hosts the configuration pages in a tab control whose name, Items, lets Caliburn.Micro
        /// bind it to the conductor's page collection by convention; a tab's header is the
        /// configuration's name, edited in place, and the auxiliary levels are shown below.
        /// </summary>
        public ConfigurationsView()
        {
            InitializeComponent();
        }
    }
}
