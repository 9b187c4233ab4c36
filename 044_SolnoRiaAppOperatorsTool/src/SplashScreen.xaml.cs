/*
 * Splash window that plays storyboards taken from its resources and stays visible for at least
 * minShowTimeSeconds. Window_Loaded records when the window appeared. It then either starts a
 * background thread running load or, when the window was constructed with show false, calls close
 * at once. close can be called from another thread: it sleeps that thread when needed and then
 * runs Close on the window's dispatcher.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Threading;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Service;
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.Model;


namespace SolnoRia.App.OperatorsTool
{
    /// <summary>
    /// Interaction logic for SplashScreen.xaml
    /// </summary>
    public partial class SplashScreen : Window
    {
        public static readonly DependencyProperty VersionProperty =
            DependencyProperty.Register(
                "Version", typeof(String),
                typeof(SplashScreen));
        public String Version
        {
            get
            {
                return (string)GetValue(VersionProperty);
            }
            set
            {
                SetValue(VersionProperty, value);
            }
        }  

        Storyboard Hideboard;
        Storyboard Showboard;
        delegate void ShowDelegate(string txt);
        ShowDelegate showDelegate;
        delegate void HideDelegate();
        HideDelegate hideDelegate;
        Thread loadingThread;
        public bool show { get; set; }

        /// <summary>
        /// Because this is static, one value applies to every splash screen.
        /// </summary>
        public static int minShowTimeSeconds = 3;

        DateTime showTime;


        public SplashScreen(bool show)
        {
            this.show = show;
            InitializeComponent();
            showDelegate = new ShowDelegate(showText);
            hideDelegate = new HideDelegate(hideText);
            // The two resource keys differ in case and must match the XAML keys exactly.
            Showboard = this.Resources["showStoryBoard"] as Storyboard;
            Hideboard = this.Resources["HideStoryBoard"] as Storyboard;
        }

        public void close()
        {
            this.show = false;
            // The wait is the full minimum, not the remainder. Closing 1 s after display sleeps 3
            // more seconds, 4 s in total, while closing after 5 s does not wait at all.
            if ((DateTime.Now - this.showTime).TotalSeconds < minShowTimeSeconds)
            {
                Thread.Sleep(minShowTimeSeconds * 1000);
            }
            // Dispatcher.Invoke blocks until Close has run on the thread that owns the window,
            // which lets close be called from any thread.
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
            {
                this.Close();
            }));
        }

        private void load()
        {
        }


        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            showTime = DateTime.Now;
            if (show)
            {
                loadingThread = new Thread(load);
                loadingThread.Start();
            }
            else
            {
                close();
            }
        }

        private void showText(string txt)
        {
            this.BeginStoryboard(Showboard);

        }

        private void hideText()
        {
            this.BeginStoryboard(Hideboard);
        }
    }
}
