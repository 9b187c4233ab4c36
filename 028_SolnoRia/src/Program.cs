using System;
using System.Runtime.CompilerServices;
using System.Windows;

namespace SolnoRia
{
    /// <summary>
    /// The room server's start, a WPF program: it composes the server from the parts beside it, opens the room
    /// configuration wizard until the server can start (the program ends when the wizard is cancelled), starts it and
    /// runs behind the main window's tray icon; the server is shut down when the application exits.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            // The server is composed before any WPF type is touched: Run, which names them, is compiled when called.
            var server = new CoCoSServer();
            Run(server);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Run(CoCoSServer server)
        {
            var app = new Application();
            var mainWindow = new MainWindow(server);
            app.MainWindow = mainWindow;
            while (!server.CanStart())
            {
                if (mainWindow.ShowRoomConfiguration() != true)
                    return;
            }
            server.Start();
            app.Exit += (sender, e) => server.ShutDown();
            app.Run();
        }
    }
}
