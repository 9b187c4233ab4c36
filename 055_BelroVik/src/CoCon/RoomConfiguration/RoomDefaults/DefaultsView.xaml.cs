using System.Windows.Controls;

namespace CoCon.RoomConfiguration.RoomDefaults
{
    /// <summary>
    /// Interaction logic for DefaultsView.xaml
    /// </summary>
    public partial class DefaultsView : UserControl
    {
        /// <summary>
        /// Its content is the RadPropertyGrid named rootElement.
        /// Code-behind for the room defaults view; all state and behaviour live in
        /// DefaultsViewModel.
        /// </summary>
        public DefaultsView()
        {
            InitializeComponent();
        }
    }
}
