using System.Windows.Controls;

namespace CoCon.AudioApplication.Configuration.Routing
{
    /// <summary>
    /// View of an output group in RoutingView; its elements are bound by name, and a press is passed to the
    /// view model, which tells selection from double click.
    /// </summary>
    public partial class OutputGroupView : UserControl
    {
        public OutputGroupView()
        {
            InitializeComponent();
        }
    }
}
