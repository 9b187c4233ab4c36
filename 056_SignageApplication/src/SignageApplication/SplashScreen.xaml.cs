/*
 * Shows a splash window that stays up for at least minShowTimeSeconds. Window_Loaded records when
 * the window appeared and then either starts a background thread running load or, when the window
 * was constructed with show false, closes at once through close(). close() waits out the minimum
 * time on the calling thread and then marshals the actual Close onto the window's dispatcher. The
 * show and hide storyboards are taken from the window's XAML resources.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;
using System.Threading;
using System.Windows.Threading;
using NLog;
using System.Net.NetworkInformation;

namespace SignageApplication
{
    /// <summary>
    /// Interaction logic for SplashScreen.xaml
    /// </summary>
    public partial class SplashScreen : Window
    {
        public static int minShowTimeSeconds = 3;

        readonly Storyboard Hideboard;
        readonly Storyboard Showboard;
        delegate void ShowDelegate(string txt);
        delegate void HideDelegate();
        readonly HideDelegate hideDelegate;
        readonly ShowDelegate showDelegate;
        Thread loadingThread;
        DateTime showTime;

        public bool show { get; set; }

        /// <summary>
        /// Registered as a dependency property so the window's XAML can bind to Version.
        /// </summary>
        public static readonly DependencyProperty VersionProperty =
             DependencyProperty.Register("Version", typeof(string), typeof(SplashScreen));
        public string Version
        {
            get { return (string)GetValue(VersionProperty); }
            set { SetValue(VersionProperty, value); }
        }

        public SplashScreen(bool show)
        {
            this.show = show;
            InitializeComponent();
            showDelegate = new ShowDelegate(showText);
            hideDelegate = new HideDelegate(hideText);
            Showboard = this.Resources["showStoryBoard"] as Storyboard;
            Hideboard = this.Resources["HideStoryBoard"] as Storyboard;
        }

        public void close()
        {
            this.show = false;
            // The check measures time since loading, but the sleep is the full minimum rather than
            // the remainder. If the window was shown 1 second ago, the caller sleeps 3 more
            // seconds, about 4 in all.
            if (DateTime.Now.Subtract(showTime).TotalSeconds < minShowTimeSeconds)
            {
                Thread.Sleep(minShowTimeSeconds * 1000);
            }
            // Invoke runs Close on the window's UI thread and blocks until it finishes, so close()
            // can be called from a worker thread.
            this.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
            {
                this.Close();
            }));
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.showTime = DateTime.Now;
            if (show)
            {
                this.loadingThread = new Thread(load);
                this.loadingThread.Start();
            }
            else
            {
                this.close();
            }
        }

        private void load()
        {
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
