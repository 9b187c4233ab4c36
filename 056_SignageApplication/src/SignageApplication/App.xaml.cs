/*
 * Sets up the WPF application: it sends unhandled exceptions from the UI dispatcher and from other
 * threads to the NLog logger, forces software rendering, and reads the command line at startup.
 * The value after a "-s" switch is stored as the "ServerName" application property, and a "-s"
 * with nothing after it sets an "Error" property instead.
 */
using System.Windows;
using NLog;
using System.Linq;
using System.Windows.Threading;
using System;
using System.Windows.Media;

namespace SignageApplication
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {

        private static Logger logger = LogManager.GetCurrentClassLogger();

        public App()
        {
            this.DispatcherUnhandledException += new DispatcherUnhandledExceptionEventHandler(App_DispatcherUnhandledException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
        }

        void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Exceptions from other threads can't be marked handled here, so this handler only
            // logs them. The cast yields null when the thrown object is not an Exception.
            logger.Error(e.ExceptionObject as Exception, "Not UI thread unhandle exception");
        }

        void App_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            logger.Error(e.Exception, "UI thread unhandled exception");
            // Marking the exception handled keeps the application running after a UI-thread
            // failure instead of letting WPF shut it down.
            e.Handled = true;
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            RenderOptions.ProcessRenderMode = System.Windows.Interop.RenderMode.SoftwareOnly;
            if (e.Args != null && e.Args.Count() > 0)
            {
                for (int i = 0;i < e.Args.Count(); i++)
                {
                    if (e.Args[i].Equals("-s"))
                    {
                        // For args "-s host1", i is 0 and the check 2 > 1 passes, so ServerName
                        // becomes "host1" and i skips past the value. For a lone "-s" the check
                        // fails and parsing stops with Error set.
                        if (e.Args.Count() >i+1 && e.Args[i+1] != null)
                        {
                            Properties["ServerName"] = e.Args[i + 1];
                            i++;
                        }
                        else
                        {
                            Properties["Error"] = "Server error";
                            break;
                        }
                    }
                }
            }
            base.OnStartup(e);
        }
    }
}
