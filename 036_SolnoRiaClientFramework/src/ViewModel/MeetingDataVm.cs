/*
 * Holds the meeting-related state that the client's views bind to: display toggles, the meeting
 * opened in the manager, the meeting active in the room and the conference state derived from that
 * meeting. Setting ActiveMeetingInRoom maps its status to ConferenceInRoomState.
 * CanOpenedMeetingChangeState then combines that state with OpenedMeetingEqualsActiveMeeting and
 * the opened meeting's own status. Lazily created relay commands forward timer actions to the
 * ICoCoSService speech-time operations, logging any exception instead of rethrowing it. A set of
 * plain events and raiser methods lets views react to agenda, meeting, delegate and microphone
 * changes, several of them filtered to the currently opened meeting.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using SolnoRia.ClientFramework.EventPublisher;
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.Model;
using SolnoRia.ClientFramework.Service;
using SolnoRia.ClientFramework.Services;
using SolnoRia.ClientFramework.Services.EventPublisher;
using TimeStamp = SolnoRia.DataAccess.TimeStamp;
using MicrophoneRequest = SolnoRia.DataAccess.MicrophoneRequest;
using MicrophoneSpeakBehavior = SolnoRia.DataAccess.MicrophoneSpeakBehavior;
using Meeting = SolnoRia.ClientFramework.Service.Meeting;
using AgendaItem = SolnoRia.ClientFramework.Service.AgendaItem;

namespace SolnoRia.ClientFramework.ViewModel
{
    using SolnoRia.ClientFramework.Service;
    public partial class MeetingDataVm : ViewModelBase, Caliburn.Micro.IHandle<SeatPriorityTemporaryChanged>, Caliburn.Micro.IHandle<SeatMicrophoneStateChanged>, Caliburn.Micro.IHandle<SeatPriorityChanged>
    {
        /// <summary>
        /// Display toggles for the seat view; all start false. Each setter returns early on an
        /// unchanged value, so PropertyChanged fires only on a real change.
        /// </summary>
        private bool showSeatName = false;
        private bool showLabel = false;
        private bool showSeatId = false;
        private bool showDelegateNames = false;
        private bool showGroupNames = false;
        private bool _showDelegateMessage;

        public bool ShowSeatNames
        {
            get
            {
                return this.showSeatName;
            }
            set
            {
                if (this.showSeatName == value)
                {
                    return;
                }
                this.showSeatName = value;
                base.RaisePropertyChanged("ShowSeatNames");
            }
        }

        public bool ShowLabel
        {
            get
            {
                return this.showLabel;
            }
            set
            {
                if (this.showLabel == value)
                {
                    return;
                }
                this.showLabel = value;
                base.RaisePropertyChanged("ShowLabel");
            }
        }

        public bool ShowSeatId
        {
            get
            {
                return this.showSeatId;
            }
            set
            {
                if (this.showSeatId == value)
                {
                    return;
                }
                this.showSeatId = value;
                base.RaisePropertyChanged("ShowSeatId");
            }
        }

        public bool ShowDelegateNames
        {
            get
            {
                return this.showDelegateNames;
            }
            set
            {
                if (this.showDelegateNames == value)
                {
                    return;
                }
                this.showDelegateNames = value;
                base.RaisePropertyChanged("ShowDelegateNames");
            }
        }

        public bool ShowGroupNames
        {
            get
            {
                return this.showGroupNames;
            }
            set
            {
                if (this.showGroupNames == value)
                {
                    return;
                }
                this.showGroupNames = value;
                // ViewModel is dereferenced without a null check, so it must be assigned before
                // this setter runs. The flag is copied onto the opened meeting only when
                // MeetingData has one; a meeting opened later does not get the value from here.
                if (ViewModel.MeetingData.OpenedMeeting != null)
                {
                    ViewModel.MeetingData.OpenedMeeting.ShowGroupNames = showGroupNames;
                }
                base.RaisePropertyChanged("ShowGroupNames");
            }
        }

        public bool ShowDelegateMessage
        {
            get
            {
                // The getter re-reads the operator-tool setting on every read and overwrites the
                // backing field. A missing or non-boolean setting reads as false. The setter's
                // equality check therefore compares against the value from the most recent read.
                if (!bool.TryParse(SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).GetSetting(nameof(ShowDelegateMessage)), out _showDelegateMessage))
                    _showDelegateMessage = false;
                return _showDelegateMessage;
            }
            set
            {
                if (_showDelegateMessage == value) return;
                _showDelegateMessage = value;
                // The new value is written back to the same operator-tool settings key, as its
                // bool string, before notification. This lets the next getter read return it.
                SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).ChangeSetting(nameof(ShowDelegateMessage), _showDelegateMessage.ToString());
                RaisePropertyChanged(nameof(ShowDelegateMessage));
            }
        }

        /// <summary>
        /// Win32 declaration taking a process handle and minimum/maximum working-set sizes in
        /// bytes.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern Boolean SetProcessWorkingSetSize(IntPtr proc, Int32 min, Int32 max);

        public Meeting OpenedMeeting
        {
            get { return _OpenedMeeting; }
            set
            {
                // Equality short-circuits only when a meeting is already open. Assigning null
                // while nothing is open still runs both refreshes and raises the notification.
                if (_OpenedMeeting != null && _OpenedMeeting.Equals(value)) return;

                _OpenedMeeting = value;

                // Meeting states are refreshed before the opened meeting itself. The window title
                // is updated last, falling back to an empty string when no meeting is open.
                RefreshMeetingStates();

                RefreshOpenedMeeting();

                RaisePropertyChanged("OpenedMeeting");

                MeetingManagerWindowTitle = _OpenedMeeting == null ? "" : _OpenedMeeting.Title; ;
            }
        }
        private Meeting _OpenedMeeting;

        public string MeetingManagerWindowTitle
        {
            get { return _MeetingManagerWindowTitle; }
            set
            {
                _MeetingManagerWindowTitle = value;
                RaisePropertyChanged("MeetingManagerWindowTitle");
            }
        }
        private string _MeetingManagerWindowTitle;

        public ClientViewModel ViewModel
        {
            get { return _ViewModel; }
            set
            {
                if (_ViewModel != null && _ViewModel.Equals(value)) return;

                _ViewModel = value;

                RaisePropertyChanged("ViewModel");
            }
        }
        private ClientViewModel _ViewModel;

        /// <summary>
        /// True in three cases. The first is when the opened meeting is the active one. The second
        /// is when the room has no meeting active. The third is when both the room and the opened
        /// meeting are in the prepared state. For example, if the room is MeetingActivated with a
        /// different meeting opened, none of these holds and the result is false.
        /// </summary>
        public bool CanOpenedMeetingChangeState
        {
            get
            {
                if (OpenedMeetingEqualsActiveMeeting)
                    return true;

                if (ConferenceInRoomState == ConferenceStatus.NoMeetingActive)
                    return true;

                if (OpenedMeeting != null && ConferenceInRoomState == ConferenceStatus.MeetingPrepared && OpenedMeeting.StateParsed == MeetingStatus.Prepared)
                    return true;

                return false;
            }
        }

        public bool IsActiveMeetingInRoom
        {
            get { return _ActiveMeetingInRoom != null; }
        }

        public Meeting ActiveMeetingInRoom
        {
            get { return _ActiveMeetingInRoom; }
            set
            {
                // As with OpenedMeeting, a repeated null assignment is not short-circuited and
                // re-runs the state mapping.
                if (_ActiveMeetingInRoom != null && (_ActiveMeetingInRoom.Equals(value))) return;

                _ActiveMeetingInRoom = value;

                RefreshMeetingStates();

                if (_ActiveMeetingInRoom != null)
                {
                    // Maps the active meeting's status to the room state. New, Paused and Ended
                    // all count as no meeting active, Running as activated and Prepared as
                    // prepared. Any other status throws, and by then the field has already been
                    // assigned and RefreshMeetingStates has already run.
                    switch (_ActiveMeetingInRoom.StateParsed)
                    {
                        case MeetingStatus.New:
                        case MeetingStatus.Paused:
                        case MeetingStatus.Ended:
                            ConferenceInRoomState = ConferenceStatus.NoMeetingActive;
                            break;
                        case MeetingStatus.Running:
                            ConferenceInRoomState = ConferenceStatus.MeetingActivated;
                            break;
                        case MeetingStatus.Prepared:
                            ConferenceInRoomState = ConferenceStatus.MeetingPrepared;
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                }
                else
                {
                    ConferenceInRoomState = ConferenceStatus.NoMeetingActive;
                }


                // Notifications are posted asynchronously through the UI dispatcher, so bindings
                // see the new values only after the current work returns. The Title notification
                // lets any title bound to the active meeting update as well.
                UIDispatcher.BeginInvoke((Action)(() =>
                {
                    RaisePropertyChanged("CanOpenedMeetingChangeState");
                    RaisePropertyChanged("ActiveMeetingInRoom");
                    RaisePropertyChanged("IsActiveMeetingInRoom");
                    RaisePropertyChanged("Title");
                }));
            }
        }
        private Meeting _ActiveMeetingInRoom;

        public ConferenceStatus ConferenceInRoomState
        {
            get { return _mConferenceInRoomState; }
            // Private setter: the only writer shown is the ActiveMeetingInRoom setter, so the room
            // state always follows the active meeting.
            private set
            {
                if (_mConferenceInRoomState == value) return;

                _mConferenceInRoomState = value;

                // The lambda captures value. Handlers of ConferenceInRoomStateChanged therefore
                // receive the state as it was at assignment, even if it changes again before the
                // dispatcher runs.
                UIDispatcher.BeginInvoke((Action)(() =>
                {
                    RaisePropertyChanged("CanOpenedMeetingChangeState");
                    RaisePropertyChanged("ConferenceInRoomState");

                    OnConferenceInRoomStateChanged(value);
                }));
            }
        }

        public delegate void ConferenceInRoomStateChangedHandler(ConferenceStatus ConferenceInRoomState);
        public event ConferenceInRoomStateChangedHandler ConferenceInRoomStateChanged;
        /// <summary>
        /// Copies nothing. It checks the event for subscribers and invokes it synchronously on the
        /// calling thread, which here is the UI dispatcher.
        /// </summary>
        protected void OnConferenceInRoomStateChanged(ConferenceStatus ConferenceInRoomState)
        {
            if (ConferenceInRoomStateChanged != null)
            {
                ConferenceInRoomStateChanged(ConferenceInRoomState);
            }
        }

        private ConferenceStatus _mConferenceInRoomState;

        public ObservableCollection<Meeting> Meetings
        {
            get { return _Meetings; }
            set
            {
                // Collection setters compare by reference (Equals on ObservableCollection).
                // Assigning a new collection with identical contents still replaces it and
                // notifies.
                if (_Meetings != null && _Meetings.Equals(value)) return;

                _Meetings = value;

                RaisePropertyChanged("Meetings");
            }
        }
        private ObservableCollection<Meeting> _Meetings;

        public ObservableCollection<Meeting> TemplateMeetings
        {
            get { return _TemplateMeetings; }
            set
            {
                if (_TemplateMeetings != null && _TemplateMeetings.Equals(value)) return;

                _TemplateMeetings = value;

                RaisePropertyChanged("TemplateMeetings");
            }
        }
        private ObservableCollection<Meeting> _TemplateMeetings;

        public bool OpenedMeetingEqualsActiveMeeting
        {
            get { return _OpenedMeetingEqualsActiveMeeting; }
            // Private setter without an equality check: every assignment raises both
            // notifications, including CanOpenedMeetingChangeState, which depends on this flag.
            private set
            {
                _OpenedMeetingEqualsActiveMeeting = value;
                RaisePropertyChanged("CanOpenedMeetingChangeState");
                RaisePropertyChanged("OpenedMeetingEqualsActiveMeeting");
            }
        }
        private bool _OpenedMeetingEqualsActiveMeeting;


        /// <summary>
        /// Writes the backing field directly, so no PropertyChanged is raised from here. An opened
        /// meeting with Id 0 is treated as not matching. For example, with OpenedMeeting.Id 5,
        /// calling (5, MeetingActivated) yields true, while (5, MeetingPrepared) or (6,
        /// MeetingActivated) yields false.
        /// </summary>
        public void UpdateIsOpenedMeetingActive(int meetingId, ConferenceStatus state)
        {
            if (OpenedMeeting != null && OpenedMeeting.Id != 0)
                _OpenedMeetingEqualsActiveMeeting = ConferenceStatus.MeetingActivated == state && OpenedMeeting.Id == meetingId;
            else
                _OpenedMeetingEqualsActiveMeeting = false;

        }

        public bool IsShowAgendaTypeInSignage
        {
            get { return _IsShowAgendaTypeInSignage; }
            set
            {
                if (_IsShowAgendaTypeInSignage == value) return;

                _IsShowAgendaTypeInSignage = value;

                RaisePropertyChanged("IsShowAgendaTypeInSignage");
            }
        }
        private bool _IsShowAgendaTypeInSignage;

        public bool IsShowAgendaTypeInOperator
        {
            get { return _IsShowAgendaTypeInOperator; }
            set
            {
                if (_IsShowAgendaTypeInOperator == value) return;

                _IsShowAgendaTypeInOperator = value;

                RaisePropertyChanged("IsShowAgendaTypeInOperator");
            }
        }
        private bool _IsShowAgendaTypeInOperator;

        public bool IsShowAgendaTypeInMeetingManagement
        {
            get { return _IsShowAgendaTypeInMeetingManagement; }
            set
            {
                if (_IsShowAgendaTypeInMeetingManagement == value) return;

                _IsShowAgendaTypeInMeetingManagement = value;

                RaisePropertyChanged("IsShowAgendaTypeInMeetingManagement");
            }
        }
        private bool _IsShowAgendaTypeInMeetingManagement;

        public int NumberOfMeetingUsers
        {
            get { return _NumberOfMeetingUsers; }
            set
            {
                // Uses int.Equals, so a repeated count such as 12 then 12 raises no notification.
                if (_NumberOfMeetingUsers.Equals(value))
                    return;

                _NumberOfMeetingUsers = value;
                RaisePropertyChanged("NumberOfMeetingUsers");
            }

        }
        private int _NumberOfMeetingUsers;

        public int MeetingUsersWithVotingRight
        {
            get { return _MeetingUsersWithVotingRight; }
            set
            {
                if (_MeetingUsersWithVotingRight.Equals(value))
                    return;

                _MeetingUsersWithVotingRight = value;
                RaisePropertyChanged("MeetingUsersWithVotingRight");
            }
        }
        private int _MeetingUsersWithVotingRight;

        public string NumberOfMeetingUsersToolTip
        {
            get { return _NumberOfMeetingUsersToolTip; }
            set
            {
                if (_NumberOfMeetingUsersToolTip == value) return;

                _NumberOfMeetingUsersToolTip = value;

                RaisePropertyChanged("NumberOfMeetingUsersToolTip");
            }
        }
        private string _NumberOfMeetingUsersToolTip;

        /// <summary>
        /// Both this and IsOtherClientsInEditMode dereference _ViewModel, so they throw if
        /// ViewModel is unset. With clients {3, 7} in edit mode and ClientId 3, both return true.
        /// With only {3}, this returns true and IsOtherClientsInEditMode returns false.
        /// </summary>
        public bool IsClientInEditMode
        {
            get
            {
                return this._ClientsInEditMode.Contains(this._ViewModel.ClientId);
            }
        }

        public bool IsOtherClientsInEditMode
        {
            get
            {
                return _ClientsInEditMode.Any(x => x != this._ViewModel.ClientId);
            }
        }

        public bool AnyClientsInEditMode
        {
            // True if any client, including this one, is in edit mode.
            get { return this._ClientsInEditMode.Any(); }
        }

        public Visibility DelegateMgtVisibility
        {
            get { return _DelegateMgtVisibility; }
            set
            {
                if (_DelegateMgtVisibility == value) return;
                _DelegateMgtVisibility = value;
                RaisePropertyChanged("DelegateMgtVisibility");
            }
        }

        public bool SynopticInOperatorMode
        {
            get { return _synopticInOperatorMode; }
            set
            {
                if (_synopticInOperatorMode == value) return;

                _synopticInOperatorMode = value;
                RaisePropertyChanged("SynopticInOperatorMode");
            }
        }

        /// <summary>
        /// Notifies only when the sync state actually changes value.
        /// </summary>
        public DocumentSyncState SyncState
        {
            get { return _SyncState; }
            set
            {
                if (_SyncState != value)
                {
                    _SyncState = value;

                    RaisePropertyChanged("SyncState");
                }
            }
        }

        private DocumentSyncState _SyncState;

        public bool CanSendDocuments
        {
            get
            {
                return _canSendDocuments;
            }
            set
            {
                if (_canSendDocuments != value)
                {
                    _canSendDocuments = value;
                    RaisePropertyChanged("CanSendDocuments");
                }
            }
        }

        // Define a event named AgendaItemChangeBegin with no parameter
        public delegate void AgendaItemChangeBeginHandler();
        public event AgendaItemChangeBeginHandler AgendaItemChangeBegin;
        /// <summary>
        /// Raisers in this group check for subscribers first and invoke handlers synchronously on
        /// the caller's thread.
        /// </summary>
        public void OnAgendaItemChangeBegin()
        {
            if (AgendaItemChangeBegin != null)
            {
                AgendaItemChangeBegin();
            }
        }

        // Define a event named AgendaItemChangeEnd with no parameter
        public delegate void AgendaItemChangeEndHandler();
        public event AgendaItemChangeEndHandler AgendaItemChangeEnd;
        public void OnAgendaItemChangeEnd()
        {
            if (AgendaItemChangeEnd != null)
            {
                AgendaItemChangeEnd();
            }
        }

        public event EventHandler AgendaItemRollbackEvent;
        /// <summary>
        /// Handlers receive null for both sender and event args, so they must not dereference
        /// either.
        /// </summary>
        public void OnAgendaItemRollback()
        {
            if (AgendaItemRollbackEvent != null)
            {
                AgendaItemRollbackEvent(null, null);
            }
        }

        // Define a event named GroupEditedEvent with a Group parameter
        public delegate void GroupEditedHandler(Group group);
        public event GroupEditedHandler GroupEditedEvent;
        /// <summary>
        /// Public raiser for GroupEditedEvent; it does nothing when no handler is subscribed.
        /// </summary>
        public void OnGroupEdited(Group group)
        {
            if (GroupEditedEvent != null)
            {
                GroupEdited(group);
            }
        }

        public delegate void MeetingPausedTimeUpdateHandle(int mId, TimeStamp pausedTime);
        public event MeetingPausedTimeUpdateHandle MeetingPauedTimeUpdateEvent;
        /// <summary>
        /// Updates are applied only when mId is the opened meeting's Id. A pause entry is matched
        /// by Id: an unknown Id is appended, and a known one has its start, end and state
        /// overwritten in place. SingleOrDefault throws if two stored entries share the Id. The
        /// event is raised after the list is updated, so handlers see the merged data.
        /// </summary>
        public void OnMeetingPauseTimeUpdated(int mId, TimeStamp pausedTime)
        {
            if (OpenedMeeting != null && OpenedMeeting.Id == mId)
            {
                var time = OpenedMeeting.PausedTimeStamps.SingleOrDefault(t => t.Id == pausedTime.Id);
                if (time == null)
                {
                    OpenedMeeting.PausedTimeStamps.Add(pausedTime);
                }
                else
                {
                    time.StartTime = pausedTime.StartTime;
                    time.EndTime = pausedTime.EndTime;
                    time.State = pausedTime.State;
                }

                MeetingPauedTimeUpdateEvent?.Invoke(mId, pausedTime);

            }
        }

        public delegate void MeetingUserLoginBehaviorHandler(int meetingUserId, DateTime timeStamp);
        public event MeetingUserLoginBehaviorHandler MeetingUserLoginBehaviorEvent;
        /// <summary>
        /// The meetingId is used only to filter events to the opened meeting. Handlers receive just
        /// the meeting user id and time.
        /// </summary>
        public void OnMeetingUserLoginBehaviorAdded(int meetingId, int meetingUserId, DateTime timeStamp)
        {
            if (OpenedMeeting != null && OpenedMeeting.Id == meetingId)
            {
                MeetingUserLoginBehaviorEvent?.Invoke(meetingUserId, timeStamp);
            }
        }

        public delegate void MeetingMicrophoneRequestHandler(int meetingId, MicrophoneRequest request);
        public event MeetingMicrophoneRequestHandler MeetingMicrophoneRequestEvent;
        /// <summary>
        /// The microphone request and speak-behavior raisers below apply the same opened-meeting
        /// filter and forward the meeting id unchanged.
        /// </summary>
        public void OnMeetingMicrophoneRequestAdded(int meetingId, MicrophoneRequest request)
        {
            if (OpenedMeeting != null && OpenedMeeting.Id == meetingId)
            {
                MeetingMicrophoneRequestEvent?.Invoke(meetingId, request);
            }
        }

        public delegate void MeetingMicrophoneSpeakBehaviorHandler(int meetingId, MicrophoneSpeakBehavior behavior);
        public event MeetingMicrophoneSpeakBehaviorHandler MeetingMicrophoneSpeakBehaviorEvent;
        public void OnMeetingMicrophoneSpeakBehaviorAdded(int meetingId, MicrophoneSpeakBehavior behavior)
        {
            if (OpenedMeeting != null && OpenedMeeting.Id == meetingId)
            {
                MeetingMicrophoneSpeakBehaviorEvent?.Invoke(meetingId, behavior);
            }
        }

        /// <summary>
        /// The event is declared before its delegate type, which C# allows. The raiser is public so
        /// views can trigger it directly.
        /// </summary>
        public event AssginDelegateByClickHandler AssginDelegateByClick;
        public delegate void AssginDelegateByClickHandler();
        public void OnAssginDelegateByClick()
        {
            if (AssginDelegateByClick != null)
            {
                AssginDelegateByClick();
            }
        }
        public event AssginDelegateByDragHandler AssginDelegateByDrag;
        public delegate void AssginDelegateByDragHandler();
        public void OnAssginDelegateByDrag()
        {
            if (AssginDelegateByDrag != null)
            {
                AssginDelegateByDrag();
            }
        }

        public delegate void OpenedMeetingStoppedHandler(Meeting openedMeeting);
        public event OpenedMeetingStoppedHandler OpenedMeetingStopped;
        /// <summary>
        /// Protected, unlike OnMeetingStarted: only this class or derived classes can raise the
        /// stopped, finished, users-updated and state-changed events.
        /// </summary>
        protected void OnOpenedMeetingStopped(Meeting openedMeeting)
        {
            if (OpenedMeetingStopped != null)
            {
                OpenedMeetingStopped(openedMeeting);
            }
        }

        public delegate void MeetingStartedHandler();
        public event MeetingStartedHandler MeetingStarted;
        public void OnMeetingStarted()
        {
            if (MeetingStarted != null)
            {
                MeetingStarted();
            }
        }

        public delegate void MeetingFinishedHandler();
        public event MeetingFinishedHandler MeetingFinished;
        protected void OnMeetingFinished()
        {
            if (MeetingFinished != null)
            {
                MeetingFinished();
            }
        }

        public delegate void UsersInMeetingUpdatedHandler();
        public event UsersInMeetingUpdatedHandler UsersInMeetingUpdated;
        protected void OnUsersInMeetingUpdated()
        {
            if (UsersInMeetingUpdated != null)
            {
                UsersInMeetingUpdated();
            }
        }

        public delegate void OpenedMeetingStateChangedHandler(MeetingStatus status);
        public event OpenedMeetingStateChangedHandler OpenedMeetingStateChanged;
        protected void OnOpenedMeetingStateChanged(MeetingStatus status)
        {
            if (OpenedMeetingStateChanged != null)
            {
                OpenedMeetingStateChanged(status);
            }
        }

        public delegate void ShowAllDetailsHandler(object Sender, RoutedEventArgs e);
        public event ShowAllDetailsHandler ShowAllDetails;
        /// <summary>
        /// Sender and routed args are passed through unchanged from the caller.
        /// </summary>
        protected void OnShowAllDetails(object Sender, RoutedEventArgs e)
        {
            if (ShowAllDetails != null)
            {
                ShowAllDetails(Sender, e);
            }
        }

        /// <summary>
        /// Has no raiser method; ShowCurrentAgendaItem invokes it directly with the resolved agenda
        /// item.
        /// </summary>
        public delegate void ShowAgendaItemDetailHandler(AgendaItem agendaItem);
        public event ShowAgendaItemDetailHandler ShowAgendaItemDetail;

        public delegate void HideAllDetailsHandler(object sender, RoutedEventArgs e);
        public event HideAllDetailsHandler HideAllDetails;
        protected void OnHideAllDetails(object sender, RoutedEventArgs e)
        {
            if (HideAllDetails != null)
            {
                HideAllDetails(sender, e);
            }
        }

        public delegate void ShowAgendaTypeHandler(string mode);
        public event ShowAgendaTypeHandler ShowAgendaType;
        /// <summary>
        /// The mode string is forwarded as given; no value is checked here.
        /// </summary>
        protected void OnShowAgendaType(string mode)
        {
            if (ShowAgendaType != null)
            {
                ShowAgendaType(mode);
            }
        }

        // This event occurs if a document doesn't exist in the document folder
        public delegate void DocumentNotExistEventHandler(List<string> fileNames);
        public event DocumentNotExistEventHandler DocumentNotExistEvent;
        /// <summary>
        /// Receives the list of file names as given; the raiser neither copies nor filters it.
        /// </summary>
        protected void OnDocumentNotExistEvent(List<string> fileNames)
        {
            if (DocumentNotExistEvent != null)
            {
                DocumentNotExistEvent(fileNames);
            }
        }
        /// <summary>
        /// Each command property creates its RelayCommand on first read and caches it in its
        /// backing field. Every binding then shares one instance. Only the ActivateSelectedItem
        /// command uses the command parameter.
        /// </summary>
        public ICommand ExpandAgendaItemsCmd
        {
            get
            {
                if (_ExpandAgendaItemsCmd == null)
                {
                    _ExpandAgendaItemsCmd = new RelayCommand((param) =>
                    {
                        ExpandAgendaItems();
                    }
                    );
                }

                return _ExpandAgendaItemsCmd;
            }
        }
        private RelayCommand _ExpandAgendaItemsCmd;

        public ICommand CollapseAgendaItemsCmd
        {
            get
            {
                if (_CollapseAgendaItemsCmd == null)
                {
                    _CollapseAgendaItemsCmd = new RelayCommand((param) =>
                    {
                        CollapseAgendaItems();
                    }
                    );
                }

                return _CollapseAgendaItemsCmd;
            }
        }
        private RelayCommand _CollapseAgendaItemsCmd;

        public ICommand GoToPreviousAgendaItemCmd
        {
            get
            {
                if (_GoToPreviousAgendaItemCmd == null)
                {
                    _GoToPreviousAgendaItemCmd = new RelayCommand((param) =>
                    {
                        GoToPreviousAgendaItem();
                    });
                }

                return _GoToPreviousAgendaItemCmd;
            }
        }
        private RelayCommand _GoToPreviousAgendaItemCmd;

        public ICommand GoToNextAgendaItemCmd
        {
            get
            {
                if (_GoToNextAgendaItemCmd == null)
                {
                    _GoToNextAgendaItemCmd = new RelayCommand((param) =>
                    {
                        GoToNextAgendaItem();
                    }
                    );
                }

                return _GoToNextAgendaItemCmd;
            }
        }
        private RelayCommand _GoToNextAgendaItemCmd;

        public ICommand ActivateSelectedItemCmd
        {
            get
            {
                if (_ActivateSelectedItemCmd == null)
                {
                    _ActivateSelectedItemCmd = new RelayCommand((param) =>
                    {
                        ActivateSelectedItem(param);
                    }
                    );
                }

                return _ActivateSelectedItemCmd;
            }
        }
        private RelayCommand _ActivateSelectedItemCmd;

        public ICommand ShowCurrentItemCmd
        {
            get
            {
                if (_ShowCurrentItemCmd == null)
                {
                    _ShowCurrentItemCmd = new RelayCommand((param) =>
                    {
                        ShowCurrentAgendaItem();
                    }
                    );
                }

                return _ShowCurrentItemCmd;
            }
        }
        private RelayCommand _ShowCurrentItemCmd;

        /// <summary>
        /// Closes all open details first. It then resolves the active agenda item by Id within the
        /// opened meeting's agenda through MeetingData.GetAgendaItem. It stops silently when there
        /// is no opened meeting, no active item or no match, so in those cases the details stay
        /// hidden.
        /// </summary>
        private void ShowCurrentAgendaItem()
        {
            logger.Debug("show current agenda item.");
            HideAllDetailsCmd.Execute(null);
            if (OpenedMeeting == null || OpenedMeeting.Agenda.ActiveAgendaItem == null) return;

            var ai = this.ViewModel.MeetingData.GetAgendaItem(OpenedMeeting.Agenda.ActiveAgendaItem.Id, OpenedMeeting.Agenda.AgendaItems);
            if (ai == null) return;

            this.ShowAgendaItemDetail?.Invoke(ai);
        }

        public ICommand PauseResumeSpeakersSpeechTimeCmd
        {
            get
            {
                if (_PauseResumeSpeakersSpeechTimeCmd == null)
                {
                    _PauseResumeSpeakersSpeechTimeCmd = new RelayCommand((param) =>
                    {
                        PauseResumeSpeakersSpeechTime(param);
                    }
                    );
                }

                return _PauseResumeSpeakersSpeechTimeCmd;
            }
        }
        private RelayCommand _PauseResumeSpeakersSpeechTimeCmd;

        public ICommand RestartSpeakersSpeechTimeCmd
        {
            get
            {
                if (_RestartSpeakersSpeechTimeCmd == null)
                {
                    _RestartSpeakersSpeechTimeCmd = new RelayCommand((param) =>
                    {
                        RestartSpeakersSpeechTime();
                    }
                    );
                }

                return _RestartSpeakersSpeechTimeCmd;
            }
        }
        private RelayCommand _RestartSpeakersSpeechTimeCmd;

        private void RestartSpeakersSpeechTime()
        {
            try
            {
                logger.Debug("request to restart speakers' timer.");
                // Any exception raised by the service call and not handled by Service.Use is
                // logged and swallowed, so the command never faults the UI.
                Service<ICoCoSService>.Use(service => service.SpeechTimeRestart(SpeechTimeType.Speakers, ""));
            }
            catch (Exception exception)
            {
                logger.Error(exception, exception.Message);
            }
        }

        public ICommand RestartAllTimersCmd
        {
            get
            {
                if (_RestartAllTimersCmd == null)
                {
                    _RestartAllTimersCmd = new RelayCommand((param) =>
                    {
                        RestartAllTimers();
                    }
                    );
                }

                return _RestartAllTimersCmd;
            }
        }
        private RelayCommand _RestartAllTimersCmd;

        private void RestartAllTimers()
        {
            try
            {
                logger.Debug("request to restart all timers.");
                // The four restarts run in a single Use call in the order meeting, agenda item,
                // group, individual. If one throws inside the lambda, the later ones in that
                // lambda are skipped.
                Service<ICoCoSService>.Use(service =>
                {
                    service.SpeechTimeRestart(SpeechTimeType.Meeting, "");
                    service.SpeechTimeRestart(SpeechTimeType.AgendaItem, "");
                    service.SpeechTimeRestart(SpeechTimeType.Group, "");
                    service.SpeechTimeRestart(SpeechTimeType.Individual, "");
                });
            }
            catch (Exception exception)
            {
                logger.Error(exception, exception.Message);
            }
        }

        public ICommand EnableDisableAllTimersCmd
        {
            get
            {
                if (_EnableDisableAllTimersCmd == null)
                {
                    _EnableDisableAllTimersCmd = new RelayCommand((param) =>
                    {
                        EnableDisableAllTimers(param);
                    }
                    );
                }

                return _EnableDisableAllTimersCmd;
            }
        }

        private RelayCommand _EnableDisableAllTimersCmd;

        private void EnableDisableAllTimers(object param)
        {
            // bool.TryParse ignores case and surrounding whitespace. A parameter of "True" or "
            // true " enables all timers, while null, "yes" or "1" disables them.
            if (!bool.TryParse(param?.ToString() ?? "", out var isEnable)) isEnable = false;
            try
            {
                logger.Debug("request to enable/disable all timers. value = " + isEnable.ToString());
                // Enable or disable goes to all four timer types in one request, using the same
                // empty second value the restart calls use.
                Service<ICoCoSService>.Use(service => service.SpeechTimeEnableDisable(new Dictionary<SpeechTimeType, string>()
                {
                    { SpeechTimeType.Meeting, "" },
                    { SpeechTimeType.AgendaItem,"" },
                    { SpeechTimeType.Group, "" },
                    { SpeechTimeType.Individual, "" }
                }, isEnable));
            }
            catch (Exception exception)
            {
                logger.Error(exception, exception.Message);
            }
        }


        public ICommand RestartMeetingTimerCmd
        {
            get
            {
                if (_RestartMeetingTimerCmd == null)
                {
                    _RestartMeetingTimerCmd = new RelayCommand((param) =>
                    {
                        RestartMeetingTimer();
                    }
                    );
                }

                return _RestartMeetingTimerCmd;
            }
        }
        private RelayCommand _RestartMeetingTimerCmd;

        /// <summary>
        /// Restarts only the meeting-level speech timer, with the same log-and-swallow handling as
        /// the other timer commands.
        /// </summary>
        private void RestartMeetingTimer()
        {
            try
            {
                logger.Debug("request to restart meeting timer.");
                Service<ICoCoSService>.Use(service => service.SpeechTimeRestart(SpeechTimeType.Meeting, ""));
            }
            catch (Exception exception)
            {
                logger.Error(exception, exception.Message);
            }
        }

        public ICommand EnableDisableMeetingTimerCmd
        {
            get
            {
                if (_EnableDisableMeetingTimerCmd == null)
                {
                    _EnableDisableMeetingTimerCmd = new RelayCommand((param) =>
                    {
                        EnableDisableMeetingTimer(param);
                    }
                    );
                }

                return _EnableDisableMeetingTimerCmd;
            }
        }
        private RelayCommand _EnableDisableMeetingTimerCmd;

        /// <summary>
        /// Cached instances for further timer, detail and agenda-type commands, following the same
        /// lazy pattern as the commands above.
        /// </summary>
        private RelayCommand _RestartAgendaTimersCmd;
        private RelayCommand _EnableDisableAgendaTimersCmd;
        private RelayCommand _RestartGroupTimersCmd;
        private RelayCommand _EnableDisableGroupTimersCmd;
        private RelayCommand _RestartDelegateTimersCmd;
        private RelayCommand _EnableDisableDelegateTimersCmd;
        private RelayCommand _PauseResumeGroupsSpeechTimeCmd;
        private RelayCommand _RestartGroupsSpeechTimeCmd;
        private RelayCommand _RestartAgendaItemSpeechTimeCmd;
        private RelayCommand _PauseResumeAgendaItemSpeechTimeCmd;
        private RelayCommand _RestartVotingAgendaItemVotingTimeCmd;
        private RelayCommand _PauseResumeVotingAgendaItemVotingTimeCmd;
        private RelayCommand _RestartMeetingSpeechTimeCmd;
        private RelayCommand _PauseResumeMeetingSpeechTimeCmd;
        private RelayCommand _ShowAllDetailsCmd;
        private RelayCommand _HideAllDetailsCmd;
        private RelayCommand _HideShowAgendaTypeCmd;

        /// <summary>
        /// Exposed as a public constant so views and other code can share the same voting-result
        /// symbol.
        /// </summary>
        public const string defaultVotingResult = "√";
        
        // Current Volume
        private int _currentVolume;

        // 各個Timer 是否 Enable
        private bool _isAllTimersEnabled;
        /// <summary>
        /// Per-type timer enable flags, kept alongside the all-timers flag.
        /// </summary>
        private bool _isMeetingTimersEnabled;
        private bool _isAgendaItemTimersEnabled;
        private bool _isIndividualTimersEnabled;
        private bool _isGroupTimersEnabled;

        // MeetingInfo Tag
        private const string MeetingInfo_Tag = "MeetingInformation";
        /// <summary>
        /// Tag names for meeting-information elements, kept as constants so readers and writers use
        /// the same spelling.
        /// </summary>
        private const string MeetingTitle_Tag = "MeetingTitle";

        // BadgeLog
        private const string BadgeLog_Tog = "BadgeLog";
        /// <summary>
        /// Field tag names used under the BadgeLog tag.
        /// </summary>
        private const string BadgeLogName_Tog = "Name";
        private const string BadgeLogFirstName_Tog = "FirstName";
        private const string BadgeLogAction_Tog = "Action";
        private const string BadgeLogTimeStamp_Tog = "TimeStamp";

        /// <summary>
        /// Shell function that returns the path of a known folder, identified by GUID, through an
        /// unmanaged string pointer. The caller must free that pointer with CoTaskMemFree.
        /// </summary>
        [DllImport("Shell32.dll")]
        private static extern int SHGetKnownFolderPath([MarshalAs(UnmanagedType.LPStruct)] Guid rfid, uint dwFlags, IntPtr hToken, out IntPtr ppszPath);
    }
}
