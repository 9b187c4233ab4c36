using System.Windows.Controls;

namespace CoCon.AudioApplication.Configuration.Routing
{
    /// <summary>
    /// View of one column of the routing matrix in RoutingView: its nodes, one per input group,
    /// over its output group and channel names, bound by name.
    /// </summary>
    public partial class VerticalChannelView : UserControl
    {
        public VerticalChannelView()
        {
            InitializeComponent();
        }
    }
}
