using System;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace SolnoRia.ClientControls
{
    /// <summary>
    /// The status bar of the tools' main windows with its "log out" button: it sets LoggingOut and raises
    /// RestartEvent, on which the tool starts anew to its login.
    /// </summary>
    public class SolnoRiaStatusBar : StatusBar
    {
        public SolnoRiaStatusBar()
        {
            var logOut = new Button { Content = "Log out" };
            logOut.Click += (s, e) =>
            {
                LoggingOut = true;
                RestartEvent?.Invoke(this, EventArgs.Empty);
                LoggingOut = false;
            };
            Items.Add(new StatusBarItem { Content = logOut });
        }

        public bool LoggingOut { get; private set; }

        public event EventHandler RestartEvent;
    }
}
