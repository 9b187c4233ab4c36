/*
 * Keeps the client's view of conference microphones in step with the server: the speaker, request
 * and reply seat lists, the microphone and request-session settings, and the speech timers held by
 * the opened meeting, its seats, users, groups and agenda items. Operator actions arrive as
 * RelayCommands or public methods that call ICoCoSService or IDiscussionService through
 * Extensions.Service<T>.Use or UseAsync. Server state comes back through the Handle, Set and
 * Refresh methods, which rewrite the local objects. RefreshData pulls a full snapshot on the UI
 * dispatcher, while SetSpeakersLists rebuilds all three lists from one time-stamped state list. In
 * the operator app, property changes on Settings.ConferenceMode are saved to the server as they
 * happen, so ViewModel must be set before Settings is assigned.
 */
using SolnoRia.ClientFramework.ErsViewModel;
using Caliburn.Micro;
using SolnoRia.ClientFramework.EventPublisher;
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.Mapping;
using SolnoRia.ClientFramework.Model;
using SolnoRia.ClientFramework.Model.Microphone;
using SolnoRia.ClientFramework.Service;
using SolnoRia.ClientFramework.Services.Discussion;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Environment = System.Environment;
using CoConTimer = ServerShared.CoConTimer;
using CoConGroupTimer = ServerShared.CoConGroupTimer;
using SeatMicStateDto = ServerShared.MicStateSharedNs.SeatMicStateDto;
using MessageHandler = SolnoRia.ClientFramework.ViewModel.MeetingDataVm.MessageHandler;
using Seat = SolnoRia.ClientFramework.Service.Seat;
using IndividualSpeechTimeSettings = SolnoRia.ClientFramework.Service.IndividualSpeechTimeSettings;
using SeatSpeechTimeSettings = SolnoRia.ClientFramework.Service.SeatSpeechTimeSettings;
using SpeechTimeSettings = SolnoRia.ClientFramework.Service.SpeechTimeSettings;
using Conversation = SolnoRia.ClientFramework.Services.EventPublisher.Conversation;
using ConversationAccepted = SolnoRia.ClientFramework.Services.EventPublisher.ConversationAccepted;
using ConversationEnded = SolnoRia.ClientFramework.Services.EventPublisher.ConversationEnded;
using MicrophoneUnit = SolnoRia.DataAccess.MicrophoneUnit;

namespace SolnoRia.ClientFramework.ViewModel
{
    using MicMode = SolnoRia.MicMode;
    using SeatRoleType = SolnoRia.ClientFramework.Services.Discussion.SeatRoleType;
    using ProcessorState = SolnoRia.ProcessorState;
    using SolnoRia.ClientFramework.Service;
    /// <summary>
    /// The constructor subscribes the instance to the event aggregator, so the three Handle
    /// overloads receive intercom conversation events. Each overload only changes MicrophoneState
    /// on matching seats of the current room synoptic.
    /// </summary>
    public class MicrophoneVm : ViewModelBase,
        IHandle<ConversationAccepted>,
        IHandle<ConversationEnded>,
        IHandle<Conversation>
    {
        /// <summary>
        /// Signature of RequestSessionChanged, which fires each time RequestSessionState takes a
        /// new value.
        /// </summary>
        public delegate void RequestSessionChangedHandler();
        /// <summary>
        /// Records whether ConferenceMode_PropertyChanged is attached to the current
        /// Settings.ConferenceMode. RegisterEventToConferenceMode checks it so the handler is not
        /// attached twice, and UnRegisterEventToConferenceMode clears it.
        /// </summary>
        private bool RegisteredToConferenceMode = false;

        #region loads data member
        /// <summary>
        /// The constructor fills this with the integers 1 to 25.
        /// </summary>
        public ObservableCollection<int> MaxSpeakersOptionList { get; set; }

        private ObservableCollection<Seat> _SpeakersList;
        /// <summary>
        /// The getter creates an empty collection on first read, so readers never get null. The
        /// setter compares with the reference Equals inherited by ObservableCollection, so
        /// assigning any new collection takes effect. On a non-null value it recounts both speaker
        /// numbers and attaches SpeakersList_CollectionChanged, so later Add, Remove or Clear calls
        /// go through UpdateSpeakerNumber. Assigning null stores null, keeps the old counts, and
        /// the next read creates a fresh empty collection.
        /// </summary>
        public ObservableCollection<Seat> SpeakersList
        {
            get
            {
                if (_SpeakersList == null)
                {
                    _SpeakersList = new ObservableCollection<Seat>();
                }
                return _SpeakersList;
            }
            set
            {
                if (_SpeakersList == null || (!_SpeakersList.Equals(value)))
                {
                    _SpeakersList = value;
                    if (value != null)
                    {
                        // Example: SpeakPriority values 3, 5, 10, 10 and 12 give two delegates and
                        // two presidents. A value above 10 is counted in neither.
                        NumberOfDelegatesSpeaking = _SpeakersList.Count(x => x.SpeakPriority < 10);
                        NumberOfPresidentsSpeaking = _SpeakersList.Count(x => x.SpeakPriority == 10);
                        value.CollectionChanged += SpeakersList_CollectionChanged;
                    }
                    RaisePropertyChanged("SpeakersList");
                }
            }
        }

        
        private bool _replyLicense;

        public bool ReplyLicense
        {
            get { return _replyLicense; }
            set
            {
                if (_replyLicense == value) { return; }
                _replyLicense = value;
                RaisePropertyChanged("ReplyLicense");
            }
        }

        private ObservableCollection<Seat> _replyList;
        /// <summary>
        /// Uses the same lazy creation and reference-equality setter as SpeakersList.
        /// NumberOfDelegateReply is taken from Count only at assignment, because no
        /// collection-changed handler is attached here, so editing the collection in place does not
        /// change it.
        /// </summary>
        public ObservableCollection<Seat> ReplyList
        {
            get
            {
                if (_replyList == null)
                {
                    _replyList = new ObservableCollection<Seat>();
                }
                return _replyList;
            }
            set
            {
                if (_replyList == null || (!_replyList.Equals(value)))
                {
                    _replyList = value;
                    if (value != null)
                    {
                        NumberOfDelegateReply = value.Count;
                    }
                    RaisePropertyChanged("ReplyList");
                }
            }
        }
        private ObservableCollection<Seat> _requestList;
        /// <summary>
        /// Unlike the other two lists, the getter does not create a collection, so it is null until
        /// assigned; the constructor assigns an empty one. On assignment the count is copied and
        /// RequestListCollectionChanged is attached, so NumberOfDelegateRequsts follows later
        /// in-place changes.
        /// </summary>
        public ObservableCollection<Seat> RequestList
        {
            get
            {
                return _requestList;
            }
            set
            {
                if ((_requestList == null || (!_requestList.Equals(value))))
                {
                    if (value != null)
                    {
                        NumberOfDelegateRequsts = value.Count;
                        value.CollectionChanged += RequestListCollectionChanged;
                    }

                    _requestList = value;
                    RaisePropertyChanged("RequestList");
                }
            }
        }

        private MicrophoneGlobalSettings _settings;
        /// <summary>
        /// Assigning an object Equal to the current one does nothing. Otherwise the handler is
        /// detached from the old ConferenceMode before the new object is stored and then attached
        /// to the new one, so edits on a replaced object no longer reach ApplyMicrophoneSettings.
        /// Register and unregister act only in the operator app and read ViewModel.AppMod, so
        /// ViewModel must already be set.
        /// </summary>
        public MicrophoneGlobalSettings Settings
        {
            get { return _settings; }
            set
            {
                if (_settings != null)
                {
                    if (_settings.Equals(value))
                    {
                        return;
                    }
                    UnRegisterEventToConferenceMode();
                }

                _settings = value;
                RegisterEventToConferenceMode();
                RaisePropertyChanged("Settings");
            }
        }

        private OperationMode _DefaultConferenceSettings;
        /// <summary>
        /// Moves ConferenceMode_PropertyChanged from the previous OperationMode to the new one. In
        /// the operator app, property changes on this object then go through the same save path as
        /// Settings.ConferenceMode. Assigning null just detaches the handler.
        /// </summary>
        public OperationMode DefaultConferenceSettings
        {
            get { return _DefaultConferenceSettings; }
            set
            {
                if ((_DefaultConferenceSettings != null && (_DefaultConferenceSettings.Equals(value))))
                {
                    return;
                }

                if (_DefaultConferenceSettings != null)
                {
                    _DefaultConferenceSettings.PropertyChanged -= ConferenceMode_PropertyChanged;
                }
                _DefaultConferenceSettings = value;
                if (_DefaultConferenceSettings != null)
                {
                    _DefaultConferenceSettings.PropertyChanged += ConferenceMode_PropertyChanged;
                }
                RaisePropertyChanged("DefaultConferenceSettings");
            }
        }

        private int _DefaultVolume;
        /// <summary>
        /// GetDefaultVolume fills this from the processor result, but only when that result reports
        /// Ok.
        /// </summary>
        public int DefaultVolume
        {
            get { return _DefaultVolume; }
            set
            {
                if ((_DefaultVolume.Equals(value)))
                {
                    return;
                }
                _DefaultVolume = value;
                RaisePropertyChanged("DefaultVolume");
            }
        }

        private bool _IsSpeechTimeBusy;
        public bool IsSpeechTimeBusy
        {
            get { return _IsSpeechTimeBusy; }
            set
            {
                if (_IsSpeechTimeBusy == value)
                {
                    return;
                }
                _IsSpeechTimeBusy = value;
                RaisePropertyChanged("IsSpeechTimeBusy");
            }
        }

        private int _NumberOfPresidentsSpeaking;
        /// <summary>
        /// Recomputed by the SpeakersList setter and by UpdateSpeakerNumber. Like every setter
        /// here, it raises no notification when the number is unchanged.
        /// </summary>
        public int NumberOfPresidentsSpeaking
        {
            get { return _NumberOfPresidentsSpeaking; }
            set
            {
                if (_NumberOfPresidentsSpeaking == value)
                {
                    return;
                }
                _NumberOfPresidentsSpeaking = value;
                RaisePropertyChanged("NumberOfPresidentsSpeaking");
            }
        }

        private int _NumberOfDelegatesSpeaking;
        public int NumberOfDelegatesSpeaking
        {
            get { return _NumberOfDelegatesSpeaking; }
            set
            {
                if (_NumberOfDelegatesSpeaking == value)
                {
                    return;
                }
                _NumberOfDelegatesSpeaking = value;
                RaisePropertyChanged("NumberOfDelegatesSpeaking");
            }
        }
        private int _numberOfDelegateRequsts = 0;
        /// <summary>
        /// Mirrors RequestList.Count. It is set when RequestList is assigned and again on each
        /// change to that collection.
        /// </summary>
        public int NumberOfDelegateRequsts
        {
            get { return _numberOfDelegateRequsts; }
            set
            {
                if (_numberOfDelegateRequsts.Equals(value))
                {
                    return;
                }
                _numberOfDelegateRequsts = value;
                RaisePropertyChanged("NumberOfDelegateRequsts");
            }
        }
        private int _numberOfDelegateReply;
        /// <summary>
        /// Copied from ReplyList.Count only when ReplyList is assigned.
        /// </summary>
        public int NumberOfDelegateReply
        {
            get { return _numberOfDelegateReply; }
            set
            {
                if (_numberOfDelegateReply.Equals(value))
                {
                    return;
                }
                _numberOfDelegateReply = value;
                RaisePropertyChanged("NumberOfDelegateReply");
            }
        }

        private CoConClientTimer _MeetingSpeechTimer;
        public CoConClientTimer MeetingSpeechTimer
        {
            get { return _MeetingSpeechTimer; }
            set
            {
                if (_MeetingSpeechTimer != null && (_MeetingSpeechTimer.Equals(value)))
                {
                    return;
                }

                _MeetingSpeechTimer = value;
                RaisePropertyChanged("MeetingSpeechTimer");
            }
        }

        private RequestTimerSetting _RequestTimerSetting;
        /// <summary>
        /// Holds the request session's total, warning and countdown settings plus its used and left
        /// time. StartOrStopRequest, UpdateRequestTimeSetting and ResponseRequestSetting
        /// dereference it, so it must not be null when they run. The constructor creates one,
        /// ResponseRequestSetting replaces it, and RequestStateChanged recreates it if it is null.
        /// </summary>
        public RequestTimerSetting RequestTimerSetting
        {
            get { return _RequestTimerSetting; }
            set
            {
                if (_RequestTimerSetting != null && (_RequestTimerSetting.Equals(value)))
                {
                    return;
                }
                _RequestTimerSetting = value;
                RaisePropertyChanged("RequestTimerSetting");
            }
        }

        /// <summary>
        /// Raised after the RequestSessionState field and its PropertyChanged notification are
        /// updated, so handlers read the new value.
        /// </summary>
        public event RequestSessionChangedHandler RequestSessionChanged;
        protected void OnRequestSessionChanged()
        {
            if (RequestSessionChanged != null)
            {
                RequestSessionChanged();
            }
        }


        private bool _RequestSessionState;
        /// <summary>
        /// Written by RequestStateChanged and GetRequestSessionState. It decides whether the toggle
        /// command starts or stops a session, whether DisableRequest asks for confirmation, and
        /// whether remaining-time and setting updates touch the request timer.
        /// </summary>
        public bool RequestSessionState
        {
            get { return _RequestSessionState; }
            set
            {
                if (_RequestSessionState == value)
                {
                    return;
                }
                _RequestSessionState = value;
                RaisePropertyChanged("RequestSessionState");
                OnRequestSessionChanged();
            }
        }

    

        private RelayCommand _RequestSessionControlCmd;
        /// <summary>
        /// The command parameter is ignored. Which server call runs depends only on the
        /// RequestSessionState last received from the server.
        /// </summary>
        public ICommand RequestSessionControlCmd
        {
            get
            {
                if (_RequestSessionControlCmd == null)
                {
                    _RequestSessionControlCmd = new RelayCommand(param => { StartOrStopRequest(); });
                }
                return _RequestSessionControlCmd;

            }
        }
        /// <summary>
        /// Only sends the start or stop call and does not change RequestSessionState; that happens
        /// later through RequestStateChanged or GetRequestSessionState. Service errors, and a null
        /// RequestTimerSetting, are logged and swallowed.
        /// </summary>
        private void StartOrStopRequest()
        {
            try
            {
                if (RequestSessionState)
                {
                    logger.Info("begin to stop request session");
                    StopRequest();
                }
                else
                {
                    logger.Info("begin to start request session");
                    // Sends this machine's name together with the total time, warning time and
                    // countdown flag from the current RequestTimerSetting.
                    Extensions.Service<ICoCoSService>.Use(service => service.StartRequestSession(Environment.MachineName, RequestTimerSetting.TotalTime, RequestTimerSetting.WarningTime, RequestTimerSetting.CountDown));

                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Has no try block, so a failing call propagates to the caller, for example to
        /// DisableRequest or to the logging catch in StartOrStopRequest.
        /// </summary>
        public void StopRequest()
        {
            Extensions.Service<ICoCoSService>.Use(service => service.StopRequestSession());
        }
        #endregion

        private ClientViewModel _ViewModel;
        /// <summary>
        /// The shared ClientViewModel. Many methods here read its RoomData, MeetingData or AppMod,
        /// so it is assigned first in the constructor, before Settings or any handler can use it.
        /// </summary>
        public ClientViewModel ViewModel
        {
            get { return _ViewModel; }
            set
            {
                if (_ViewModel != null && (_ViewModel.Equals(value)))
                {
                    return;
                }
                _ViewModel = value;
                RaisePropertyChanged("ViewModel");
            }
        }
        #region configuration

        private bool _IsShowVotingStartHint = false;
        /// <summary>
        /// The getter rereads the operator-tool setting on every access, so the backing field only
        /// caches the last read. A missing or unparsable value counts as true; for example, the
        /// text "yes" gives true. The setter compares against that last read, writes the new value
        /// into the setting, and then notifies.
        /// </summary>
        public bool IsShowVotingStartHint
        {
            get
            {
                bool val = false;

                if (bool.TryParse(SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).GetSetting("ShowMsgOnVotingStarted"), out val))
                {
                    _IsShowVotingStartHint = val;
                }
                else
                {
                    _IsShowVotingStartHint = true;
                }
                return _IsShowVotingStartHint;
            }
            set
            {
                if (_IsShowVotingStartHint == value)
                {
                    return;
                }
                _IsShowVotingStartHint = value;
                SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).ChangeSetting("ShowMsgOnVotingStarted", _IsShowVotingStartHint.ToString());
                RaisePropertyChanged("IsShowVotingStartHint");
            }
        }

        private bool _IsSoundFeedback = false;
        /// <summary>
        /// Follows the same read-through pattern as IsShowVotingStartHint under its own key.
        /// UpdateMicNotOffSeat reads it in the operator app to decide whether to play the system
        /// asterisk sound when a new request arrives.
        /// </summary>
        public bool IsSoundFeedback
        {
            get
            {
                bool val = false;
                //Is Sound Feedback On:
                if (bool.TryParse(SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).GetSetting("IsSoundFeedback"), out val))
                {
                    _IsSoundFeedback = val;
                }
                else
                {
                    _IsSoundFeedback = true;
                }

                return _IsSoundFeedback;
            }
            set
            {
                if (_IsSoundFeedback == value)
                {
                    return;
                }
                _IsSoundFeedback = value;
                SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).ChangeSetting("IsSoundFeedback", _IsSoundFeedback.ToString());
                RaisePropertyChanged("IsSoundFeedback");
            }
        }

        #endregion

        #region button commands

        private RelayCommand _ClearAll;
        /// <summary>
        /// Each command in this region is created on first access and reused afterwards. Each
        /// ignores its parameter and calls one method that forwards to the server and logs failures
        /// instead of throwing.
        /// </summary>
        public ICommand ClearAllCmd
        {
            get
            {
                if (_ClearAll == null)
                {
                    _ClearAll = new RelayCommand(param => { ClearAllMicrophones(); });
                }
                return _ClearAll;
            }
        }

        private RelayCommand _ClearRequestsCmd;
        public ICommand ClearRequestsCmd
        {
            get
            {
                if (_ClearRequestsCmd == null)
                {
                    _ClearRequestsCmd = new RelayCommand(param => { ClearRequestList(); });
                }
                return _ClearRequestsCmd;
            }
        }

        private RelayCommand _ClearReplyCmd;
        public ICommand ClearReplyCmd
        {
            get
            {
                if (_ClearReplyCmd == null)
                {
                    _ClearReplyCmd = new RelayCommand(param => { ClearReplyList(); });
                }
                return _ClearReplyCmd;
            }
        }

        private RelayCommand _ClearSpeakersCmd;
        public ICommand ClearSpeakersCmd
        {
            get
            {
                if (_ClearSpeakersCmd == null)
                {
                    _ClearSpeakersCmd = new RelayCommand(param => { ClearSpeakerList(); });
                }
                return _ClearSpeakersCmd;
            }
        }

        private RelayCommand _NextSpeakerCmd;
        /// <summary>
        /// Next and previous speaker are moved in the discussion service. This class changes its
        /// own lists only when SetSpeakersLists or HandleMicUnitEvent is called afterwards.
        /// </summary>
        public ICommand NextSpeakerCmd
        {
            get
            {
                if (_NextSpeakerCmd == null)
                {
                    _NextSpeakerCmd = new RelayCommand(param => { NextMicrophone(); });
                }
                return _NextSpeakerCmd;
            }
        }

        private RelayCommand _LastSpeakerCmd;
        public ICommand LastSpeakerCmd
        {
            get
            {
                if (_LastSpeakerCmd == null)
                {
                    _LastSpeakerCmd = new RelayCommand(param => { LastMicrophone(); });
                }
                return _LastSpeakerCmd;
            }
        }

        #endregion

        private MicrophoneSpeechTimeSettings _SpeechTimeSettings;
        /// <summary>
        /// The new value must not be null, because its Mode is read right after it is stored.
        /// Values Equal to the current one are ignored.
        /// </summary>
        public MicrophoneSpeechTimeSettings SpeechTimeSettings
        {
            get { return _SpeechTimeSettings; }
            set
            {
                if ((_SpeechTimeSettings != null && (_SpeechTimeSettings.Equals(value))))
                {
                    return;
                }

                _SpeechTimeSettings = value;
                if ((_SpeechTimeSettings.Mode == SpeechTimeMode.Individual || _SpeechTimeSettings.Mode == SpeechTimeMode.Global))
                {
                    //Stop all individual speechtimers
                    StopAllIndividualSpeechTimers();
                }
                RaisePropertyChanged("SpeechTimeSettings");
            }
        }

        private RelayCommand _resetDisplayCmd;
        /// <summary>
        /// Expects the seat as the command parameter. A parameter that is not a Seat, or a seat
        /// without units, does nothing.
        /// </summary>
        public ICommand ResetDisplayCmd
        {
            get
            {
                return _resetDisplayCmd ?? (_resetDisplayCmd = new RelayCommand(param =>
                {
                    ResetDisplay(param);
                }));
            }
        }

        /// <summary>
        /// Passes each unit's SystemUnitId to ViewModel.Microphone.ResetDisplay.
        /// </summary>
        private void ResetDisplay(object param)
        {
            var seat = param as Seat;
            if (seat == null || seat.Units == null) return;
            foreach (var unit in seat.Units)
            {
                if (unit == null) return;
                ViewModel.Microphone.ResetDisplay(unit.SystemUnitId);
            }
        }

        /// <summary>
        /// Enable request
        /// </summary>
        void EnableRequest()
        {
            // Only sends the enable call. IsRequestSessionModeEnable changes later through
            // RequestSessionEnableChanged or ReqeustSessionModeEnable.
            Extensions.Service<ICoCoSService>.Use(service =>
            {
                service.EnableRequestSessionMode();
            }
            );
        }

        /// <summary>
        /// Disable request
        /// </summary>
        public void DisableRequest()
        {
            // A running session is stopped before the mode is disabled. Only an explicit No
            // cancels the whole operation. Yes, and any other answer, including the Cancel that
            // OnMessageBox returns when no view handler is attached, stops the session and goes on
            // to disable the mode.
            if (RequestSessionState)
            {
                MessageBoxResult confirmation = OnMessageBox(LocalTextHelper.GetLocText("DisableRequestSessionNoticeMsg"), LocalTextHelper.GetLocText("DisableRequestSessionCaption"), MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (confirmation == MessageBoxResult.Yes)
                {
                    StopRequest();
                }
                else if (confirmation == MessageBoxResult.No)
                {
                    return;
                }
                else
                {
                    StopRequest();
                }
            }

            Extensions.Service<ICoCoSService>.Use(service =>
            {
                service.DisableRequestSessionMode();
            }
            );
        }

        private RelayCommand _EnableOrDisableRequestCmd;
        public ICommand EnableOrDisableRequestCmd
        {
            get
            {
                if (_EnableOrDisableRequestCmd == null)
                {
                    _EnableOrDisableRequestCmd = new RelayCommand(param => { EnableOrDisableRequest(); });
                }
                return _EnableOrDisableRequestCmd;
            }
        }

        /// <summary>
        /// The direction comes from the locally held IsRequestSessionModeEnable, which this method
        /// leaves unchanged.
        /// </summary>
        private void EnableOrDisableRequest()
        {
            if (IsRequestSessionModeEnable)
            {
                logger.Info("start to disable request session mode");
                DisableRequest();
            }
            else
            {
                logger.Info("start to enable request session mode");
                EnableRequest();
            }
        }

        private bool _IsRequestSessionModeEnable;
        /// <summary>
        /// Set from server state by RequestSessionEnableChanged and ReqeustSessionModeEnable.
        /// </summary>
        public bool IsRequestSessionModeEnable
        {
            get
            {
                return _IsRequestSessionModeEnable;
            }
            set
            {
                if (_IsRequestSessionModeEnable == value)
                {
                    return;
                }
                _IsRequestSessionModeEnable = value;
                RaisePropertyChanged("IsRequestSessionModeEnable");
            }
        }

        public event MessageHandler MessageBoxHandler;
        /// <summary>
        /// The view supplies the dialog by subscribing to MessageBoxHandler. Without a subscriber
        /// every prompt answers Cancel: ActivateMicrophone then does nothing, and DisableRequest
        /// stops the session.
        /// </summary>
        protected MessageBoxResult OnMessageBox(string message, string caption, MessageBoxButton buttons, MessageBoxImage icon = MessageBoxImage.None)
        {
            if (MessageBoxHandler != null)
            {
                return MessageBoxHandler(message, caption, buttons, icon);
            }
            return MessageBoxResult.Cancel;
        }

        /// <summary>
        /// True when the number of speaking delegates (SpeakPriority below 10) exactly equals
        /// ConferenceMode.MaximumAllowedActive, or 8 when settings or ConferenceMode are missing. A
        /// null maximum makes the comparison false. Example: three delegates plus two presidents
        /// with a maximum of 3 gives true; with a maximum of 4 it gives false.
        /// </summary>
        public bool IsSpeakersEqualsAllowed
        {
            get
            {
                return _SpeakersList.Count(x => x.SpeakPriority < 10) == ((_settings != null && _settings.ConferenceMode != null) ? _settings.ConferenceMode.MaximumAllowedActive : 8);
            }
        }

        private IntercomErsVm _intercomErsViewModel;
        /// <summary>
        /// Created on first read from whatever ViewModel is set at that time. RefreshData calls it
        /// to update intercom conversations.
        /// </summary>
        public IntercomErsVm IntercomErsViewModel
        {
            get
            {
                if (_intercomErsViewModel == null)
                {
                    _intercomErsViewModel = new IntercomErsVm(ViewModel);
                }

                return _intercomErsViewModel;
            }
        }

        #region constructors
        /// <summary>
        /// ViewModel is assigned before anything else, because later steps and handlers read it.
        /// Subscribing to the event aggregator comes last, so conversation events only arrive once
        /// the lists exist. Any exception is logged rather than rethrown.
        /// </summary>
        public MicrophoneVm(System.Windows.Threading.Dispatcher uiDispatcher, ClientViewModel viewModel)
            : base(uiDispatcher)
        {
            try
            {
                logger.Debug("Constructing MicrophoneViewModel");
                ViewModel = viewModel;
                SpeakersList = new ObservableCollection<Seat>();
                SpeakersList.CollectionChanged += SpeakersList_CollectionChanged;
                RequestList = new ObservableCollection<Seat>();
                MaxSpeakersOptionList = new ObservableCollection<int>() { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25 };
                RequestTimerSetting = new RequestTimerSetting();
                EventAggregatorUtility.GetInstance().Subscribe(this);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        #endregion
        /// <summary>
        /// Reads RequestList.Count rather than the sender, so the count always reflects the
        /// collection the property currently holds.
        /// </summary>
        private void RequestListCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            NumberOfDelegateRequsts = RequestList.Count;
        }
        private void SpeakersList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
           
            UpdateSpeakerNumber();
        }

        /// <summary>
        /// Udate the number of presidents and delegate speaking
        /// </summary>
        public void UpdateSpeakerNumber()
        {
            // These counts use SeatPriority: the Delegate role for delegates, and any non-zero
            // role value for presidents.
            NumberOfDelegatesSpeaking = SpeakersList.Where(x => x.SeatPriority == SeatRoleType.Delegate).Count();
            NumberOfPresidentsSpeaking = SpeakersList.Where(x => (int)x.SeatPriority != 0).Count();
        }
        private void StopAllIndividualSpeechTimers()
        {
            try
            {
                foreach (var seat in SpeakersList)
                {
                    seat.Units.OfType<MicrophoneUnit>().FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }


        /// <summary>
        /// Sets every seat in the speaker and request lists to Off locally and then empties both
        /// lists; ReplyList is not touched and no server call is made. Clearing raises the
        /// collection-changed handlers, so the delegate and request counts are recomputed from the
        /// now-empty lists.
        /// </summary>
        public void ClearLists()
        {
            foreach (var seat in SpeakersList)
            {
                seat.SetMicrophoneState(MicrophoneState.Off);
            }
            SpeakersList.Clear();
            foreach (var seat in RequestList)
            {
                seat.SetMicrophoneState(MicrophoneState.Off);
            }
            RequestList.Clear();
        }

        /// <summary>
        /// If the speaker limit is already reached and the seat is a delegate (SpeakPriority below
        /// 10), the mic is switched on directly only in DirectSpeak mode with override allowed.
        /// Otherwise the operator is asked whether to raise the limit, and only a Yes raises it and
        /// switches the mic on. Seats under the limit and presidents are switched on directly.
        /// Example: a maximum of 3 with three delegates speaking in Request mode; a fourth delegate
        /// triggers the prompt.
        /// </summary>
        public void ActivateMicrophone(Seat seat)
        {
            if (IsSpeakersEqualsAllowed && seat.SpeakPriority < 10)
            {
                if (Settings.ConferenceMode.Mode == MicMode.DirectSpeak && Settings.ConferenceMode.OverrideOption)
                {
                    SetMicrophoneState((int)seat.Number, MicrophoneState.On);
                }
                else
                {
                    MessageBoxResult ResultServer = OnMessageBox(LocalTextHelper.GetLocText("AskIncreaseMicrophones"), LocalTextHelper.GetLocText("IncreaseMicrophones"), MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                    if (ResultServer == MessageBoxResult.Yes)
                    {
                        if (!IncreaseSpeakersForCouple(seat))
                        {
                            var msg = LocalTextHelper.GetLocText("NotEnoughFreeSlots");
                            OnMessageBox(msg, LocalTextHelper.GetLocText("Activation"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            return;
                        }
                        SetMicrophoneState((int)seat.Number, MicrophoneState.On);
                    }
                }
            }
            else
            {
                SetMicrophoneState((int)seat.Number, MicrophoneState.On);
            }
        }
        /// <summary>
        /// The try block covers only the translation and the scheduling. The server call runs on a
        /// thread-pool task that is not awaited, so this returns before the server has applied the
        /// state.
        /// </summary>
        public void SetMicrophoneState(int seatNumber, MicrophoneState microphoneState)
        {
            try
            {
                var state = microphoneState.Translate<SeatMicrophoneState>();
                state.SeatNumber = seatNumber;
                Task.Run( () => ChangeSeatMicrophoneStateAndMicrophonePriorityLevel(state));
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Asks the server whether the seat already has discussion capability and sends a grant
        /// only when it does not.
        /// </summary>
        private async Task ChangeSeatDiscussionCapability(int seatNumber)
        {
            bool response = await Extensions.Service<ICoCoSService>.UseAsync(async service => await service.CanSeatDiscussionCapabilityAsync(seatNumber));
            if(!response)
                await Extensions.Service<ICoCoSService>.UseAsync(async service => await service.ChangeSeatDiscussionCapabilityAsync(seatNumber, true));
        }

        /// <summary>
        /// When the opened meeting both requires participants and is ongoing, the seat first gets
        /// discussion capability and only then is its microphone state changed; the awaits keep
        /// that order. Otherwise the state change goes straight to the discussion service.
        /// OpenedMeeting must not be null here.
        /// </summary>
        private async Task ChangeSeatMicrophoneStateAndMicrophonePriorityLevel(SeatMicrophoneState state)
        {
            if (ViewModel.MeetingData.OpenedMeeting.IsParticipantMandatory && ViewModel.MeetingData.OpenedMeeting.IsOngoing)
            {
                await ChangeSeatDiscussionCapability(state.SeatNumber);
                await Extensions.Service<IDiscussionService>.UseAsync(async service => await service.ChangeSeatMicrophoneStateAsync(state));
            }
            else
                await Extensions.Service<IDiscussionService>.UseAsync(async service => await service.ChangeSeatMicrophoneStateAsync(state));
        }

        /// <summary>
        /// The four clear methods each ask the server to empty one list, or all lists, for every
        /// priority level. Local lists are not edited here; they change when the server's next
        /// state update arrives.
        /// </summary>
        public void ClearAllMicrophones()
        {
            try
            {
                logger.Debug("request clear all.");
                Extensions.Service<ICoCoSService>.Use(service => service.ClearMicrophoneList(MicrophoneListType.All, MicrophonePriorityLevel.All));
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        public void ClearRequestList()
        {
            try
            {
                logger.Debug("request clear request list.");
                Extensions.Service<ICoCoSService>.Use(service => service.ClearMicrophoneList(MicrophoneListType.Requests, MicrophonePriorityLevel.All));
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        public void ClearSpeakerList()
        {
            try
            {
                logger.Debug("request clear speaker list.");
                Extensions.Service<ICoCoSService>.Use(service => service.ClearMicrophoneList(MicrophoneListType.Speakers, MicrophonePriorityLevel.All));
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }
        public void ClearReplyList()
        {
            try
            {
                Extensions.Service<ICoCoSService>.Use(service => service.ClearMicrophoneList(MicrophoneListType.Reply, MicrophonePriorityLevel.All));
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Reads the room's current conference settings, overwrites only the eight microphone
        /// fields with the values translated from Settings, and writes the whole object back, so
        /// all other room settings keep the server's values. Because this is async void, callers
        /// cannot await it, and errors are only logged here.
        /// </summary>
        public async void ApplyMicrophoneSettings()
        {
            try
            {
                await Extensions.Service<IDiscussionService>.UseAsync(async service =>
                {
                    var roomRoomConferenceSettings = await service.GetRoomConferenceSettingsAsync();
                    var modifiedRoomConferenceSettings = Settings.Translate<RoomConferenceSettings>();

                    roomRoomConferenceSettings.MaximumNumberOfSpeakers = modifiedRoomConferenceSettings.MaximumNumberOfSpeakers;
                    roomRoomConferenceSettings.MicrophoneMode = modifiedRoomConferenceSettings.MicrophoneMode;
                    roomRoomConferenceSettings.MicrophoneActivationType = modifiedRoomConferenceSettings.MicrophoneActivationType;
                    roomRoomConferenceSettings.CanSpeakerCancelRequest = modifiedRoomConferenceSettings.CanSpeakerCancelRequest;
                    roomRoomConferenceSettings.CanSpeakerOverrideOtherSpeaker = modifiedRoomConferenceSettings.CanSpeakerOverrideOtherSpeaker;
                    roomRoomConferenceSettings.CanSwitchOff = modifiedRoomConferenceSettings.CanSwitchOff;
                    roomRoomConferenceSettings.LedStateNextInLine = modifiedRoomConferenceSettings.LedStateNextInLine;
                    roomRoomConferenceSettings.EnableReply = modifiedRoomConferenceSettings.EnableReply;

                    await service.ChangeRoomConferenceSettingsAsync(roomRoomConferenceSettings);
                });
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Asks the server to reset the display of the microphone with the given id; errors are
        /// logged.
        /// </summary>
        public void ResetDisplay(int micId)
        {
            try
            {
                Extensions.Service<ICoCoSService>.Use((service) =>
                {
                    service.ResetDisplay(micId);
                });
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// The whole refresh is queued on the UI dispatcher because every step assigns bound
        /// properties or model objects. Settings come first, then the lists and seat states, then
        /// the meeting, agenda, seat, delegate and group timers, then intercom. An exception in one
        /// step skips all later steps and is logged.
        /// </summary>
        public void RefreshData()
        {
            try
            {
                UIDispatcher.BeginInvoke(new System.Action(() =>
                {
                    try
                    {
                        RefreshMicrophoneGlobalSettings();
                        RefreshMicrophoneStates();
                        RefreshMeetingTimer();
                        RefreshAgendaTimer();
                        RefreshSeatTimers();
                        RefreshDelegateTimers();
                        RefreshGroupTimers();
                        IntercomErsViewModel.UpdateIntercomConverstion();
                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex);
                    }
                }));
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Replacing Settings also moves the ConferenceMode handler to the new object through the
        /// Settings setter.
        /// </summary>
        private void RefreshMicrophoneGlobalSettings()
        {
            Settings = Extensions.Service<IDiscussionService>.Use(service => service.GetRoomConferenceSettings().Translate<MicrophoneGlobalSettings>());
        }

        /// <summary>
        /// GetErsSeatStates returns id lists by index: index 0 feeds the speaking list, 1 the
        /// request list and 3 the reply list, while index 2 is not read. A null entry becomes an
        /// empty array. After ViewModel.SetSpeakersLists has the ids, each synoptic seat's
        /// MicrophoneState is refreshed.
        /// </summary>
        private void RefreshMicrophoneStates()
        {
            var ersSeatState = Extensions.Service<ICoCoSService>.Use(service => service.GetErsSeatStates());

            var speakingList = new Guid[0];
            var requestList = new Guid[0];
            var replyList = new Guid[0];
            if (ersSeatState[0] != null) speakingList = ersSeatState[0].ToArray();
            if (ersSeatState[1] != null) requestList = ersSeatState[1].ToArray();
            if (ersSeatState[3] != null) replyList = ersSeatState[3].ToArray();
            ViewModel.SetSpeakersLists(speakingList, requestList, replyList);

            UpdateSeatMicrophoneStates();
        }

        /// <summary>
        /// Server states are matched to synoptic seats by seat number. States for seats that are
        /// not in the synoptic are skipped. If two synoptic seats share a number, SingleOrDefault
        /// throws, and RefreshData logs the exception.
        /// </summary>
        private void UpdateSeatMicrophoneStates()
        {
            if (ViewModel.RoomData.CurrentRoomSynopticSeats != null)
            {
                var seatMicrophoneStates = FetchSeatMicrophoneStates();
                foreach (var state in seatMicrophoneStates)
                {
                    var seatNode = ViewModel.RoomData.CurrentRoomSynopticSeats.Select(o => o.SeatNode).SingleOrDefault(o => o.Number == state.SeatNumber);
                    if (seatNode != null)
                    {
                        seatNode.MicrophoneState = state.Translate<MicrophoneState>();
                    }
                }
            }
        }

        private ICollection<SeatMicrophoneState> FetchSeatMicrophoneStates()
        {
            return Extensions.Service<IDiscussionService>.Use(service => service.SeatMicrophoneStates());
        }

        /// <summary>
        /// The meeting timer's run state and times are replayed through
        /// HandleSpeechTimePauseResumed. A null timer means nothing is restored.
        /// </summary>
        private void RefreshMeetingTimer()
        {
            CoConTimer coConTimer = Extensions.Service<ICoCoSService>.Use(service => service.GetMeetingTimer());
            if (coConTimer != null)
            {
                HandleSpeechTimePauseResumed(SpeechTimeType.Meeting, coConTimer.Context?.ToString(), coConTimer.IsPaused, coConTimer);
            }
        }

        /// <summary>
        /// The timer's Context is used as the agenda item id. A null Context gives a null id, which
        /// parses to 0 in the handler.
        /// </summary>
        private void RefreshAgendaTimer()
        {
            CoConTimer coConTimer = Extensions.Service<ICoCoSService>.Use(service => service.GetActiveAgendaTimer());
            if (coConTimer != null)
            {
                HandleSpeechTimePauseResumed(SpeechTimeType.AgendaItem, coConTimer.Context?.ToString(), coConTimer.IsPaused, coConTimer);
            }
        }

        /// <summary>
        /// Keys are meeting user ids. Each key is mapped to its seat, and the seat Id string is
        /// passed because the Individual case looks seats up by that id. Users without a seat are
        /// skipped.
        /// </summary>
        private void RefreshDelegateTimers()
        {
            var delegates = GetDelegateTimers();
            if (delegates.Any())
            {
                foreach (var delegateItem in delegates)
                {
                    var seat = ViewModel.RoomData.GetSeatByUserId(delegateItem.Key);
                    if (seat != null)
                    {
                        HandleSpeechTimePauseResumed(SpeechTimeType.Individual, seat.Id.ToString(), delegateItem.Value.IsPaused, delegateItem.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Keys are seat numbers. Only seats without meeting users take the seat timer; seats with
        /// users are handled by RefreshDelegateTimers, which runs next.
        /// </summary>
        private void RefreshSeatTimers()
        {
            var seats = Extensions.Service<ICoCoSService>.Use(service => service.GetSeatsTimer());
            if (seats.Any())
            {
                foreach (var seatItem in seats)
                {
                    var seat = ViewModel.RoomData.GetSeatByNumber(seatItem.Key);
                    if (seat != null)
                    {
                        if (seat.MeetingUsers == null || !seat.MeetingUsers.Any())
                        {
                            HandleSpeechTimePauseResumed(SpeechTimeType.Individual, seat.Id.ToString(), seatItem.Value.IsPaused, seatItem.Value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Group ids are passed as strings and parsed back to int in the Group case.
        /// </summary>
        private void RefreshGroupTimers()
        {
            var groups = GetGroupTimers();
            if (groups.Any())
            {
                foreach (var groupItem in groups)
                {
                    HandleSpeechTimePauseResumed(SpeechTimeType.Group, groupItem.Key.ToString(), groupItem.Value.IsPaused, groupItem.Value);
                }
            }
        }

        public Dictionary<int, CoConTimer> GetDelegateTimers()
        {
            return Extensions.Service<ICoCoSService>.Use(service => service.GetDelegatesTimer());
        }

        public Dictionary<int, CoConGroupTimer> GetGroupTimers()
        {
            return Extensions.Service<ICoCoSService>.Use(service => service.GetGroupsTimer());
        }
        /// <summary>
        /// Raises the server's MaximumNumberOfSpeakers by the gap between one more than the current
        /// delegate speakers and the local MaximumAllowedActive. Example: 3 delegates speaking with
        /// a local maximum of 3 gives 4 - 3 = 1, so a server value of 3 becomes 4. Returns false
        /// without any server call when MaximumAllowedActive is null, and true once the change has
        /// been sent.
        /// </summary>
        public bool IncreaseSpeakersForCouple(Seat seat)
        {
            var totalSpeakersAfterIncrease = NumberOfDelegatesSpeaking + 1;
            return (Settings.ConferenceMode.MaximumAllowedActive != null) &&
              Extensions.Service<IDiscussionService>.Use(service =>
              {
                  var roomRoomConferenceSettings = service.GetRoomConferenceSettings();

                  roomRoomConferenceSettings.MaximumNumberOfSpeakers += totalSpeakersAfterIncrease - Settings.ConferenceMode.MaximumAllowedActive.Value;
                  service.ChangeRoomConferenceSettings(roomRoomConferenceSettings);

                  return true;
              });
        }


        /// <summary>
        /// Stores the server's session state, which raises RequestSessionChanged if the value
        /// differs, and returns it.
        /// </summary>
        public bool GetRequestSessionState()
        {
            RequestSessionState = Extensions.Service<ICoCoSService>.Use(service => service.GetRequestSessionState());
            return RequestSessionState;
        }
        public void GetRequestTimeSetting()
        {
            Extensions.Service<ICoCoSService>.Use(service => service.GetRequestSessionSetting());
        }

        public void ChangeSeatMicrophonePriority(Guid seatId, MicrophonePriorityLevel priority)
        {
            try
            {
                Extensions.Service<ICoCoSService>.Use(service => service.ChangeSeatMicrophonePriority(seatId, priority));
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }
        /// <summary>
        /// Builds a new RequestTimerSetting from the server values, with LeftTime equal to total
        /// minus used. Example: 10 minutes total and 4 used gives 6 left. If a session is already
        /// running, the new timer is started right away so it keeps counting locally.
        /// </summary>
        public void ResponseRequestSetting(TimeSpan totalTime, TimeSpan warningTime, bool countDown, TimeSpan usedTime)
        {
            RequestTimerSetting = new RequestTimerSetting()
            {
                TotalTime = new TimeSpan(totalTime.Ticks),
                WarningTime = new TimeSpan(warningTime.Ticks),
                CountDown = countDown,
                UsedTime = new TimeSpan(usedTime.Ticks),
                LeftTime = new TimeSpan(totalTime.Ticks - usedTime.Ticks)
            };
            if (RequestSessionState)
            {
                RequestTimerSetting.Start();
            }
        }

        /// <summary>
        /// Sends the current local total time, warning time and countdown flag to the server.
        /// </summary>
        public void UpdateRequestTimeSetting()
        {
            Extensions.Service<ICoCoSService>.Use(service => service.ChangeRequestTimeSetting(RequestTimerSetting.TotalTime, RequestTimerSetting.WarningTime, RequestTimerSetting.CountDown));
        }
        /// <summary>
        /// Returns the server's request list as a map from id to request time, passing the flag
        /// through unchanged.
        /// </summary>
        public Dictionary<Guid, DateTime> GetRequestListWithRequestTime(bool isRequestSessionList)
        {
            return Extensions.Service<ICoCoSService>.Use(service => service.GetRequestList(isRequestSessionList));
        }

        /// <summary>
        /// Only clears the speaker and request lists through ClearLists; no settings are touched.
        /// </summary>
        public void ResetSettings()
        {
            ClearLists();
        }
        public void NextMicrophone()
        {
            try
            {
                logger.Debug("request next speaker.");
                Extensions.Service<IDiscussionService>.Use(service => service.MoveToNextSpeaker());
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        public void LastMicrophone()
        {
            try
            {
                logger.Debug("request last speaker.");
                Extensions.Service<IDiscussionService>.Use(service => service.MoveToPreviousSpeaker());
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Copies the server's enabled flag for request-session mode into
        /// IsRequestSessionModeEnable.
        /// </summary>
        public void ReqeustSessionModeEnable()
        {
            IsRequestSessionModeEnable = Extensions.Service<ICoCoSService>.Use(service => service.IsRequestSessionModeEnable());
        }
        /// <summary>
        /// Restarts the seat's Individual timer using the seat Id string, the same key form the
        /// Individual handlers expect.
        /// </summary>
        public void RestartSpeechTimer(Seat seat)
        {
            try
            {
                Extensions.Service<ICoCoSService>.Use(service => service.SpeechTimeRestart(SpeechTimeType.Individual, seat.Id.ToString()));
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        public void RestartSpeechTimer(SpeechTimeType speechTimeType, string p)
        {
            try
            {
                Extensions.Service<ICoCoSService>.Use(service => service.SpeechTimeRestart(speechTimeType, p));
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Applies one set of seat speech-time settings to every seat in the current room synoptic
        /// by sending all their ids in a single call.
        /// </summary>
        public void UpdateOverallSeatSpeechTime(SeatSpeechTimeSettings speechtimesettings)
        {
            try
            {
                Extensions.Service<ICoCoSService>.Use(service => service.UpdateSeatSpeechTimeSettings(new ObservableCollection<Guid>(ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic.Select(s => s.Id)), speechtimesettings));
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        public void UpdateSpecificDelegateSpeechTime(ObservableCollection<int> meetingUserIds, IndividualSpeechTimeSettings speechtimesettings)
        {
            Extensions.Service<ICoCoSService>.Use(service =>
            {
                service.UpdateSpecificDelegateSpeechTime(meetingUserIds, speechtimesettings);
            });
        }

        public void UpdateSpecificMeetingGroupSpeechTime(IEnumerable<int> mGroupIds, GroupSpeechTimeSettings settings)
        {
            Extensions.Service<ICoCoSService>.Use(service =>
            {
                service.UpdateSpecificMeetingGroupSpeechTime(new ObservableCollection<int>(mGroupIds), settings);
            });
        }


        /// <summary>
        /// Only the operator app saves conference changes, so other apps never attach the handler.
        /// The flag stops a second call from attaching it twice. _settings and its ConferenceMode
        /// must be non-null when this runs.
        /// </summary>
        private void RegisterEventToConferenceMode()
        {
            if (ViewModel.AppMod != ApplicationMode.OperatorApp)
            {
                return;
            }
            if (RegisteredToConferenceMode == false)
            {
                _settings.ConferenceMode.PropertyChanged += ConferenceMode_PropertyChanged;
                RegisteredToConferenceMode = true;
            }
        }

        /// <summary>
        /// Removing a handler that was never added has no effect. Clearing the flag lets the next
        /// RegisterEventToConferenceMode attach to the new settings.
        /// </summary>
        public void UnRegisterEventToConferenceMode()
        {
            if (ViewModel.AppMod != ApplicationMode.OperatorApp)
            {
                return;
            }
            if (_settings == null || _settings.ConferenceMode == null)
            {
                return;
            }

            _settings.ConferenceMode.PropertyChanged -= ConferenceMode_PropertyChanged;
            RegisteredToConferenceMode = false;
        }

        /// <summary>
        /// In the operator app, a change to any property of a watched ConferenceMode or
        /// DefaultConferenceSettings leads to a full save.
        /// </summary>
        private void ConferenceMode_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (ViewModel.AppMod == ApplicationMode.OperatorApp)
            {
                SaveConferenceSettingForOperatorApp(e.PropertyName);
            }
        }

        /// <summary>
        /// When Mode changes to Request, delegates are also allowed to cancel requests and to
        /// switch their mics off. The settings are then saved whichever property changed.
        /// </summary>
        private void SaveConferenceSettingForOperatorApp(string propertName)
        {
            if (propertName == "Mode")
            {
                switch (Settings.ConferenceMode.Mode)
                {
                    case MicMode.Request:
                        {
                            Settings.ConferenceMode.DelegateCancelRequestAllowed = true;
                            Settings.ConferenceMode.DelegateSwitchOffMicAllowed = true;
                        }
                        break;
                    default:
                        break;
                }
            }
            ApplyMicrophoneSettings();
        }

        /// <summary>
        /// DefaultVolume is updated only when the processor reports Ok. Any other state keeps the
        /// old value, and failures are logged.
        /// </summary>
        public void GetDefaultVolume()
        {
            try
            {
                var processorResult = Extensions.Service<ICoCoSService>.Use(service => service.GetDefaultVolume());
                if (processorResult.State == ProcessorState.Ok)
                {
                    DefaultVolume = processorResult.Item;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "GetDefaultConferenceSetting");
            }
        }

        /// <summary>
        /// Receives the server's session state. When the session stops, the local timer is halted
        /// and reset, with used time set to zero and left time set back to the total; for example,
        /// 5 minutes total and 3 used becomes 0 used and 5 left. Starting the timer is left to
        /// ResponseRequestSetting.
        /// </summary>
        public void RequestStateChanged(bool state)
        {
            RequestSessionState = state;
            if (RequestTimerSetting == null)
            {
                RequestTimerSetting = new RequestTimerSetting();
            }

            if (!state)
            {
                RequestTimerSetting.Stop();
                RequestTimerSetting.UsedTime = new TimeSpan(0, 0, 0);
                RequestTimerSetting.LeftTime = RequestTimerSetting.TotalTime;
            }
            logger.Info("request session is active: " + state);
        }

        /// <summary>
        /// handle speechtime pause and resume event.
        /// </summary>
        /// <param name="type">the type needs to be handled.</param>
        /// <param name="id">the id of whose timer needs to be handled</param>
        /// <param name="paused">pause or resume</param>
        /// <param name="timer">timer value</param>
        public void HandleSpeechTimePauseResumed(SpeechTimeType type, string id, bool paused, CoConTimer timer)
        {
            try
            {
                // Every timer handled here belongs to the opened meeting's objects, so nothing is
                // restored when no meeting is open.
                var meeting = ViewModel.MeetingData.OpenedMeeting;
                if (meeting == null)
                {
                    return;
                }
                // To resume, a timer that is not paused is paused first, and Start is called in
                // every resume case. To pause, only a timer that is not paused is paused. The
                // server's time values are copied in both cases. The timer argument must not be
                // null.
                Action<CoConClientTimer> setPause = s =>
                {
                    if (s != null)
                    {
                        if (paused == false)
                        {
                            if (s.IsPaused == false)
                            {
                                s.Pause();
                            }
                            s.Start();
                        }
                        if (paused == true)
                        {
                            if (s.IsPaused == false)
                            {
                                s.Pause();
                            }
                        }
                        s.SpeechTime = timer.SpeechTime;
                        s.SpeechTimeUsed = timer.SpeechTimeUsed;
                        s.TotalSpeechTimeUsed = timer.TotalSpeechTimeUsed;
                    }
                };

                // The id is parsed once for the group and agenda cases. A non-numeric id, such as
                // the Guid string used for seats, leaves iid at 0.
                int iid;
                int.TryParse(id, out iid);
                switch (type)
                {
                    case SpeechTimeType.Meeting:
                        setPause(meeting.SpeechTimer);
                        break;
                    case SpeechTimeType.Individual:
                        // The seat's own timer gets the full pause or resume treatment, while its
                        // first meeting user's timer only receives the copied flag and times.
                        // MeetingUsers must not be null here.
                        var seat = ViewModel.RoomData.GetSeatById(id);
                        if (seat != null)
                        {
                            setPause(seat.SpeechTimer);

                            MeetingUser mUser =
                                seat.MeetingUsers.FirstOrDefault();
                            if (mUser != null)
                            {
                                mUser.SpeechTimer.IsPaused = timer.IsPaused;
                                mUser.SpeechTimer.SpeechTime = timer.SpeechTime;
                                mUser.SpeechTimer.SpeechTimeUsed = timer.SpeechTimeUsed;
                                mUser.SpeechTimer.TotalSpeechTimeUsed = timer.TotalSpeechTimeUsed;
                            }
                        }
                        break;
                    case SpeechTimeType.Group:
                        if (meeting.MeetingGroups != null)
                        {
                            var mGroup = meeting.MeetingGroups.FirstOrDefault(x => x.GroupId == iid);
                            if (mGroup != null)
                            {
                                setPause(mGroup.SpeechTimer);
                            }
                        }
                        break;
                    case SpeechTimeType.AgendaItem:
                        // Agenda items are looked up by the parsed id in the opened meeting's
                        // agenda. Voting items use their separate VotingTimer instead of
                        // SpeechTimer.
                        var agendItem = ViewModel.MeetingData.GetAgendaItem(iid, meeting.Agenda);
                        if (agendItem != null)
                        {
                            setPause(agendItem.SpeechTimer);
                        }
                        break;
                    case SpeechTimeType.VotingAgendaItem:
                        var votingAgendaItem = ViewModel.MeetingData.GetAgendaItem(iid, meeting.Agenda) as VotingAgendaItem;
                        if (votingAgendaItem != null)
                        {
                            setPause(votingAgendaItem.VotingTimer);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Runs on the UI dispatcher and ignores meetings that are missing or in the New, Edited or
        /// Ended state. hostId is the meeting user, group or agenda item id depending on the type;
        /// seatid is used only for Seat. The meeting-wide individual settings are overwritten only
        /// when the update is not marked IsDifferent.
        /// </summary>
        public void HandleSpeechTimeUpdate(SpeechTimeType speechTimeType, string seatid, int hostId, bool paused, TimeSpan speechTime, TimeSpan speechTimeUsed, SpeechTimeSettings speechtimesettings)
        {
            UIDispatcher.BeginInvoke(new System.Action(() =>
            {
                try
                {
                    var meeting = ViewModel.MeetingData.OpenedMeeting;
                    if (meeting == null || meeting.State == "New" || meeting.State == "Edited" || meeting.State == "Ended") return;

                    // Unlike the pause handler, this sets IsPaused and the two time values
                    // directly without calling Start or Pause.
                    Action<CoConClientTimer> setPause = s =>
                    {
                        if (s != null)
                        {
                            s.IsPaused = paused;
                            s.SpeechTime = speechTime;
                            s.SpeechTimeUsed = speechTimeUsed;
                        }
                    };

                    switch (speechTimeType)
                    {
                        // Seat updates set the seat timer only when nobody is seated there. The
                        // new settings are copied into the seat's first settings entry.
                        case SpeechTimeType.Seat:
                            {
                                meeting.IndividualSpeechTimeSettings = meeting.IndividualSpeechTimeSettings ?? new IndividualSpeechTimeSettings();
                                var seatSettings = speechtimesettings as SeatSpeechTimeSettings;
                                if (seatSettings != null)
                                {
                                    if (!speechtimesettings.IsDifferent)
                                    {
                                        meeting.IndividualSpeechTimeSettings.CopyFromSeatSettings(seatSettings);
                                    }
                                    var seat = ViewModel.RoomData.GetSeatById(seatid);
                                    if (seat != null)
                                    {
                                        if (!seat.MeetingUsers.Any())
                                        {
                                            setPause(seat.SpeechTimer);
                                        }
                                        if (seat.SeatSpeechTimeSettings != null && seat.SeatSpeechTimeSettings.Count > 0)
                                        {
                                            seat.SeatSpeechTimeSettings[0].Copy(seatSettings);
                                        }
                                    }
                                }
                            }
                            break;
                        case SpeechTimeType.Individual:
                            {
                                // Creates the meeting-wide individual settings on first use, so
                                // the copy below always has a target.
                                meeting.IndividualSpeechTimeSettings = meeting.IndividualSpeechTimeSettings ?? new IndividualSpeechTimeSettings();
                                var delegateSettings = speechtimesettings as IndividualSpeechTimeSettings;
                                if (delegateSettings != null)
                                {
                                    if (!speechtimesettings.IsDifferent)
                                    {
                                        meeting.IndividualSpeechTimeSettings.Copy(delegateSettings);
                                    }
                                    var mUserId = hostId;
                                    // A return inside the dispatched lambda only ends this one
                                    // update.
                                    if (meeting.MeetingUsers == null) return;
                                    var mUser = meeting.MeetingUsers.FirstOrDefault(x => x.Id == mUserId);
                                    if (mUser != null && mUser.IndividualSpeechTimeSettings != null)
                                    {
                                        mUser.IndividualSpeechTimeSettings.Copy(delegateSettings);
                                    }
                                }
                            }
                            break;
                        case SpeechTimeType.Group:
                            var mGroupId = hostId;
                            if (meeting.MeetingGroups != null)
                            {
                                var mGroup = meeting.MeetingGroups.FirstOrDefault(g => g.Id == mGroupId);
                                if (mGroup == null) return;

                                // The base settings are copied first. CountForEverySpeaker is
                                // copied separately when the update carries group settings.
                                setPause(mGroup.SpeechTimer);
                                mGroup.GroupSpeechTimeSettings.Copy(speechtimesettings);
                                var groupSettings = speechtimesettings as GroupSpeechTimeSettings;
                                if (groupSettings != null)
                                {
                                    mGroup.GroupSpeechTimeSettings.CountForEverySpeaker = groupSettings.CountForEverySpeaker;
                                }
                            }
                            break;
                        case SpeechTimeType.AgendaItem:
                            var activeAgendaItemTimerSettings = speechtimesettings as AgendaItemSpeechTimeSettings;
                            if (activeAgendaItemTimerSettings == null) return;

                            var vAgendaItemTimer = ViewModel.MeetingData.GetAgendaItem(hostId, meeting.Agenda);
                            if (vAgendaItemTimer == null) return;

                            vAgendaItemTimer.AgendaItemSpeechTimeSettings.Copy(activeAgendaItemTimerSettings);
                            // Every matched agenda item gets the new settings, but only the active
                            // item's timer is updated.
                            if (meeting.Agenda.ActiveAgendaItem != null && hostId == meeting.Agenda.ActiveAgendaItem.Id)
                            {
                                setPause(meeting.Agenda.ActiveAgendaItem.SpeechTimer);
                            }
                            break;
                        case SpeechTimeType.VotingAgendaItem:
                            var votingAgendaSettings = speechtimesettings as VotingAgendaTimeSettings;
                            if (votingAgendaSettings == null) return;
                            var votingAIt = ViewModel.MeetingData.GetAgendaItem(hostId, meeting.Agenda) as SolnoRia.ClientFramework.Service.VotingAgendaItem;
                            if (votingAIt == null) return;
                            votingAIt.VotingAgendaTimeSetting.Copy(votingAgendaSettings);
                            var activeVAgendaVotingItem = meeting.Agenda.ActiveVotingAgendaItem;
                            // As with agenda items, only the active voting item's timer is
                            // updated.
                            if (activeVAgendaVotingItem != null && activeVAgendaVotingItem.Id == hostId)
                            {
                                setPause(activeVAgendaVotingItem.VotingTimer);
                            }
                            break;
                    }
                }
                catch (Exception ex)
                {
                    logger.Error(ex);
                }
            }));
        }

        public void RequestSessionEnableChanged(bool isEnable)
        {
            IsRequestSessionModeEnable = isEnable;
        }
        /// <summary>
        /// handle timer time remaining event.
        /// </summary>
        /// <param name="type">the timer type</param>
        /// <param name="id">the id of whose timer needs to be handled</param>
        /// <param name="timer">timer value</param>
        public void HandleSpeechTimeTimeRemaining(SpeechTimeType type, string id, CoConTimer timer)
        {
            try
            {

                var meeting = ViewModel.MeetingData.OpenedMeeting;
                // Only the operator and signage apps track remaining time; other apps return at
                // once.
                if (meeting == null || (ViewModel.AppMod != ApplicationMode.OperatorApp && ViewModel.AppMod != ApplicationMode.SignageApp))
                {
                    return;
                }
                // Copies the run state and times. A SecondsToCountDownPerSecond of zero or less
                // keeps the client's rate. A running timer is Reset after the copy.
                Action<CoConClientTimer> setRemaining = s =>
                {
                    if (s != null)
                    {
                        s.IsPaused = timer.IsPaused;
                        s.IsEnable = timer.IsEnable;
                        s.SpeechTime = timer.SpeechTime;
                        s.SpeechTimeUsed = timer.SpeechTimeUsed;
                        if (timer.SecondsToCountDownPerSecond > 0)
                        {
                            s.SecondsToCountDownPerSecond = timer.SecondsToCountDownPerSecond;
                        }

                        if (timer.IsPaused == false)
                        {
                            s.Reset();
                        }
                    }
                };
                var agenda = ViewModel.MeetingData.OpenedMeeting.Agenda;
                int iid;
                int.TryParse(id, out iid);
                switch (type)
                {
                    case SpeechTimeType.Meeting:
                        // The meeting timer is updated only while meeting speech time is enabled.
                        if (meeting.MeetingSpeechTimeSettings != null && meeting.MeetingSpeechTimeSettings.IsEnabled)
                        {
                            setRemaining(meeting.SpeechTimer);
                        }
                        break;
                    case SpeechTimeType.AgendaItem:
                        var agendaItem = ViewModel.MeetingData.GetAgendaItem(iid, agenda);
                        if (agendaItem != null)
                        {
                            setRemaining(agendaItem.SpeechTimer);
                        }
                        break;
                    case SpeechTimeType.VotingAgendaItem:
                        var votingAgendaItem = ViewModel.MeetingData.GetAgendaItem(iid, agenda) as VotingAgendaItem;
                        if (votingAgendaItem != null)
                        {
                            setRemaining(votingAgendaItem.VotingTimer);
                        }
                        break;
                    case SpeechTimeType.Group:
                        if (meeting.MeetingGroups != null)
                        {
                            var mGroup = meeting.MeetingGroups.FirstOrDefault(x => x.GroupId == iid);
                            if (mGroup != null)
                            {
                                setRemaining(mGroup.SpeechTimer);
                            }
                        }
                        break;
                    case SpeechTimeType.Individual:
                        {
                            if (ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic != null)
                            {
                                // The seat is found by comparing its Id string with id. Its first
                                // meeting user's timer receives the times only when that user's
                                // individual timing is enabled and the timer exists.
                                Seat seat = ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic.FirstOrDefault(s => s.Id.ToString() == id);
                                if (seat != null)
                                {
                                    setRemaining(seat.SpeechTimer);

                                    MeetingUser mUser = seat.MeetingUsers.FirstOrDefault();
                                    if ((mUser != null && mUser.IndividualSpeechTimeSettings != null) && mUser.IndividualSpeechTimeSettings.IsEnabled && mUser.SpeechTimer != null)
                                    {
                                        mUser.SpeechTimer.SpeechTime = timer.SpeechTime;
                                        mUser.SpeechTimer.SpeechTimeUsed = timer.SpeechTimeUsed;
                                        mUser.SpeechTimer.TotalSpeechTimeUsed = timer.TotalSpeechTimeUsed;
                                    }
                                }
                            }
                        }
                        break;
                    case SpeechTimeType.RequestSession:
                        {
                            // Ignored unless a session is running. Left time is total minus used;
                            // for example, 10 minutes total and 7 used gives 3 left.
                            if (!RequestSessionState || RequestTimerSetting == null)
                            {
                                return;
                            }
                            RequestTimerSetting.UsedTime = timer.SpeechTimeUsed;
                            RequestTimerSetting.LeftTime = new TimeSpan(timer.SpeechTime.Ticks - timer.SpeechTimeUsed.Ticks);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }
        public void HandleSpeechTimeEnabledDisabled(Dictionary<SpeechTimeType, ObservableCollection<string>> speechTimeTypeAndIdsDic, bool enabled)
        {
            // Applies one enabled flag to each listed id of each speech-time type and mirrors it
            // into the MeetingData summary flags. Only operator and signage apps with an opened
            // meeting are affected.
            try
            {
                var meeting = ViewModel.MeetingData.OpenedMeeting;
                if (meeting == null || (ViewModel.AppMod != ApplicationMode.OperatorApp && ViewModel.AppMod != ApplicationMode.SignageApp))
                {
                    return;
                }
                foreach (var speechTypeIds in speechTimeTypeAndIdsDic)
                {
                    var speechTimeType = speechTypeIds.Key;
                    var ids = speechTypeIds.Value;

                    switch (speechTimeType)
                    {
                        case SpeechTimeType.Meeting:
                            if (meeting.MeetingSpeechTimeSettings != null)
                            {
                                meeting.MeetingSpeechTimeSettings.IsEnabled = enabled;
                            }
                            ViewModel.MeetingData.IsMeetingTimersEnabled = enabled;
                            break;
                        case SpeechTimeType.AgendaItem:
                            if (meeting.Agenda != null)
                            {
                                foreach (var id in ids)
                                {
                                    int iid;
                                    // An id that does not parse becomes 0.
                                    if (!int.TryParse(id, out iid))
                                    {
                                        iid = 0;
                                    }
                                    var agendaItem = ViewModel.MeetingData.GetAgendaItem(iid, meeting.Agenda);
                                    if (agendaItem != null && agendaItem.AgendaItemSpeechTimeSettings != null)
                                    {
                                        // IgnorPropertyChanged is set to true only for the
                                        // duration of this one assignment.
                                        agendaItem.AgendaItemSpeechTimeSettings.IgnorPropertyChanged = true;
                                        agendaItem.AgendaItemSpeechTimeSettings.IsEnabled = enabled;
                                        agendaItem.AgendaItemSpeechTimeSettings.IgnorPropertyChanged = false;
                                    }
                                }
                            }
                            ViewModel.MeetingData.IsAgendaItemTimersEnabled = enabled;
                            break;
                        case SpeechTimeType.VotingAgendaItem:
                            if (meeting.Agenda != null)
                            {
                                foreach (var id in ids)
                                {
                                    int iid;
                                    if (!int.TryParse(id, out iid))
                                    {
                                        iid = 0;
                                    }

                                    var vAgendaItem = ViewModel.MeetingData.GetAgendaItem(iid, meeting.Agenda) as VotingAgendaItem;

                                    if (vAgendaItem != null && vAgendaItem.VotingAgendaTimeSetting != null)
                                    {
                                        vAgendaItem.VotingAgendaTimeSetting.IsEnabled = enabled;
                                    }
                                }
                            }
                            break;
                        case SpeechTimeType.Group:
                            if (meeting.MeetingGroups != null)
                            {
                                foreach (var id in ids)
                                {
                                    var mGroup = meeting.MeetingGroups.FirstOrDefault(x => x.GroupSpeechTimeSettings != null && x.GroupId.ToString() == id);
                                    if (mGroup != null && mGroup.GroupSpeechTimeSettings != null)
                                    {
                                        mGroup.GroupSpeechTimeSettings.IsEnabled = enabled;
                                    }
                                }
                            }
                            ViewModel.MeetingData.IsGroupTimersEnabled = enabled;
                            break;
                        case SpeechTimeType.Individual:
                            // Set to true once any id matches a seat that has no meeting users.
                            // Only then are the meeting-wide individual settings and
                            // IsIndividualTimersEnabled changed.
                            var atLeastOneMeetingUser = false;
                            foreach (var id in ids)
                            {
                                // Matches the seat with the given id when it has null or no
                                // meeting users.
                                var seat = ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic.FirstOrDefault(s => (s.MeetingUsers == null || s.MeetingUsers.Count == 0) && s.Id.ToString() == id);
                                if (seat != null && (!atLeastOneMeetingUser))
                                {
                                    atLeastOneMeetingUser = true;
                                }
                                if (seat != null && seat.SeatSpeechTimeSettings != null && seat.SeatSpeechTimeSettings.Count > 0)
                                {
                                    seat.SeatSpeechTimeSettings[0].IsEnabled = enabled;
                                }
                                // The same id is also tried as a meeting user id. A match changes
                                // that user's settings and the first settings entry of the user's
                                // seat.
                                if (meeting.MeetingUsers != null)
                                {
                                    var mUser = meeting.MeetingUsers.FirstOrDefault(s => s.Id.ToString() == id);
                                    if (mUser != null && mUser.IndividualSpeechTimeSettings != null)
                                    {
                                        mUser.IndividualSpeechTimeSettings.IsEnabled = enabled;
                                    }
                                    if (mUser != null && mUser.Seat != null && mUser.Seat.SeatSpeechTimeSettings != null && mUser.Seat.SeatSpeechTimeSettings.Count > 0)
                                    {
                                        mUser.Seat.SeatSpeechTimeSettings[0].IsEnabled = enabled;
                                    }
                                }
                            }
                            if (atLeastOneMeetingUser)
                            {
                                meeting.IndividualSpeechTimeSettings.IsEnabled = enabled;
                                ViewModel.MeetingData.IsIndividualTimersEnabled = enabled;
                            }
                            break;
                    }
                }

                // The all-timers flag changes only when one call carries the meeting, agenda,
                // group and individual types together.
                if (speechTimeTypeAndIdsDic.Keys.Contains(SpeechTimeType.Meeting)
                    && speechTimeTypeAndIdsDic.Keys.Contains(SpeechTimeType.AgendaItem)
                    && speechTimeTypeAndIdsDic.Keys.Contains(SpeechTimeType.Group)
                    && speechTimeTypeAndIdsDic.Keys.Contains(SpeechTimeType.Individual)
                )
                {
                    ViewModel.MeetingData.IsAllTimersEnabled = enabled;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Operator app only. The seat that owns the unit gets the new state whatever kind of unit
        /// it is.
        /// </summary>
        public void HandleMicUnitEvent(int systemId, MicrophoneState state)
        {
            if (ViewModel.AppMod != ApplicationMode.OperatorApp || ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic == null)
            {
                return;
            }
            //Look up the seat with the microphone
            var seat = ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic.FirstOrDefault(s => s.Units != null && s.Units.Any(u => u.SystemUnitId == systemId));
            if (seat == null || seat.Units == null)
            {
                return;
            }
            seat.SetMicrophoneState(state);

            //Get the microphone
            var mic = seat.Units.FirstOrDefault(x => x.SystemUnitId == systemId);

            // Only microphone units change the speaker list: On appends the seat, Off removes it,
            // and any other state leaves the list as it is.
            if (mic == null || !mic.IsMicrophoneUnit)
            {
                return;
            }

            switch (state)
            {
                case MicrophoneState.On:
                    SpeakersList.Add(seat);
                    break;
                case MicrophoneState.Off:
                    if (SpeakersList.Contains(seat))
                    {
                        SpeakersList.Remove(seat);
                    }
                    break;
            }
        }
        private void UpdateMicNotOffSeat(List<SeatMicStateDto> seatList)
        {
            var seats = ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic;
            // Computed before RequestList is replaced, so it compares the incoming request count
            // with the current one. Example: 2 requests listed and 3 in the update gives true,
            // which leads to the sound below.
            bool goToReply = seatList.Count(x => x.MicState == MicrophoneState.Request) > RequestList.Count ? true : false;
            // Seats missing from the update are set to Off both through the MicrophoneState
            // property and through SetMicrophoneState.
            foreach (var seat in seats)
            {
                if (!seatList.Any(x => x.SeatId == seat.Id))
                {
                    seat.MicrophoneState = MicrophoneState.Off;
                    seat.SetMicrophoneState(MicrophoneState.Off);
                }
            }
            // Off and ReplyOff entries switch their seat Off and are left out of the ordered pass
            // below.
            var microphoneOfftStates = seatList.Where(x => x.MicState == MicrophoneState.Off || x.MicState == MicrophoneState.ReplyOff).ToList();
            foreach (var seatDto in microphoneOfftStates)
            {
                var seatNode = seats.FirstOrDefault(x => x.Id == seatDto.SeatId);
                if (seatNode != null)
                {
                    seatNode.SetMicrophoneState(MicrophoneState.Off);
                }
            }

            // The remaining entries are processed oldest time stamp first, so each list keeps the
            // order in which seats reached their state.
            var seatOrder = seatList.Except(microphoneOfftStates).OrderBy(x => x.TimeStamp);
            List<Seat> speakList = new List<Seat>();
            List<Seat> requestList = new List<Seat>();
            List<Seat> replyList = new List<Seat>();
            foreach (var seatMicSate in seatOrder)
            {
                var seat = seats.FirstOrDefault(x => x.Id == seatMicSate.SeatId);
                if (seat != null)
                {
                    var state = seatMicSate.MicState;
                    switch (seatMicSate.MicState)
                    {
                        // Broken entries are skipped entirely: the seat joins no list and
                        // SetMicrophoneState is not called for that entry.
                        case MicrophoneState.Broken:
                            {
                                continue;
                            }
                        // A seat can appear in several entries. If it is already in the speaker
                        // list and the update also holds a ReplyOn entry for it, this On entry is
                        // shown as ReplyOn.
                        case MicrophoneState.On:
                            if (speakList.Contains(seat))
                            {
                                if (seatList.Any(x => x.SeatId == seat.Id && x.MicState == MicrophoneState.ReplyOn))
                                {
                                    state = MicrophoneState.ReplyOn;
                                }
                            }
                            else
                            {
                                speakList.Add(seat);
                            }
                            break;
                        case MicrophoneState.ReplyOn:
                            if (!speakList.Contains(seat))
                            {
                                speakList.Add(seat);
                            }
                            break;
                        case MicrophoneState.Request:
                            if (!requestList.Contains(seat))
                            {
                                requestList.Add(seat);
                            }
                            break;
                        case MicrophoneState.ReplyRequest:
                            replyList.Add(seat);
                            break;
                    }

                    // Runs for every entry except Broken, so when one seat has several entries,
                    // the latest time stamp decides the state shown.
                    seat.SetMicrophoneState(state);
                }
            }

            //Set the lists :-)
            SpeakersList = new ObservableCollection<Seat>(speakList);
            // The collections are replaced rather than edited, so each setter recounts and raises
            // a single change notification; SpeakersList is replaced the same way just above.
            RequestList = new ObservableCollection<Seat>(requestList);
            ReplyList = new ObservableCollection<Seat>(replyList);

            if (ViewModel.AppMod == ApplicationMode.OperatorApp)
            {
                if (goToReply && IsSoundFeedback)
                {
                    System.Media.SystemSounds.Asterisk.Play();
                }
            }
        }

        /// <summary>
        /// Entry point for pushed microphone states. It returns early when the synoptic or its seat
        /// nodes are not loaded.
        /// </summary>
        public void SetSpeakersLists(List<SeatMicStateDto> seatList)
        {
            try
            {
                logger.Debug("Applying new speaker lists");
                if (ViewModel.RoomData.CurrentRoomSynoptic == null || ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic == null)
                {
                    logger.Warn("The current room synoptic was null,something will be wrong.");
                    return;
                }
                // In the meeting manager, and in the operator app while the opened meeting is not
                // the active one, the update is logged and dropped without touching the lists.
                if (ViewModel.AppMod == ApplicationMode.MeetingManager || (ViewModel.AppMod == ApplicationMode.OperatorApp && ViewModel.MeetingData.OpenedMeetingEqualsActiveMeeting == false))
                {
                    logger.Debug("Got speakerslist but will not update, in meeting manager or in opApp openedmeeting != activemeeting");
                    return;
                }
                logger.Debug("Got speakerslist and will update UI");
                UpdateMicNotOffSeat(seatList);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }

        }

        /// <summary>
        /// A new conversation marks both the calling and the called seat, matched by seat number,
        /// as being in an intercom session.
        /// </summary>
        public void Handle(Conversation conversation)
        {
            var seats = ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic;
            if (seats == null) return;

            var seat1 = seats.FirstOrDefault(x => x.Number == conversation.FromSeat);
            if (seat1 != null)
            {
                seat1.MicrophoneState = MicrophoneState.IntercomSession;
            }

            var seat2 = seats.FirstOrDefault(x => x.Number == conversation.ToSeat);
            if (seat2 != null)
            {
                seat2.MicrophoneState = MicrophoneState.IntercomSession;
            }
        }

        /// <summary>
        /// Acceptance sets the same intercom state on both seats as the Conversation handler.
        /// </summary>
        public void Handle(ConversationAccepted conversation)
        {
            var seats = ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic;
            if (seats == null) return;

            var seat1 = seats.FirstOrDefault(x => x.Number == conversation.FromSeat);
            if (seat1 != null)
            {
                seat1.MicrophoneState = MicrophoneState.IntercomSession;
            }

            var seat2 = seats.FirstOrDefault(x => x.Number == conversation.ToSeat);
            if (seat2 != null)
            {
                seat2.MicrophoneState = MicrophoneState.IntercomSession;
            }
        }

        /// <summary>
        /// Ending sets both seats straight to Off, whatever state they had before the conversation.
        /// </summary>
        public void Handle(ConversationEnded conversation)
        {
            var seats = ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic;
            if (seats == null) return;

            var seat1 = seats.FirstOrDefault(x => x.Number == conversation.FromSeat);
            if (seat1 != null)
            {
                seat1.MicrophoneState = MicrophoneState.Off;
            }

            var seat2 = seats.FirstOrDefault(x => x.Number == conversation.ToSeat);

            if (seat2 != null)
            {
                seat2.MicrophoneState = MicrophoneState.Off;
            }
        }
    }
}
