/*
 * Holds the main window's shared state: the client core, which is built when first read, the
 * dialogs and adaptors, the commands, and the values its bindings read. Each settable property
 * with a backing field stores the value and then raises PropertyChanged under its own name, which
 * CallerMemberName supplies. None of them checks whether the value actually changed. The label
 * helpers queue their work on the dispatcher, and the operator settings go to the settings helper
 * on every access.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition.Hosting;
using System.Windows;
using System.Windows.Controls;
using ClientPluginShared;
using MiniHttpd.Aspx;
using SolnoRia.ClientControls;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.ErsViewModel;
using SolnoRia.ClientFramework.Service;
using SolnoRia.ClientFramework.ViewModel;

namespace SolnoRia.App.OperatorsTool
{
    using MeetingStatus = SolnoRia.ClientFramework.Service.MeetingStatus;
    /// <summary>The main window's state: the fields and properties its other pieces use.</summary>
    public partial class MainWindow
    {
        /// <summary>
        /// Filled in by the first read of ClientCore; read it through that property, which never
        /// returns null, rather than through the field.
        /// </summary>
        private ClientCore _mClientCore;

        private DelegateManagementWindow _DelegateManagement;
        private ConfigurationsSelectWindow configurationsSelectWindow;
        private SelectUnanimousVotingResultView unanimousWindow;
        private SelectVotingResultView _hungVotingView;
        private IntroduceBadgeNotice IntroduceBadgeWindow;
        private CoCosMessageBox _lostConnectionMessageBox;
        private AspxWebServer httpServer;
        private CompositionContainer _container;
        private DeferredAction _currentVolumeChanged_delayed;
        private Meeting openedMeetingCached;

        /// <summary>
        /// Each adaptor's type selects a different ConfigurationsSelectWindow constructor, and so
        /// which kind of configuration that window lists.
        /// </summary>
        private VideoVmAdaptor videoViewModel;
        private InterpretationVmAdaptor interpretationViewModel;
        private AudioRoutingVmAdaptor audioViewModel;

        private RelayCommand _reSendCmd;
        private RelayCommand _StopMeetingCmd;
        private RelayCommand setScreenCmd;
        private RelayCommand _ChangeAdvancedDelegateSpeechTimerCommand;
        private RelayCommand _ChangeAdvancedGroupSpeechTimerCommand;
        private RelayCommand _ExportStatisticCmd;
        private RelayCommand _ExportStatisticWizardCmd;

        private ObservableCollection<string> _Printers;
        private ObservableCollection<IClientApplicationPlugin> _ClientApplications;
        private ObservableCollection<CustomButton> _RoomCustomButtons;
        private ObservableCollection<CustomLabel> _RoomCustomLabels;
        private MeetingGroup _timerSelectedMeetingGroup;
        private Visibility _VoteTabHeaderVisibility;
        private bool _IsWithoutPreviewPrinterEnabled;
        private bool _isShowSeatNumber;

        /// <summary>
        /// The advanced delegate speech timer's values come first, then the group timer's. The
        /// group set has CountForEverySpeaker where the delegate set has ResetAfterTurnOff and
        /// IndicationOnWarning.
        /// </summary>
        private double _AdvancedDelegateTimerSpeechTime;
        private double _AdvancedDelegateTimerWarningTime;
        private bool _AdvancedDelegateTimerCountDown;
        private bool _AdvancedDelegateTimerIncludeChairman;
        private bool _AdvancedDelegateTimerCanGoNegative;
        private bool _AdvancedDelegateTimerAutoSwitchOff;
        private bool _AdvancedDelegateTimerResetAfterTurnOff;
        private bool _AdvancedDelegateTimerIndicationOnWarning;
        private double _AdvancedGroupTimerSpeechTime;
        private double _AdvancedGroupTimerWarningTime;
        private bool _AdvancedGroupTimerCountDown;
        private bool _AdvancedGroupTimerIncludeChairman;
        private bool _AdvancedGroupTimerCanGoNegative;
        private bool _AdvancedGroupTimerAutoSwitchOff;
        private bool _AdvancedGroupTimerCountForEverySpeaker;

        private bool _ignoreOverallSpeechtimeChanges;
        private bool _ignoreGroupSpeechtimeChanges;
        private bool _ignoreDelegateSpeechtimeChanges;
        private bool _IsUpdateAdvancedDelegateSpeechTimer;
        private bool _IsUpdateAdvancedGroupSpeechTimer;
        private bool _isToStartMeeting;
        private bool _IsSyncWithSignage;
        private bool _isSyncWithDelegate;
        private bool databaseWasDisconnected;
        private bool isDuringSync;
        private bool isLoaded;
        private int numberOfNameplatesGenerted;
        private bool _isLoading;
        private string _loadingText;
        /// <summary>
        /// Each starts at 1*. Where these size rows of one grid, the rows split the free height
        /// evenly, a quarter each for four rows, until one is changed.
        /// </summary>
        private GridLength _speakerlistHeight = new GridLength(1, GridUnitType.Star);
        private GridLength _requestListHeight = new GridLength(1, GridUnitType.Star);
        private GridLength _replyListHeight = new GridLength(1, GridUnitType.Star);
        private GridLength _groupListHeight = new GridLength(1, GridUnitType.Star);
        private double _tableHeigth;

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // With no subscriber the event is null, so the ?. skips raising it.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The first read creates the core, passing this window, and keeps it; every later read
        /// returns that same instance.
        /// </summary>
        public ClientCore ClientCore => _mClientCore ?? (_mClientCore = new ClientCore(this));

        /// <summary>
        /// Reads through ClientCore, so asking for ViewModel also builds the core if it does not
        /// exist yet.
        /// </summary>
        public ClientViewModel ViewModel => ClientCore.ViewModel;

        public bool IsSyncWithSignage
        {
            get { return _IsSyncWithSignage; }
            set { _IsSyncWithSignage = value; RaisePropertyChanged(); }
        }

        public bool IsSyncWithDelegate
        {
            get { return _isSyncWithDelegate; }
            set { _isSyncWithDelegate = value; RaisePropertyChanged(); }
        }

        public bool IsLoading
        {
            get { return _isLoading; }
            set { _isLoading = value; RaisePropertyChanged(); }
        }

        public string LoadingText
        {
            get { return _loadingText; }
            set { _loadingText = value; RaisePropertyChanged(); }
        }

        public GridLength SpeakerlistHeight
        {
            get { return _speakerlistHeight; }
            set { _speakerlistHeight = value; RaisePropertyChanged(); }
        }

        public GridLength RequestListHeight
        {
            get { return _requestListHeight; }
            set { _requestListHeight = value; RaisePropertyChanged(); }
        }

        public GridLength ReplyListHeight
        {
            get { return _replyListHeight; }
            set { _replyListHeight = value; RaisePropertyChanged(); }
        }

        public GridLength GroupListHeight
        {
            get { return _groupListHeight; }
            set { _groupListHeight = value; RaisePropertyChanged(); }
        }

        public double TableHeigth
        {
            get { return _tableHeigth; }
            set { _tableHeigth = value; RaisePropertyChanged(); }
        }

        /// <summary>What the XML export of the meeting holds: its agenda, its voting results, its attendance list.</summary>
        public bool MeetingAgendaChecked { get; set; } = true;

        /// <summary>
        /// Like the agenda flag, this starts checked. These auto-properties raise no change
        /// notification, so a binding sees only the changes it makes itself.
        /// </summary>
        public bool VotingResultChecked { get; set; } = true;

        public bool AttendanceListChecked { get; set; } = true;

        /// <summary>The operator's settings that outlive the session (the tool's settings file).</summary>
        private OperatorSettings OperatorConfiguration { get; } = new OperatorSettings();

        /// <summary>
        /// Stores nothing itself; every get and set goes to the settings helper's operators tool
        /// instance.
        /// </summary>
        private class OperatorSettings
        {
            /// <summary>The order of the delegates in a printed voting result.</summary>
            public int PrintSortedBy
            {
                // A missing or non-numeric entry reads as 0. For example, "2" gives 2 and "abc"
                // gives 0.
                get { return int.TryParse(SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).GetSetting("PrintSortedBy"), out var value) ? value : 0; }
                // Writes through on every set. Nothing is cached here, so the next get asks the
                // helper again.
                set { SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).ChangeSetting("PrintSortedBy", value); }
            }
        }

        /// <summary>The delegates, a new password for the chosen one.</summary>
        private Window ChangePasswordDialog
        {
            // Each read builds a new window with new controls, so two reads give two separate
            // dialogs, and a caller must keep the one it shows.
            get
            {
                var delegates = new DelegateView { ItemsSource = ViewModel.Delegate.AllDelegates, Height = 300 };
                var password = new PasswordBox();
                var change = new Button { Content = LocalTextHelper.GetLocText("ChangePassword") };
                change.Click += (s, e) =>
                {
                    // Nothing happens unless a User is selected. The password box's content is
                    // sent as it is, even when empty.
                    if (delegates.SelectedItem is User user)
                        ViewModel.Delegate.UpdatePassword(user.Id, password.Password);
                };
                var panel = new StackPanel { Margin = new Thickness(8) };
                panel.Children.Add(delegates);
                panel.Children.Add(password);
                panel.Children.Add(change);
                // Takes the main window's title and is owned by it, so it stays in front of the
                // main window.
                return new Window { Title = Title, Owner = this, SizeToContent = SizeToContent.WidthAndHeight, Content = panel };
            }
        }

        /// <summary>The conference mode's button shows the mode in use.</summary>
        private void ConferenceMode_UpdateLanguage()
        {
            // BeginInvoke queues the header change on the window's dispatcher, so this may be
            // called from any thread and returns before the header changes.
            Dispatcher.BeginInvoke(new System.Action(() =>
                ConferenceModeDropDownButton.Header = LocalTextHelper.GetLocText(ViewModel.Microphone.Settings.ConferenceMode.Mode.ToString())));
        }

        /// <summary>The start button offers to pause a running meeting and to start any other.</summary>
        private void ChangeCurrentLanguageStringsExplicitly()
        {
            // Only a Running opened meeting gives "Pause". With no opened meeting, or in any other
            // state, the ?. yields something other than Running and the button shows "Start".
            Dispatcher.BeginInvoke(new System.Action(() =>
                btnStartPause.Header = LocalTextHelper.GetLocText(ViewModel.MeetingData.OpenedMeeting?.StateParsed == MeetingStatus.Running ? "Pause" : "Start")));
        }

        /// <summary>The agenda type button offers to show or hide the items' types, as it stands.</summary>
        private void UpdateAgendaType()
        {
            // Calls the control's Loaded handler directly, with the control as sender and null as
            // the event arguments, so that handler must not depend on its arguments.
            HideShowAgendaTypeInOperator_OnLoaded(HideShowAgendaTypeInOperator, null);
        }
    }
}
