/*
 * Exposes the operator window's bindable state and commands: printer options, seat-number display,
 * vote tab visibility, the fields of the advanced delegate and group speech timers, room custom
 * buttons and labels, MEF-imported plugin collections, and the video, interpretation and audio
 * adaptors. Some setters return early when the value is unchanged, and every setter shown calls
 * RaisePropertyChanged so WPF bindings refresh. Two settings are persisted through SettingsHelper
 * under the operators tool configuration. Each command is a RelayCommand created on its first get
 * and cached in a private field. Resending and stopping a meeting run their server work on a
 * background task started with Task.Factory.StartNew. The class also declares Caliburn.Micro
 * IHandle interfaces for many framework events.
 */
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Event.Document;
using SolnoRia.ClientFramework.Service;
using ClientPluginRouter;
using ClientPluginShared;
using Fluent;
using NLog;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using SolnoRia.ClientFramework.ErsViewModel;
using SolnoRia.ClientFramework.ViewModel;
using Caliburn.Micro;
using SolnoRia.ClientFramework.Event.Meeting;
using SolnoRia.ClientFramework.Services.EventPublisher;
using SolnoRia.ClientFramework.Event.PreMeeting;
using SolnoRia.ClientFramework.Event.Health;
using SolnoRia.ClientFramework.Event.Room;
using SolnoRia.ClientFramework.Event.AdvancedTimer;
using SolnoRia.ClientFramework.Event;
using Microsoft.Win32;
using System.ServiceProcess;
using System.Windows.Xps.Packaging;
using System.Windows.Controls;
using MiniHttpd;

namespace SolnoRia.App.OperatorsTool
{
    using MeetingStatus = SolnoRia.ClientFramework.Service.MeetingStatus;
    public partial class MainWindow : INotifyPropertyChanged, IHandle<CentralUnitConnectionChanged>, IHandle<EventPublishServiceRecreated>, IHandle<DocumentConverting>, IHandle<DocumentConverted>, IHandle<DocumentReplaced>, IHandle<AdvancedSpeechTimerTemplateUpdated>, IHandle<AgendaItemActivated>, IHandle<AdvancedDelegateSpeechTimersUpdated>, IHandle<AdvancedGroupSpeechTimersUpdated>, IHandle<AdvancedSpeechTimerChanged>, IHandle<MeetingInstantSpeechTimerChanged>, IHandle<DelegatesRemovedFromGroup>, IHandle<CoconServiceConnectionChanged>, IHandle<RoomUpdated>, IHandle<MeetingDeleted>, IHandle<MeetingsUpdated>, IHandle<DelegateNameplateGenerated> , IHandle<MeetingProgressChanged>, IHandle<MeetingStateChanged>, IHandle<SeatSensitivityOffsetChanged>
    {
        #region property

        /// <summary>
        /// The setter does nothing when the value is unchanged, so no notification or settings
        /// write happens. Otherwise it stores the value, notifies, and persists it as the bool's
        /// ToString text ("True" or "False"). A failed save is swallowed, so after an error the UI
        /// can show a value the stored setting does not hold.
        /// </summary>
        public bool IsWithoutPreviewPrinterEnabled
        {
            get { return this._IsWithoutPreviewPrinterEnabled; }

            set
            {
                if (this._IsWithoutPreviewPrinterEnabled == value)
                    return;

                this._IsWithoutPreviewPrinterEnabled = value;
                // The notification is raised before the save is attempted, so the UI updates even
                // when persisting fails.
                RaisePropertyChanged("IsWithoutPreviewPrinterEnabled");
                // --> Save changes
                try
                {
                    SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).ChangeSetting("IsWithoutPreviewPrinterEnabled",
                        this.IsWithoutPreviewPrinterEnabled.ToString());
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// There is no backing field here: the value lives in OperatorConfiguration.PrintSortedBy.
        /// The setter raises a notification on every assignment, even when the value is the same.
        /// </summary>
        public int PrintSortedBy
        {
            get
            {
                return OperatorConfiguration.PrintSortedBy;
            }
            set
            {
                OperatorConfiguration.PrintSortedBy = value;
                RaisePropertyChanged("PrintSortedBy");
            }
        }

        public ObservableCollection<string> Printers
        {
            get { return this._Printers; }

            set
            {
                // ObservableCollection does not override Equals, so this is a reference check. A
                // different collection holding the same printers still replaces the old one and
                // notifies. While the field is null, any value, including null, is assigned.
                if (this._Printers != null && this._Printers.Equals(value))
                    return;
                this._Printers = value;
                RaisePropertyChanged("Printers");
            }
        }

        public Visibility VoteTabHeaderVisibility
        {
            get { return this._VoteTabHeaderVisibility; }

            set
            {
                if (this._VoteTabHeaderVisibility == value)
                    return;
                this._VoteTabHeaderVisibility = value;
                RaisePropertyChanged("VoteTabHeaderVisibility");
            }
        }

        /// <summary>
        /// The command is built once and cached, so bindings always get the same instance. Its
        /// parameter is ignored.
        /// </summary>
        public ICommand ReSendCmd
        {
            get
            {
                if (this._reSendCmd == null)
                {
                    _reSendCmd = new RelayCommand((param) =>
                    {
                        ReSendMeetingInfo();
                    });
                }
                return _reSendCmd;
            }
        }
        /// <summary>
        /// Does nothing unless a meeting is open and its parsed state is Running. The busy
        /// indicator is switched on here on the caller's thread and switched off later by the
        /// background task.
        /// </summary>
        private void ReSendMeetingInfo()
        {
            logger.Info("=============>Resend meeting infomation clicked");
            Meeting meeting = ViewModel.MeetingData.OpenedMeeting;
            if (meeting == null)
                return;
            if (meeting.StateParsed != MeetingStatus.Running)
                return;
            // The indicator is shown before the task starts, so it covers the whole resend,
            // including the time the task waits to be scheduled.
            ShowBusy(true);
            Task.Factory.StartNew(() => {
                logger.Info("=============>Resend meeting infomation task startup");
                // If the resend throws, the exception is logged and ShowBusy(false) still runs.
                try
                {
                    ViewModel.MeetingData.ReSendMeetingInfomation();
                }
                catch (Exception ex)
                {
                    logger.Error(ex, "ReSendMeetingInfo failed!");
                }
                finally
                {
                    // This call runs on the task's thread, not the caller's. Because it sits in
                    // finally, the indicator is cleared whether the resend succeeds or throws.
                    ShowBusy(false);
                }
            });                                         
        }

        public ICommand StopMeetingCmd
        {
            get
            {
                if (this._StopMeetingCmd == null)
                {
                    _StopMeetingCmd = new RelayCommand((param) =>
                    {
                        StopMeeting();
                    });
                }
                return _StopMeetingCmd;
            }
        }
        /// <summary>
        /// Asks for confirmation with a Yes/No/Cancel box built from four localized parts and a
        /// localized caption. Only Yes goes on to stop the meeting; OK, No and Cancel leave it
        /// running. The surrounding catch logs failures in building or showing the dialog. It does
        /// not see exceptions thrown later inside the started task.
        /// </summary>
        public void  StopMeeting()
        {
            try
            {
                string part1 = LocalTextHelper.GetLocText("TerminateMeetingPart1");
                string part2 = LocalTextHelper.GetLocText("TerminateMeetingPart2");
                string part3 = LocalTextHelper.GetLocText("TerminateMeetingPart3");
                string part4 = LocalTextHelper.GetLocText("TerminateMeetingPart4");
                string caption = LocalTextHelper.GetLocText("TerminateMeetingTitle");
                // For parts "A", "B", "C" and "D", the text becomes "A\n- B\n- C\n\nD": the first
                // part, two dash bullets, a blank line, then the last part.
                string msgboxText = part1 + "\n- " + part2 + "\n- " + part3+"\n\n"+part4;
                var result = ViewModel.MeetingData.OnMessageBox(msgboxText, caption, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                switch (result)
                {
                    case MessageBoxResult.OK:
                        break;
                    case MessageBoxResult.Yes:
                        // On a background task, signage and delegate unit synchronization are
                        // turned off first, each only if it is currently on. The meeting is
                        // stopped only after that, so the unsync calls are made while it is still
                        // running.
                        Task.Factory.StartNew(() =>
                        {
                            if (IsSyncWithSignage)
                                ViewModel.Document.UnSyncDocumentWithSignage();
                            if (IsSyncWithDelegate)
                                ViewModel.Document.SetDelegateUnitSynchronization(false);
                            ViewModel.MeetingData.StopMeeting();
                        });
                        break;
                    case MessageBoxResult.No:
                        break;
                    case MessageBoxResult.Cancel:
                        break;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "StopMeeting failed!");
            }
        }
        /// <summary>
        /// The getter rereads the setting on every get and overwrites the backing field with what
        /// it finds. The setter compares against that field, then persists the value before
        /// notifying. Unlike IsWithoutPreviewPrinterEnabled, the save is not wrapped in try/catch,
        /// so a failing ChangeSetting propagates and no notification is raised.
        /// </summary>
        public bool IsShowSeatNumber
        {
            get
            {
                // bool.TryParse accepts "True" or "false" in any letter case. A missing or
                // unparsable setting reads as false.
                if (!bool.TryParse(SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).GetSetting("IsShowSeatNumber"), out this._isShowSeatNumber))
                    this._isShowSeatNumber = false;
                return this._isShowSeatNumber;
            }

            set
            {
                if (this._isShowSeatNumber == value)
                    return;
                this._isShowSeatNumber = value;
                SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).ChangeSetting("IsShowSeatNumber", this._isShowSeatNumber.ToString());
                RaisePropertyChanged("IsShowSeatNumber");
            }
        }


        /// <summary>
        /// Notifies only when the != comparison finds the new group different from the stored one.
        /// </summary>
        public MeetingGroup TimerSelectedMeetingGroup
        {
            get
            {
                return _timerSelectedMeetingGroup;
            }
            set
            {
                if (_timerSelectedMeetingGroup != value)
                {
                    _timerSelectedMeetingGroup = value;
                    RaisePropertyChanged("TimerSelectedMeetingGroup");
                }
            }
        }

        #region SplashScreen
        public SplashScreen splashScreen
        {
            get;
            set;
        }
        #endregion SplashScreen

        #region plugin
        /// <summary>
        /// MEF composition fills this collection with every export under the given contract name
        /// that matches IClientApplicationPlugin.
        /// </summary>
        [ImportMany("ImportExportClientApplicationPlugin", typeof(IClientApplicationPlugin))]
        public ObservableCollection<IClientApplicationPlugin> ClientApplicationPlugins{ get; set; }


        [Import("RequestListPluginRouter")]
        public RequestListPluginManager RequestListPluginManager { get; set; }

        /// <summary>
        /// CreationPolicy.NonShared makes composition supply a new instance of each statistic
        /// plugin part for this import, not a shared one.
        /// </summary>
        [ImportMany("ImportExportStatisticPlugin", typeof(IStatisticPlugin), RequiredCreationPolicy = CreationPolicy.NonShared)]
        private ObservableCollection<IStatisticPlugin> StatisticPlugins { get; set; }

        /// <summary>
        /// Kept separate from the imported ClientApplicationPlugins. The setter notifies on every
        /// assignment without comparing.
        /// </summary>
        public ObservableCollection<IClientApplicationPlugin> ClientApplications
        {
            get { return _ClientApplications; }
            set
            {
                _ClientApplications = value;
                RaisePropertyChanged("ClientApplications");
            }
        }

        #endregion plugin

        #region to create and control events for frames
        /// <summary>
        /// This setter and the interpretation and audio setters below always assign and notify,
        /// without an equality check.
        /// </summary>
        public VideoVmAdaptor VideoViewModel
        {
            get { return videoViewModel; }
            set
            {
                videoViewModel = value;
                RaisePropertyChanged("VideoViewModel");
            }
        }
        public InterpretationVmAdaptor InterpretationViewModel
        {
            get { return interpretationViewModel; }
            set
            {
                interpretationViewModel = value;
                RaisePropertyChanged("InterpretationViewModel");
            }
        }

        public AudioRoutingVmAdaptor AudioViewModel
        {
            get { return audioViewModel; }
            set
            {
                audioViewModel = value;
                RaisePropertyChanged("AudioViewModel");
            }
        }

        /// <summary>
        /// The command forwards its parameter unchanged to SetScreen.
        /// </summary>
        public ICommand SetScreenCmd
        {

            get
            {
                if (this.setScreenCmd == null)
                {
                    setScreenCmd = new RelayCommand((param) =>
                    {
                        SetScreen(param);
                    });
                }
                return setScreenCmd;
            }
        }

        /// <summary>
        /// Delegates to the screen control view model's own command. Any exception is logged with
        /// its message and not rethrown, so a failure does not reach the WPF command invocation.
        /// </summary>
        private void SetScreen(object param)
        {
            try
            {
                ViewModel.ScreenControl.SetScreenCmd.Execute(param);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }
        #endregion to create and control events for frames

        /// <summary>
        /// Lazily created and cached. The command parameter is passed through to
        /// ChangeAdvancedDelegateSpeechTimer.
        /// </summary>
        public ICommand ChangeAdvancedDelegateSpeechTimerCommand
        {
            get
            {
                if (this._ChangeAdvancedDelegateSpeechTimerCommand == null)
                {
                    _ChangeAdvancedDelegateSpeechTimerCommand = new RelayCommand((param) =>
                    {
                        ChangeAdvancedDelegateSpeechTimer(param);
                    });
                }
                return _ChangeAdvancedDelegateSpeechTimerCommand;
            }
        }
        /// <summary>
        /// This and the following delegate timer properties always assign and notify, even when the
        /// value is unchanged. Repeated assignments of the same value therefore still refresh
        /// bindings.
        /// </summary>
        public double AdvancedDelegateTimerSpeechTime
        {
            get { return this._AdvancedDelegateTimerSpeechTime; }
            set {
                this._AdvancedDelegateTimerSpeechTime = value;
                RaisePropertyChanged("AdvancedDelegateTimerSpeechTime");
            }
        }
        public double AdvancedDelegateTimerWarningTime
        {
            get { return this._AdvancedDelegateTimerWarningTime; }
            set {
                this._AdvancedDelegateTimerWarningTime = value;
                RaisePropertyChanged("AdvancedDelegateTimerWarningTime");
            }
        }
        public bool AdvancedDelegateTimerCountDown
        {
            get { return this._AdvancedDelegateTimerCountDown; }
            set {
                this._AdvancedDelegateTimerCountDown = value;
                RaisePropertyChanged("AdvancedDelegateTimerCountDown");
            }
        }
        public bool AdvancedDelegateTimerIncludeChairman
        {
            get { return this._AdvancedDelegateTimerIncludeChairman; }
            set {
                this._AdvancedDelegateTimerIncludeChairman = value;
                RaisePropertyChanged("AdvancedDelegateTimerIncludeChairman");
            }
        }
        public bool AdvancedDelegateTimerCanGoNegative
        {
            get { return this._AdvancedDelegateTimerCanGoNegative; }
            set {
                this._AdvancedDelegateTimerCanGoNegative = value;
                RaisePropertyChanged("AdvancedDelegateTimerCanGoNegative");
            }
        }
        public bool AdvancedDelegateTimerAutoSwitchOff
        {
            get { return this._AdvancedDelegateTimerAutoSwitchOff; }
            set {
                this._AdvancedDelegateTimerAutoSwitchOff = value;
                RaisePropertyChanged("AdvancedDelegateTimerAutoSwitchOff");
            }
        }
        public bool AdvancedDelegateTimerResetAfterTurnOff
        {
            get { return this._AdvancedDelegateTimerResetAfterTurnOff; }
            set {
                this._AdvancedDelegateTimerResetAfterTurnOff = value;
                RaisePropertyChanged("AdvancedDelegateTimerResetAfterTurnOff");
            }
        }
        public bool AdvancedDelegateTimerIndicationOnWarning
        {
            get { return this._AdvancedDelegateTimerIndicationOnWarning; }
            set {
                this._AdvancedDelegateTimerIndicationOnWarning = value;
                RaisePropertyChanged("AdvancedDelegateTimerIndicationOnWarning");
            }
        }

        #region AdvancedGroupSpeechTimer Property
        /// <summary>
        /// Mirrors the delegate timer command: built on first get, cached, and passing its
        /// parameter to ChangeAdvancedGroupSpeechTimer.
        /// </summary>
        public ICommand ChangeAdvancedGroupSpeechTimerCommand
        {
            get
            {
                if (this._ChangeAdvancedGroupSpeechTimerCommand == null)
                {
                    _ChangeAdvancedGroupSpeechTimerCommand = new RelayCommand((param) =>
                    {
                        ChangeAdvancedGroupSpeechTimer(param);
                    });
                }
                return _ChangeAdvancedGroupSpeechTimerCommand;
            }
        }
        /// <summary>
        /// The group timer properties follow the same pattern: assign and notify on every set, with
        /// no equality check.
        /// </summary>
        public double AdvancedGroupTimerSpeechTime
        {
            get { return this._AdvancedGroupTimerSpeechTime; }
            set {
                this._AdvancedGroupTimerSpeechTime = value;
                RaisePropertyChanged("AdvancedGroupTimerSpeechTime");
            }
        }
        public double AdvancedGroupTimerWarningTime
        {
            get { return this._AdvancedGroupTimerWarningTime; }
            set {
                this._AdvancedGroupTimerWarningTime = value;
                RaisePropertyChanged("AdvancedGroupTimerWarningTime");
            }
        }
        public bool AdvancedGroupTimerAutoSwitchOff
        {
            get { return this._AdvancedGroupTimerAutoSwitchOff; }
            set {
                this._AdvancedGroupTimerAutoSwitchOff = value;
                RaisePropertyChanged("AdvancedGroupTimerAutoSwitchOff");
            }
        }
        public bool AdvancedGroupTimerIncludeChairman
        {
            get { return this._AdvancedGroupTimerIncludeChairman; }
            set {
                this._AdvancedGroupTimerIncludeChairman = value;
                RaisePropertyChanged("AdvancedGroupTimerIncludeChairman");
            }
        }
        public bool AdvancedGroupTimerCanGoNegative
        {
            get { return this._AdvancedGroupTimerCanGoNegative; }
            set {
                this._AdvancedGroupTimerCanGoNegative = value;
                RaisePropertyChanged("AdvancedGroupTimerCanGoNegative");
            }
        }
        public bool AdvancedGroupTimerCountDown
        {
            get { return this._AdvancedGroupTimerCountDown; }
            set {
                this._AdvancedGroupTimerCountDown = value;
                RaisePropertyChanged("AdvancedGroupTimerCountDown");
            }
        }
        /// <summary>
        /// Group-only option with no counterpart among the delegate timer properties shown.
        /// </summary>
        public bool AdvancedGroupTimerCountForEverySpeaker
        {
            get { return this._AdvancedGroupTimerCountForEverySpeaker; }
            set {
                this._AdvancedGroupTimerCountForEverySpeaker = value;
                RaisePropertyChanged("AdvancedGroupTimerCountForEverySpeaker");
            }
        }
        #endregion AdvancedGroupSpeechTimer Property

        /// <summary>
        /// Replacing this collection notifies only RoomCustomButtons. CanShowOperatorCustomization
        /// depends on it, but these setters do not raise that property's name.
        /// </summary>
        public ObservableCollection<CustomButton> RoomCustomButtons
        {
            get { return _RoomCustomButtons; }
            set
            {
                _RoomCustomButtons = value;
                RaisePropertyChanged("RoomCustomButtons");
            }
        }

        /// <summary>
        /// Same pattern as RoomCustomButtons. This collection also feeds
        /// CanShowOperatorCustomization.
        /// </summary>
        public ObservableCollection<CustomLabel> RoomCustomLabels
        {
            get { return _RoomCustomLabels; }
            set
            {
                _RoomCustomLabels = value;
                RaisePropertyChanged("RoomCustomLabels");
            }
        }

        /// <summary>
        /// A computed property with no backing field. It is true only when operator customization
        /// is licensed and at least one button has State true or one label has non-empty text. For
        /// example, licensed with every button State false and one label "Exit" gives true, while
        /// unlicensed gives false whatever the collections hold. When licensed, both collections
        /// must be non-null or Any throws ArgumentNullException.
        /// </summary>
        public bool CanShowOperatorCustomization
        {
            get 
            {
                if (ViewModel.IsOperatorCustomizationLicensed)
                {
                    // The || short-circuits, so labels are inspected only when no button has State
                    // true. A label of only spaces counts as text, because IsNullOrEmpty does not
                    // trim.
                    if (RoomCustomButtons.Any(b => b.State) || RoomCustomLabels.Any(l => !string.IsNullOrEmpty(l.Text)))
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
        }

        #endregion
    }
}
