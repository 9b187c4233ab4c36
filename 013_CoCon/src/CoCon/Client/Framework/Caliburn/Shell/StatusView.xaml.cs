using System.Windows.Controls;

namespace CoCon.Client.Framework.Caliburn.Shell
{
    /// <summary>
    /// View for StatusViewModel in the shell: its buttons open the connections and health issues
    /// dialogs, bound by name.
    /// </summary>
    public partial class StatusView : UserControl
    {
        public StatusView()
        {
            InitializeComponent();
        }
    }
}
