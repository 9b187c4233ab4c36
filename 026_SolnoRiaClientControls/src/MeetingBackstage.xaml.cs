/*
 * Drives a meeting start screen with two tabs: one lists prepared meetings for a date range, and
 * one builds a new meeting, either empty or copied from a template, from a title, a description,
 * start and end dates and 15-minute time slots. Checked requests leave the control only through
 * events such as OpenMeetingRequest, and host code does the opening. The loaded flag holds back
 * template and prepared meeting loads until the first Loaded event. Date picker changes reach the
 * server through the deferred event object, not directly. Three commands start the video,
 * interpreter and audio applications, either from plugins or from a URL or relative executable
 * path.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.ErsViewModel;
using SolnoRia.ClientFramework.ViewModel;
using ClientPluginShared;
using NLog;
using WPFLocalizeExtension.Extensions;

namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;
    /// <summary>
    /// Interaction logic for MeetingBackstage.xaml
    /// </summary>
    public partial class MeetingBackstage : UserControl, INotifyPropertyChanged
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Set on the first Loaded event outside design mode and never cleared here;
        /// TabControl_SelectionChanged, GetTemplates, GetPreparedMeetings and the delayed date
        /// callback do nothing while it is false.
        /// </summary>
        private volatile bool loaded = false;
        /// <summary>
        /// Built in the constructor with DatePicker_SelectedDateDelayed as its callback; calls to
        /// its OnEvent take the place of direct reloads of the prepared meeting list.
        /// </summary>
        private DeferredUIEvent delayedEvent = null;
        /// <summary>
        /// These three fields hold the commands; each getter below builds its RelayCommand on first
        /// access and returns the same instance afterwards.
        /// </summary>
        public RelayCommand startupVideoAppCmd;
        private RelayCommand startupInterpreterAppCmd;
        private RelayCommand startupAudioAppCmd;

        /// <summary>
        /// The templateId argument follows one rule in this control: 0 for a new empty meeting, the
        /// template's Id for a template copy, and -1 for an already prepared meeting.
        /// </summary>
        public delegate void OpenMeetingRequestHandler(int templateId, Meeting meeting);
        /// <summary>
        /// The bool-returning handlers report the host's result, but the button handlers below
        /// discard it.
        /// </summary>
        public delegate bool ChangeAudioConfigurationRequestHandler();
        public delegate bool ChangeInterpreterConfigurationRequestHandler();
        public delegate bool ChangeVideoConfigurationRequestHandler();
        public delegate bool OpenAudioApplicationRequestHandler();
        public delegate bool OpenInterpreterApplicationRequestHandler();

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copies the event to a local first so a handler removed between the null check and the
        /// call cannot cause a null invocation.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        public event OpenMeetingRequestHandler OpenMeetingRequest;

        protected void OnOpenMeetingRequest(int templateId, Meeting meeting)
        {
            if (OpenMeetingRequest != null)
                OpenMeetingRequest(templateId, meeting);
        }

        public event ChangeAudioConfigurationRequestHandler ChangeAudioConfigurationRequest;

        /// <summary>
        /// Returns false when nobody has subscribed; with several subscribers the multicast call
        /// yields the last handler's return value. The other On...Request methods follow the same
        /// rule.
        /// </summary>
        protected bool OnChangeAudioConfigurationRequest()
        {
            return ChangeAudioConfigurationRequest != null && ChangeAudioConfigurationRequest();
        }

        public event ChangeVideoConfigurationRequestHandler ChangeVideoConfigurationRequest;

        protected bool OnChangeVideoConfigurationRequest()
        {
            return ChangeVideoConfigurationRequest != null && ChangeVideoConfigurationRequest();
        }

        public event ChangeInterpreterConfigurationRequestHandler ChangeInterpreterConfigurationRequest;

        protected bool OnChangeInterpreterConfigurationRequest()
        {
            return ChangeInterpreterConfigurationRequest != null && ChangeInterpreterConfigurationRequest();
        }

        public event OpenAudioApplicationRequestHandler OpenAudioApplicationRequest;

        protected bool OnOpenAudioApplicationRequest()
        {
            return OpenAudioApplicationRequest != null && OpenAudioApplicationRequest();
        }

        public event OpenInterpreterApplicationRequestHandler OpenInterpreterApplicationRequest;

        protected bool OnOpenInterpreterApplicationRequest()
        {
            return OpenInterpreterApplicationRequest != null && OpenInterpreterApplicationRequest();
        }

        /// <summary>
        /// FromOffset and TillOffset hold time-slot strings in the current culture's short time
        /// format and are parsed back with DateTime.Parse, so both directions depend on the same
        /// culture.
        /// </summary>
        public static readonly DependencyProperty FromOffsetProperty =
            DependencyProperty.Register("FromOffset", typeof(string), typeof(MeetingBackstage));

        public string FromOffset
        {
            get { return (string)GetValue(FromOffsetProperty); }
            set { SetValue(FromOffsetProperty, value); }
        }

        public static readonly DependencyProperty TillOffsetProperty =
            DependencyProperty.Register("TillOffset", typeof(string), typeof(MeetingBackstage));

        public string TillOffset
        {
            get { return (string)GetValue(TillOffsetProperty); }
            set { SetValue(TillOffsetProperty, value); }
        }

        /// <summary>
        /// DateTime.Now.Date is evaluated once, when the static field is initialized, so the
        /// default is the date of type initialization; the Init methods overwrite these dates with
        /// SetCurrentValue, which keeps any bindings in place.
        /// </summary>
        public static readonly DependencyProperty FromDateProperty =
            DependencyProperty.Register("FromDate", typeof(DateTime), typeof(MeetingBackstage), new UIPropertyMetadata(DateTime.Now.Date));

        public DateTime FromDate
        {
            get { return (DateTime)GetValue(FromDateProperty); }
            set { SetValue(FromDateProperty, value); }
        }

        /// <summary>
        /// FromDateNew and TillDateNew are the date parts of a new meeting's start and end;
        /// FromDate and TillDate bound the prepared meeting list.
        /// </summary>
        public static readonly DependencyProperty TillDateNewProperty =
            DependencyProperty.Register("TillDateNew", typeof(DateTime), typeof(MeetingBackstage), new UIPropertyMetadata(DateTime.Now.Date));

        public DateTime TillDateNew
        {
            get { return (DateTime)GetValue(TillDateNewProperty); }
            set { SetValue(TillDateNewProperty, value); }
        }

        public static readonly DependencyProperty FromDateNewProperty =
            DependencyProperty.Register("FromDateNew", typeof(DateTime), typeof(MeetingBackstage), new UIPropertyMetadata(DateTime.Now.Date));

        public DateTime FromDateNew
        {
            get { return (DateTime)GetValue(FromDateNewProperty); }
            set { SetValue(FromDateNewProperty, value); }
        }

        public static readonly DependencyProperty TillDateProperty =
            DependencyProperty.Register("TillDate", typeof(DateTime), typeof(MeetingBackstage), new UIPropertyMetadata(DateTime.Now.Date));

        public DateTime TillDate
        {
            get { return (DateTime)GetValue(TillDateProperty); }
            set { SetValue(TillDateProperty, value); }
        }

        public static readonly DependencyProperty UserMeetingTitleProperty =
            DependencyProperty.Register("UserMeetingTitle", typeof(string), typeof(MeetingBackstage), new UIPropertyMetadata(""));

        public string UserMeetingTitle
        {
            get { return (string)GetValue(UserMeetingTitleProperty); }
            set { SetValue(UserMeetingTitleProperty, value); }
        }

        public static readonly DependencyProperty UserMeetingDescriptionProperty =
            DependencyProperty.Register("UserMeetingDescription", typeof(string), typeof(MeetingBackstage), new UIPropertyMetadata(""));

        public string UserMeetingDescription
        {
            get { return (string)GetValue(UserMeetingDescriptionProperty); }
            set { SetValue(UserMeetingDescriptionProperty, value); }
        }

        /// <summary>
        /// Both Meeting properties default to null with no change callback; null means nothing is
        /// selected, and the open handlers check for it.
        /// </summary>
        public static readonly DependencyProperty SelectedTemplateProperty =
            DependencyProperty.Register("SelectedTemplate", typeof(Meeting), typeof(MeetingBackstage), new UIPropertyMetadata(null, null));

        public Meeting SelectedTemplate
        {
            get { return (Meeting)GetValue(SelectedTemplateProperty); }
            set { SetValue(SelectedTemplateProperty, value); }
        }

        public static readonly DependencyProperty SelectedPreparedMeetingProperty =
            DependencyProperty.Register("SelectedPreparedMeeting", typeof(Meeting), typeof(MeetingBackstage), new UIPropertyMetadata(null, null));

        public Meeting SelectedPreparedMeeting
        {
            get { return (Meeting)GetValue(SelectedPreparedMeetingProperty); }
            set { SetValue(SelectedPreparedMeetingProperty, value); }
        }

        /// <summary>
        /// Defaults to true and is copied into IsTemporary of every new meeting this control
        /// creates.
        /// </summary>
        public static readonly DependencyProperty UserMeetingIsTemporaryProperty =
            DependencyProperty.Register("UserMeetingIsTemporary", typeof(bool), typeof(MeetingBackstage), new UIPropertyMetadata(true));

        public bool UserMeetingIsTemporary
        {
            get { return (bool)GetValue(UserMeetingIsTemporaryProperty); }
            set { SetValue(UserMeetingIsTemporaryProperty, value); }
        }

        public static readonly DependencyProperty ViewModelProperty =
            DependencyProperty.Register("ViewModel", typeof(ClientViewModel), typeof(MeetingBackstage));

        /// <summary>
        /// Must be set before Loaded fires outside design mode, since the first load subscribes to
        /// its MeetingData event.
        /// </summary>
        public ClientViewModel ViewModel
        {
            get { return (ClientViewModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }

        /// <summary>
        /// Plugins searched by name by the startup commands; when this is null, plugin-based
        /// launching finds nothing.
        /// </summary>
        public static readonly DependencyProperty ClientApplicationsProperty =
            DependencyProperty.Register("ClientApplications", typeof(ObservableCollection<IClientApplicationPlugin>), typeof(MeetingBackstage));

        public ObservableCollection<IClientApplicationPlugin> ClientApplications
        {
            get { return (ObservableCollection<IClientApplicationPlugin>)GetValue(ClientApplicationsProperty); }
            set { SetValue(ClientApplicationsProperty, value); }
        }

        public static readonly DependencyProperty VideoViewModelProperty =
            DependencyProperty.Register("VideoViewModel", typeof(VideoVmAdaptor), typeof(MeetingBackstage));

        public VideoVmAdaptor VideoViewModel
        {
            get { return (VideoVmAdaptor)GetValue(VideoViewModelProperty); }
            set { SetValue(VideoViewModelProperty, value); }
        }

        public static readonly DependencyProperty InterpretationViewModelProperty =
            DependencyProperty.Register("InterpretationViewModel", typeof(InterpretationVmAdaptor), typeof(MeetingBackstage));

        public InterpretationVmAdaptor InterpretationViewModel
        {
            get { return (InterpretationVmAdaptor)GetValue(InterpretationViewModelProperty); }
            set { SetValue(InterpretationViewModelProperty, value); }
        }

        public static readonly DependencyProperty AudioViewModelProperty =
            DependencyProperty.Register("AudioViewModel", typeof(AudioRoutingVmAdaptor), typeof(MeetingBackstage));

        public AudioRoutingVmAdaptor AudioViewModel
        {
            get { return (AudioRoutingVmAdaptor)GetValue(AudioViewModelProperty); }
            set { SetValue(AudioViewModelProperty, value); }
        }

        /// <summary>
        /// Filled once in the constructor with 96 entries, one for each quarter hour of a day.
        /// </summary>
        public ObservableCollection<string> FromDayTimes { get; set; }

        public ICommand StartupVideoAppCmd
        {
            get
            {
                return startupVideoAppCmd ?? (startupVideoAppCmd = new RelayCommand(param => StartupVideoApp(param)));
            }
        }

        /// <summary>
        /// param must be a boxed bool. True opens the URL on port 9000 of the selected server's
        /// host with the shell's default handler. False starts the first plugin whose
        /// ApplicationName contains "Video" (case-sensitive) and shows a warning if none matches.
        /// It does nothing at all when ClientApplications is null.
        /// </summary>
        private void StartupVideoApp(object param)
        {
            if ((bool)param)
            {
                string host = ViewModel.SelectedServer.Address.Uri.Host;
                Process.Start("http://" + host + ":9000/video");
                return;
            }
            if (ClientApplications != null)
            {
                IClientApplicationPlugin videoApp = ClientApplications.FirstOrDefault(app => app.ApplicationName.Contains("Video"));
                if (videoApp != null)
                {
                    videoApp.StartInstanceCmd.Execute(null);
                    return;
                }
                CoCosMessageBox.Show(LocalTextHelper.GetLocText("NotInstallApp"), MessageButtonOption.OK, MessageType.Warning, "");
            }
        }

        public ICommand StartupInterpreterAppCmd
        {
            get
            {
                return startupInterpreterAppCmd ?? (startupInterpreterAppCmd = new RelayCommand(param => startupInterpreterApp(param)));
            }
        }

        /// <summary>
        /// Launches on a thread-pool task so a slow start does not block the UI. The task yields
        /// true on success; any false result, including a caught exception such as one from a
        /// non-bool param, leads to the warning message.
        /// </summary>
        private void startupInterpreterApp(object param)
        {
            // Read here on the UI thread because a dependency property can only be read on the
            // thread that owns the control, not inside the task.
            ObservableCollection<IClientApplicationPlugin> applications = ClientApplications;
            Task.Factory.StartNew(() =>
            {
                try
                {
                    if ((bool)param)
                    {
                        // A relative path, resolved against the process's current directory.
                        string appPath = "..\\Interpreter Application\\CoCon.InterpreterApplication.exe";
                        if (!File.Exists(appPath))
                            return false;
                        Process.Start(appPath);
                        return true;
                    }
                    if (applications == null)
                        return false;
                    IClientApplicationPlugin interpreterApp = applications.FirstOrDefault(app => app.ApplicationName.Contains("Interpreter"));
                    if (interpreterApp == null)
                        return false;
                    interpreterApp.StartInstanceCmd.Execute(null);
                    return true;
                }
                catch (Exception ex)
                {
                    logger.Error(ex, ex.Message);
                    return false;
                }
            }).ContinueWith(result =>
            {
                // The continuation runs on the synchronization context captured when the command
                // executed, normally the UI thread, so the message box is shown there.
                if (!result.Result)
                    CoCosMessageBox.Show(LocalTextHelper.GetLocText("NotInstallApp"), MessageButtonOption.OK, MessageType.Warning, "");
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        public ICommand StartupAudioAppCmd
        {
            get
            {
                return startupAudioAppCmd ?? (startupAudioAppCmd = new RelayCommand(param => startupAudioApp(param)));
            }
        }

        /// <summary>
        /// Same flow as startupInterpreterApp, with the audio executable path and a plugin whose
        /// ApplicationName contains "Audio".
        /// </summary>
        private void startupAudioApp(object param)
        {
            ObservableCollection<IClientApplicationPlugin> applications = ClientApplications;
            Task.Factory.StartNew(() =>
            {
                try
                {
                    if ((bool)param)
                    {
                        string appPath = "..\\Audio Application\\CoCon.AudioApplication.exe";
                        if (!File.Exists(appPath))
                            return false;
                        Process.Start(appPath);
                        return true;
                    }
                    if (applications == null)
                        return false;
                    IClientApplicationPlugin audioApp = applications.FirstOrDefault(app => app.ApplicationName.Contains("Audio"));
                    if (audioApp == null)
                        return false;
                    audioApp.StartInstanceCmd.Execute(null);
                    return true;
                }
                catch (Exception ex)
                {
                    logger.Error(ex, ex.Message);
                    return false;
                }
            }).ContinueWith(result =>
            {
                if (!result.Result)
                    CoCosMessageBox.Show(LocalTextHelper.GetLocText("NotInstallApp"), MessageButtonOption.OK, MessageType.Warning, "");
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// constructor
        /// </summary>
        public MeetingBackstage()
        {
            // Ties the deferred event to DatePicker_SelectedDateDelayed and hands it this
            // control's Dispatcher along with 2.0.
            delayedEvent = new DeferredUIEvent(DatePicker_SelectedDateDelayed, 2.0, this.Dispatcher);
            FromDayTimes = new ObservableCollection<string>();
            InitializeComponent();
            TimeSpan offset = new TimeSpan(0, 0, 0);
            // 96 steps of 15 minutes cover 00:00 through 23:45. DateTime.Parse("00:00:00") gives
            // today's midnight, so step 41 adds 10:15 and stores it as a short time string such as
            // "10:15" in a 24-hour culture.
            for (int i = 0; i < 96; i++)
            {
                DateTime date = DateTime.Parse("00:00:00") + offset;
                FromDayTimes.Add(date.ToShortTimeString());
                offset += new TimeSpan(0, 15, 0);
            }
            Loaded += MeetingBackstage_Loaded;
        }

        private volatile bool firstTimeLoaded = true;
        /// <summary>
        /// Loaded can fire again each time the control re-enters the visual tree. The first-time
        /// block guards work that must happen once, such as subscribing to
        /// ConferenceInRoomStateChanged, which would otherwise be added again on each load.
        /// </summary>
        private void MeetingBackstage_Loaded(object sender, RoutedEventArgs e)
        {
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                // Set before the tab is selected so the resulting SelectionChanged passes the
                // loaded check and sets up the prepared meetings tab.
                loaded = true;
                if (firstTimeLoaded)
                {
                    firstTimeLoaded = false;
                    PreparedMeetingTab.IsSelected = true;
                    ViewModel.MeetingData.ConferenceInRoomStateChanged += ConferenceInRoomStateChanged;
                }
                // Runs on every load and resets the new meeting form to an empty meeting; if this
                // checks the box, EmptyMeetingChoice_Checked also clears the template selection.
                EmptyMeetingChoice.IsChecked = true;
                UserMeetingTitle = LocalTextHelper.GetLocText("TitleShort");
            }
            // These configuration refreshes run on every load, design mode included, and only for
            // adaptors that are set.
            if (AudioViewModel != null)
                AudioViewModel.GetActiveConfiguration();
            if (InterpretationViewModel != null)
                InterpretationViewModel.GetActiveConfiguration();
            if (VideoViewModel != null)
                VideoViewModel.GetActiveConfiguration();
        }

        /// <summary>
        /// SelectionChanged bubbles up from child selectors such as lists inside the tabs. The
        /// OriginalSource test keeps only the tab control's own changes, so picking a list item
        /// does not reinitialize a tab.
        /// </summary>
        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (loaded)
            {
                if (e.OriginalSource is TabControl)
                {
                    if (e.AddedItems.Contains(NewMeetingTab))
                        InitNewMeetingTab();
                    else if (e.AddedItems.Contains(PreparedMeetingTab))
                        InitPreparedMeetingTab();
                }
            }
        }

        /// <summary>
        /// fill time controls etc. for meting creation
        /// </summary>
        private void InitNewMeetingTab()
        {
            foreach (String frValue in FromDayTimes)
            {
                DateTime from = DateTime.Parse(frValue);
                TimeSpan span = from - DateTime.Parse("00:00:00");
                // Picks the first slot from now up to 15 minutes later. At 10:07 that is 10:15,
                // since 10:15 lies between 10:07 and 10:22. After 23:45 no later slot exists, so
                // no slot matches and both offsets keep their previous values, or take the last
                // slot if none was set yet.
                if ((span >= new TimeSpan(DateTime.Now.Hour, DateTime.Now.Minute, 0))
                    && (span <= new TimeSpan(DateTime.Now.Hour, DateTime.Now.Minute + 15, 0)))
                {
                    SetCurrentValue(FromOffsetProperty, frValue);
                    // The end slot is one hour after the start, so 10:15 gives 11:15; at 23:30 the
                    // string wraps to 00:30 because only the time part is kept.
                    SetCurrentValue(TillOffsetProperty, (from + new TimeSpan(1, 0, 0)).ToShortTimeString());
                    break;
                }
            }
            // Falls back to the last slot, 23:45, only while an offset has never been set.
            if (FromOffset == null || TillOffset == null)
            {
                string lastValue = FromDayTimes.Last();
                SetCurrentValue(FromOffsetProperty, lastValue);
                SetCurrentValue(TillOffsetProperty, (DateTime.Parse(lastValue) + new TimeSpan(1, 0, 0)).ToShortTimeString());
            }
            // Both dates reset to today, so by default the new meeting runs for one hour from the
            // chosen slot on the same day.
            SetCurrentValue(FromDateNewProperty, DateTime.Now.Date);
            SetCurrentValue(TillDateNewProperty, DateTime.Now.Date);
            // Templates are reloaded each time this tab is entered.
            GetTemplates();
        }

        private void InitPreparedMeetingTab()
        {
            SetCurrentValue(FromDateProperty, DateTime.Now.Date);
            // The prepared list covers today's midnight up to tomorrow's midnight.
            SetCurrentValue(TillDateProperty, DateTime.Now.Date + new TimeSpan(1, 0, 0, 0));
            // The busy indicator stays on until the deferred callback runs GetPreparedMeetings,
            // which turns it off after the reload.
            SolnoRiaBussyIndicator_prepared.IsBusy = true;
            delayedEvent.OnEvent(this, null);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            GetTemplates();
        }

        /// <summary>
        /// Dispatcher.Invoke runs the busy flag changes on the control's thread and waits for them;
        /// GetTemplateMeetings runs between the two calls on the caller's thread.
        /// </summary>
        private void GetTemplates()
        {
            if (loaded)
            {
                Dispatcher.Invoke(() =>
                {
                    SolnoRiaBussyIndicator.IsBusy = true;
                });
                ViewModel.MeetingData.GetTemplateMeetings();
                Dispatcher.Invoke(() =>
                {
                    SolnoRiaBussyIndicator.IsBusy = false;
                });
            }
        }

        private void Button_Click_Refresh(object sender, RoutedEventArgs e)
        {
            GetPreparedMeetings();
        }

        /// <summary>
        /// The status argument is not used; the handler reads the current state from the view model
        /// and reloads prepared meetings only when no meeting is active.
        /// </summary>
        private void ConferenceInRoomStateChanged(ConferenceStatus status)
        {
            if (ViewModel.MeetingData.ConferenceInRoomState == ConferenceStatus.NoMeetingActive)
            {
                GetPreparedMeetings();
            }
        }

        /// <summary>
        /// Uses FromDate and TillDate as they stand; exceptions from the refresh are logged and
        /// swallowed.
        /// </summary>
        private void GetPreparedMeetings()
        {
            try
            {
                if (loaded)
                {
                    SolnoRiaBussyIndicator_prepared.IsBusy = true;
                    ViewModel.MeetingData.RefreshAllMeetings(FromDate, TillDate);
                    SolnoRiaBussyIndicator_prepared.IsBusy = false;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        private void OpenMeetingClick(object sender, RoutedEventArgs e)
        {
            OpenMeetingFromSelectedTemplate();
        }

        /// <summary>
        /// Checks run in order: a non-empty title, a start date not before today, then an end after
        /// the start. The two date errors also call InitNewMeetingTab, which resets slots and dates
        /// to now and today; the title error leaves the form as it is.
        /// </summary>
        private void OpenMeetingFromSelectedTemplate()
        {
            if (String.IsNullOrEmpty(UserMeetingTitle))
            {
                string msg, log;
                new LocTextExtension("Localization:Clients:MeetingTitleShouldNotBeEmpty").ResolveLocalizedValue(out log);
                new LocTextExtension("Localization:Clients:InputRequired").ResolveLocalizedValue(out msg);
                CoCosMessageBox.Show(log, msg, MessageButtonOption.OK, MessageType.Info, "");
                return;
            }
            if (FromDateNew < DateTime.Now.Date)
            {
                string msg, log;
                new LocTextExtension("Localization:Clients:MeetingStartDateBeforeToday").ResolveLocalizedValue(out log);
                new LocTextExtension("Localization:Clients:InvalidInput").ResolveLocalizedValue(out msg);
                CoCosMessageBox.Show(log, msg, MessageButtonOption.OK, MessageType.Info, "");
                InitNewMeetingTab();
                return;
            }
            // Slots become offsets from midnight; for example, "10:15" gives 10:15:00, which is
            // added to the chosen date below.
            TimeSpan frSpan = DateTime.Parse(FromOffset) - DateTime.Parse("00:00:00");
            TimeSpan tiSpan = DateTime.Parse(TillOffset) - DateTime.Parse("00:00:00");
            // An end date later than the start date is always accepted whatever the times; on the
            // same date the end must be strictly later, so 10:15 to 10:15 is rejected.
            if ((TillDateNew < FromDateNew) || ((TillDateNew == FromDateNew) && (tiSpan <= frSpan)))
            {
                string msg, log;
                new LocTextExtension("Localization:Clients:MeetingEndBeforeStart").ResolveLocalizedValue(out log);
                new LocTextExtension("Localization:Clients:InvalidInput").ResolveLocalizedValue(out msg);
                CoCosMessageBox.Show(log, msg, MessageButtonOption.OK, MessageType.Info, "");
                InitNewMeetingTab();
                return;
            }
            // If neither choice is checked, the method returns without raising any event.
            if (EmptyMeetingChoice.IsChecked.GetValueOrDefault())
            {
                // Id 0 marks a new meeting and is also passed as the template id.
                Meeting newMeeting = new Meeting
                {
                    Id = 0,
                    Title = UserMeetingTitle,
                    Description = UserMeetingDescription,
                    Start = FromDateNew + frSpan,
                    End = TillDateNew + tiSpan,
                    IsTemplateMeeting = false,
                    IsTemporary = UserMeetingIsTemporary,
                    AgendaItemEditOption = 2,
                    IsTitleEditable = true
                };
                String showSeatNames = SettingsHelper.GetInstance(SettingsHelper.CONFIGMEETINGMANAGER).GetSetting("ShowSeatNames");
                String showDelegateNames = SettingsHelper.GetInstance(SettingsHelper.CONFIGMEETINGMANAGER).GetSetting("ShowDelegateNames");
                String showGroupNames = SettingsHelper.GetInstance(SettingsHelper.CONFIGMEETINGMANAGER).GetSetting("ShowGroupNames");
                bool parsedSeatNames;
                bool parsedDelegateNames;
                bool parsedGroupNames;
                // Missing or unparseable settings fall back to false for seat names and true for
                // delegate and group names; Boolean.TryParse accepts True or False in any letter
                // case.
                if (!Boolean.TryParse(showSeatNames, out parsedSeatNames))
                    parsedSeatNames = false;
                if (!Boolean.TryParse(showDelegateNames, out parsedDelegateNames))
                    parsedDelegateNames = true;
                if (!Boolean.TryParse(showGroupNames, out parsedGroupNames))
                    parsedGroupNames = true;
                newMeeting.ShowSeatNames = parsedSeatNames;
                newMeeting.ShowDelegateNames = parsedDelegateNames;
                newMeeting.ShowGroupNames = parsedGroupNames;
                // The authentication fields are set only when the badge license allows it;
                // otherwise they keep the Meeting defaults.
                if (ViewModel.Badge.IsAuthenticationLicensed)
                {
                    newMeeting.MeetingAuthenticationMod = 2;
                    newMeeting.MeetingAuthenticationType = 2;
                }
                OnOpenMeetingRequest(0, newMeeting);
            }
            else if (TemplateMeetingChoice.IsChecked.GetValueOrDefault())
            {
                if (SelectedTemplate == null)
                {
                    string msg, log;
                    new LocTextExtension("Localization:Clients:NoTemplateMeetingSelected").ResolveLocalizedValue(out log);
                    new LocTextExtension("Localization:Clients:InvalidInput").ResolveLocalizedValue(out msg);
                    CoCosMessageBox.Show(log, msg, MessageButtonOption.OK, MessageType.Info, "");
                    return;
                }
                // The copy carries the template's Id and is raised with that Id as the template
                // id; display-name, agenda and authentication settings are not set here, unlike
                // for an empty meeting.
                Meeting newMeeting = new Meeting
                {
                    Id = SelectedTemplate.Id,
                    Title = UserMeetingTitle,
                    Description = UserMeetingDescription,
                    Start = FromDateNew + frSpan,
                    End = TillDateNew + tiSpan,
                    IsTemplateMeeting = false,
                    IsTemporary = UserMeetingIsTemporary
                };
                OnOpenMeetingRequest(newMeeting.Id, newMeeting);
            }
        }

        /// <summary>
        /// Rejects nulls and template meetings, so the prepared list shows only non-template
        /// meetings.
        /// </summary>
        private void CollectionViewSource_FilterPrepared(object sender, FilterEventArgs e)
        {
            Meeting meeting = e.Item as Meeting;
            if (meeting == null || meeting.IsTemplateMeeting)
            {
                e.Accepted = false;
                return;
            }
            e.Accepted = true;
        }

        /// <summary>
        /// Each date change turns on the busy indicator and hands the event to delayedEvent instead
        /// of reloading at once; the reload happens in DatePicker_SelectedDateDelayed.
        /// </summary>
        private void DatePicker_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            if (loaded)
            {
                SolnoRiaBussyIndicator_prepared.IsBusy = true;
                delayedEvent.OnEvent(sender, e);
            }
        }

        /// <summary>
        /// Checks loaded again because it runs when the deferred event fires, not when the date
        /// changed.
        /// </summary>
        private void DatePicker_SelectedDateDelayed(object sender, EventArgs e)
        {
            if (loaded)
            {
                GetPreparedMeetings();
            }
        }

        private void OpenPreparedMeetingClick(object sender, RoutedEventArgs e)
        {
            if (SelectedPreparedMeeting != null)
            {
                // -1 as the template id marks an existing prepared meeting.
                OnOpenMeetingRequest(-1, SelectedPreparedMeeting);
                return;
            }
            string msg, log;
            new LocTextExtension("Localization:Clients:NoMeetingSelected").ResolveLocalizedValue(out log);
            new LocTextExtension("Localization:Clients:InvalidInput").ResolveLocalizedValue(out msg);
            CoCosMessageBox.Show(log, msg, MessageButtonOption.OK, MessageType.Info, "");
        }

        /// <summary>
        /// Enables or disables together every control named here for listing, refreshing and
        /// opening meetings; the configuration buttons and app commands are left as they are.
        /// </summary>
        public void setDBAccessFunctionsEnabled(bool enabled)
        {
            PreparedMeetingTab.IsEnabled = enabled;
            RefreshPreparedMeetingsButton.IsEnabled = enabled;
            PrepMeetingFrom.IsEnabled = enabled;
            PrepMeetingTill.IsEnabled = enabled;
            OpenPreparedMeetingButton.IsEnabled = enabled;
            NewMeetingTab.IsEnabled = enabled;
            EmptyMeetingChoice.IsEnabled = enabled;
            TemplateMeetingChoice.IsEnabled = enabled;
            RefreshTemplateButton.IsEnabled =enabled;
            OpenNewMeetingButton.IsEnabled = enabled;
        }

        /// <summary>
        /// Selecting a template switches to the template choice and copies its title and
        /// description into the form; with no selection, the title returns to the localized default
        /// and the description is cleared.
        /// </summary>
        private void lstSelectedMeeting_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (SelectedTemplate != null)
            {
                TemplateMeetingChoice.IsChecked = true;
                UserMeetingTitle = SelectedTemplate.Title;
                UserMeetingDescription = SelectedTemplate.Description;
                return;
            }
            UserMeetingTitle = LocalTextHelper.GetLocText("TitleShort");
            UserMeetingDescription = String.Empty;
        }

        /// <summary>
        /// The lstSelectedMeeting null check covers a Checked event raised before that field has
        /// been assigned.
        /// </summary>
        private void EmptyMeetingChoice_Checked(object sender, RoutedEventArgs e)
        {
            string title;
            new LocTextExtension("Localization:Clients:TitleShort").ResolveLocalizedValue(out title);
            UserMeetingTitle = title;
            if (lstSelectedMeeting != null)
                lstSelectedMeeting.SelectedItem = null;
        }

        /// <summary>
        /// The three configuration buttons only raise their request events and ignore the returned
        /// bool.
        /// </summary>
        private void ChangeAudioConfigurationButton_Click(object sender, RoutedEventArgs e)
        {
            OnChangeAudioConfigurationRequest();
        }

        private void ChangeInterpreterConfigurationButton_Click(object sender, RoutedEventArgs e)
        {
            OnChangeInterpreterConfigurationRequest();
        }

        private void ChangeVideoConfigurationButton_Click(object sender, RoutedEventArgs e)
        {
            OnChangeVideoConfigurationRequest();
        }

        /// <summary>
        /// Clears autostart on the server only when the template is flagged locally; the local flag
        /// changes only if the server call returns true, so a failed call leaves the local state as
        /// it was.
        /// </summary>
        private void ToggleButton_OnUnchecked(object sender, RoutedEventArgs e)
        {
            if (SelectedTemplate != null
                && SelectedTemplate.IsAutostartTemplateMeeting
                && ViewModel.MeetingData.SetTemplateMeetingAsAutostart(SelectedTemplate.Id, false))
            {
                SelectedTemplate.IsAutostartTemplateMeeting = false;
            }
        }

        /// <summary>
        /// Sets autostart only when not yet flagged. After the server accepts, every other template
        /// flagged for autostart is cleared locally and on the server, leaving at most one flagged
        /// template in the loaded list. Results of those clearing calls are not checked, so the
        /// local flag is cleared even if one fails.
        /// </summary>
        private void ToggleButton_OnChecked(object sender, RoutedEventArgs e)
        {
            if (SelectedTemplate != null
                && !SelectedTemplate.IsAutostartTemplateMeeting
                && ViewModel.MeetingData.SetTemplateMeetingAsAutostart(SelectedTemplate.Id, true))
            {
                SelectedTemplate.IsAutostartTemplateMeeting = true;
                // ToList fixes the matching set before the flags change and provides List.ForEach.
                ViewModel.MeetingData.TemplateMeetings
                    .Where(x => x.Id != SelectedTemplate.Id && x.IsAutostartTemplateMeeting)
                    .ToList()
                    .ForEach(x =>
                    {
                        x.IsAutostartTemplateMeeting = false;
                        ViewModel.MeetingData.SetTemplateMeetingAsAutostart(x.Id, false);
                    });
            }
        }
    }
}
