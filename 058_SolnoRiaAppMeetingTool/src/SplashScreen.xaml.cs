/*
 * A startup window that records when it loaded and then either starts a background thread or
 * closes at once, depending on the show flag. Closing waits for a minimum display time and then
 * hands the actual Close to the window's dispatcher, so any thread may call close. The two
 * storyboards come from the window's resources and run through private delegates.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Media.Animation;

namespace SolnoRia.App.MeetingTool
{
    public partial class SplashScreen : Window
    {
        public bool show { get; set; }

        /// <summary>
        /// Static, so it is shared by every instance; the value is in seconds.
        /// </summary>
        public static int minShowTimeSeconds = 2;

        private readonly Storyboard Hideboard;
        private readonly Storyboard Showboard;
        private delegate void ShowDelegate(string txt);
        private delegate void HideDelegate();

        readonly HideDelegate hideDelegate;
        readonly ShowDelegate showDelegate;

        Thread loadingThread;

        /// <summary>
        /// Set in Window_Loaded. If close runs before that, it still holds its default value, so
        /// the elapsed time is huge and no wait happens.
        /// </summary>
        DateTime showTime;

        public static readonly DependencyProperty VersionProperty =
            DependencyProperty.Register("Version", typeof(string), typeof(SplashScreen));

        public string Version
        { 
            set
            {
                SetValue(VersionProperty, value);
                
            }

            get
            {
                return (string)GetValue(VersionProperty);
            }
        }

        /// <summary>
        /// Loadingscreens are shown for a minimum of minShowTimeSeconds, to prevent flickering.
        /// </summary>
        /// <param name="show"></param>
#pragma warning disable CS1591 // Fehlendes XML-Kommentar für öffentlich sichtbaren Typ oder Element

        public SplashScreen(bool show)
        {
            this.show = show;
            InitializeComponent();
            showDelegate = showText;
            hideDelegate = hideText;
            // With as, a missing or differently typed resource yields null instead of throwing.
            Showboard = Resources["showStoryBoard"] as Storyboard;
            Hideboard = Resources["HideStoryBoard"] as Storyboard;
        }

#pragma warning restore CS1591 // Fehlendes XML-Kommentar für öffentlich sichtbaren Typ oder Element

        /// <summary>
        /// Closes the Splashscreen after a minimum showtime of minShowTimeSeconds.
        /// </summary>
        public void close()
        {
            show = false;
            // The sleep is the full minimum, not the remainder. Closing 0.5 s after loading with
            // minShowTimeSeconds = 2 sleeps 2 s, about 2.5 s in total.
            if (DateTime.Now.Subtract(showTime).TotalSeconds < minShowTimeSeconds)
            {
                Thread.Sleep(minShowTimeSeconds * 1000);
            }

            // Invoke blocks until Close has run on the window's own thread, which WPF requires.
            Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() => Close()));
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            showTime = DateTime.Now;
            // When show is false, close runs on the UI thread, so its sleep pauses that thread.
            if (show)
            {
                loadingThread = new Thread(load);
                loadingThread.Start();

            }
            else
                close();
        }

        private void load()
        {
        }

        private void showText(string txt)
        {
            BeginStoryboard(Showboard);
        }

        private void hideText()
        {
            BeginStoryboard(Hideboard);

        }
    }

}
