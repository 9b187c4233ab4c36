using System.Windows.Controls;

namespace CoCon.RoomConfiguration.RoomSynoptic
{
    /// <summary>
    /// Interaktionslogik für RoomSynopticListView.xaml
    /// </summary>
    public partial class RoomSynopticListView : UserControl
    {
        public RoomSynopticListView()
        {
            // Tabs bind to the conductor's Items by the RadTabControl's name; a tab's header is the
            // synoptic's name, renamed in place (double click).
            InitializeComponent();
        }
    }
}
