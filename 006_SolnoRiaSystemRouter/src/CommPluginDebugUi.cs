/*
 * Abstract WPF window that a plugin can show for debugging. Subclasses display logged traffic,
 * commands and a timer string. Both constructors hook Closing, so closing the window only hides it
 * and the same instance can be shown again.
 */
using System.ComponentModel;
using System.Windows;

namespace SolnoRia.SystemRouter
{
    /// <summary>
    /// The purpose of a UI is that you can do some configuration in it.
    /// </summary>
    public abstract class CommPluginDebugUi : Window
    {
        public ICommPlugin Plugin { get; set; }

        protected CommPluginDebugUi(ICommPlugin plugin)
        {
            Plugin = plugin;
            Closing += Window_Closing;
        }

        protected CommPluginDebugUi()
        {
            Closing += Window_Closing;
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Cancelling keeps the window object alive; Hide then makes it invisible instead.
            e.Cancel = true;
            Hide();
        }
        
        public abstract void LogCommunication(string communicationString, bool isIncoming);

        public abstract void LogCommand(string command);

        public abstract void SetTimer(string time);

    }
}
