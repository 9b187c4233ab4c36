/*
 * Code-behind for the booth configuration user control; it only loads the XAML-defined layout.
 */
using System.Windows.Controls;

namespace CoCon.RoomConfiguration.EditBooth
{
    /// <summary>
    /// Interaction logic for BoothConfigurationView.xaml
    /// </summary>
    public partial class BoothConfigurationView : UserControl
    {
        public BoothConfigurationView()
        {
            InitializeComponent();
        }
    }
}
