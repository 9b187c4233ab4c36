/*
 * This control collects a user name, password and room server, then logs in through
 * ClientViewModel. The server comes either from a host typed in manually or from one picked out of
 * server discovery, and every attempt is reported through LogginEvent. On Loaded there are two
 * paths. Normally it loads the manual-host history, starts discovery and arms a timeout timer.
 * When a room host was given to the constructor, it waits five seconds on a background task, logs
 * in, and then closes the owning dialog. Proceed does all login work on the UI thread and stores
 * lastResult. It also writes the remembered-server settings that the Get* helpers read back on the
 * next Loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
using NLog;
using System.Threading.Tasks;
using SolnoRia.ClientFramework;
using WPFLocalizeExtension.Extensions;
using WPFLocalizeExtension.Engine;
using System.Threading;
using System.ServiceModel.Discovery;

namespace SolnoRia.ClientControls
{
    /// <summary>
    /// Interaction logic for SolnoRiaLogin.xaml
    /// </summary>
    public partial class SolnoRiaLogin : UserControl
    {
        /// <summary>
        /// Room host or room name read from settings on Loaded. It is null when remembering is off
        /// or there is no application name. It is compared with the first extension value of each
        /// discovered server, and it becomes RoomHost for the manual auto-login at load.
        /// </summary>
        private string defaultRoomServer = string.Empty;
        /// <summary>
        /// True when settings say the last login used manual settings. Together with a non-empty
        /// defaultRoomServer, it makes Loaded call OK() without any user input.
        /// </summary>
        private bool rememberRoomServerUsingManual = false;
        /// <summary>
        /// Hosts that logged in manually. They are loaded from settings on Loaded, and Proceed adds
        /// to them after a successful manual login before saving the list back joined by SplitStr.
        /// The Contains check keeps the same trimmed host from being stored twice.
        /// </summary>
        private List<string> historyRoomServerUsingManual = new List<string>();
        /// <summary>
        /// Separator for the history list, so a host containing this text would come back as
        /// several entries on reload.
        /// </summary>
        private const string SplitStr = "|$|";
        /// <summary>
        /// Passed through to LoginToServer unchanged; it is empty when a constructor is called
        /// without it.
        /// </summary>
        private string clientType;
        private string clientName;
        
        /// <summary>
        /// Created on Loaded only when there is no direct login, and started only when Timeout is
        /// above zero. Proceed stops it, so the timeout cannot report a failure after an attempt
        /// has begun.
        /// </summary>
        private DispatcherTimer timer;

        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Result of the latest manual or automatic login in Proceed. The direct-login continuation
        /// reads it to decide the dialog result. Offline logins leave it unchanged.
        /// </summary>
        public ClientCoreResult.Result lastResult { get; private set; }

        //
        // Dependency Properties
        //

        public static readonly DependencyProperty ViewModelProperty =
           DependencyProperty.Register("ViewModel", typeof(ClientViewModel), typeof(SolnoRiaLogin));

        public ClientViewModel ViewModel
        {
            get { return (ClientViewModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }

        public static readonly DependencyProperty ShowButtonsProperty =
            DependencyProperty.Register("ShowButtons", typeof(bool), typeof(SolnoRiaLogin), new UIPropertyMetadata(true));

        public bool ShowButtons
        {
            get { return (bool)GetValue(ShowButtonsProperty); }
            set { SetValue(ShowButtonsProperty, value); }
        }

        public static readonly DependencyProperty ShowAdvancedProperty =
            DependencyProperty.Register("ShowAdvanced", typeof(bool), typeof(SolnoRiaLogin), new UIPropertyMetadata(true));

        public bool ShowAdvanced
        {
            get { return (bool)GetValue(ShowAdvancedProperty); }
            set { SetValue(ShowAdvancedProperty, value); }
        }

        /// <summary>
        /// When true, double-clicking the room list no longer triggers OK().
        /// </summary>
        public bool DoubleClickDisabled { get; set; }

        /// <summary>
        /// Number of seconds before timer_Tick reports a failed attempt. The default is 60, and
        /// zero or a negative value means no timeout is reported.
        /// </summary>
        public static readonly DependencyProperty TimeoutProperty =
            DependencyProperty.Register("Timeout", typeof(int), typeof(SolnoRiaLogin), new UIPropertyMetadata(60));

        public int Timeout
        {
            get { return (int)GetValue(TimeoutProperty); }
            set { SetValue(TimeoutProperty, value); }
        }

        public static readonly DependencyProperty UserNameProperty =
            DependencyProperty.Register("UserName", typeof(string), typeof(SolnoRiaLogin), new UIPropertyMetadata("admin"));

        public string UserName
        {
            get { return (string)GetValue(UserNameProperty); }
            set { SetValue(UserNameProperty, value); }
        }

        public static readonly DependencyProperty UserPasswordProperty =
            DependencyProperty.Register("UserPassword", typeof(string), typeof(SolnoRiaLogin), new UIPropertyMetadata("admin", OnUserPassword));

        public string UserPassword
        {
            get { return (string)GetValue(UserPasswordProperty); }
            set { SetValue(UserPasswordProperty, value); }
        }

        /// <summary>
        /// PasswordBox.Password is not a dependency property, so this callback copies each new
        /// UserPassword value into the box. Proceed reads the box, not the property, so text typed
        /// by the user takes precedence.
        /// </summary>
        private static void OnUserPassword(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SolnoRiaLogin inst = (SolnoRiaLogin)d;
            inst.passwordBox.Password = (string)e.NewValue;
        }

        public static readonly DependencyProperty RoomHostProperty =
            DependencyProperty.Register("RoomHost", typeof(string), typeof(SolnoRiaLogin));

        public string RoomHost
        {
            get { return (string)GetValue(RoomHostProperty); }
            set { SetValue(RoomHostProperty, value); }
        }

        public static readonly DependencyProperty RoomNameProperty =
            DependencyProperty.Register("RoomName", typeof(string), typeof(SolnoRiaLogin));

        public string RoomName
        {
            get { return (string)GetValue(RoomNameProperty); }
            set { SetValue(RoomNameProperty, value); }
        }

        /// <summary>
        /// Set to true by the direct-login constructor. When true, a discovery match on RoomHost or
        /// RoomName logs in immediately.
        /// </summary>
        public static readonly DependencyProperty AutoLoginProperty =
            DependencyProperty.Register("AutoLogin", typeof(bool), typeof(SolnoRiaLogin), new UIPropertyMetadata(false));

        public bool AutoLogin
        {
            get { return (bool)GetValue(AutoLoginProperty); }
            set { SetValue(AutoLoginProperty, value); }
        }

        /// <summary>
        /// attempt is the running _loginAttempts count. offline is true only on the path started by
        /// Offline(), which also reports success.
        /// </summary>
        public delegate void LogginStatus(int attempt, bool succes, bool offline);
        public event LogginStatus LogginEvent;

        /// <summary>
        /// Room Server string holder
        /// </summary>
        public static readonly DependencyProperty ManualLoggingServerProperty =
            DependencyProperty.Register("ManualLoggingServer", typeof (string), typeof (SolnoRiaLogin), new PropertyMetadata(null));

        
        /// <summary>
        /// Room Server string holder
        /// </summary>
        public string ManualLoggingServer
        {
            get { return (string) GetValue(ManualLoggingServerProperty); }
            set { SetValue(ManualLoggingServerProperty, value); }
        }

        //
        // Constructors
        //

        public SolnoRiaLogin()
        {
            InitializeComponent();       
        }

        /// <summary>
        /// Unlike the other constructors, this one rejects a null view model. The view model is set
        /// before InitializeComponent so it is already in place when the markup loads.
        /// </summary>
        public SolnoRiaLogin(ClientViewModel clientViewModel, string clientType = "", string clientName = "")
        {
            if (clientViewModel == null)
                throw new ApplicationException("ViewModel is null");

            this.clientType = clientType;
            this.clientName = clientName;

            SetCurrentValue(ViewModelProperty, clientViewModel);

            InitializeComponent();
        }

        ~SolnoRiaLogin()
        {
            // Runs only when the object is collected; Unloaded itself leaves the timer as it is.
            if (timer != null)
            {
                timer.Stop();
                timer = null;
            }
        }

        /// <summary>
        /// The user name and password are supplied here, so their inputs are hidden.
        /// InitializeComponent must run first because the with* helpers touch named elements.
        /// </summary>
        public SolnoRiaLogin(ClientViewModel clientViewModel, string userName, string userPassword, string clientType = "", string clientName = "")
        {
            this.clientType = clientType;
            this.clientName = clientName;

            SetCurrentValue(ViewModelProperty, clientViewModel);

            InitializeComponent();

            withUserName(userName);
            withUserPassword(userPassword);
        }

        /// <summary>
        /// AutoLogin is forced on. A non-empty roomHost sets directLogin, which makes Loaded skip
        /// discovery and log in by host. The room inputs are hidden even when roomHost and roomName
        /// are empty.
        /// </summary>
        public SolnoRiaLogin(ClientViewModel clientViewModel, string userName, string userPassword, 
              string roomHost, string roomName, string clientType = "", string clientName = "", SolnoRiaLoginDialog loginDialog = null)
        {
            this.clientType = clientType;
            this.clientName = clientName;
            this.solnoRiaLoginDialog = loginDialog;

            SetCurrentValue(ViewModelProperty, clientViewModel);
            AutoLogin = true;

            InitializeComponent();

            withUserName(userName);
            withUserPassword(userPassword);

            // A null or empty host keeps the discovery path. Because AutoLogin is still true, a
            // discovered server matching roomName then logs in automatically.
            if ((roomHost != null) && (roomHost != string.Empty))
            {
                directLogin = true;
            }

            withRoomHost(roomHost);
            withRoomName(roomName);
        }

        /// <summary>
        /// Stop server discovery on unloaded
        /// </summary>
        void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // ViewModel can be null when the parameterless constructor was used and no value was
            // bound.
            if (this.ViewModel != null)
                this.ViewModel.IsServerDiscoveryEnabled = false;
        }

        void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // In Admin mode the remember checkbox starts unchecked on every load. ViewModel is
            // used here without a null check, so it must be set before the control loads.
            if (this.ViewModel.AppMod == ApplicationMode.Admin)
                this.RememberRoomServerSelection.IsChecked = false;

            // The changed callback fires only on a change, so the default UserPassword never
            // reaches the box unless it is copied here.
            passwordBox.Password = this.UserPassword;

            //Only enable Server Discovery when Room is not specified
            if (!directLogin)        
            {
                //Cache history 
                string history = GetManualLoggingServerSetting();
                if (!string.IsNullOrEmpty(history))
                {
                    // For example, "a|$|b|$|" gives "a" and "b", with empty pieces dropped. The
                    // history list holds trimmed text, while the combo box shows each item as
                    // read.
                    string[] items = history.Split(new string[] { SolnoRiaLogin.SplitStr }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (var item in items)
                    {
                        historyRoomServerUsingManual.Add(item.Trim());
                        RoomHostComboBox.Items.Add(new ComboBoxItem() { Content = item });
                    }
                }

                if (this.ViewModel != null)
                {
                    // Enabling discovery makes the view model fill DiscoveredServers, and each new
                    // batch arrives in DiscoveredServers_CollectionChanged.
                    this.ViewModel.IsServerDiscoveryEnabled = true;
                    this.ViewModel.DiscoveredServers.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(DiscoveredServers_CollectionChanged);
                }
                // The timer is created even when Timeout is not positive, so Proceed's null check
                // passes and its Stop call has no effect.
                timer = new DispatcherTimer();
                if (this.Timeout > 0)
                {
                    // The four-argument TimeSpan is days, hours, minutes, seconds, so a Timeout of
                    // 60 gives a 60-second interval.
                    timer.Interval = new TimeSpan(0, 0, 0, this.Timeout);
                    timer.Tick += new EventHandler(timer_Tick);
                    timer.Start();
                }
            }
            else
            {
                // Proceed(true, false) takes the manual-host path with the RoomHost passed in.
                // Proceed uses Dispatcher.Invoke, which blocks this task until the login finishes,
                // so lastResult is set before the continuation runs.
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        Thread.Sleep(5000);
                        Proceed(true, false);
                    }
                    catch (System.Exception ex)
                    {
                        logger.Error(ex, ex.Message);
                    }
                }).ContinueWith((result) =>
                {
                    // The continuation runs on the UI thread because its scheduler comes from
                    // Loaded's synchronization context. The dialog gets Result true only on
                    // success, and it is closed either way.
                    if( solnoRiaLoginDialog != null )
                    {
                        if(this.lastResult == ClientCoreResult.Result.success)
                        {
                            try
                            {
                                // An exception here is logged so that Close below still runs.
                                solnoRiaLoginDialog.Result = true;
                            }
                            catch (System.Exception ex)
                            {
                                logger.Error(ex, ex.Message);
                            }
                        }
                        solnoRiaLoginDialog.Close();
                    }
                }, TaskScheduler.FromCurrentSynchronizationContext());
            }

            //Check whether ever used manual settings to logon
            this.rememberRoomServerUsingManual = this.GetIsUsingManualSettings();
            //Search default room server from xml setting file.
            this.defaultRoomServer = this.GetDefaultRoomServer();

            //Remember Room Server setting: if used manual setting last time, login to server with saved ip/name without user interaction
            if (!directLogin && this.rememberRoomServerUsingManual && defaultRoomServer != null && !defaultRoomServer.Equals(string.Empty))
            {
                // Checking ManualSettings and filling RoomHost first lets OK() pass its
                // manual-host check, so Proceed takes the manual path to the saved host.
                this.ManualSettings.IsChecked = true;
                this.RoomHost = defaultRoomServer;
                this.OK();
            }
        }

        void timer_Tick(object sender, EventArgs e)
        {
            // Stopping the timer here makes the timeout fire once. It reports a failed,
            // non-offline attempt with the current attempt count.
            timer.Stop();
            OnStatusEvent(_loginAttempts, false, false);
        }

        void withUserName(string userName)
        {
            // Both the label and the box are hidden, because the value was supplied by the caller.
            userNameLabel.Visibility = Visibility.Collapsed;
            userNameBox.Visibility = Visibility.Collapsed;
            SetCurrentValue(UserNameProperty, userName);
        }

        void withUserPassword(string userPassword)
        {
            passwordBox.Visibility = Visibility.Collapsed;
            passwordLabel.Visibility = Visibility.Collapsed;
            SetCurrentValue(UserPasswordProperty, userPassword);
        }

        void withRoomHost(string roomHost)
        {
            // withRoomHost and withRoomName hide the same room controls, so either call hides the
            // room list.
            roomBox.Visibility = Visibility.Collapsed;
            roomLabel.Visibility = Visibility.Collapsed;

            SetCurrentValue(RoomHostProperty, roomHost);
        }

        void withRoomName(string roomName)
        {
            roomBox.Visibility = Visibility.Collapsed;
            roomLabel.Visibility = Visibility.Collapsed;

            SetCurrentValue(RoomNameProperty, roomName);
        }

        /// <summary>
        /// Set once a discovered server matches RoomHost or RoomName. After that, later batches
        /// skip the matching and the auto-login block.
        /// </summary>
        bool discoveredOnce = false;
        void DiscoveredServers_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            try
            {
                // Removal and reset notifications carry no NewItems, so they are ignored.
                if (e.NewItems == null)
                    return;

                if (!this.discoveredOnce)
                {
                    if (!string.IsNullOrEmpty(this.RoomHost))
                    {
                        foreach (EndpointDiscoveryMetadata item in e.NewItems)
                        {
                            // Only the host part of the endpoint URI is compared, ignoring case.
                            // If several items match, the last one stays selected.
                            if (String.Equals(item.Address.Uri.Host, this.RoomHost, StringComparison.InvariantCultureIgnoreCase))
                            {
                                this.ViewModel.SelectedServer = item;
                                this.discoveredOnce = true;
                            }
                        }
                    }
                    else if (!string.IsNullOrEmpty(this.RoomName))
                    {
                        if (e.NewItems != null)
                        {
                            foreach (EndpointDiscoveryMetadata item in e.NewItems)
                            {
                                // Compares the value of the item's first discovery extension with
                                // RoomName. An item with no extensions throws here, and the catch
                                // below logs it.
                                if (String.Equals(item.Extensions[0].Value, this.RoomName, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    this.ViewModel.SelectedServer = item;
                                    this.discoveredOnce = true;
                                }
                            }
                        }
                    }

                    // When RoomName is empty, RoomHost is set to the selected server's host even
                    // if nothing matched. A null SelectedServer throws and is logged.
                    if (string.IsNullOrEmpty(this.RoomName))
                        this.RoomHost = this.ViewModel.SelectedServer.Address.Uri.Host;

                    if (discoveredOnce && this.AutoLogin)
                    {
                        // ManualSettings.IsChecked chooses the path: true logs in by RoomHost,
                        // while false or null uses the discovery login.
                        Proceed(this.ManualSettings.IsChecked, false);
                    }
                }
                // Runs for every batch, even after discoveredOnce is set. A server whose first
                // extension value equals defaultRoomServer is selected and OK() is called, which
                // validates and then logs in. A null defaultRoomServer never matches.
                foreach (EndpointDiscoveryMetadata item in e.NewItems)
                {
                    if (item.Extensions[0].Value.Equals(this.defaultRoomServer))
                    {
                        this.ViewModel.SelectedServer = item;
                        this.OK();
                        break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        SolnoRiaLoginDialog solnoRiaLoginDialog;
        bool directLogin = false;

        /// <summary>
        /// Does nothing when no handler is subscribed.
        /// </summary>
        protected void OnStatusEvent(int attempt, bool succes, bool offline)
        {
            if (LogginEvent != null)
            {
                LogginEvent(attempt, succes, offline);
            }
        }

        /// <summary>
        /// roomHost is RoomHost when that is set; otherwise it is the selected server's host, which
        /// is also stored back into RoomHost. It is null when neither exists. The user name comes
        /// from userNameBox, not the UserName property that Proceed uses. Calling this also writes
        /// the remember settings.
        /// </summary>
        public void GetFields(out string userName, out string password, out string roomHost, out bool manualSettings)
        {
            userName = userNameBox.Text;
            password = passwordBox.Password;
            roomHost = null;
            if (string.IsNullOrEmpty(this.RoomHost))
            {
                if (this.ViewModel.SelectedServer != null)
                {
                    roomHost = this.ViewModel.SelectedServer.Address.Uri.Host;
                    this.RoomHost = roomHost;
                }
            }
            else
            {
                roomHost = this.RoomHost;
            }
            manualSettings = this.ManualSettings.IsChecked == true;

            //Save Remember Room Server Setting
            RememberRoomServer(this.ViewModel.IsRememberRoomServerEnabled, this.ManualSettings.IsChecked);
        }

        int _loginAttempts;

        /// <summary>
        /// All work runs synchronously on the UI thread, and exceptions are logged rather than
        /// rethrown. A null manualHost with offline false falls to the discovery login, the same as
        /// false.
        /// </summary>
        void Proceed(bool? manualHost, bool offline)
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                try
                {
                    if (this.timer != null)
                    {
                        timer.Stop();
                    }
                    // Counted before the login, so the first attempt reports 1, and a timeout
                    // after one failure reports 1 as well.
                    _loginAttempts++;
                    string userName = "";
                    string password = "";
                    string roomHost = "";
                    string clientType = "";
                    string clientName = "";
                    ClientViewModel viewModel = null;
                    userName = UserName;
                    password = this.passwordBox.Password;
                    roomHost = RoomHost;
                    clientType = this.clientType;
                    clientName = this.clientName;
                    viewModel = ViewModel;

                    // Offline skips the server entirely: SelectedServer is cleared and success is
                    // reported with the offline flag set.
                    if (offline)
                    {
                        // When offline, login is always success
                        ViewModel.SelectedServer = null;
                        OnStatusEvent(_loginAttempts, true, true);
                    }
                    else if (manualHost == true)
                    {
                        //Login Manually
                        ClientCoreResult res = viewModel.LoginToServer(userName, password, roomHost, clientType, clientName);
                        this.lastResult = res.result;
                        if (res.result == ClientCoreResult.Result.success)
                        {
                            OnStatusEvent(_loginAttempts, true, false);
                            string applicationName = this.ViewModel.GetApplicationName();
                            // The trimmed host is saved as the default room, and
                            // GetDefaultRoomServer returns it on the next load. For example, with
                            // history [a], a login to " b " saves "b" as the default and "a|$|b"
                            // as the history.
                            string roomServerIP = roomHost.Trim();
                            SettingsHelper.GetInstance(applicationName).ChangeSetting(SettingsHelper.REMEMBER_ROOM_SERVER_DEFAULT_ROOM, roomServerIP);

                            //Record manually logged, preserve previously saved settings
                            if (!this.historyRoomServerUsingManual.Contains(roomServerIP))
                            {
                                this.historyRoomServerUsingManual.Add(roomServerIP);
                            }

                            string hitory_manual_list = string.Join(SolnoRiaLogin.SplitStr, this.historyRoomServerUsingManual);
                            SettingsHelper.GetInstance(applicationName).ChangeSetting(SettingsHelper.REMEMBER_ROOM_SERVER_LOGGED_MANUALLY, hitory_manual_list);
                        }
                        else if (res.result == ClientCoreResult.Result.failedFromServer)
                        {
                            //Room info is wrong
                            OnStatusEvent(_loginAttempts, false, false);
                            //Disable rememberroomserver setting
                            this.ViewModel.IsRememberRoomServerEnabled = false;
                            // Turning remembering off in the view model and unchecking
                            // ManualSettings means a later OK() uses discovery rather than the
                            // host that just failed.
                            this.ManualSettings.IsChecked = false;
                        }
                        else
                        {
                            //Can not connect manual room
                            OnStatusEvent(_loginAttempts, false, false);
                            //Disable rememberroomserver setting
                            this.ViewModel.IsRememberRoomServerEnabled = false;
                            this.ManualSettings.IsChecked = false;
                        }
                    }
                    else
                    {
                        //Login Automactically
                        ClientCoreResult result = viewModel.LoginToServer(userName, password, clientType, clientName);
                        // The server's message is logged only on this discovery path.
                        logger.Info("Login result: " + result.result.ToString() + ", " + result.message);
                        this.lastResult = result.result;
                        if (result.result == ClientCoreResult.Result.success)
                        {
                            OnStatusEvent(_loginAttempts, true, false);
                        }
                        else if (result.result == ClientCoreResult.Result.wrongPassword)
                        {
                            OnStatusEvent(_loginAttempts, false, false);
                        }
                        else
                        {
                            OnStatusEvent(_loginAttempts, false, false);
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    logger.Error(ex, ex.Message);
                }
            }));
        }

        public void OK()
        {
            // With no room selected and manual settings unchecked, the user gets a warning and no
            // login happens. A null IsChecked passes both checks and goes straight to saving and
            // Proceed.
            if (this.roomBox.SelectedItem == null && (this.ManualSettings.IsChecked == false))
            {
                string warningInfo;
                new LocTextExtension("Localization:Clients:NoRoomSelectedMessage").ResolveLocalizedValue(out warningInfo);

                string warning;
                new LocTextExtension("Localization:Clients:NoRoomSelectedMessage").ResolveLocalizedValue(out warning);

                CoCosMessageBox.Show(warningInfo, warning, MessageButtonOption.OK, MessageType.Warning);
                return;
            }
            else if(this.ManualSettings.IsChecked == true)
            {
                // Manual mode needs a host or IP in RoomHost before anything is saved or
                // attempted.
                if (string.IsNullOrEmpty(this.RoomHost))
                {
                    string warningInfo = string.Empty;
                    new LocTextExtension("Localization:Clients:PleaseInputIPOrHostName").ResolveLocalizedValue(out warningInfo);
                    CoCosMessageBox.Show(warningInfo, warningInfo, MessageButtonOption.OK, MessageType.Warning);
                    return;
                }            
            }

            //Save Remember Room Server Setting
            this.RememberRoomServer(this.ViewModel.IsRememberRoomServerEnabled, this.ManualSettings.IsChecked);

            // The settings are written before the attempt, so they are saved whether or not the
            // login succeeds.
            Proceed(this.ManualSettings.IsChecked, false);
        }

        public void Offline()
        {
            // A null host choice together with offline true reaches Proceed's offline branch.
            Proceed(null, true);
        }

        //
        // Event Handlers
        //

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            OK();
        }

        void roomBox_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (DoubleClickDisabled)
                return;
            OK();
        }

        void languageBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The IsMouseOver guard means the culture switches only for selections made with the
            // pointer over the box. Each item is an XmlElement whose "name" attribute holds the
            // culture name.
            if (this.languageBox.IsMouseOver)
            {
                if (e.AddedItems.Count > 0)
                {
                    var item = (System.Xml.XmlElement)e.AddedItems[0];
                    string cultureName = item.GetAttribute("name");
                    this.ViewModel.SwitchCulture(cultureName);
                }
            }
        }

        private void cancel_Click(object sender, RoutedEventArgs e)
        {
            this.lastResult = ClientCoreResult.Result.success;
        }

        /// <summary>
        /// Save Remember Room Server setting to xml and config
        /// </summary>
        private void RememberRoomServer(bool? need2Remember, bool? useManualSettings)
        {
            // Writes up to three settings for the application. Both null and false are stored as
            // the FALSE value.
            logger.Debug("Save Remember Room Server setting");
            
            string applicationName = this.ViewModel.GetApplicationName();
            if (string.IsNullOrEmpty(applicationName))
            {
                return;
            }

            string setting_rr = (need2Remember.HasValue && need2Remember.Value) ? SettingsHelper.REMEMBER_ROOM_SERVER_TRUE : SettingsHelper.REMEMBER_ROOM_SERVER_FALSE;
            string setting_use_manual = (useManualSettings.HasValue && useManualSettings.Value) ? SettingsHelper.REMEMBER_ROOM_SERVER_TRUE : SettingsHelper.REMEMBER_ROOM_SERVER_FALSE;

            SettingsHelper.GetInstance(applicationName).ChangeSetting(SettingsHelper.REMEMBER_ROOM_SERVER, setting_rr);
            SettingsHelper.GetInstance(applicationName).ChangeSetting(SettingsHelper.REMEMBER_ROOM_SERVER_USE_MANUAL_SETTINGS, setting_use_manual);

            // With discovery, the default room becomes the selected room name. In manual mode,
            // Proceed writes the host as the default room only after a successful login.
            if (!useManualSettings.HasValue || useManualSettings == false)
            {
                //When using server discovery, change default room name to current room name
                SettingsHelper.GetInstance(applicationName).ChangeSetting(SettingsHelper.REMEMBER_ROOM_SERVER_DEFAULT_ROOM, this.ViewModel.SelectedRoomName);
            }

        }

        private string GetDefaultRoomServer()
        {
            string applicationName = this.ViewModel.GetApplicationName();
            if (string.IsNullOrEmpty(applicationName))
            {
                return null;
            }

            // Returning null when remembering is off stops both the auto-login in Loaded and the
            // default-room match during discovery.
            if (!this.ViewModel.IsRememberRoomServerEnabled)
                return null;
            return SettingsHelper.GetInstance(applicationName).GetSetting(SettingsHelper.REMEMBER_ROOM_SERVER_DEFAULT_ROOM);
        }

        private bool GetIsUsingManualSettings()
        {
            try
            {
                string applicationName = this.ViewModel.GetApplicationName();
                if (string.IsNullOrEmpty(applicationName))
                {
                    return false;
                }

                // Any exception while reading the settings gives false, so a settings problem
                // never starts a manual auto-login.
                if (this.ViewModel.IsRememberRoomServerEnabled)
                {
                    SettingsHelper sh = SettingsHelper.GetInstance(applicationName);
                    if (sh != null)
                    {
                        string use_manual_Setting = sh.GetSetting(SettingsHelper.REMEMBER_ROOM_SERVER_USE_MANUAL_SETTINGS);
                        if (use_manual_Setting != null)
                        {
                            return use_manual_Setting.Equals(SettingsHelper.REMEMBER_ROOM_SERVER_TRUE);
                        }
                    }
                }
                return false;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the raw history string joined by SplitStr, or null when there is no application
        /// name.
        /// </summary>
        private string GetManualLoggingServerSetting()
        {
            string applicationName = this.ViewModel.GetApplicationName();
            if (string.IsNullOrEmpty(applicationName))
                return null;
            return SettingsHelper.GetInstance(applicationName).GetSetting(SettingsHelper.REMEMBER_ROOM_SERVER_LOGGED_MANUALLY);
        }
    }
}
