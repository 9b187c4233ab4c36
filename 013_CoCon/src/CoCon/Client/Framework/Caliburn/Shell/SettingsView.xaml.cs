using System.Windows.Controls;

namespace CoCon.Client.Framework.Caliburn.Shell
{
    /// <summary>
    /// View for SettingsViewModel, which the shell's OpenSettings shows as a dialog; its elements
    /// are bound by name.
    /// </summary>
    public partial class SettingsView : UserControl
    {
        public SettingsView()
        {
            InitializeComponent();
        }
    }
}
