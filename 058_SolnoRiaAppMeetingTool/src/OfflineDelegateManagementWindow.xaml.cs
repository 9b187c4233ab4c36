using System.ComponentModel;
using SolnoRia.ClientFramework;

namespace SolnoRia.App.MeetingTool
{
    /// <summary>
    /// The delegates and groups kept on this machine while the server cannot be reached (read only); closing only
    /// hides the window unless ForceClosing.
    /// </summary>
    public partial class OfflineDelegateManagementWindow
    {
        public OfflineDelegateManagementWindow(ClientViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }

        public bool ForceClosing { get; set; }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (!ForceClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
