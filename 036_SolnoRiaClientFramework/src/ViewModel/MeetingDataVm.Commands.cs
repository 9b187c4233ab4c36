/*
 * Part of the meeting view model that connects the opened meeting's parts to change handlers and
 * gives the UI commands for controlling speech and voting timers. Most timer commands send a
 * restart, enable/disable or pause/resume request for one SpeechTimeType through
 * Service<ICoCoSService>.Use. Voting timer commands go to ViewModel.Voting instead. Each command
 * object is built on the first read of its property and then reused. Confirmation prompts go
 * through the MessageBoxHandler event so the view model never opens a dialog itself. Each timer
 * method catches its exceptions and logs them, and rethrows none of them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Threading;
using SolnoRia.ClientFramework.Service;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using System.Windows;
using System.Windows.Input;
using SolnoRia.ClientFramework.Service;
using ServiceAgendaItem = SolnoRia.ClientFramework.Service.AgendaItem;
using Caliburn.Micro;
using System.Windows.Controls;
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.Services;
using System.Collections.Specialized;
using SolnoRia.ClientFramework.Services.EventPublisher;

namespace SolnoRia.ClientFramework.ViewModel
{
    using SolnoRia.ClientFramework.Service;
    public partial class MeetingDataVm : ViewModelBase, IHandle<SeatPriorityTemporaryChanged>, IHandle<SeatMicrophoneStateChanged>, IHandle<SeatPriorityChanged>
    {
        #region Properties - Private
        
        /// <summary>
        /// List of client names that are currently in edit mode.
        /// </summary>
        private List<string> _ClientsInEditMode = new List<string>();

        /// <summary>
        /// Delegate management starts hidden (Collapsed) until other code changes it.
        /// </summary>
        private System.Windows.Visibility _DelegateMgtVisibility = System.Windows.Visibility.Collapsed;

        private bool _synopticInOperatorMode = true;

        private bool _canSendDocuments = true;
        private string _standardNewMeetingTitle = "";
        private string _standardNewTemplateMeetingTitle = "";

        #endregion

        /// <summary>
        /// Signature a view implements to show a message box for this view model; the icon defaults
        /// to None so callers may leave it out.
        /// </summary>
        public delegate MessageBoxResult MessageHandler(string message, string caption, MessageBoxButton buttons, MessageBoxImage icon = MessageBoxImage.None);

        /// <summary>
        /// Whatever subscribes here decides how the prompt is shown and which MessageBoxResult
        /// comes back.
        /// </summary>
        public event MessageHandler MessageBoxHandler;

        /// <summary>
        /// Returns the handler's answer, or Cancel when nothing is subscribed, so a check for Yes
        /// fails with no UI and the guarded action is skipped. With several subscribers, C#
        /// multicast rules return the result of the last handler only. The buttons default to
        /// YesNo.
        /// </summary>
        public MessageBoxResult OnMessageBox(string message, string caption = "", MessageBoxButton buttons = MessageBoxButton.YesNo, MessageBoxImage icon = MessageBoxImage.None)
        {
            if (MessageBoxHandler != null)
            {
                return MessageBoxHandler(message, caption, buttons, icon);
            }
            else
            {
                return MessageBoxResult.Cancel;
            }
        }

        /// <summary>
        /// Sets initial display state, then starts listening to its own property changes and to
        /// aggregator messages; no meeting needs to be open yet.
        /// </summary>
        public MeetingDataVm(Dispatcher uiDispatcher, ClientViewModel viewModel) : base(uiDispatcher)
        {
            ViewModel = viewModel;

            // Starts in the no-meeting state until a meeting becomes active in the room.
            ConferenceInRoomState = ConferenceStatus.NoMeetingActive;
            // Agenda type starts shown in meeting management and hidden in the operator and
            // signage applications; DoHideShowAgendaType and the Show/Hide events read and change
            // these flags.
            IsShowAgendaTypeInMeetingManagement = true;
            IsShowAgendaTypeInOperator = false;
            IsShowAgendaTypeInSignage = false;

            // Changes to this view model's own properties are routed to
            // MeetingDataVm_PropertyChanged.
            this.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(MeetingDataVm_PropertyChanged);
            // Registers this instance with the shared aggregator so the IHandle messages for seat
            // priority and microphone state reach it.
            EventAggregatorUtility.GetInstance().Subscribe(this);
        }

        /// <summary>
        /// True only when both meetings exist, their ids match and the id is not zero. For example,
        /// ids 5 and 5 give true, ids 5 and 7 give false, and ids 0 and 0 give false because a zero
        /// id never counts as a match.
        /// </summary>
        private void RefreshMeetingStates()
        {
            if (ActiveMeetingInRoom == null || OpenedMeeting == null)
            {
                OpenedMeetingEqualsActiveMeeting = false;
                return;
            }

            OpenedMeetingEqualsActiveMeeting = ActiveMeetingInRoom.Id == OpenedMeeting.Id && OpenedMeeting.Id != 0;
        }

        /// <summary>
        /// Attaches change handlers to the opened meeting and its nested settings, users, groups
        /// and agenda; does nothing when no meeting is open. The remove-then-add pairs leave one
        /// subscription per object however often this runs. The plain additions do not, so each
        /// further call for the same meeting adds another subscription of those handlers.
        /// </summary>
        private void RefreshOpenedMeeting()
        {
            if (OpenedMeeting != null)
            {
                // Plain add: each call adds one more subscription of OpenedMeeting_PropertyChanged
                // on this meeting.
                OpenedMeeting.PropertyChanged += OpenedMeeting_PropertyChanged;

                if (OpenedMeeting.MeetingSpeechTimeSettings != null)
                {
                    // Removing first stops the same handler from firing twice on this settings
                    // object when this method runs again.
                    OpenedMeeting.MeetingSpeechTimeSettings.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(this.MeetingSaveState_PropertyChanged);
                    OpenedMeeting.MeetingSpeechTimeSettings.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.MeetingSaveState_PropertyChanged);
                }
                if (OpenedMeeting.GroupSpeechTimeSettings != null)
                {
                    OpenedMeeting.GroupSpeechTimeSettings.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(this.MeetingSaveState_PropertyChanged);
                    OpenedMeeting.GroupSpeechTimeSettings.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.MeetingSaveState_PropertyChanged);
                }
                if (OpenedMeeting.IndividualSpeechTimeSettings != null)
                {
                    OpenedMeeting.IndividualSpeechTimeSettings.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(this.MeetingSaveState_PropertyChanged);
                    OpenedMeeting.IndividualSpeechTimeSettings.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.MeetingSaveState_PropertyChanged);

                    // Individual settings also feed OverallSpeechTimeSettingChanged, which none of
                    // the other settings objects here do.
                    OpenedMeeting.IndividualSpeechTimeSettings.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(this.OverallSpeechTimeSettingChanged);
                    OpenedMeeting.IndividualSpeechTimeSettings.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.OverallSpeechTimeSettingChanged);
                }
                if (OpenedMeeting.ConferenceSettings != null)
                {
                    OpenedMeeting.ConferenceSettings.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(this.MeetingSaveState_PropertyChanged);
                    OpenedMeeting.ConferenceSettings.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.MeetingSaveState_PropertyChanged);
                }
                if (OpenedMeeting.MeetingUsers != null)
                {
                    // Covers only the users present now; users added later reach
                    // MeetingUsers_CollectionChanged, not this loop.
                    foreach (MeetingUser mu in OpenedMeeting.MeetingUsers)
                    {
                        mu.PropertyChanged += MeetingUser_PropertyChanged;

                        if (mu.IndividualSpeechTimeSettings != null)
                        {
                            // A user's own speech time settings mark the meeting's save state the
                            // same way the meeting-wide settings do.
                            mu.IndividualSpeechTimeSettings.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.MeetingSaveState_PropertyChanged);
                        }
                    }

                    OpenedMeeting.MeetingUsers.CollectionChanged += MeetingUsers_CollectionChanged;
                }
                if (OpenedMeeting.MeetingGroups != null)
                {
                    // Covers only the groups present now, each with its group handler and its
                    // speech time settings.
                    foreach (MeetingGroup mg in OpenedMeeting.MeetingGroups)
                    {
                        mg.PropertyChanged += MeetingGroup_PropertyChanged;

                        if (mg.GroupSpeechTimeSettings != null)
                        {
                            mg.GroupSpeechTimeSettings.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.MeetingSaveState_PropertyChanged);
                        }
                    }

                    OpenedMeeting.MeetingGroups.CollectionChanged += MeetingGroups_CollectionChanged;

                }

                if (OpenedMeeting.Agenda != null)
                {
                    // Listens for the agenda swapping its item collection, handled by
                    // Agenda_PropertyChanged.
                    OpenedMeeting.Agenda.PropertyChanged += Agenda_PropertyChanged;

                    if (OpenedMeeting.Agenda.AgendaItems != null)
                    {
                        // Templates are fetched once, blocking until they return, and the same
                        // list is handed to every agenda item in the loop.
                        var allAdvancedSpeechtimerTemplates = ViewModel.AdvancedSpeechTimer.GetTemplatesSync();
                        // The cast to Meeting selects the overload of GetAllAgendaItems that takes
                        // a meeting.
                        var allAgendaItems = GetAllAgendaItems((Meeting)null);

                        foreach (var ai in allAgendaItems)
                        {
                            // Each item picks its selected template out of the shared list, using
                            // the room this client is logged into.
                            ai.LoadSelectedAdvancedSpeechTimerTemplate(allAdvancedSpeechtimerTemplates, ViewModel.RoomData.LoggedInRoomId);
                        }

                        // Hooks the voting handlers onto the items the collection holds now.
                        AddVotingAgendaItemPropertyChangeHandler(OpenedMeeting.Agenda.AgendaItems);

                        // On every later add, remove or reset, the whole collection is passed back
                        // to AddVotingAgendaItemPropertyChangeHandler. The handler is an anonymous
                        // lambda with no stored reference, so it can never be removed. A
                        // collection of another type arrives as null.
                        OpenedMeeting.Agenda.AgendaItems.CollectionChanged += (sender, e) => AddVotingAgendaItemPropertyChangeHandler(sender as ObservableCollection<ServiceAgendaItem>);

                    }
                }

                


            }
        }

        /// <summary>
        /// When the agenda replaces its AgendaItems collection, the new collection gets the same
        /// re-hooking lambda. Its current items are not hooked here; they are only handled after
        /// the collection's next change.
        /// </summary>
        private void Agenda_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender is Agenda && e.PropertyName == "AgendaItems" && OpenedMeeting.Agenda.AgendaItems != null)
            {
                OpenedMeeting.Agenda.AgendaItems.CollectionChanged += (s, args) => AddVotingAgendaItemPropertyChangeHandler(s as ObservableCollection<ServiceAgendaItem>);
            }
        }

        #region Commands - Private

        /// <summary>
        /// Turns the meeting timer on or off from a command parameter. bool.TryParse takes "true"
        /// or "false" in any case, with surrounding whitespace. For example "True" enables and "
        /// false " disables, while null becomes "" and anything unparsable sends nothing.
        /// </summary>
        private void EnableDisableMeetingTimer(object param)
        {
            try
            {
                var valueString = param == null ? "" : param.ToString();

                bool value;
                if (bool.TryParse(valueString, out value))
                {
                    logger.Debug("request to enable/disable meeting timer. value = " + value);
                    Service<ICoCoSService>.Use(service =>
                    {
                        // The dictionary names one timer type, with an empty id, and the same flag
                        // goes with it.
                        service.SpeechTimeEnableDisable(new Dictionary<SpeechTimeType, string>
                        {
                            { SpeechTimeType.Meeting, "" }
                        }, value);
                    });
                }
            }
            catch (Exception ex)
            {
                // Exceptions from parsing or the service call are logged here and not rethrown, so
                // the command never fails toward the UI.
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Built on the first read and cached; the command parameter is ignored.
        /// </summary>
        public ICommand RestartAgendaTimersCmd
        {
            get
            {
                if (_RestartAgendaTimersCmd == null)
                {
                    _RestartAgendaTimersCmd = new RelayCommand(param => RestartAgendaTimers());
                }

                return _RestartAgendaTimersCmd;
            }
        }

        /// <summary>
        /// Sends an agenda-item restart with an empty id. RestartAgendaItemSpeechTime sends the
        /// active item's id instead.
        /// </summary>
        private void RestartAgendaTimers()
        {
            try
            {
                logger.Debug("request to restart agenda timers.");
                Service<ICoCoSService>.Use(service =>
                {
                    service.SpeechTimeRestart(SpeechTimeType.AgendaItem, "");
                });
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        public ICommand EnableDisableAgendaTimersCmd
        {
            get
            {
                if (_EnableDisableAgendaTimersCmd == null)
                {
                    _EnableDisableAgendaTimersCmd = new RelayCommand(param => EnableDisableAgendaTimers(param));
                }

                return _EnableDisableAgendaTimersCmd;
            }
        }

        /// <summary>
        /// Same parse-then-send steps as EnableDisableMeetingTimer, for the AgendaItem timer type.
        /// </summary>
        private void EnableDisableAgendaTimers(object param)
        {
            try
            {
                var valueString = param == null ? "" : param.ToString();

                bool value;
                if (bool.TryParse(valueString, out value))
                {
                    logger.Debug("request to enable/disable agenda timers. value = " + value);
                    Service<ICoCoSService>.Use(service =>
                    {
                        service.SpeechTimeEnableDisable(new Dictionary<SpeechTimeType, string>
                        {
                            { SpeechTimeType.AgendaItem, "" }
                        }, value);
                    });
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        public ICommand RestartGroupTimersCmd
        {
            get
            {
                if (_RestartGroupTimersCmd == null)
                {
                    _RestartGroupTimersCmd = new RelayCommand(param => RestartGroupTimers());
                }

                return _RestartGroupTimersCmd;
            }
        }

        /// <summary>
        /// Restarts group timers with an empty id and no confirmation, unlike
        /// RestartGroupsSpeechTime.
        /// </summary>
        private void RestartGroupTimers()
        {
            try
            {
                logger.Debug("request to restart group timers.");
                Service<ICoCoSService>.Use(service =>
                {
                    service.SpeechTimeRestart(SpeechTimeType.Group, "");
                });
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        public ICommand EnableDisableGroupTimersCmd
        {
            get
            {
                if (_EnableDisableGroupTimersCmd == null)
                {
                    _EnableDisableGroupTimersCmd = new RelayCommand(param => EnableDisableGroupTimers(param));
                }

                return _EnableDisableGroupTimersCmd;
            }
        }

        /// <summary>
        /// Same parse-then-send steps as EnableDisableMeetingTimer, for the Group timer type.
        /// </summary>
        private void EnableDisableGroupTimers(object param)
        {
            try
            {
                var valueString = param == null ? "" : param.ToString();

                bool value;
                if (bool.TryParse(valueString, out value))
                {
                    logger.Debug("request to enable/disable group timers. value = " + value);
                    Service<ICoCoSService>.Use(service =>
                    {
                        service.SpeechTimeEnableDisable(new Dictionary<SpeechTimeType, string>
                        {
                            { SpeechTimeType.Group, "" }
                        }, value);
                    });
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        public ICommand RestartDelegateTimersCmd
        {
            get
            {
                if (_RestartDelegateTimersCmd == null)
                {
                    _RestartDelegateTimersCmd = new RelayCommand(param => RestartDelegateTimers());
                }

                return _RestartDelegateTimersCmd;
            }
        }

        /// <summary>
        /// Delegate timers are sent as SpeechTimeType.Individual.
        /// </summary>
        private void RestartDelegateTimers()
        {
            try
            {
                logger.Debug("request to restart delegate timers.");
                Service<ICoCoSService>.Use(service =>
                {
                    service.SpeechTimeRestart(SpeechTimeType.Individual, "");
                });
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        public ICommand EnableDisableDelegateTimersCmd
        {
            get
            {
                if (_EnableDisableDelegateTimersCmd == null)
                {
                    _EnableDisableDelegateTimersCmd = new RelayCommand(param => EnableDisableDelegateTimers(param));
                }

                return _EnableDisableDelegateTimersCmd;
            }
        }

        /// <summary>
        /// Same parse-then-send steps as EnableDisableMeetingTimer, for the Individual timer type.
        /// </summary>
        private void EnableDisableDelegateTimers(object param)
        {
            try
            {
                var valueString = param == null ? "" : param.ToString();

                bool value;
                if (bool.TryParse(valueString, out value))
                {
                    logger.Debug("request to enable/disable delegate timer. value = " + value);
                    Service<ICoCoSService>.Use(service =>
                    {
                        service.SpeechTimeEnableDisable(new Dictionary<SpeechTimeType, string>
                        {
                            { SpeechTimeType.Individual, "" }
                        }, value);
                    });
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        public ICommand PauseResumeGroupsSpeechTimeCmd
        {
            get
            {
                if (_PauseResumeGroupsSpeechTimeCmd == null)
                {
                    _PauseResumeGroupsSpeechTimeCmd = new RelayCommand(param => PauseResumeGroupsSpeechTime(param));
                }

                return _PauseResumeGroupsSpeechTimeCmd;
            }
        }

        public ICommand RestartGroupsSpeechTimeCmd
        {
            get
            {
                if (_RestartGroupsSpeechTimeCmd == null)
                {
                    _RestartGroupsSpeechTimeCmd = new RelayCommand(param => RestartGroupsSpeechTime());
                }

                return _RestartGroupsSpeechTimeCmd;
            }
        }

        /// <summary>
        /// Asks for confirmation first. Only Yes sends the restart, while No, Cancel or having no
        /// MessageBoxHandler subscriber sends nothing. The id is null here, whereas
        /// RestartGroupTimers sends an empty string.
        /// </summary>
        private void RestartGroupsSpeechTime()
        {
            try
            {
                if (OnMessageBox(LocalTextHelper.GetLocText("Operator_ResetAllGroupTimers_Confirmation"), string.Empty, MessageBoxButton.YesNoCancel, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    logger.Debug("restart group timers.");
                    Service<ICoCoSService>.Use(service=>
                    {
                        service.SpeechTimeRestart(SpeechTimeType.Group, null);
                    });
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        public ICommand RestartAgendaItemSpeechTimeCmd
        {
            get
            {
                if (_RestartAgendaItemSpeechTimeCmd == null)
                {
                    _RestartAgendaItemSpeechTimeCmd = new RelayCommand(param => RestartAgendaItemSpeechTime());
                }

                return _RestartAgendaItemSpeechTimeCmd;
            }
        }

        /// <summary>
        /// Needs an open meeting with an agenda and an active agenda item; if any link on that
        /// chain is null, a NullReferenceException is thrown and no request is sent.
        /// </summary>
        private void RestartAgendaItemSpeechTime()
        {
            try
            {
                logger.Debug("request to restart agenda item timer.");
                Service<ICoCoSService>.Use(service =>
                {
                    service.SpeechTimeRestart(SpeechTimeType.AgendaItem, OpenedMeeting.Agenda.ActiveAgendaItem.Id.ToString());
                });
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        public ICommand PauseResumeAgendaItemSpeechTimeCmd
        {
            get
            {
                if (_PauseResumeAgendaItemSpeechTimeCmd == null)
                {
                    _PauseResumeAgendaItemSpeechTimeCmd = new RelayCommand(param => PauseResumeAgendaItemSpeechTime(param));
                }

                return _PauseResumeAgendaItemSpeechTimeCmd;
            }
        }

        /// <summary>
        /// Asks for the opposite of the local paused flag. For example, IsPaused false sends true
        /// and IsPaused true sends false. The flag is read separately for the log and for the
        /// request. The command parameter is not used, and the same chain as
        /// RestartAgendaItemSpeechTime must be non-null.
        /// </summary>
        private void PauseResumeAgendaItemSpeechTime(object o)
        {
            try
            {
                logger.Debug("request to pause/resume agenda item timer. value = " + (!OpenedMeeting.Agenda.ActiveAgendaItem.SpeechTimer.IsPaused));
                Service<ICoCoSService>.Use(service =>
                {
                    service.SpeechTimePauseResume(SpeechTimeType.AgendaItem,
                    OpenedMeeting.Agenda.ActiveAgendaItem.Id.ToString(),
                    !OpenedMeeting.Agenda.ActiveAgendaItem.SpeechTimer.IsPaused);
                });
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        public ICommand RestartVotingAgendaItemVotingTimeCmd
        {
            get
            {
                if (_RestartVotingAgendaItemVotingTimeCmd == null)
                {
                    _RestartVotingAgendaItemVotingTimeCmd = new RelayCommand(param => RestartVotingAgendaItemVotingTime());
                }

                return _RestartVotingAgendaItemVotingTimeCmd;
            }
        }

        /// <summary>
        /// Voting timers go through the voting view model rather than the speech time service.
        /// </summary>
        private void RestartVotingAgendaItemVotingTime()
        {
            try
            {
                logger.Debug("request to reset voting timer.");
                ViewModel.Voting.ResetVotingTimer();
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        public ICommand PauseResumeVotingAgendaItemVotingTimeCmd
        {
            get
            {
                if (_PauseResumeVotingAgendaItemVotingTimeCmd == null)
                {
                    _PauseResumeVotingAgendaItemVotingTimeCmd = new RelayCommand(o => PauseResumeVotingAgendaItemVotingTime(o));
                }

                return _PauseResumeVotingAgendaItemVotingTimeCmd;
            }
        }

        /// <summary>
        /// The local paused flag of the active voting item decides the call: paused resumes it,
        /// running holds it. A missing active voting item throws, and that exception is logged.
        /// </summary>
        private void PauseResumeVotingAgendaItemVotingTime(object o)
        {
            try
            {
                if (OpenedMeeting.Agenda.ActiveVotingAgendaItem.VotingTimer.IsPaused)
                {
                    logger.Debug("request to resume voting timer.");
                    ViewModel.Voting.ResumeVotingTimer();
                }
                else
                {
                    logger.Debug("request to hold on voting timer.");
                    ViewModel.Voting.HoldOnVotingTimer();
                }
                
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        public ICommand RestartMeetingSpeechTimeCmd
        {
            get
            {
                if (_RestartMeetingSpeechTimeCmd == null)
                {
                    _RestartMeetingSpeechTimeCmd = new RelayCommand(param => RestartMeetingSpeechTime());
                }

                return _RestartMeetingSpeechTimeCmd;
            }
        }

        /// <summary>
        /// Restarts the meeting-wide timer with an empty id and no confirmation.
        /// </summary>
        private void RestartMeetingSpeechTime()
        {
            try
            {
                logger.Debug("request to restart meeting timer.");
                Service<ICoCoSService>.Use(service =>
                {
                    service.SpeechTimeRestart(SpeechTimeType.Meeting, "");
                });
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        public ICommand PauseResumeMeetingSpeechTimeCmd
        {
            get
            {
                if (_PauseResumeMeetingSpeechTimeCmd == null)
                {
                    _PauseResumeMeetingSpeechTimeCmd = new RelayCommand(param => PauseResumeMeetingSpeechTime(param));
                }

                return _PauseResumeMeetingSpeechTimeCmd;
            }
        }

        /// <summary>
        /// Same toggle as the agenda item version, based on the opened meeting's own timer. It
        /// needs OpenedMeeting and its SpeechTimer to be non-null.
        /// </summary>
        private void PauseResumeMeetingSpeechTime(object o)
        {
            try
            {
                logger.Debug("request to pause/resume meeting timer. value = " + (!OpenedMeeting.SpeechTimer.IsPaused));
                Service<ICoCoSService>.Use(service =>
                {
                    service.SpeechTimePauseResume(SpeechTimeType.Meeting, "", !OpenedMeeting.SpeechTimer.IsPaused);
                });
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        public ICommand ShowAllDetailsCmd
        {
            get
            {
                if (_ShowAllDetailsCmd == null)
                {
                    // ShowAllDetails is called with two null arguments because nothing from the
                    // command is passed on.
                    _ShowAllDetailsCmd = new RelayCommand(param => ShowAllDetails(null, null));
                }

                return _ShowAllDetailsCmd;
            }
        }

        public ICommand HideAllDetailsCmd
        {
            get
            {
                if (_HideAllDetailsCmd == null)
                {
                    _HideAllDetailsCmd = new RelayCommand(param => HideAllDetails(null, null));
                }

                return _HideAllDetailsCmd;
            }
        }

        public ICommand HideShowAgendaTypeCmd
        {
            get
            {
                if (_HideShowAgendaTypeCmd == null)
                {
                    _HideShowAgendaTypeCmd = new RelayCommand(o => DoHideShowAgendaType(o));
                }

                return _HideShowAgendaTypeCmd;
            }
        }

        /// <summary>
        /// Shows or hides the agenda type for one target, chosen by the string parameter, according
        /// to that target's flag at the moment the command runs. MeetingManager is handled locally,
        /// while the operator and signage targets are sent to the service. Any other string is only
        /// logged. The cast throws for a non-string parameter, and nothing here catches it.
        /// </summary>
        private void DoHideShowAgendaType(object o)
        {
            var mode = (String)o;
            logger.Debug("show agenda type of " + mode);

            if(mode == "MeetingManager")
            {
                if (IsShowAgendaTypeInMeetingManagement)
                {
                    ShowAgendaType(mode);
                } else
                {
                    HideAgendaType(mode);
                }

                
            } else if(mode == "OperatorApplication")
            {
                Service<ICoCoSService>.Use(service =>
               {
                   if (IsShowAgendaTypeInOperator)
                   {
                       service.ShowAgendaType(mode);
                   }
                   else
                   {
                       service.HideAgendaType(mode);
                   }
               });

            } else if(mode == "SignageApplication")
            {
                Service<ICoCoSService>.Use(service =>
                {
                    if (IsShowAgendaTypeInSignage)
                    {
                        service.ShowAgendaType(mode);
                    }
                    else
                    {
                        service.HideAgendaType(mode);
                    }
                });
            }
            
        }

        /// <summary>
        /// Sets the flag for the operator or signage target and then raises the show event. The
        /// MeetingManager flag is left unchanged, but the event is still raised for any mode.
        /// </summary>
        public void DoShowEvent(string mode)
        {
            if(mode == "OperatorApplication")
            {
                IsShowAgendaTypeInOperator = true;
            } else if(mode == "SignageApplication")
            {
                IsShowAgendaTypeInSignage = true;
            }

            OnShowAgendaType(mode);
        }

        /// <summary>
        /// Mirror of DoShowEvent: clears the matching flag and raises the hide event for any mode.
        /// </summary>
        public void DoHideEvent(string mode)
        {
            if (mode == "OperatorApplication")
            {
                IsShowAgendaTypeInOperator = false;
            }
            else if (mode == "SignageApplication")
            {
                IsShowAgendaTypeInSignage = false;
            }

            OnHideAgendaType(mode);
        }

        
        #endregion

        #region Properties - Public

        /// <summary>
        /// Raises change notification only when the value really changes; the same applies to the
        /// timer flags below.
        /// </summary>
        public int CurrentVolume
        {
            get
            {
                return _currentVolume;
            }
            set
            {
                if (!_currentVolume.Equals(value))
                {
                    _currentVolume = value;
                    RaisePropertyChanged("CurrentVolume");
                }
            }
        }

        /// <summary>
        /// The overall timer flag is stored separately; nothing in these setters syncs it with the
        /// per-type flags.
        /// </summary>
        public bool IsAllTimersEnabled
        {
            get
            {
                return _isAllTimersEnabled;
            }
            set
            {
                if (!_isAllTimersEnabled.Equals(value))
                {
                    _isAllTimersEnabled = value;
                    RaisePropertyChanged("IsAllTimersEnabled");
                }
            }
        }

        public bool IsMeetingTimersEnabled
        {
            get
            {
                return _isMeetingTimersEnabled;
            }
            set
            {
                if (!_isMeetingTimersEnabled.Equals(value))
                {
                    _isMeetingTimersEnabled = value;
                    RaisePropertyChanged("IsMeetingTimersEnabled");
                }
            }
        }

        public bool IsAgendaItemTimersEnabled
        {
            get
            {
                return _isAgendaItemTimersEnabled;
            }
            set
            {
                if (!_isAgendaItemTimersEnabled.Equals(value))
                {
                    _isAgendaItemTimersEnabled = value;
                    RaisePropertyChanged("IsAgendaItemTimersEnabled");
                }
            }
        }

        public bool IsIndividualTimersEnabled
        {
            get
            {
                return _isIndividualTimersEnabled;
            }
            set
            {
                if (!_isIndividualTimersEnabled.Equals(value))
                {
                    _isIndividualTimersEnabled = value;
                    RaisePropertyChanged("IsIndividualTimersEnabled");
                }
            }
        }

        public bool IsGroupTimersEnabled
        {
            get
            {
                return _isGroupTimersEnabled;
            }
            set
            {
                if (!_isGroupTimersEnabled.Equals(value))
                {
                    _isGroupTimersEnabled = value;
                    RaisePropertyChanged("IsGroupTimersEnabled");
                }
            }
        }

        /// <summary>
        /// Plain auto-property with no change notification, so bound views do not see updates to
        /// it.
        /// </summary>
        public bool IsMeetingLoading { get; set; }

        
        #endregion

        /// <summary>
        /// Any change to a watched collection marks the opened meeting unsaved. It throws if no
        /// meeting is open. Its signature fits collection-change events, unlike
        /// MeetingSaveState_PropertyChanged.
        /// </summary>
        public void MeetingSaveState_Changed(object sender, NotifyCollectionChangedEventArgs e)
        {
            OpenedMeeting.HasBeenSaved = false;
        }
    }
}
