/*
 * Sets up the WPF application. The constructor logs unhandled exceptions from both the UI
 * dispatcher and other threads, and startup forces software rendering for the whole process.
 */
using SolnoRia.App.MeetingTool;
using NLog;
using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;

namespace SolnoRia.App.MeetingTool
{
    /// <summary>
    /// 程式進入點
    /// </summary>
    public partial class App : Application
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>CTOR</summary>
        public App()
        {
            // Handles exceptions thrown on the UI dispatcher, while the AppDomain handler below
            // covers other threads.
            DispatcherUnhandledException += new DispatcherUnhandledExceptionEventHandler(App_DispatcherUnhandledException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
        }

        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject need not be an Exception, in which case the cast yields null; this
            // event only logs and cannot keep the process alive.
            logger.Error(e.ExceptionObject as Exception, "Not UI thread unhandle exception");
        }

        private void App_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            logger.Error(e.Exception, "UI thread unhandled exception");
            // Marking the exception handled keeps the application running instead of letting it
            // shut down.
            e.Handled = true;
        }

        /// <summary>啟動</summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            // force software rendering mode
            RenderOptions.ProcessRenderMode = RenderMode.SoftwareOnly;
            
            // The render mode is set before base.OnStartup raises the Startup event, so windows
            // created from it already render in software.
            base.OnStartup(e);
        }
    }
}
