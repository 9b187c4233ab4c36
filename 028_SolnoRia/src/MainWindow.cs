using System;
using System.Drawing;
using System.Linq;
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
            // The central unit's licence arrives on the start-up chain's thread: the open status windows show it anew.
            _server.OnGetRemoteLicense += () => Dispatcher.BeginInvoke((Action)(() =>
            {
                foreach (var window in System.Windows.Application.Current.Windows.OfType<RoomServerWindow>())
                    window.UpdateSelectTab();
            }));
        }

        public bool? ShowRoomConfiguration()
        {
            return ShowRoomConfiguration(_server);
        }

        public bool? ShowRoomConfiguration(CoCoSServer server)
        {
            var wizard = new FirstTimeConfigurationWindow(server);
            wizard.TransfEvent += page => logger.Info("Room configuration closed on page " + page);
            return wizard.ShowDialog();
        }
    }
}
