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
        /// </summary>
        public DefaultsView()
        {
            InitializeComponent();
        }
    }
}
