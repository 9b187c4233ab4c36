/*
 * Status and maintenance window for a CoCoSServer, bound to itself as DataContext. The constructor
 * fills T-Cast details when the license check reports that module, lists the host's IPv4 addresses
 * and subscribes to room-service events so those fields stay current. Button handlers run slow
 * work (a database connection test, a plugin restart, a central unit reboot) on thread-pool tasks
 * and re-enable controls through the Dispatcher after fixed delays. Key shortcuts on the tab items
 * toggle a plugin panel or open the plugin's control, and a voting form forwards parsed ids to the
 * server's voting manager.
 */
using SolnoRia.DataAccess;
using SolnoRia.Processor;
using SolnoRia.SystemRouter;
using NLog;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

namespace SolnoRia
{
    /// <summary>
    /// Interaction logic for RoomServerWindow.xaml
    /// </summary>
    public partial class RoomServerWindow : Window, INotifyPropertyChanged
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        private DatabaseSettings _DatabaseSettingsCache;
        private bool _TcastState;
        private Visibility _TcastLicense;
        private string _TcastUserName;
        private string _TcastCustomerCode;
        /// <summary>
        /// Null before the first test and while a test runs; the Hyperlink_Click task clears it
        /// first and then stores the result.
        /// </summary>
        private DatabaseState? _DatabaseState;
        private string _IP;
        private string _roomServiceStatus;
        private string _CRPVersion;
        private string _roomServiceErsConnection;
        /// <summary>
        /// Shared by both hyperlink handlers: a click starts a background task only while it is
        /// false, and the task itself sets it and clears it again.
        /// </summary>
        private bool checking;

        public RoomServerWindow(CoCoSServer cocosserver)
        {
            // Any failure during setup is logged and swallowed, so the window still opens with
            // whatever fields were assigned before the exception.
            try
            {
                //taken from the user policy OS setting
                Language = XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.IetfLanguageTag);

                Server = cocosserver;

                InitializeComponent();

                // Pointing DataContext at the window lets the XAML bind to its properties;
                // bindings created by InitializeComponent re-evaluate when it is set.
                DataContext = this;

                // Only when the out flag comes back true is the T-Cast panel shown and the login
                // name (the Key of the login info) and customer code fetched; otherwise both stay
                // null.
                Server.Processor.License.GetModuleParameters("T-Cast", out var isT5000);
                if (isT5000)
                {
                    TcastLicense = Visibility.Visible;

                    // Get username & customer code
                    TcastUserName = Server.Processor.GetTcastLoginInfo().Key;
                    TcastCustomerCode = Server.Processor.GetTcastCustomerInfo();
                }
                else
                    TcastLicense = Visibility.Collapsed;

                IP = GetIP();

                // Current values are read first, and the events then keep them up to date; each
                // handler below just assigns the property, which raises PropertyChanged for the
                // bindings.
                RoomServiceErsConnection = Server.Processor.RoomServiceManagement.ErsConnection;
                RoomServiceStatus = Server.Processor.RoomServiceManagement.RoomServiceProcessorStatus;
                Server.Processor.RoomServiceManagement.RoomServiceStatusChanged += RoomServiceManagement_RoomServiceStatusChanged;
                Server.Processor.RoomServiceManagement.ErsConnectionChanged += RoomServiceManagement_ErsConnectionChanged;
            }
            catch (Exception e)
            {
                logger.Error(e, "");
            }
        }


        private void RoomServiceManagement_ErsConnectionChanged(string connection)
        {
            RoomServiceErsConnection = connection;
        }

        private void RoomServiceManagement_RoomServiceStatusChanged(string status)
        {
            RoomServiceStatus = status;
        }

        public CoCoSServer Server { get; set; }
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Like the other guarded setters here, it skips only when the old value is non-null and
        /// Equals the new one, so assigning null over null still raises PropertyChanged.
        /// </summary>
        public DatabaseSettings DatabaseSettingsCache
        {
            get
            {
                return _DatabaseSettingsCache;
            }
            set
            {
                if (_DatabaseSettingsCache != null && _DatabaseSettingsCache.Equals(value))
                    return;
                _DatabaseSettingsCache = value;
                RaisePropertyChanged("DatabaseSettingsCache");
            }
        }

        public bool TcastState
        {
            get
            {
                return _TcastState;
            }
            set
            {
                if (_TcastState == value)
                    return;
                _TcastState = value;
                RaisePropertyChanged("TcastState");
            }
        }

        public Visibility TcastLicense
        {
            get
            {
                return _TcastLicense;
            }

            set
            {
                if (_TcastLicense == value)
                    return;
                _TcastLicense = value;
                RaisePropertyChanged("TcastLicense");
            }
        }

        public string TcastUserName
        {
            get
            {
                return _TcastUserName;
            }
            set
            {
                if (_TcastUserName != null && _TcastUserName.Equals(value))
                    return;
                _TcastUserName = value;
                RaisePropertyChanged("TcastUserName");
            }
        }

        public string TcastCustomerCode
        {
            get
            {
                return _TcastCustomerCode;
            }

            set
            {
                if (_TcastCustomerCode != null && _TcastCustomerCode.Equals(value))
                    return;
                _TcastCustomerCode = value;
                RaisePropertyChanged("TcastCustomerCode");
            }
        }

        /// <summary>
        /// Nullable, so Equals compares the enum values; null means no test result is available
        /// yet.
        /// </summary>
        public DatabaseState? DatabaseState
        {
            get
            {
                return _DatabaseState;
            }

            set
            {
                if (_DatabaseState != null && _DatabaseState.Equals(value))
                    return;
                _DatabaseState = value;
                RaisePropertyChanged("DatabaseState");
            }
        }

        /// <summary>
        /// Starts as an empty collection; a replacement is skipped only when it Equals the current
        /// one, which for ObservableCollection is reference equality.
        /// </summary>
        private ObservableCollection<string> _CustomerCode = new ObservableCollection<string>();
        public ObservableCollection<string> CustomerCode
        {
            get
            {
                return _CustomerCode;
            }

            set
            {
                if (_CustomerCode != null && _CustomerCode.Equals(value))
                    return;
                _CustomerCode = value;
                RaisePropertyChanged("CustomerCode");
            }
        }

        public string IP
        {
            get
            {
                return _IP;
            }

            set
            {
                if (_IP != null && _IP.Equals(value))
                    return;
                _IP = value;
                RaisePropertyChanged("IP");
            }
        }

        /// <summary>
        /// Unlike the guarded setters above, this one raises PropertyChanged on every assignment,
        /// even when the status is unchanged.
        /// </summary>
        public string RoomServiceStatus
        {
            get { return _roomServiceStatus; }
            set
            {
                _roomServiceStatus = value;
                RaisePropertyChanged(nameof(RoomServiceStatus));
            }
        }

        public string CRPVersion
        {
            get { return _CRPVersion; }
            set
            {
                _CRPVersion = value;
                RaisePropertyChanged(nameof(CRPVersion));
            }
        }

        public string RoomServiceErsConnection
        {
            get { return _roomServiceErsConnection; }
            set
            {
                _roomServiceErsConnection = value;
                RaisePropertyChanged(nameof(RoomServiceErsConnection));
            }
        }



        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Requires the application's main window to be a MainWindow; the room configuration is
        /// shown by that window, not by this one.
        /// </summary>
        private void StartSetup_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)Application.Current.MainWindow).ShowRoomConfiguration();
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so each test reads as (System key with that SystemKey)
        /// or the plain key; WPF reports F10 as Key.System with SystemKey F10, which is why both
        /// forms are checked. F10 toggles PluginGrid, F11 opens the selected plugin's control in
        /// its own window, and F12 is only marked handled so it goes no further.
        /// </summary>
        private void TabItem_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.System && e.SystemKey == Key.F10 || e.Key == Key.F10)
            {
                if (PluginGrid.Visibility == Visibility.Visible)
                    PluginGrid.Visibility = Visibility.Collapsed;
                else
                    PluginGrid.Visibility = Visibility.Visible;
                e.Handled = true;
            }
            else if (e.Key == Key.System && e.SystemKey == Key.F11 || e.Key == Key.F11)
            {
                Server.SystemRouter.SelectedPlugin.GUIShowUserControlInWindow();
                e.Handled = true;
            }
            else if (e.Key == Key.System && e.SystemKey == Key.F12 || e.Key == Key.F12)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Hands the Log folder under the configuration folder to Process.Start, which opens it for
        /// browsing.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Process.Start(SettingsHelper.CONFIGFILEFOLDER + "\\Log");
        }

        /// <summary>
        /// Picks the log folder inside the local system profile's application data, using the
        /// SysWOW64 path on a 64-bit OS and System32 otherwise, then opens it the same way.
        /// </summary>
        private void Button_Click1(object sender, RoutedEventArgs e)
        {
            string executableLocation = "";
            if (Environment.Is64BitOperatingSystem)
            {
                executableLocation = "C:\\Windows\\SysWOW64\\config\\systemprofile\\AppData\\Local\\Dalvator Conference\\CoCon";
            }
            else
            {
                executableLocation = "C:\\Windows\\System32\\config\\systemprofile\\AppData\\Local\\Dalvator Conference\\CoCon";
            }
            Process.Start(executableLocation + "\\log");
        }

        private void F11Button_Click(object sender, RoutedEventArgs e)
        {
            Server.SystemRouter.SelectedPlugin.GUIShowUserControlInWindow();
        }

        /// <summary>
        /// The connection test runs on a thread-pool task so the UI stays responsive; DatabaseState
        /// is cleared to null before the call and set to the returned state afterward.
        /// </summary>
        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            if (!checking)
            {
                Task.Factory.StartNew(() =>
                {
                    checking = true;
                    DatabaseState = null;
                    CoCoSEntitiesHelper helper = new CoCoSEntitiesHelper();
                    DatabaseState = helper.TestConnection();
                    checking = false;
                });
            }
        }

        private void TcastHyperlink_Click(object sender, RoutedEventArgs e)
        {
            if (!checking)
            {
                Task.Factory.StartNew(() =>
                {
                    checking = true;
                    checking = false;
                });
            }
        }

        private string GetIP()
        {
            IPAddress[] LocalIP = Dns.GetHostEntry(Dns.GetHostName()).AddressList;
            string ip = null;
            for (int i = 0; i < LocalIP.Count(); i++)
            {
                if (LocalIP[i].AddressFamily == AddressFamily.InterNetwork)
                {
                    ip += LocalIP[i].ToString();
                    ip += ", ";
                }
            }
            // With no IPv4 address the loop never appends, so ip stays null and the method returns
            // null.
            if (ip != null)
                ip = ip.TrimEnd(new char[] { ',', ' ' });
            return ip;
        }

        /// <summary>
        /// The plugin is unloaded, reloaded and reconnected, in that order, on a background task,
        /// with half-second pauses between steps.
        /// </summary>
        private void ReInitPlugin_Click(object sender, RoutedEventArgs e)
        {
            logger.Info("User clicked Restart of the System Connection...");

            _ = Task.Factory.StartNew(() =>
              {
                  if (Server.SystemRouter != null && Server.SystemRouter.SelectedPlugin != null)
                  {
                      Server.SystemRouter.SelectedPlugin.UnloadSystemPlugin();
                  }

                  Thread.Sleep(500);
                  Server.SystemRouter.SelectedPlugin.LoadSystemPlugin();

                  Thread.Sleep(500);
                  Server.SystemRouter.SelectedPlugin.Connect();
              });

            // Both maintenance buttons stay disabled for a fixed ten seconds, whatever the restart
            // task is doing. The re-enable goes through the Dispatcher because the timer task runs
            // off the UI thread, and WPF controls may only be changed on their own thread.
            RestartSystemConnectionButton.IsEnabled = false;
            RebootCUButton.IsEnabled = false;
            Task.Factory.StartNew(() =>
            {
                Thread.Sleep(10000);
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    RestartSystemConnectionButton.IsEnabled = true;
                    RebootCUButton.IsEnabled = true;
                }));
            });
        }

        /// <summary>
        /// Follows the same pattern as the restart handler, but the reboot call runs alone and the
        /// buttons stay disabled for twenty seconds.
        /// </summary>
        private void ReBootPlugin_Click(object sender, RoutedEventArgs e)
        {
            logger.Info("User clicked Reboot the Central Unit...");

            _ = Task.Factory.StartNew(() =>
              {
                  Server.SystemRouter.SelectedPlugin.Reboot();
              });

            RestartSystemConnectionButton.IsEnabled = false;
            RebootCUButton.IsEnabled = false;
            Task.Factory.StartNew(() =>
            {
                Thread.Sleep(20000);
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    RestartSystemConnectionButton.IsEnabled = true;
                    RebootCUButton.IsEnabled = true;
                }));
            });
        }

        /// <summary>
        /// Any edit to the user name field sets TcastState back to false.
        /// </summary>
        private void userName_TextChanged(object sender, TextChangedEventArgs e)
        {
            TcastState = false;
        }

        /// <summary>
        /// When the license tab is showing, the system tab is selected and the license tab is
        /// reselected in a later Dispatcher pass, so the tab's content leaves and re-enters the
        /// visual tree; with any other tab selected, the selection stays as it is.
        /// </summary>
        public void UpdateSelectTab()
        {
            if (tbLicense.IsSelected)
            {
                tbSystem.IsSelected = true;
                Task.Factory.StartNew(() =>
                {
                    Dispatcher.BeginInvoke((Action)(() =>
                    {
                        tbLicense.IsSelected = true;
                    }));
                }
                );
            }
        }

        /// <summary>
        /// SelectionChanged also bubbles up from selectors inside the tabs, so the settings are
        /// reloaded on any such event while the database tab is selected; marking it handled stops
        /// it from bubbling further.
        /// </summary>
        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (DatabaseTab.IsSelected)
                DatabaseSettingsCache = Server.Processor.GetDatabaseSettings();
            e.Handled = true;
        }

        private void Stop_Click(object sender, RoutedEventArgs e)
        {
            Server?.CancelCheck();
        }

        private void ButtonVote_Click(object sender, RoutedEventArgs e)
        {
            // Empty or non-numeric input sends nothing.
            if (!int.TryParse(TbSystemUnitId.Text, out var systemUnitId) || !int.TryParse(TbVoteNumber.Text, out var voteNumber) || !int.TryParse(TbMeetingDelegateId.Text, out var meetingDelegateId) || !int.TryParse(TbVoteForMeetingDelegateId.Text, out var voteForMeetingDelegateId))
                return;
            // Reached only when all four ids parse; they are passed as system unit id, vote
            // number, meeting delegate id and voted-for delegate id.
            Server?.Processor?.VotingManager.VoteButtonPushDown(systemUnitId, voteNumber, meetingDelegateId, voteForMeetingDelegateId);
        }
    }
}
