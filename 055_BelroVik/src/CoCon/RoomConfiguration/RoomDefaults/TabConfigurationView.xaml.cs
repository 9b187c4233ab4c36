/*
 * Loads the XAML-defined tab configuration view through InitializeComponent; no other logic is
 * here.
 */
using System.Windows.Controls;

namespace CoCon.RoomConfiguration.RoomDefaults
{
    /// <summary>
    /// Interaction logic for TabConfigurationView.xaml
    /// </summary>
    public partial class TabConfigurationView : UserControl
    {
        public TabConfigurationView()
        {
            InitializeComponent();
        }
    }
}
