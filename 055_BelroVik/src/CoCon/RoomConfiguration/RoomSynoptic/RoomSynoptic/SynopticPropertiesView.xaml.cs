using System.Windows.Controls;

namespace CoCon.RoomConfiguration.RoomSynoptic.RoomSynoptic
{
    /// <summary>
    /// View for SynopticPropertiesViewModel beside the synoptic: its size and colour, grid settings
    /// and background image, bound by name.
    /// </summary>
    public partial class SynopticPropertiesView : UserControl
    {
        public SynopticPropertiesView()
        {
            InitializeComponent();
        }
    }
}
