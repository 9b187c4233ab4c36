using System.Windows.Controls;

namespace CoCon.RoomConfiguration.RoomDefaults
{
    /// <summary>
    /// Interaction logic for StandbyScreenView.xaml
    /// </summary>
    public partial class StandbyScreenView : UserControl
    {
        /// <summary>
        /// The bound properties and the BrowseBitmap and ClearLogo actions live in
        /// StandbyScreenViewModel.
        /// </summary>
        public StandbyScreenView()
        {
            InitializeComponent();
        }
    }
}
