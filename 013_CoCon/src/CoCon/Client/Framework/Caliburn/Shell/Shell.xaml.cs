using System.Windows.Controls;

namespace CoCon.Client.Framework.Caliburn.Shell
{
    public partial class Shell : UserControl
    {
        /// <summary>
        /// View for ShellViewModel; the TabControl named Items is bound by Caliburn convention to
        /// the conducted screens, the active one's ribbon above them beside status and settings.
        /// </summary>
        public Shell()
        {
            InitializeComponent();
        }
    }
}
