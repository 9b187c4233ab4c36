using System.Windows;
using SolnoRia.ClientFramework;

namespace SolnoRia.ClientControls
{
    /// <summary>
    /// The login window of the tools: the login panel with OK, Cancel and, when offline work is
    /// allowed, Offline. A successful or offline sign-in closes it with true, a failed one with
    /// false (the caller reads getLastResult() and may show it again), Cancel with false.
    /// </summary>
    public partial class SolnoRiaLoginDialog : Window
    {
        public SolnoRiaLogin loginControl;

        public SolnoRiaLoginDialog(ClientViewModel viewModel, string userName, string userPassword,
            string clientType, string clientName, bool allowOffline)
        {
            InitializeComponent();
            loginControl = new SolnoRiaLogin(viewModel, userName, userPassword, clientType, clientName) { ShowButtons = false };
            loginControl.LogginEvent += LoginControl_LogginEvent;
            loginHost.Content = loginControl;
            offlineButton.Visibility = allowOffline ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>True once the user chose to work without a server.</summary>
        public bool OfflineChosen { get; private set; }

        /// <summary>Closes the shown dialog with this result (the login panel sets it after an automatic login).</summary>
        public bool Result
        {
            get { return DialogResult == true; }
            set { DialogResult = value; }
        }

        public ClientCoreResult.Result getLastResult() => loginControl.lastResult;

        private void LoginControl_LogginEvent(int attempt, bool success, bool offline)
        {
            OfflineChosen = offline;
            DialogResult = success;
        }

        private void Ok_Click(object sender, RoutedEventArgs e) => loginControl.OK();

        private void Offline_Click(object sender, RoutedEventArgs e) => loginControl.Offline();
    }
}
