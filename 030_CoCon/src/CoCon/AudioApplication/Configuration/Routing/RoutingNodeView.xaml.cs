using System.Windows.Controls;

namespace CoCon.AudioApplication.Configuration.Routing
{
    /// <summary>
    /// View of a routing node (a cell of the matrix) in RoutingView; its elements are bound by name, and a press is passed to the
    /// view model, which tells selection from double click.
    /// </summary>
    public partial class RoutingNodeView : UserControl
    {
        public RoutingNodeView()
        {
            InitializeComponent();
        }
    }
}
