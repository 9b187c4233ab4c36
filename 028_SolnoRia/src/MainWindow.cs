using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using NLog;

namespace SolnoRia
{
    /// <summary>
    /// The room server's main window: hidden behind its tray icon, which opens the status window; the room
    /// configuration wizard opens from it.
    /// </summary>
    public class MainWindow : Window
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        public NotifyIcon m_icon;

        private readonly CoCoSServer _server;

        public MainWindow(CoCoSServer server)
        {
            _server = server;
            m_icon = new NotifyIcon { Icon = SystemIcons.Application, Text = "CoCon Room Server", Visible = true };
            m_icon.DoubleClick += (s, e) => new RoomServerWindow(_server).Show();
        }

        public void ShowRoomConfiguration()
        {
            ShowRoomConfiguration(_server);
        }

        public void ShowRoomConfiguration(CoCoSServer server)
        {
            var wizard = new FirstTimeConfigurationWindow(server);
            wizard.TransfEvent += page => logger.Info("Room configuration closed on page " + page);
            wizard.ShowDialog();
        }
    }
}
