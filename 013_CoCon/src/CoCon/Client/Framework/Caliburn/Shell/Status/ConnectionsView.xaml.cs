/*
 * WPF code-behind whose only work is loading its XAML markup via InitializeComponent.
 */
using System.Windows.Controls;

namespace CoCon.Client.Framework.Caliburn.Shell.Status
{
    /// <summary>
    /// Interaction logic for ConnectionsView.xaml
    /// </summary>
    public partial class ConnectionsView : UserControl
    {
        public ConnectionsView()
        {
            InitializeComponent();
        }
    }
}
