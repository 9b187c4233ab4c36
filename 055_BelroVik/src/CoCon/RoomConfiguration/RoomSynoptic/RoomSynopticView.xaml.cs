using System.Windows.Controls;

namespace CoCon.RoomConfiguration.RoomSynoptic
{
    /// <summary>
    /// View of one synoptic tab: its seat placement actions over the synoptic (the view model's
    /// SynopticView) between its properties and its room nodes, bound by name.
    /// </summary>
    public partial class RoomSynopticView : UserControl
    {
        public RoomSynopticView()
        {
            InitializeComponent();
        }
    }
}
