using System.Threading.Tasks;
using System.Windows;
using SolnoRia;

namespace SignageApplication
{
    /// <summary>
    /// The signage display window (App's StartupUri): shows the splash screen while it starts and keeps its settings
    /// in the clients' settings folder.
    /// </summary>
    public partial class MainWindow : Window
    {
        public static readonly string CONFIGFILEFOLDER = SettingsHelper.CONFIGFILEFOLDER;

        public SignageSettings Settings { get; } = new SignageSettings();

        public MainWindow()
        {
            var splashScreen = new SplashScreen(true);
            splashScreen.Show();
            Settings.FindConfigurationFile(SettingsHelper.CONFIGSIGNAGE);
            InitializeComponent();
            // close() waits out the splash's shortest showing time, so it runs off the window's thread.
            Loaded += (sender, e) => Task.Run(() => splashScreen.close());
        }
    }
}
