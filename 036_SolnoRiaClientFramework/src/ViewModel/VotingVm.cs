/*
 * Drives the voting side of a meeting client: it holds the voting status, templates, result
 * summaries and per-voter lists that views bind to, and sends operator actions such as start,
 * stop, pause, retrieve and clear to the service through Use. Status changes arrive through
 * ChangeVotingStatus or direct VotingStatus assignments, and the VotingStatus setter passes each
 * change to VotingVm_VotingStatusChanged, which clears caches, starts background fetches and
 * raises view events. AllVoteUserInfo is the central voter list, and GroupVoteUsers and
 * ChoiceVoteUsers are rebuilt from it. Lookups on that list are made under LockAllJoinUserInfo,
 * while changes to bound collections are marshalled to the UI dispatcher. SettingsHelper supplies
 * defaults such as the button count and the seat indication colour, and several notice flags are
 * written back to the settings.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.Model.Voting;
using SolnoRia.ClientFramework.Service;
using NLog;
using WPFLocalizeExtension.Extensions;
using MessageHandler = SolnoRia.ClientFramework.ViewModel.MeetingDataVm.MessageHandler;
using static SolnoRia.ClientFramework.Extensions.Service<SolnoRia.ClientFramework.Service.ICoCoSService>;

namespace SolnoRia.ClientFramework.ViewModel
{
    using SolnoRia.ClientFramework.Service;
    /// <summary>
    /// Views bind to the properties below. Most setters skip the change notification when the new
    /// value equals the old one, so assigning the same instance again raises nothing.
    /// </summary>
    public class VotingVm : ViewModelBase
    {
        #region Member Fields

        /// <summary>
        /// Backing list for VotingTemplates. It is created on first read, so the getter never
        /// returns null.
        /// </summary>
        private ObservableCollection<VotingTemplate> _VotingTemplates;
        /// <summary>
        /// Titles of the loaded templates. The bulk load and the add and delete handlers keep this
        /// list in step with VotingTemplates.
        /// </summary>
        private ObservableCollection<string> _VotingTemplateTitles;
        private bool _IsVotingLicensed;
        private VotingTemplate _AgendaItemTemplate;
        private VotingStatus _VotingStatus;
        /// <summary>
        /// Starts as true, so the present check counts as passed until a result says otherwise.
        /// </summary>
        private bool _PresentCheckingOk = true;
        private string _OutComeMsg;
        private VotingOption _VotingOption;
        private VotingAgendaItemResult _ResultSummary;
        private ObservableCollection<string> _VotingOptionChoice;
        /// <summary>
        /// Owning client view model. Almost every method reads meeting, room, delegate and
        /// application-mode data through it, so the constructor assigns it before anything else.
        /// </summary>
        private ClientViewModel _ViewModel;
        private bool _IsPieChartHitTest;
        private ObservableCollection<UserInfo> _AllVoteUserInfo;
        /// <summary>
        /// Guards lookups on AllVoteUserInfo made from service callbacks. The additions and
        /// removals those lookups schedule run later on the dispatcher, outside this lock.
        /// </summary>
        private readonly object LockAllJoinUserInfo = new object();
        private int _PresenceCount;
        public Color SynopticVoteIndicationColor { get; set; }
        private string _VoteButtonStr;
        /// <summary>
        /// Highest number of vote buttons. AgendaItemTemplate_PropertyChanged clamps a template's
        /// option count to it, and it selects the symbol set in VotingOptionChoice.
        /// </summary>
        private int _MaxVotingButtonNumber;
        private bool _IsVotingResultSummaryShowInOpp;
        public ObservableCollection<VotingOption> TopVotingOptions { get; set; }
        private ObservableCollection<GroupUserInfo> _GroupVoteUsers;
        private ObservableCollection<ChoiceUserInfo> _ChoiceVoteUsers;
        private bool _IsStdTexualView;
        private bool _IsGroupTexualView;
        private bool _IsVotesTexualView;
        private bool _IsVotingResultShow;
        private bool _IsStdTextualViewInVoting;
        private bool _IsGroupTextualViewInVoting;
        private bool _IsShowHungVotingNotice;
        private bool _IsShowIntroduceBadgeMessage;
        private bool _PresenceCheckingFailed;
        private bool _IsShowAuthorityAssigned;
        private bool _IsMessageComing;
        private bool _IsHungVotingHappen;
        /// <summary>
        /// Status before the last ChangeVotingStatus call. VotingVm_VotingStatusChanged compares it
        /// with the new status to detect transitions such as idle to present checking. Direct
        /// assignments to VotingStatus leave it unchanged.
        /// </summary>
        private VotingStatus _previousVotingStatus;
        /// <summary>
        /// Filled field by field in GetAttendance from the presence-check outcome.
        /// </summary>
        public PresentCheckingResult QuorumResult;
        public string HungVotingNoticeMsg { get; set; }

        #endregion

        #region public fields

        public ObservableCollection<VotingTemplate> VotingTemplates
        {
            get
            {
                if (_VotingTemplates == null)
                {
                    _VotingTemplates = new ObservableCollection<VotingTemplate>();
                }

                return _VotingTemplates;
            }

            set
            {
                if (_VotingTemplates != null && _VotingTemplates.Equals(value))
                {
                    return;
                }

                _VotingTemplates = value;
                RaisePropertyChanged("VotingTemplates");
            }
        }

        public ObservableCollection<string> VotingTemplateTitles
        {
            get
            {
                return _VotingTemplateTitles;
            }

            set
            {
                if (_VotingTemplateTitles != null && _VotingTemplateTitles.Equals(value))
                {
                    return;
                }

                _VotingTemplateTitles = value;
                RaisePropertyChanged("VotingTemplateTitles");
            }
        }

        public bool IsVotingLicensed
        {
            get
            {
                return _IsVotingLicensed;
            }

            set
            {
                if (_IsVotingLicensed == value)
                {
                    return;
                }

                _IsVotingLicensed = value;
                RaisePropertyChanged("IsVotingLicensed");
            }
        }

        public VotingTemplate AgendaItemTemplate
        {
            get
            {
                // Falls back to the first loaded template while none is selected. A null
                // assignment, for example when no template matches the default title, therefore
                // yields the first template on the next read, or null if the list is empty.
                return _AgendaItemTemplate ?? (_AgendaItemTemplate = VotingTemplates.FirstOrDefault());
            }

            set
            {
                if (_AgendaItemTemplate != null && _AgendaItemTemplate.Equals(value))
                {
                    return;
                }

                _AgendaItemTemplate = value;
                RaisePropertyChanged("AgendaItemTemplate");
            }
        }

        public VotingStatus VotingStatus
        {
            get { return _VotingStatus; }
            set
            {
                // An equal status is ignored, so repeated notifications of the same state cause no
                // event and no timer update.
                if (!value.Equals(_VotingStatus))
                {
                    _VotingStatus = value;
                    RaisePropertyChanged("VotingStatus");
                    logger.Debug("voting state change to " + _VotingStatus);
                    // Subscribers, including VotingVm_VotingStatusChanged, run before the active
                    // item's timer display is updated. All of it runs synchronously on the thread
                    // that assigned the status.
                    OnVotingStatusChanged();

                    ChangeVotingTimerShown();
                }
            }
        }

        public bool PresentCheckingOk
        {
            get { return _PresentCheckingOk; }
            set
            {
                // Raises the notification on every assignment, even when the value is unchanged.
                _PresentCheckingOk = value;
                RaisePropertyChanged("PresentCheckingOk");
            }
        }

        public string OutComeMsg
        {
            get { return _OutComeMsg; }
            set
            {
                if (_OutComeMsg != null && _OutComeMsg.Equals(value))
                {
                    return;
                }

                _OutComeMsg = value;
                RaisePropertyChanged("OutComeMsg");
            }
        }

        public VotingOption VotingOption
        {
            get { return _VotingOption; }
            set
            {
                if (_VotingOption != null && _VotingOption.Equals(value))
                {
                    return;
                }

                _VotingOption = value;
                RaisePropertyChanged("VotingOption");
            }
        }

        public VotingAgendaItemResult ResultSummary
        {
            get { return _ResultSummary; }
            set
            {
                if (_ResultSummary != null && _ResultSummary.Equals(value))
                {
                    return;
                }

                _ResultSummary = value;
                RaisePropertyChanged("ResultSummary");
            }
        }

        public ObservableCollection<string> VotingOptionChoice
        {
            get
            {
                return _VotingOptionChoice;
            }

            set
            {
                if (_VotingOptionChoice != null && _VotingOptionChoice.Equals(value))
                {
                    return;
                }

                _VotingOptionChoice = value;
                RaisePropertyChanged("VotingOptionChoice");
            }
        }

        public ClientViewModel ViewModel
        {
            get { return _ViewModel; }
            set
            {
                if (_ViewModel != null && _ViewModel.Equals(value))
                {
                    return;
                }

                _ViewModel = value;
                RaisePropertyChanged("ViewModel");
            }
        }

        public bool IsPieChartHitTest
        {
            get
            {
                return _IsPieChartHitTest;
            }

            set
            {
                if (_IsPieChartHitTest == value)
                {
                    return;
                }
                _IsPieChartHitTest = value;
                RaisePropertyChanged("IsPieChartHitTest");
            }
        }

        public ObservableCollection<UserInfo> AllVoteUserInfo
        {
            get { return _AllVoteUserInfo; }
            set
            {
                if (_AllVoteUserInfo != null && _AllVoteUserInfo.Equals(value))
                {
                    return;
                }

                _AllVoteUserInfo = value;
                RaisePropertyChanged("AllVoteUserInfo");
            }
        }

        public int PresenceCount
        {
            get
            {
                return _PresenceCount;
            }
            set
            {
                if (_PresenceCount == value)
                {
                    return;
                }
                _PresenceCount = value;
                RaisePropertyChanged("PresenceCount");
            }
        }

        public string VoteButtonStr
        {
            get { return _VoteButtonStr; }
            set
            {
                if (_VoteButtonStr != null && _VoteButtonStr.Equals(value))
                {
                    return;
                }

                _VoteButtonStr = value;
                RaisePropertyChanged("VoteButtonStr");
            }
        }

        public int MaxVotingButtonNumber
        {
            get { return _MaxVotingButtonNumber; }
            set
            {
                if (_MaxVotingButtonNumber == value)
                {
                    return;
                }

                _MaxVotingButtonNumber = value;
                RaisePropertyChanged("MaxVotingButtonNumber");
            }
        }

        public bool IsVotingResultSummaryShowInOpp
        {
            get
            {
                return _IsVotingResultSummaryShowInOpp;
            }
            set
            {
                // Assignments are ignored unless voting management is shown, so ClearCache,
                // ShowVotingResult and ShowSpeakerList leave this flag alone in other modes.
                if (!ViewModel.IsVotingMgmtShow)
                {
                    return;
                }

                if (_IsVotingResultSummaryShowInOpp == value)
                {
                    return;
                }

                _IsVotingResultSummaryShowInOpp = value;
                RaisePropertyChanged("IsVotingResultSummaryShowInOpp");
            }
        }

        public ObservableCollection<GroupUserInfo> GroupVoteUsers
        {
            get { return _GroupVoteUsers; }
            set
            {
                if (_GroupVoteUsers != null && _GroupVoteUsers.Equals(value))
                {
                    return;
                }

                _GroupVoteUsers = value;
                RaisePropertyChanged("GroupVoteUsers");
            }
        }
        public ObservableCollection<ChoiceUserInfo> ChoiceVoteUsers
        {
            get { return _ChoiceVoteUsers; }
            set
            {
                if (_ChoiceVoteUsers != null && _ChoiceVoteUsers.Equals(value))
                {
                    return;
                }

                _ChoiceVoteUsers = value;
                RaisePropertyChanged("ChoiceVoteUsers");
            }
        }
        public bool IsStdTexualView
        {
            get { return _IsStdTexualView; }
            set
            {
                if (_IsStdTexualView == value)
                {
                    return;
                }
                _IsStdTexualView = value;
                // The view event fires only when this view is switched on, and before the property
                // change is raised. Switching it off only raises the notification.
                if (_IsStdTexualView == true)
                {
                    OnStandardTextualViewChanged();
                }

                RaisePropertyChanged("IsStdTexualView");
            }
        }
        public bool IsGroupTexualView
        {
            get { return _IsGroupTexualView; }
            set
            {
                if (_IsGroupTexualView == value)
                {
                    return;
                }

                // As with the standard view, the group event fires only when the view is switched
                // on.
                _IsGroupTexualView = value;
                if (_IsGroupTexualView == true)
                {
                    OnGroupVoteUserChanged();
                }

                RaisePropertyChanged("IsGroupTexualView");
            }
        }
        public bool IsVotesTexualView
        {
            get { return _IsVotesTexualView; }
            set
            {
                if (_IsVotesTexualView == value)
                {
                    return;
                }

                _IsVotesTexualView = value;
                // The per-choice event fires only when the view is switched on.
                if (_IsVotesTexualView == true)
                {
                    OnChoiceVoteUserChanged();
                }

                RaisePropertyChanged("IsVotesTexualView");
            }
        }

        public bool IsVotingResultShow
        {
            get { return _IsVotingResultShow; }
            set
            {
                if (_IsVotingResultShow == value)
                {
                    return;
                }

                _IsVotingResultShow = value;
                RaisePropertyChanged("IsVotingResultShow");
            }
        }
        public bool IsStdTextualViewInVoting
        {
            get { return _IsStdTextualViewInVoting; }
            set
            {
                if (_IsStdTextualViewInVoting == value)
                {
                    return;
                }

                _IsStdTextualViewInVoting = value;
                RaisePropertyChanged("IsStdTextualViewInVoting");
            }
        }

        public bool IsGroupTextualViewInVoting
        {
            get { return _IsGroupTextualViewInVoting; }
            set
            {
                if (_IsGroupTextualViewInVoting == value)
                {
                    return;
                }

                _IsGroupTextualViewInVoting = value;
                RaisePropertyChanged("IsGroupTextualViewInVoting");
            }
        }

        public bool IsShowHungVotingNotice
        {
            get
            {
                bool showHungVotingWarning;
                // The getter rereads the setting on every access. A missing or non-boolean value
                // counts as true, so the notice is shown by default.
                if (bool.TryParse(
                    SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).GetSetting("ShowHungVotingNotice"),
                    out showHungVotingWarning))
                {
                    _IsShowHungVotingNotice = showHungVotingWarning;
                }
                else
                {
                    _IsShowHungVotingNotice = true;
                }

                return _IsShowHungVotingNotice;
            }
            set
            {
                // The value is compared with the one cached by the last read, then stored via
                // bool.ToString so that the getter's TryParse can read it back.
                if (_IsShowHungVotingNotice.Equals(value))
                {
                    return;
                }

                _IsShowHungVotingNotice = value;
                SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL)
                    .ChangeSetting("ShowHungVotingNotice", _IsShowHungVotingNotice.ToString());
                RaisePropertyChanged("IsShowHungVotingNotice");
            }
        }
        public bool IsShowIntroduceBadgeMessage
        {
            get
            {
                bool showIntroduceBadgeNotice;
                // Read like IsShowHungVotingNotice: the value is refreshed from the setting on
                // each access and defaults to true when the setting cannot be parsed.
                if (
                    bool.TryParse(
                        SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL)
                            .GetSetting("ShowIntroduceBadgeMessage"),
                        out showIntroduceBadgeNotice))
                {
                    _IsShowIntroduceBadgeMessage = showIntroduceBadgeNotice;
                }
                else
                {
                    _IsShowIntroduceBadgeMessage = true;
                }

                return _IsShowIntroduceBadgeMessage;
            }
            set
            {
                if (_IsShowIntroduceBadgeMessage.Equals(value))
                {
                    return;
                }

                _IsShowIntroduceBadgeMessage = value;
                SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL)
                    .ChangeSetting("ShowIntroduceBadgeMessage", _IsShowIntroduceBadgeMessage.ToString());
                RaisePropertyChanged("IsShowIntroduceBadgeMessage");
            }
        }

        public bool PresenceCheckingFailed
        {
            get { return _PresenceCheckingFailed; }
            set
            {
                if (_PresenceCheckingFailed == value)
                {
                    return;
                }

                _PresenceCheckingFailed = value;
                RaisePropertyChanged("PresenceCheckingFailed");
            }
        }
        public bool IsShowAuthorityAssigned
        {
            get { return _IsShowAuthorityAssigned; }
            set
            {
                if (_IsShowAuthorityAssigned == value)
                {
                    return;
                }

                _IsShowAuthorityAssigned = value;
                RaisePropertyChanged("IsShowAuthorityAssigned");
            }
        }

        public bool IsMessageComing
        {
            get { return _IsMessageComing; }
            set
            {
                if (_IsMessageComing.Equals(value))
                {
                    return;
                }

                _IsMessageComing = value;
                RaisePropertyChanged("IsMessageComing");
            }
        }

        public bool IsHungVotingHappen
        {
            get { return _IsHungVotingHappen; }
            set
            {
                if (_IsHungVotingHappen == value)
                {
                    return;
                }

                _IsHungVotingHappen = value;
                RaisePropertyChanged("IsHungVotingHappen");
            }
        }

        #endregion public fields

        #region Command

        private RelayCommand _StartVotingCmd;
        private RelayCommand _StopVotingCmd;
        private RelayCommand _RetrieveVotingResultCmd;
        private RelayCommand _PauseVotingCmd;
        private RelayCommand _ResumeVotingCmd;
        private RelayCommand _clearVotingResultCmd;
        private RelayCommand _StopPresentCheckingCmd;
        private RelayCommand _TurnToVotingResultCmd;
        private RelayCommand _TurnToSpeakerListCmd;

        public ICommand StartVotingCmd
        {
            get
            {
                if (_StartVotingCmd == null)
                {
                    // StartOrRestartVoting chooses between a first start, a restart or a
                    // clear-and-start based on the current status.
                    _StartVotingCmd = new RelayCommand(param => { StartOrRestartVoting(); });
                }

                return _StartVotingCmd;
            }
        }

        public ICommand StopVotingCmd
        {
            get
            {
                if (_StopVotingCmd == null)
                {
                    _StopVotingCmd = new RelayCommand(param => StopVoting());
                }

                return _StopVotingCmd;
            }
        }

        public ICommand RetrieveVotingResultCmd
        {
            get
            {
                if (_RetrieveVotingResultCmd == null)
                {
                    _RetrieveVotingResultCmd = new RelayCommand(param => { RetrieveOrClearVotingResult(); });
                }

                return _RetrieveVotingResultCmd;
            }
        }

        /// <summary>
        /// Toggles between retrieving and clearing the result. Seat colours are reset first in
        /// either case, and any other status gets only that reset.
        /// </summary>
        private void RetrieveOrClearVotingResult()
        {
            ClearVotingResultFirst();
            switch (VotingStatus)
            {
                case VotingStatus.VotingIdle:
                    logger.Debug("retrieve voting result.");
                    RetrieveVotingResult();
                    break;

                case VotingStatus.VotingRetrieved:
                    logger.Debug("clear voting result.");
                    ClearVotingResult();
                    break;
            }
        }

        public ICommand PauseVotingCmd
        {
            get
            {
                if (_PauseVotingCmd == null)
                {
                    _PauseVotingCmd = new RelayCommand(param => PauseVoting());
                }

                return _PauseVotingCmd;
            }
        }

        public ICommand ResumeVotingCmd
        {
            get
            {
                if (_ResumeVotingCmd == null)
                {
                    _ResumeVotingCmd = new RelayCommand(param => ResumeVoting());
                }

                return _ResumeVotingCmd;
            }
        }

        public ICommand ClearVotingResultCmd
        {
            get
            {
                return _clearVotingResultCmd ?? (_clearVotingResultCmd = new RelayCommand(param => ClearVotingResult()));
            }
        }

        public ICommand StopPresentCheckingCmd
        {
            get
            {
                if (_StopPresentCheckingCmd == null)
                {
                    _StopPresentCheckingCmd = new RelayCommand(param => StopPresentChecking());
                }

                return _StopPresentCheckingCmd;
            }
        }

        public ICommand TurnToVotingResultCmd
        {
            get
            {
                if (_TurnToVotingResultCmd == null)
                {
                    _TurnToVotingResultCmd = new RelayCommand(param => { ShowVotingResult(); });
                }

                return _TurnToVotingResultCmd;
            }
        }

        /// <summary>
        /// Also refreshes the signage textual view. The flag change itself is dropped when voting
        /// management is hidden.
        /// </summary>
        private void ShowVotingResult()
        {
            logger.Debug("show voting result.");
            IsVotingResultSummaryShowInOpp = true;
            NotifyStandardTextualViewChange();
        }

        public ICommand TurnToSpeakerListCmd
        {
            get
            {
                if (_TurnToSpeakerListCmd == null)
                {
                    _TurnToSpeakerListCmd = new RelayCommand(param => ShowSpeakerList());
                }

                return _TurnToSpeakerListCmd;
            }
        }

        private void ShowSpeakerList()
        {
            logger.Debug("show speaker list.");
            IsVotingResultSummaryShowInOpp = false;
        }

        #endregion

        #region Delegate and events

        public delegate void GetOperatorChoiceHandler();
        public event GetOperatorChoiceHandler GetOperatorChoice;

        /// <summary>
        /// The invokers below call their event only when it has subscribers. None of them catches
        /// exceptions thrown by handlers.
        /// </summary>
        public void OnGetOperatorChoice()
        {
            if (GetOperatorChoice != null)
            {
                GetOperatorChoice();
            }
        }

        public delegate void VotingStatusChangedHandler();
        public event VotingStatusChangedHandler VotingStatusChanged;

        /// <summary>
        /// The constructor subscribes VotingVm_VotingStatusChanged here, so it runs alongside any
        /// external handlers.
        /// </summary>
        public void OnVotingStatusChanged()
        {
            VotingStatusChanged?.Invoke();
        }

        /// <summary>
        /// Pushes the current status and the timer-shown setting to the active voting agenda item.
        /// With no opened meeting nothing happens, and exceptions are logged rather than passed
        /// back to the VotingStatus setter.
        /// </summary>
        private void ChangeVotingTimerShown()
        {
            try
            {
                if (ViewModel.MeetingData.OpenedMeeting != null)
                {
                    VotingAgendaItem voteingAgendaItem = ViewModel.MeetingData.OpenedMeeting.Agenda.ActiveVotingAgendaItem;

                    if (voteingAgendaItem != null)
                    {
                        voteingAgendaItem.ChangeVotingStatus(ViewModel.Voting.VotingStatus, IsVotingTimerShown);
                    }
                    else
                    {
                        logger.Warn(
                            $"Voting agenda item {ViewModel.MeetingData.OpenedMeeting.Agenda.ActiveVotingAgendaItem?.Id} not found");
                    }
                }
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
            }
        }

        /// <summary>
        /// Read from the current application's settings. A missing or non-boolean value leaves
        /// TryParse's false, so the timer is hidden by default.
        /// </summary>
        private bool IsVotingTimerShown
        {
            get
            {
                bool isVotingTimerShown = false;
                bool.TryParse(SettingsHelper.GetInstance(ClientApplicationShares.GetApplicationName(ViewModel.AppMod)).GetSetting("isVotingTimerShown"), out isVotingTimerShown);
                return isVotingTimerShown;
            }
        }


        public delegate void VotingResultChangedHandler();
        public event VotingResultChangedHandler VotingResultChanged;

        public void OnVotingResultChanged()
        {
            if (VotingResultChanged != null)
            {
                VotingResultChanged();
            }
        }

        public delegate void PresenceCheckingResultHandler();
        public event PresenceCheckingResultHandler PresenceCheckingResult;

        public void OnPresenceCheckingResult()
        {
            if (PresenceCheckingResult != null)
            {
                PresenceCheckingResult();
            }
        }

        public delegate void RequestPresentCountHandler();
        public event RequestPresentCountHandler RequestPresentCount;

        public void OnRequestPresentCount()
        {
            if (RequestPresentCount != null)
            {
                RequestPresentCount();
            }
        }

        public delegate void HungVotingHappenedHandler();
        public event HungVotingHappenedHandler HungVotingHappened;

        public void OnHungVotingHappened()
        {
            if (HungVotingHappened != null)
            {
                HungVotingHappened();
            }
        }

        public delegate void ClearMessageOnSignageEventHandler();
        public event ClearMessageOnSignageEventHandler ClearMessageOnSignageEvent;

        public void OnClearMessageOnSignageEvent()
        {
            if (ClearMessageOnSignageEvent != null)
            {
                ClearMessageOnSignageEvent();
            }
        }

        public delegate void VoteStateChangedHandler(VotingAgendaItem voting);
        public event VoteStateChangedHandler VoteStateChanged;

        public void OnVoteStateChanged(VotingAgendaItem voting)
        {
            if (VoteStateChanged != null)
            {
                VoteStateChanged(voting);
            }
        }

        public delegate void VoteStoppedHandler();
        public event VoteStoppedHandler VoteStopped;

        public void OnVoteStopped()
        {
            if (VoteStopped != null)
            {
                VoteStopped();
            }
        }

        public delegate void VotingStartedHandler();
        public event VotingStartedHandler ShowVotingResults;

        protected void OnShowVotingResults()
        {
            if (ShowVotingResults != null)
            {
                ShowVotingResults();
            }
        }

        public delegate void GroupVoteUserChangedHandler();
        public event GroupVoteUserChangedHandler GroupVoteUserChanged;

        protected void OnGroupVoteUserChanged()
        {
            if (GroupVoteUserChanged != null)
            {
                GroupVoteUserChanged();
            }
        }
        
        public delegate void ChoiceVoteUserChangedHandler();
        public event ChoiceVoteUserChangedHandler ChoiceVoteUserChanged;

        protected void OnChoiceVoteUserChanged()
        {
            ChoiceVoteUserChanged?.Invoke();
        }

        public delegate void StandardTextualViewChangedHandle();
        public event StandardTextualViewChangedHandle StandardTextualViewChanged;

        protected void OnStandardTextualViewChanged()
        {
            if (StandardTextualViewChanged != null)
            {
                StandardTextualViewChanged();
            }
        }

        public delegate void IntroduceBadgeNoticeHandler();
        public event IntroduceBadgeNoticeHandler IntroduceBadgeNotice;

        public void OnIntroduceBadgeNotice()
        {
            if (IntroduceBadgeNotice != null)
            {
                IntroduceBadgeNotice();
            }
        }

        public delegate void IntroduceBadgeOkHandler();
        public event IntroduceBadgeOkHandler IntroduceBadgeOk;

        public void OnIntroduceBadgeOk()
        {
            if (IntroduceBadgeOk != null)
            {
                IntroduceBadgeOk();
            }
        }

        public delegate void FinishHungVotingHandler();
        public event FinishHungVotingHandler FinishHungVoting;

        protected void OnFinishHungVoting()
        {
            if (FinishHungVoting != null)
            {
                FinishHungVoting();
            }
        }

        public delegate void HungVotingOptionChangedHandler(int option);
        public event HungVotingOptionChangedHandler HungVotingOptionChanged;

        public void OnHungVotingOptionChanged(int option)
        {
            if (HungVotingOptionChanged != null)
            {
                HungVotingOptionChanged(option);
            }
        }

        public event MessageHandler MessageBoxHandler;

        /// <summary>
        /// With no handler attached the result is Cancel, which callers treat as neither Yes nor
        /// No. StartOrRestartVoting and TriggerStopVote carry on, while SwitchVotingState and the
        /// save prompt in ValidVotingItemChangesBeforeVote treat it as declined.
        /// </summary>
        protected MessageBoxResult OnMessageBox(string message, string caption, MessageBoxButton buttons,
            MessageBoxImage icon = MessageBoxImage.None)
        {
            if (MessageBoxHandler != null)
            {
                return MessageBoxHandler(message, caption, buttons, icon);
            }
            return MessageBoxResult.Cancel;
        }

        public delegate void ProcessVotingStartedHandler();
        public event ProcessVotingStartedHandler ProcessVotingStarted;

        protected void OnProcessVotingStarted()
        {
            if (ProcessVotingStarted != null)
            {
                ProcessVotingStarted();
            }
        }
        public delegate void ProcessVotingFinishedHandler();
        public event ProcessVotingFinishedHandler ProcessVotingFinished;
        
        protected void OnProcessVotingFinished()
        {
            if (ProcessVotingFinished != null)
            {
                ProcessVotingFinished();
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// ViewModel is assigned first because the settings lookups use its AppMod. PropertyChanged
        /// is hooked before AgendaItemTemplate is set, so Voting_PropertyChanged attaches the
        /// option handlers to the default template. Any exception is logged and the remaining
        /// initialization is skipped.
        /// </summary>
        public VotingVm(Dispatcher uiDispatcher, ClientViewModel viewModel) : base(uiDispatcher)
        {
            try
            {
                ViewModel = viewModel;
                GroupVoteUsers = new ObservableCollection<GroupUserInfo>();
                ChoiceVoteUsers = new ObservableCollection<ChoiceUserInfo>();
                AllVoteUserInfo = new ObservableCollection<UserInfo>();
                VotingTemplateTitles = new ObservableCollection<string>();
                PropertyChanged += Voting_PropertyChanged;
                VotingStatusChanged += VotingVm_VotingStatusChanged;
                // Default empty template used until templates are loaded. Its choices are counted
                // by number.
                AgendaItemTemplate = new VotingTemplate
                {
                    Title = string.Empty,
                    IsVotingChoiceNumber = true,
                    BadgeOption = 1
                };
                HungVotingNoticeMsg = "";
                // An empty summary gives bindings an object before any vote has run.
                ResultSummary = new VotingAgendaItemResult();
                int showButtonNumber;
                // A missing or non-integer setting gives 16 buttons.
                if (int.TryParse(SettingsHelper.GetInstance(ClientApplicationShares.GetApplicationName(ViewModel.AppMod)).GetSetting("MaxVotingButtonNumber"), out showButtonNumber))
                {
                    MaxVotingButtonNumber = showButtonNumber;
                }
                else
                {
                    MaxVotingButtonNumber = 16;
                }
                // Only 3 and 5 buttons get sign labels here. Any other count leaves
                // VotingOptionChoice unset until GetMaxVotingButtonNumber runs.
                switch (MaxVotingButtonNumber)
                {
                    case 3:
                        VotingOptionChoice = new ObservableCollection<string> { "+", "0", "-" };
                        break;
                    case 5:
                        VotingOptionChoice = new ObservableCollection<string> { "++", "+", "0", "-", "--" };
                        break;
                    default:
                        break;
                }

                string color = SettingsHelper.GetInstance(ClientApplicationShares.GetApplicationName(ViewModel.AppMod)).GetSetting("SynopticVoteIndicationColor");
                if (color != null)
                {
                    // The setting holds RGB hex digits, and the "#FF" prefix makes the colour
                    // opaque; for example, 3366CC becomes #FF3366CC. A value ColorConverter cannot
                    // parse throws into the constructor's catch.
                    SynopticVoteIndicationColor = (Color)ColorConverter.ConvertFromString("#FF" + color);
                }
                else
                {
                    SynopticVoteIndicationColor = Color.FromArgb(255, 50, 50, 50);
                }
                // The fields already default to false, so these setters return early without
                // raising events.
                IsGroupTexualView = false;
                IsStdTexualView = false;
                IsVotesTexualView = false;
                logger.Debug("Constructing VotingViewModel");
          }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
            }
        }

        #endregion

        #region Voting Bussiness

        /// <summary>
        /// Entry point for the start button. The steps run in this order: confirm a rerun, finish
        /// any hung vote, validate unsaved item edits, drop the cached summary, then start, restart
        /// or clear-and-start depending on the status.
        /// </summary>
        public void StartOrRestartVoting()
        {
            try
            {
                logger.Info("======> Start or restart voting clicked");
                var meeting = ViewModel.MeetingData.OpenedMeeting;
                // A set VotingStartTime means this item has been voted on before. Only an explicit
                // No stops here, so without a message box handler the restart goes ahead.
                if (meeting?.Agenda?.ActiveVotingAgendaItem?.VotingStartTime != null &&
                    OnMessageBox(LocalTextHelper.GetLocText("Operator_Restart_Vote_Warning_Message"), "", MessageBoxButton.YesNo,
                        MessageBoxImage.Exclamation) ==
                    MessageBoxResult.No)
                {
                    return;
                }
                // The hung vote is finished before validation, so it ends even if the operator
                // then cancels at the save prompt.
                if (IsHungVotingHappen)
                {
                    logger.Debug("voting is hung, request finish hung voting.");
                    Use(service => { service.FinishHungVoting(); });
                }

                // Returns false when the operator declines the abstain fix or saving fails. No
                // start request has been sent at that point.
                if (!ValidVotingItemChangesBeforeVote(ViewModel.MeetingData.OpenedMeeting.Agenda.ActiveVotingAgendaItem))
                {
                    return;
                }

                // Dropping the cached summary raises a change, so bound views empty out before the
                // new vote.
                ClearVotingCache();

                // Paused and present-checking statuses match no case, so no request is sent for
                // them.
                switch (VotingStatus)
                {
                    case VotingStatus.VotingIdle:
                    case VotingStatus.VotingInitialized:
                        StartVoting();
                        break;

                    case VotingStatus.VotingStarted:
                    case VotingStatus.VotingStopped:
                        RestartVoting();
                        break;

                    // A retrieved result is cleared before the new start, and both calls go to the
                    // service one after the other.
                    case VotingStatus.VotingRetrieved:
                        ClearVotingResult();
                        StartVoting();
                        break;
                }
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
            }
        }

        private void ClearVotingCache()
        {
            ResultSummary = null;
        }

        public void StartVoting()
        {
            // Clears the outcome text before the request, so the previous result's message is not
            // shown during the new vote.
            OutComeMsg = null;

            ExecuteVotingProcessWithBusyIndicator(() =>
            {
                Use(service => { service.StartVoting(); });
            });
        }

        public void PauseVoting()
        {
            try
            {
                Use(service =>
                {
                    service.PauseVoting();
                });
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
            }
        }

        public void ResumeVoting()
        {
            try
            {
                Use(service =>
                {
                    service.ResumeVoting();
                });
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
            }
        }

        public void StopPresentChecking()
        {
            try
            {
                logger.Debug("stop present checking.");

                // Only a running presence check can be stopped. Any other status only logs a
                // warning.
                if (VotingStatus == VotingStatus.VotingPresentChecking)
                {
                    Use(service =>
                    {
                        service.StopPresenceDetection();
                    });
                }
                else
                {
                    logger.Warn("voting state is already VotingPresentChecking.");
                }
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
            }
        }

        public void StopVoting()
        {
            // Only a started or paused vote can be stopped. Other states return at once without a
            // busy indicator.
            if (VotingStatus != VotingStatus.VotingStarted && VotingStatus != VotingStatus.VotingPaused)
            {
                return;
            }

            ExecuteVotingProcessWithBusyIndicator(() =>
            {
                Use(service => { service.StopVoting(true); });
            });
            // The local timer is paused right after the request is queued. It does not wait for
            // the service call on the worker thread to finish.
            if (ViewModel.MeetingData.OpenedMeeting != null && ViewModel.MeetingData.OpenedMeeting.Agenda.ActiveVotingAgendaItem != null)
            {
                ViewModel.MeetingData.OpenedMeeting.Agenda.ActiveVotingAgendaItem.VotingTimer.Pause();
            }
        }

        public void RestartVoting()
        {
            ExecuteVotingProcessWithBusyIndicator(() =>
            {
                Use(service => { service.RestartVoting(); });
            });
        }

        /// <summary>
        /// Raises ProcessVotingStarted on the caller's thread, runs the service call on a pool
        /// thread and logs any failure. It always posts ProcessVotingFinished to the UI dispatcher,
        /// so a busy indicator shown at the start is hidden even when the call throws.
        /// </summary>
        private void ExecuteVotingProcessWithBusyIndicator(Action process)
        {
            OnProcessVotingStarted();
            Task.Factory.StartNew(() =>
                {
                    try
                    {
                        process();
                    }
                    catch (Exception e)
                    {
                        logger.Error(e, e.Message);
                    }
                })
                .ContinueWith(state =>
                {
                    UIDispatcher.BeginInvoke(new Action(OnProcessVotingFinished));
                });
        }

        public void ClearVotingResult()
        {
            try
            {
                // While the meeting is running, the service clears the result. Otherwise only the
                // local status goes to idle, which through the VotingStatus setter triggers
                // ClearCache.
                if (ViewModel.MeetingData.OpenedMeeting.State == "Running")
                {
                    Use(service =>
                    {
                        // A hung vote is finished before clearing, within the same service use.
                        if (IsHungVotingHappen)
                        {
                            service.FinishHungVoting();
                        }

                        service.ClearVotingResult();
                    });
                }
                else
                {
                    VotingStatus = VotingStatus.VotingIdle;
                }
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
            }
        }

        public VotingStatus GetVotingStatus()
        {
            try
            {
                // Service errors are logged and reported as idle, so callers always get a status.
                return Use(service =>
                {
                    return service.GetVotingStatus();
                });
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
                return VotingStatus.VotingIdle;
            }
        }
        public void HoldOnVotingTimer()
        {
            try
            {
                Use(service =>
                {
                    service.HoldOnVotingTimer();
                });
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
            }
        }

        public void ResumeVotingTimer()
        {
            try
            {
                Use(service => { service.ResumeVotingTimer(); });
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
            }
        }

        public void ResetVotingTimer()
        {
            try
            {
                Use(service => { service.ResetVotingTimer(); });
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
                // Rethrows after logging, so callers of the timer reset see the failure.
                throw;
            }
        }

        public void ReponseOperatorChoice(int optionId)
        {
            try
            {
                Use(service =>
                {
                    service.ReponseOperatorChoice(optionId);
                });
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
            }
        }

        public void GetVotingResultSummary(int agendaId)
        {
            try
            {
                Use(service => { service.GetVotingResultSummary(agendaId); });
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
            }
        }

        public void GetVotingResult()
        {
            try
            {
                Use(service => { service.GetVotingResult(); });
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
            }
        }

        public void RetrieveVotingResult()
        {
            try
            {
                // While the meeting is running, the service retrieves the result. Otherwise the
                // local status is set to retrieved, which in the operator app rebuilds the result
                // from the stored details.
                if (ViewModel.MeetingData.OpenedMeeting.State == "Running")
                {
                    Use(service =>
                    {
                        service.RetrieveVotingResult();
                    });
                }
                else
                {
                    VotingStatus = VotingStatus.VotingRetrieved;
                }
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
            }
        }

        public void UnRetrieveVotingResult()
        {
            try
            {

                Use(service =>
                {
                    service.UnRetrieveVotingResult();
                });
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
            }
        }

        /// <summary>
        /// Removes the voting colour from every seat of the current synoptic. A null or empty seat
        /// list returns at once, and ToList takes a snapshot before the loop.
        /// </summary>
        public void ClearVotingResultFirst()
        {
            if (ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic == null ||
                ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic.Count() == 0)
            {
                return;
            }
            foreach (var seat in ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic.ToList())
            {
                if (seat != null)
                {
                    seat.VotingColor = null;
                }
            }
        }

        /// <summary>
        /// Rebuilds the voter list and result display from the active item's stored details, only
        /// in the operator and signage apps. It runs synchronously on the UI dispatcher, so callers
        /// wait until the lists are built. An item without a result leaves everything unchanged.
        /// </summary>
        public void VotingResultRetrieved()
        {
            if (ViewModel.AppMod == ApplicationMode.OperatorApp
                || ViewModel.AppMod == ApplicationMode.SignageApp)
            {
                UIDispatcher.Invoke(() =>
                {
                    var meeting = ViewModel.MeetingData.OpenedMeeting;
                    if (meeting == null || meeting.Agenda == null)
                        return;

                    var votingAgendaItem = meeting.Agenda.ActiveVotingAgendaItem;

                    if (votingAgendaItem != null)
                    {
                        if (votingAgendaItem.VotingAgendaItemResult == null)
                        {
                            return;
                        }

                        if (votingAgendaItem.VotingDetails != null)
                        {
                            // Symbol table indexed by OptionChoice. It requires NrOfVotingOption
                            // to have a value.
                            var decodedText = VotingOptionFactory
                                .GetAvailableOptionDescs(votingAgendaItem.NrOfVotingOption.Value)
                                .Select(o => o.OptionDesc).ToList();
                            // A new collection replaces the old one, so bindings see it through
                            // the AllVoteUserInfo property change.
                            AllVoteUserInfo = new ObservableCollection<UserInfo>();
                            foreach (var voteDetail in votingAgendaItem.VotingDetails)
                            {
                                UserInfo userInfo = new UserInfo
                                {
                                    SystemUnitId = voteDetail.SystemUnitId,
                                    IsAuthorityVote = voteDetail.IsAuthorityVote.GetValueOrDefault()
                                };
                                if (voteDetail.VotedOption != null)
                                {
                                    userInfo.VotingOptionId = voteDetail.VotedOption.Id;
                                    userInfo.VotingColor = voteDetail.VotedOption.Name;
                                    userInfo.VotingOptionDescription = voteDetail.VotedOption.Description;
                                    // Choice 0 gets no symbol here; only positive choices index
                                    // decodedText.
                                    if (voteDetail.VotedOption.OptionChoice != null &&
                                        voteDetail.VotedOption.OptionChoice > 0)
                                    {
                                        userInfo.VotingChoiceSymbol = decodedText[voteDetail.VotedOption.OptionChoice.Value];
                                    }
                                }

                                if (voteDetail.VoteUser != null)
                                {
                                    User user;
                                    // The user comes from the detail if it is loaded, otherwise
                                    // from the delegate list by UserId. If neither finds one, the
                                    // voter is given the localized anonymous name and ID 0.
                                    if (voteDetail.VoteUser.User != null)
                                    {
                                        user = voteDetail.VoteUser.User;
                                    }
                                    else
                                    {
                                        user = ViewModel.Delegate.AllDelegates.FirstOrDefault(y => y.Id == voteDetail.VoteUser.UserId);
                                    }

                                    if (user != null)
                                    {
                                        userInfo.Name = user.FullName;
                                        userInfo.ID = user.Id;
                                        // When BadgeOption is 4, every voter weighs 1. Otherwise
                                        // the user's VotingWeight counts, with the type's default
                                        // when it is unset.
                                        if (votingAgendaItem.BadgeOption != 4)
                                        {
                                            userInfo.Weight = user.VotingWeight.GetValueOrDefault();
                                        }
                                        else
                                        {
                                            userInfo.Weight = 1;
                                        }

                                        if (voteDetail.IsAuthorityVote.GetValueOrDefault())
                                        {
                                            // Authority votes are marked by appending [A] to the
                                            // name.
                                            userInfo.Name += "[A]";
                                        }
                                    }
                                    else
                                    {
                                        string anonymousUser;
                                        new LocTextExtension("Localization:Clients:AnonymousUser").ResolveLocalizedValue(out anonymousUser);
                                        userInfo.Name = anonymousUser;
                                        userInfo.ID = 0;
                                        userInfo.Weight = 1;
                                    }
                                }
                                else
                                {
                                    // Without a vote user, the seat name found by system unit is
                                    // used. If the synoptic seat list is null, the name stays
                                    // unset and the weight keeps its default.
                                    if (ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic != null)
                                    {
                                        Seat vseat =
                                            ViewModel.MeetingData.FindVotingSeatViaNodesInCurrentRoom(
                                                voteDetail.SystemUnitId);
                                        if (vseat != null)
                                        {
                                            userInfo.Name = vseat.Name;
                                            userInfo.ID = 0;
                                            userInfo.Weight = 1;
                                        }
                                        else
                                        {
                                            string anonymousUser;
                                            new LocTextExtension("Localization:Clients:AnonymousUser").ResolveLocalizedValue(out anonymousUser);
                                            userInfo.Name = anonymousUser;
                                            userInfo.ID = 0;
                                            userInfo.Weight = 1;
                                        }
                                    }
                                }

                                // Deduplicates by ID. Anonymous or seat-only entries have ID 0,
                                // so each of them is kept.
                                if (userInfo.ID == 0 || !AllVoteUserInfo.Any(o => o.ID == userInfo.ID))
                                {
                                    AllVoteUserInfo.Add(userInfo);
                                }

                                if (voteDetail.VotedOption != null)
                                {
                                    if (voteDetail.VotedOption.OptionChoice != null)
                                    {
                                        // Authority votes are listed but do not light a seat
                                        // button. The button number is OptionChoice plus one, so
                                        // choice 2 presses button 3.
                                        if (!voteDetail.IsAuthorityVote.GetValueOrDefault())
                                        {
                                            ViewModel.MeetingData.NotifyVotingButtonPushDown(voteDetail.SystemUnitId,
                                                voteDetail.VotedOption.OptionChoice.Value + 1);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            AllVoteUserInfo = new ObservableCollection<UserInfo>();
                        }

                        // UpdateResultSummary posts its work to the dispatcher, so the summary
                        // changes only after this Invoke returns.
                        UpdateResultSummary(votingAgendaItem.VotingAgendaItemResult);
                        VotingOption = votingAgendaItem.VotingAgendaItemResult.VotingResultOption;
                        OutComeMsg = votingAgendaItem.VotingAgendaItemResult.Message;
                        AddVoteUsersToGroup();
                        // Choice lists are built on a pool thread. AddVoteUsersToChoice calls back
                        // into the dispatcher only for the localized not-voted text.
                        Task.Factory.StartNew(AddVoteUsersToChoice);

                        NotifyStandardTextualViewChange();
                    }
                });
            }
        }

        private void NotifyStandardTextualViewChange()
        {
            // Only the signage app reacts to textual view refreshes.
            if (ViewModel.AppMod == ApplicationMode.SignageApp)
            {
                OnStandardTextualViewChanged();
            }
        }

        /// <summary>
        /// Returns false only when the operator answers No to stopping a running vote. Idle needs
        /// no action; present checking, retrieved and stopped are only cleared. Any other status is
        /// stopped synchronously through the service and then cleared.
        /// </summary>
        public bool TriggerStopVote(string message)
        {
            if (VotingStatus != VotingStatus.VotingIdle)
            {
                if (VotingStatus == VotingStatus.VotingPresentChecking
                    || VotingStatus == VotingStatus.VotingRetrieved
                    || VotingStatus == VotingStatus.VotingStopped)
                {
                    ClearVotingResult();
                }
                else
                {
                    if (OnMessageBox(message, "", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) ==
                        MessageBoxResult.No)
                    {
                        return false;
                    }

                    Use(service =>
                    {
                        service.StopVoting(true);
                    });

                    ClearVotingResult();
                }
            }
            return true;
        }

        /// <summary>
        /// Brings voting to idle before a switch and reports whether the switch may go on. The
        /// confirmation is posted to the UI dispatcher while this thread polls every 200 ms. On
        /// Yes, a pool thread stops the vote, waits for the stopped status and clears it. The poll
        /// returns true once the status reaches idle, or false as soon as the prompt is declined.
        /// </summary>
        public bool SwitchVotingState(string msg)
        {
            if (VotingStatus == VotingStatus.VotingIdle)
            {
                return true;
            }

            if (VotingStatus == VotingStatus.VotingPresentChecking
                || VotingStatus == VotingStatus.VotingRetrieved
                || VotingStatus == VotingStatus.VotingStopped)
            {
                ClearVotingResult();
                return true;
            }

            // Set by the posted prompt when the answer is anything but Yes; the polling loop below
            // reads it.
            bool ingored = false;
            UIDispatcher.BeginInvoke(new Action(() =>
            {
                if (OnMessageBox(msg, "", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) !=
                    MessageBoxResult.Yes)
                {
                    ingored = true;
                    return;
                }
                Task.Factory.StartNew(() =>
                {
                    StopVoting();

                    try
                    {
                        // Waits in 200 ms steps for the service to report the stopped status
                        // before asking it to clear.
                        while (true)
                        {
                            if (VotingStatus == VotingStatus.VotingStopped)
                            {
                                ClearVotingResult();
                                break;
                            }
                            Thread.Sleep(200);
                        }
                    }
                    catch (Exception e)
                    {
                        logger.Error(e, e.Message);
                    }
                });
            }));
            // There is no timeout: the caller stays in this loop until the prompt is declined or
            // idle is reached.
            while (true)
            {
                if (ingored)
                {
                    return false;
                }
                if (VotingStatus == VotingStatus.VotingIdle)
                {
                    break;
                }
                Thread.Sleep(200);
            }

            return true;
        }

        /// <summary>
        /// Builds noOfOptions new options with empty descriptions and a 1-based Index; zero or
        /// negative counts give an empty list. For 4 options, the choices are 0, 1, 3 and 4, and
        /// each Name is the VotingColors entry for that choice. Each option gets
        /// VotingOptionPropertyChanged to keep choices unique.
        /// </summary>
        public ObservableCollection<VotingOption> GetVotingOptionsFromNrOfOption(int noOfOptions)
        {
            ObservableCollection<VotingOption> votingOptions = new ObservableCollection<VotingOption>();
            if (noOfOptions > 0)
            {
                for (int i = 0; i < noOfOptions; i++)
                {
                    VotingOption votingOption = new VotingOption();
                    votingOption.Description = string.Empty;
                    votingOption.OptionChoice = GetOptionChoice(i, noOfOptions);
                    votingOption.IsAbstain = false;
                    votingOption.Index = i + 1;
                    votingOption.Name = VotingTemplate.VotingColors[votingOption.OptionChoice.Value].ToString();
                    votingOption.PropertyChanged += VotingOptionPropertyChanged;
                    votingOptions.Add(votingOption);
                }
            }
            return votingOptions;
        }

        /// <summary>
        /// Maps a 0-based option position to its choice slot. Two options use slots 1 and 3, three
        /// use 1 to 3, four skip slot 2, five use 0 to 4, and any other count maps a position to
        /// itself. For example, index 1 of 2 gives 3. For counts 2 to 5, the index must stay below
        /// the count, or the array lookup throws.
        /// </summary>
        public int GetOptionChoice(int index, int noOfOptions)
        {
            switch (noOfOptions)
            {
                case 2:
                    int[] pro0 = { 1, 3 };
                    return pro0[index];

                case 3:
                    int[] pro = { 1, 2, 3 };
                    return pro[index];

                case 4:
                    int[] pro1 = { 0, 1, 3, 4 };
                    return pro1[index];

                case 5:
                    int[] pro2 = { 0, 1, 2, 3, 4 };
                    return pro2[index];

                default:
                    return index;
            }
        }

        /// <summary>
        /// Runs on a pool thread. It polls once a second until an opened meeting has an active
        /// voting item, then loads the running summary and each voter's pressed choices from the
        /// service, and finally raises ShowVotingResults. It keeps polling as long as no active
        /// item appears, and errors are logged at trace level.
        /// </summary>
        public void GetPressedVoteInfo()
        {
            try
            {
                logger.Trace("=== GetPressedVoteInfo ===");
                while (true)
                {
                    if (ViewModel.MeetingData.OpenedMeeting != null &&
                        ViewModel.MeetingData.OpenedMeeting.Agenda != null &&
                        ViewModel.MeetingData.OpenedMeeting.Agenda.ActiveVotingAgendaItem != null)
                    {
                        Use(service =>
                        {
                            UpdateResultSummary(service.GetResultSummary());

                            // Each entry pairs a voter with the button numbers they pressed. Every
                            // number lights the seat unless it is an authority vote, and it
                            // updates that voter's entry through GetVotingChoiceDic.
                            foreach (var item in service.GetVotingChoiceInfo())
                            {
                                foreach (var i in item.Value)
                                {
                                    if (!item.Key.IsAuthorityVote)
                                    {
                                        ViewModel.MeetingData.NotifyVotingButtonPushDown(item.Key.SystemUnitId, i);
                                    }

                                    GetVotingChoiceDic(item.Key, i);
                                }
                            }
                        });

                        OnShowVotingResults();

                        break;
                    }
                    Thread.Sleep(1000);
                }
            }
            catch (Exception e)
            {
                logger.Trace(e, "Unable to getPressedVoteInfo.Task");
            }
        }

        /// <summary>
        /// Posts the count to the dispatcher, so callers on any thread can report it.
        /// </summary>
        public void PreseceCheckingCoutUpdate(int count)
        {
            try
            {
                UIDispatcher.BeginInvoke(new Action(() =>
                {
                    PresenceCount = count;
                }));
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
            }
        }

        /// <summary>
        /// Writes the button list to the room configurator settings and reads it back, so
        /// VoteButtonStr shows what was stored.
        /// </summary>
        public void ChangeVoteButtons(string numbers)
        {
            SettingsHelper.GetInstance(SettingsHelper.CONFIGROOMCONFIGURATOR).ChangeSetting("VoteButton", numbers);
            VoteButtonStr = SettingsHelper.GetInstance(SettingsHelper.CONFIGROOMCONFIGURATOR).GetSetting("VoteButton");
        }

        /// <summary>
        /// Resets the result display when voting goes idle. It runs synchronously on the
        /// dispatcher, while the seat presence reset inside it is posted again and runs afterwards.
        /// Both view events are raised so the textual lists empty out.
        /// </summary>
        public void ClearCache()
        {
            UIDispatcher.Invoke(new Action(() =>
            {
                OutComeMsg = null;
                VotingOption = null;
                IsVotingResultSummaryShowInOpp = false;

                PresenceCount = 0;
                ClearSeatsPresenceCheck();
                ClearVoteOptionWeight();
                GroupVoteUsers.Clear();
                ChoiceVoteUsers.Clear();
                AllVoteUserInfo.Clear();
                OnGroupVoteUserChanged();
                OnChoiceVoteUserChanged();
            }));
        }

        /// <summary>
        /// Sets the voted weight of each option of the active item to zero. A missing meeting or
        /// agenda returns early.
        /// </summary>
        private void ClearVoteOptionWeight()
        {
            try
            {
                var meeting = ViewModel.MeetingData.OpenedMeeting;
                if (meeting == null || meeting.Agenda == null)
                    return;

                var votingAgendaItem = meeting.Agenda.ActiveVotingAgendaItem;

                if (votingAgendaItem != null)
                {
                    foreach (var option in votingAgendaItem.VotingOptions)
                    {
                        option.VotedWeight = 0.0d;
                    }
                }
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
            }
        }

        private void ClearSeatsPresenceCheck()
        {
            // Posted to the dispatcher because the seat nodes are bound; null seat entries are
            // skipped.
            UIDispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    if (ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic != null)
                    {
                        var seatNodes =
                            ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic.Where(y => y != null)
                                .Select(y => y).ToList();
                        for (var i = 0; i < seatNodes.Count; i++)
                        {
                            var seatNode = seatNodes[i];

                            if (seatNode.IsPresenceChecked)
                            {
                                seatNode.IsPresenceChecked = false;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    logger.Error(e, e.Message);
                }
            }));
        }

        /// <summary>
        /// Takes the button count from the service and stores it in the application settings, where
        /// the constructor reads it on the next start. It then picks the matching symbol set: 3 and
        /// 5 get signs, 16 gets numbers, and other counts keep the current set.
        /// </summary>
        public void GetMaxVotingButtonNumber()
        {
            MaxVotingButtonNumber = Use(service => service.GetMaxVotingButtonNumber());
            SettingsHelper
                .GetInstance(ClientApplicationShares.GetApplicationName(ViewModel.AppMod))
                .ChangeSetting("MaxVotingButtonNumber", MaxVotingButtonNumber.ToString());
            switch (MaxVotingButtonNumber)
            {
                case 3:
                    VotingOptionChoice = new ObservableCollection<string> { "+", "0", "-" };
                    break;
                case 5:
                    VotingOptionChoice = new ObservableCollection<string> { "++", "+", "0", "-", "--" };
                    break;
                case 16:
                    VotingOptionChoice = new ObservableCollection<string>
                        {"1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13", "14", "15", "16"};
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Handles a voter joining during the vote. A new ID is added to the voter list and its
        /// groups through the dispatcher. For a known ID, the seat link moves: a new system unit of
        /// 0 clears the old seat's colour, while an old unit of 0 gives the new seat the stored
        /// colour. The unit is then updated in place.
        /// </summary>
        public void ReponseTempVoteUser(UserInfo userInfo)
        {
            lock (LockAllJoinUserInfo)
            {
                UserInfo tempUserInfo = AllVoteUserInfo.FirstOrDefault(y => y.ID == userInfo.ID);
                if (tempUserInfo == null)
                {
                    UIDispatcher.BeginInvoke(new Action(() =>
                    {
                        AllVoteUserInfo.Add(userInfo);
                        AddGroupUser(userInfo);
                    }));
                }
                else
                {
                    if (userInfo.SystemUnitId == 0)
                    {
                        Seat seat = ViewModel.MeetingData.FindVotingSeatViaNodesInCurrentRoom(tempUserInfo.SystemUnitId);
                        if (seat != null)
                        {
                            seat.VotingColor = null;
                        }
                    }
                    else if (tempUserInfo.SystemUnitId == 0)
                    {
                        Seat seat = ViewModel.MeetingData.FindVotingSeatViaNodesInCurrentRoom(userInfo.SystemUnitId);
                        if (seat != null)
                        {
                            seat.VotingColor = tempUserInfo.VotingColor;
                        }
                    }

                    tempUserInfo.SystemUnitId = userInfo.SystemUnitId;
                }
            }
        }

        public void RemoveVoteUser(UserInfo userInfo)
        {
            lock (LockAllJoinUserInfo)
            {
                // Matches both ID and system unit, so the same user at another seat stays in the
                // list.
                UserInfo user = AllVoteUserInfo.FirstOrDefault(y => y.ID == userInfo.ID && y.SystemUnitId == userInfo.SystemUnitId);
                if (user != null)
                {
                    UIDispatcher.BeginInvoke(new Action(() =>
                    {
                        AllVoteUserInfo.Remove(user);
                        RemoveGroupUser(user);
                    }));
                }
            }
        }

        /// <summary>
        /// Sets the flags and enables messages before raising HungVotingHappened, so handlers see
        /// the flags already set.
        /// </summary>
        public void HungVotingOccured()
        {
            try
            {
                IsMessageComing = true;
                ViewModel.EnableMessage = true;
                IsHungVotingHappen = true;
                OnHungVotingHappened();
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
            }
        }

        public void FinishHungVotingEvent()
        {
            // Clears the hung flag before raising FinishHungVoting, so handlers see it cleared.
            IsHungVotingHappen = false;
            OnFinishHungVoting();
        }

        public void UpdateResultSummary(VotingAgendaItemResult resultSummary)
        {
            // A null summary is ignored; otherwise the work is posted to the dispatcher.
            if (resultSummary == null)
            {
                return;
            }

            UIDispatcher.BeginInvoke(
                new Action(
                    () =>
                    {
                        try
                        {                   
                            ResultSummary = resultSummary;
                            if (ViewModel.MeetingData.OpenedMeeting != null &&
                                ViewModel.MeetingData.OpenedMeeting.Agenda != null &&
                                ViewModel.MeetingData.OpenedMeeting.Agenda.ActiveVotingAgendaItem != null)
                            {
                                // The authority-assigned panel is hidden when the item's
                                // BadgeOption is 4, when the summary has no authority data, or
                                // when its Register count is 0; otherwise it is shown. Without an
                                // active item, the flag keeps its value.
                                if ((ViewModel.MeetingData.OpenedMeeting.Agenda.ActiveVotingAgendaItem.BadgeOption != null
                                        && ViewModel.MeetingData.OpenedMeeting.Agenda.ActiveVotingAgendaItem.BadgeOption == 4) 
                                    || resultSummary.AuthorityAssigned == null 
                                    || resultSummary.AuthorityAssigned.Register == 0)
                                {
                                    IsShowAuthorityAssigned = false;
                                }
                                else
                                {
                                    IsShowAuthorityAssigned = true;
                                }
                            }

                            if (ViewModel.MeetingData.OpenedMeeting != null && ViewModel.MeetingData.OpenedMeeting.Agenda != null)
                            {
                                var votingAgendaItem = ViewModel.MeetingData.OpenedMeeting.Agenda.ActiveVotingAgendaItem;

                                if (votingAgendaItem != null)
                                {
                                    // Option weights are matched to summary details by Index.
                                    // Options without a matching detail keep their weight.
                                    foreach (var option in votingAgendaItem.VotingOptions)
                                    {
                                        VotingOptionVoteDetail vovd =
                                            ResultSummary.VotingOptionVoteDetails.FirstOrDefault(
                                                y => y.VotingOption.Index == option.Index);
                                        if (vovd != null)
                                        {
                                            option.VotedWeight = vovd.VotingWeight.Weight;
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            logger.Error(e, e.Message);
                        }
                    }));
        }

        public void InitAllVoteUserInfo(ObservableCollection<UserInfo> allVoteUserInfo)
        {
            // Replaces the voter list and rebuilds the groups under the lock.
            lock (LockAllJoinUserInfo)
            {
                AllVoteUserInfo = allVoteUserInfo;
                AddVoteUsersToGroup();
            }
        }

        /// <summary>
        /// Rebuilds GroupVoteUsers from the meeting groups. An empty voter list returns and keeps
        /// the old groups. With no meeting groups, every voter goes into one catch-all group.
        /// Otherwise each voter is added to every group that lists their user ID, so a member of
        /// two groups appears twice. Voters in no group go to a catch-all group appended last, only
        /// when it is not empty.
        /// </summary>
        public void AddVoteUsersToGroup()
        {
            try
            {
                logger.Trace("=== AddVoteUsersToGroup ===");
                if (AllVoteUserInfo.Count < 1)
                {
                    return;
                }

                GroupVoteUsers.Clear();
                foreach (var item in ViewModel.MeetingData.OpenedMeeting.MeetingGroups)
                {
                    GroupVoteUsers.Add(new GroupUserInfo
                    {
                        GroupId = item.Id,
                        MeetingUsers = item.MeetingUsers,
                        GroupName = item.Group.Name,
                        GroupColor = item.Group.Color
                    });
                }

                if (GroupVoteUsers.Count == 0)
                {
                    GroupUserInfo groupUserInfo = new GroupUserInfo
                    {
                        GroupName = "ZZZZZZZZZZ",
                        VoteUsers = new ObservableCollection<UserInfo>()
                    };
                    foreach (var user in AllVoteUserInfo)
                    {
                        groupUserInfo.VoteUsers.Add(user);
                    }
                    GroupVoteUsers.Add(groupUserInfo);
                }
                else
                {
                    GroupUserInfo groupUserInfo = new GroupUserInfo
                    {
                        GroupName = "ZZZZZZZZZZ"
                    };
                    foreach (var user in AllVoteUserInfo)
                    {
                        var isFind = false;
                        foreach (var item in GroupVoteUsers)
                        {
                            if (item.MeetingUsers.FirstOrDefault(y => y.User.Id == user.ID) != null)
                            {
                                item.VoteUsers.Add(user);
                                isFind = true;
                            }
                        }

                        if (!isFind)
                        {
                            groupUserInfo.VoteUsers.Add(user);
                        }
                    }

                    if (groupUserInfo.VoteUsers.Count > 0)
                    {
                        GroupVoteUsers.Add(groupUserInfo);
                    }
                }

                OnGroupVoteUserChanged();
            }
            catch (Exception e)
            {
                // Failures here are logged at trace level only.
                logger.Trace(e, "=== AddVoteUsersToGroup ===");
            }
        }

        /// <summary>
        /// Adds one voter to the existing groups without a full rebuild. A user in no meeting group
        /// goes into the catch-all group, found by GroupId 0 or its name, which is created if
        /// absent. Otherwise the user is added to each matching group, and a group entry is created
        /// on first use.
        /// </summary>
        public void AddGroupUser(UserInfo userInfo)
        {
            try
            {
                List<MeetingGroup> userGroups = ViewModel.MeetingData.OpenedMeeting.MeetingGroups.Where(group => group.MeetingUsers.Any(y => y.User.Id == userInfo.ID)).ToList();
                if (userGroups.Count == 0)
                {
                    GroupUserInfo tempGroupUserInfo =
                        GroupVoteUsers.FirstOrDefault(y => y.GroupId == 0 || y.GroupName == "ZZZZZZZZZZ");
                    if (tempGroupUserInfo == null)
                    {
                        GroupUserInfo groupUserInfo = new GroupUserInfo
                        {
                            GroupName = "ZZZZZZZZZZ",
                            VoteUsers = new ObservableCollection<UserInfo>()
                        };
                        groupUserInfo.VoteUsers.Add(userInfo);
                        GroupVoteUsers.Add(groupUserInfo);
                    }
                    else
                    {
                        tempGroupUserInfo.VoteUsers.Add(userInfo);
                    }
                }
                else
                {
                    foreach (var userGroup in userGroups)
                    {
                        GroupUserInfo tempGroupUserInfo =
                            GroupVoteUsers.FirstOrDefault(y => y.GroupId == userGroup.Id);
                        if (tempGroupUserInfo == null)
                        {
                            GroupVoteUsers.Add(new GroupUserInfo
                            {
                                GroupColor = userGroup.Group.Color,
                                GroupName = userGroup.Group.Name,
                                GroupId = userGroup.Id,
                                VoteUsers = new ObservableCollection<UserInfo> { userInfo }
                            });
                        }
                        else
                        {
                            tempGroupUserInfo.VoteUsers.Add(userInfo);
                        }
                    }
                }

                OnGroupVoteUserChanged();
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
            }
        }

        /// <summary>
        /// Removes the voter matched by ID and system unit from every group. Groups left empty
        /// remain in the list.
        /// </summary>
        public void RemoveGroupUser(UserInfo userInfo)
        {
            try
            {
                foreach (var item in GroupVoteUsers)
                {
                    if (item != null)
                    {
                        UserInfo tempUserInfo =
                        item.VoteUsers.FirstOrDefault(
                            y => y.ID == userInfo.ID && y.SystemUnitId == userInfo.SystemUnitId);
                        if (tempUserInfo != null)
                        {
                            item.VoteUsers.Remove(tempUserInfo);
                        }
                    }
                }

                OnGroupVoteUserChanged();
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
            }
        }

        /// <summary>
        /// Groups voters by the option they chose. It needs at least one voter and an active item
        /// with NrOfVotingOption set. One entry is made per option with its colour and symbol.
        /// Voters with option ID 0 go to a white not-voted entry, added last only when non-empty;
        /// every other voter joins the first entry with the same option ID.
        /// </summary>
        public void AddVoteUsersToChoice()
        {
            try
            {
                if (AllVoteUserInfo.Count < 1)
                {
                    return;
                }
                ChoiceVoteUsers.Clear();
                var decodedText = VotingOptionFactory
                    .GetAvailableOptionDescs(ViewModel.MeetingData.OpenedMeeting.Agenda.ActiveVotingAgendaItem.NrOfVotingOption.Value)
                    .Select(o => o.OptionDesc).ToList();
                foreach (var item in ViewModel.MeetingData.OpenedMeeting.Agenda.ActiveVotingAgendaItem.VotingOptions)
                {
                    string symbol = "";
                    
                    // Options without a choice keep an empty symbol.
                    if (item.OptionChoice.HasValue)
                        symbol = decodedText[item.OptionChoice.Value];

                    ChoiceVoteUsers.Add(new ChoiceUserInfo
                    {
                        VotingOptionId = item.Id,
                        VotingColor = item.Name,
                        VotingChoiceSymbol = symbol
                    });
                }

                string notVotedTranslation = "";
                // The localized lookup runs on the dispatcher because this method runs on pool
                // threads.
                UIDispatcher.Invoke(() =>
                {
                    new LocTextExtension("Localization:Clients:DidNotVote").ResolveLocalizedValue(out notVotedTranslation);
                });
                ChoiceUserInfo notVotedGroup = new ChoiceUserInfo
                {
                    VotingChoiceSymbol = notVotedTranslation,
                    VotingColor = "#FFFFFF"
                };
                foreach (var user in AllVoteUserInfo)
                {
                    // Option ID 0 means no recorded choice, as GetVotingChoiceDic sets for choice
                    // 0.
                    if (user.VotingOptionId == 0)
                    {
                        notVotedGroup.VoteUsers.Add(user);
                        continue;
                    }
                    foreach (var item in ChoiceVoteUsers)
                    {
                        if(user.VotingOptionId == item.VotingOptionId)
                        {
                            item.VoteUsers.Add(user);
                            break;
                        }
                    }
                }
                if (notVotedGroup.VoteUsers.Count > 0)
                {
                    ChoiceVoteUsers.Add(notVotedGroup);
                }

                OnChoiceVoteUserChanged();
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
            }
        }

        /// <summary>
        /// Drops the stored details and result of the item with that ID, only in the operator and
        /// signage apps. An unknown ID or no opened meeting leaves everything unchanged.
        /// </summary>
        public void HandleVotingResultDeleted(int votingAgendaItemId)
        {
            if ((ViewModel.AppMod != ApplicationMode.OperatorApp && ViewModel.AppMod != ApplicationMode.SignageApp) || ViewModel.MeetingData.OpenedMeeting == null)
            {
                return;
            }

            var votingAgendaItem = ViewModel.MeetingData.GetAgendaItem(votingAgendaItemId, ViewModel.MeetingData.OpenedMeeting.Agenda.AgendaItems) as VotingAgendaItem;
            if (votingAgendaItem == null)
            {
                return;
            }

            votingAgendaItem.VotingDetails?.Clear();
            votingAgendaItem.VotingAgendaItemResult = null;
        }

        /// <summary>
        /// Makes sure unsaved edits to the item are saved or dropped before a vote; unchanged items
        /// pass. With AllocateAbstainOption 3 and no selected option, the operator is asked first:
        /// No aborts, and Yes resets the option to 1. The operator then chooses between saving and
        /// rolling back. Any failure returns false.
        /// </summary>
        private bool ValidVotingItemChangesBeforeVote(VotingAgendaItem voteItem)
        {
            if (!voteItem.HasChanged)
            {
                return true;
            }

            if (voteItem.AllocateAbstainOption == 3 && voteItem.SelectedVotingOption == null)
            {
                MessageBoxResult msgBoxResult = OnMessageBox(LocalTextHelper.GetLocText("InsertIndexError"), "",
                    MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
                if (msgBoxResult == MessageBoxResult.No)
                {
                    return false;
                }
                else if (msgBoxResult == MessageBoxResult.Yes)
                {
                    voteItem.AllocateAbstainOption = 1;
                }
            }

            try
            {
                // Begin and end bracket the save or rollback, and the finally block calls the end
                // even when they throw.
                ViewModel.MeetingData.OnAgendaItemChangeBegin();
                if (OnMessageBox(LocalTextHelper.GetLocText("SaveVoteAgendaItemFirst"), "", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    ViewModel.MeetingData.UpdateSelectedItem(voteItem, true);
                    voteItem.HasChanged = false;
                }
                else
                {
                    RollbackVotingAgendaItemChange(voteItem);
                }
            }
            catch (Exception e)
            {
                logger.Error(e);
                return false;
            }
            finally
            {
                ViewModel.MeetingData.OnAgendaItemChangeEnd();
            }

            return true;
        }

        /// <summary>
        /// Rollback the change to the voting agenda item from database
        /// </summary>
        /// <param name="votingItem"></param>
        public void RollbackVotingAgendaItemChange(VotingAgendaItem votingItem)
        {
            // Reloads the stored item. If the service returns nothing or another item type, the
            // local item is left as it is.
            var item = Use(service => service.GetAgendaItemById(votingItem.Id) as VotingAgendaItem);
            if (item == null)
            {
                return;
            }

            votingItem.ScalarCopy(item);
            if (item.VotingOptions != null)
            {
                // Options are rebuilt from copies rather than reused. Each copy points back to
                // this item and is wired to the meeting data's option handler.
                votingItem.VotingOptions.Clear();

                for (int i = 0; i < item.VotingOptions.Count; i++)
                {
                    VotingOption votingOption = new VotingOption()
                        .ScalarCopy(item.VotingOptions[i]);
                    votingOption.VotingAgendaItems = new ObservableCollection<VotingAgendaItem> { votingItem };
                    votingOption.PropertyChanged += ViewModel.MeetingData.VotingOptionPropertyChanged;
                    votingItem.VotingOptions.Add(votingOption);
                }
            }

            // The timer template is refreshed from the copied ID, using 0 when none is set.
            votingItem.UpdateSelectedAdvancedSpeechTimerTemplate(votingItem.AdvancedSpeechTimerTemplateId.GetValueOrDefault());

            votingItem.VotingTemplateTitle = item.VotingTemplateTitle;
            votingItem.HasChanged = false;
        }

        public void ChangeVotingStatus(VotingStatus votingStatus)
        {
            // Records the old status before the setter runs, because VotingVm_VotingStatusChanged,
            // called from the setter, reads it.
            _previousVotingStatus = VotingStatus;
            VotingStatus = votingStatus;
        }

        /// <summary>
        /// Applies one pressed choice, on the dispatcher, to the voter with the same system unit
        /// and ID, only in the operator and signage apps. A positive choice is 1-based: choice 3
        /// selects the option whose OptionChoice is 2, copies its ID, colour, description and
        /// symbol, and lights button 3 unless it is an authority vote. Zero clears the voter's
        /// choice and the seat button.
        /// </summary>
        public void GetVotingChoiceDic(UserInfo userInfo, int votingChoice)
        {
            try
            {
                if (ViewModel.AppMod != ApplicationMode.OperatorApp && ViewModel.AppMod != ApplicationMode.SignageApp)
                {
                    return;
                }

                UIDispatcher.BeginInvoke(new Action(delegate
                {
                    lock (LockAllJoinUserInfo)
                    {
                        UserInfo tempUserInfo = AllVoteUserInfo.FirstOrDefault(y => y.SystemUnitId == userInfo.SystemUnitId && y.ID == userInfo.ID);
                        if (tempUserInfo != null)
                        {
                            if (ViewModel.MeetingData.OpenedMeeting != null &&
                                ViewModel.MeetingData.OpenedMeeting.Agenda != null)
                            {
                                // The name is refreshed even when no active item is found below.
                                tempUserInfo.Name = userInfo.Name;
                                var votingAgendaItem = ViewModel.MeetingData.OpenedMeeting.Agenda.ActiveVotingAgendaItem;

                                if (votingAgendaItem == null)
                                {
                                    return;
                                }

                                var decodedText = VotingOptionFactory
                                    .GetAvailableOptionDescs(votingAgendaItem.NrOfVotingOption.Value)
                                    .Select(o => o.OptionDesc).ToList();

                                if (votingChoice > 0)
                                {
                                    VotingOption votingOption = votingAgendaItem.VotingOptions.FirstOrDefault(y => y.OptionChoice == votingChoice - 1);
                                    if (votingOption != null)
                                    {
                                        tempUserInfo.VotingOptionId = votingOption.Id;
                                        tempUserInfo.VotingColor = votingOption.Name;
                                        tempUserInfo.VotingOptionDescription = votingOption.Description;
                                        if (votingOption.OptionChoice != null)
                                        {
                                            tempUserInfo.VotingChoiceSymbol = decodedText[votingOption.OptionChoice.Value];
                                        }
                                    }

                                    if (!tempUserInfo.IsAuthorityVote)
                                    {
                                        ViewModel.MeetingData.NotifyVotingButtonPushDown(userInfo.SystemUnitId,
                                            votingChoice);
                                    }
                                }
                                else
                                {
                                    tempUserInfo.VotingOptionId = 0;
                                    tempUserInfo.VotingColor = "";
                                    tempUserInfo.VotingOptionDescription = "";
                                    tempUserInfo.VotingChoiceSymbol = "";

                                    ViewModel.MeetingData.NotifyVotingButtonPushDown(userInfo.SystemUnitId, 0);
                                }
                            }
                        }
                    }
                }));
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
        }

        /// <summary>
        /// Attaches the inserted badge's user ID to the voter at that system unit; the change is
        /// posted to the dispatcher.
        /// </summary>
        public void BadgeInsertedDuringVotingHandler(int systemUnitId, int userId)
        {
            try
            {
                if (ViewModel.AppMod != ApplicationMode.OperatorApp && ViewModel.AppMod != ApplicationMode.SignageApp)
                {
                    return;
                }

                UIDispatcher.BeginInvoke(new Action(delegate
                {
                    lock (LockAllJoinUserInfo)
                    {
                        UserInfo tempUserInfo = AllVoteUserInfo.FirstOrDefault(y => y.SystemUnitId == systemUnitId);
                        if (tempUserInfo != null)
                        {
                            tempUserInfo.ID = userId;
                        }
                    }
                }));
            }
            catch (Exception e)
            {
                logger.Error(e, "");
            }
        }

        /// <summary>
        /// Detaches the user and leaves the entry with ID 0, the ID also used for anonymous voters.
        /// </summary>
        public void BadgeRemovedDuringVotingHandler(int systemUnitId)
        {
            try
            {
                if (ViewModel.AppMod != ApplicationMode.OperatorApp && ViewModel.AppMod != ApplicationMode.SignageApp)
                {
                    return;
                }

                UIDispatcher.BeginInvoke(new Action(delegate
                {
                    lock (LockAllJoinUserInfo)
                    {
                        UserInfo tempUserInfo = AllVoteUserInfo.FirstOrDefault(y => y.SystemUnitId == systemUnitId);
                        if (tempUserInfo != null)
                        {
                            tempUserInfo.ID = 0;
                        }
                    }
                }));
            }
            catch (Exception e)
            {
                logger.Error(e, "");
            }
        }

        public void SetPresentCount(int count)
        {
            try
            {
                // Sets the count and ends detection within one service use, count first.
                Use(service =>
                {
                    service.SetPresenceCount(count);
                    service.StopPresenceDetection();
                });
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
            }
        }

        /// <summary>
        /// Does nothing when both values already match. A null option with the H_U_N_G outcome is
        /// shown with the localized Hung text instead. VotingResultChanged is raised after both
        /// properties are set.
        /// </summary>
        public void UpdateVotingResult(string outComeMsg, VotingOption votingOption)
        {
            try
            {
                if ((OutComeMsg == outComeMsg) && (VotingOption == votingOption))
                {
                    return;
                }

                if (votingOption == null && outComeMsg == "H_U_N_G")
                {
                    string h_u_n_g;
                    new LocTextExtension("Localization:Clients:Hung").ResolveLocalizedValue(out h_u_n_g);
                    outComeMsg = h_u_n_g;
                }

                OutComeMsg = outComeMsg;
                VotingOption = votingOption;

                OnVotingResultChanged();
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
            }
        }

        /// <summary>
        /// Stores the presence-check outcome in QuorumResult and on the active item. A quorum
        /// string containing % is marked relative, so 50% gives true and 12 gives false. A failed
        /// check flags a message and raises PresenceCheckingResult. The active item's QuorumResult
        /// is updated in place, or created if missing.
        /// </summary>
        public void GetAttendance(bool isPass, int totalNum, int presenceNum, string strQurorum)
        {
            try
            {
                PresenceCheckingFailed = !isPass;
                QuorumResult.isPass = isPass;
                QuorumResult.totalNum = totalNum;
                QuorumResult.presenceNum = presenceNum;
                QuorumResult.quorum = strQurorum;
                if (!string.IsNullOrWhiteSpace(strQurorum) && strQurorum.Contains("%"))
                {
                    QuorumResult.isReleative = true;

                }
                else
                {
                    QuorumResult.isReleative = false;
                }
                if (!isPass)
                {
                    IsMessageComing = true;
                    OnPresenceCheckingResult();
                }

                VotingAgendaItem activeVotingAgendaItem = ViewModel.MeetingData.OpenedMeeting.Agenda.ActiveVotingAgendaItem;
                if (activeVotingAgendaItem != null)
                {
                    if (activeVotingAgendaItem.QuorumResult != null)
                    {
                        activeVotingAgendaItem.QuorumResult.Presence = presenceNum;
                        activeVotingAgendaItem.QuorumResult.Total = totalNum;
                        activeVotingAgendaItem.QuorumResult.IsReached = isPass;
                    }
                    else
                    {
                        activeVotingAgendaItem.QuorumResult = new QuorumResult() { Presence = presenceNum, Total = totalNum, IsReached = isPass };
                    }
                }
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
            }
        }

        /// <summary>
        /// Loads templates on a pool thread and applies them on the dispatcher. Titles are rebuilt,
        /// and the template whose title equals the service's default title is selected. With no
        /// match, the null selection makes AgendaItemTemplate fall back to the first template on
        /// its next read.
        /// </summary>
        public void GetVotingTemplates()
        {
            Task.Factory.StartNew(() =>
            {
                try
                {
                    logger.Trace("=== GetVotingAgendaTemplates ===");
                    ObservableCollection<VotingTemplate> templates =
                        Use(service => service.GetVotingAgendaTemplates());

                    if (templates == null)
                        return;

                    UIDispatcher.BeginInvoke(new Action(() =>
                    {
                        VotingTemplateTitles.Clear();
                        VotingTemplates = templates;

                        foreach (VotingTemplate template in VotingTemplates)
                        {
                            VotingTemplateTitles.Add(template.Title);
                        }

                        // This default-title service call runs on the dispatcher.
                        string defaultTitle = Use(service => service.GetVoteTitle());
                        if (VotingTemplates.Count > 0)
                        {
                            AgendaItemTemplate = VotingTemplates.FirstOrDefault(x => x.Title == defaultTitle);
                        }
                    }));


                }
                catch (Exception e)
                {
                    logger.Trace(e, "=== GetVotingAgendaTemplates Error ===");
                }
            });
        }

        /// <summary>
        /// Same load as GetVotingTemplates, but awaited on the caller's context. Nothing is loaded
        /// without a voting license.
        /// </summary>
        public async Task GetVotingTemplatesAsync()
        {
            if (!IsVotingLicensed)
                return;

            try
            {
                logger.Trace("=== GetVotingAgendaTemplates ===");
                var templates = await UseAsync(async service => await service.GetVotingAgendaTemplatesAsync());

                if (templates == null)
                    return;

                VotingTemplateTitles.Clear();
                // The old collection is emptied before the new one replaces it.
                _VotingTemplates?.Clear();
                VotingTemplates = templates;

                foreach (VotingTemplate template in VotingTemplates)
                {
                    VotingTemplateTitles.Add(template.Title);
                }

                var defaultTitle = Use(service => service.GetVoteTitle());
                if (VotingTemplates.Any())
                {
                    AgendaItemTemplate = VotingTemplates.FirstOrDefault(x => x.Title == defaultTitle);
                }
            }
            catch (Exception e)
            {
                logger.Trace(e, "=== GetVotingAgendaTemplates Error ===");
            }
        }

        public bool SaveVotingTemplate(VotingTemplate template)
        {
            logger.Info("Save voting template to database");
            try
            {
                // Service failures are logged and reported as false; the delete methods below do
                // the same.
                return Use(service => service.SaveVotingTemplate(template));
            }
            catch (Exception e)
            {
                logger.Error(e, "Unable to save voting template");
                return false;
            }
        }

        public bool DeleteVotingTemplate(int templateId)
        {
            try
            {
                return Use(service => service.DeleteVotingTemplate(templateId));
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
                return false;
            }
        }

        public bool DeleteAllVotingTemplates()
        {
            try
            {
                return Use(service => service.DeleteAllVotingTemplates());
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
                return false;
            }
        }

        /// <summary>
        /// Reacts to a template added elsewhere, only in the meeting manager and operator apps. All
        /// templates are reloaded and the one with the given ID is picked. An existing entry with
        /// the same title or ID is replaced in place; otherwise the template and its title are
        /// added. The selection becomes a copy made by the VotingTemplate constructor.
        /// </summary>
        public async Task HandleVotingTemplateAdded(int votingTemplateId)
        {
            if ((ViewModel.AppMod != ApplicationMode.MeetingManager && ViewModel.AppMod != ApplicationMode.OperatorApp)
                || VotingTemplates == null)
            {
                return;
            }

            var templates = await UseAsync(async service => await service.GetVotingAgendaTemplatesAsync());
            var template = templates?.SingleOrDefault(t => t.Id == votingTemplateId);

            VotingTemplate existentTemplate = VotingTemplates.FirstOrDefault(s => s.Title.Equals(template.Title) || s.Id == template.Id);
            if (existentTemplate == null)
            {
                VotingTemplates.Add(template);
                VotingTemplateTitles.Add(template.Title);
            }
            else
            {
                var index = VotingTemplates.IndexOf(existentTemplate);
                // The title list is not touched when an entry is replaced.
                VotingTemplates[index] = template;
            }

            AgendaItemTemplate = new VotingTemplate(template);
        }

        /// <summary>
        /// Removes the template and its title, then selects the first remaining template, or null
        /// when none remain.
        /// </summary>
        public void HandleVotingTemplateDeleted(int id)
        {
            if ((ViewModel.AppMod != ApplicationMode.MeetingManager && ViewModel.AppMod != ApplicationMode.OperatorApp)
               || VotingTemplates == null)
            {
                return;
            }

            var votingTemplate = VotingTemplates.FirstOrDefault(s => s.Id == id);
            if (votingTemplate == null)
            {
                return;
            }

            VotingTemplates.Remove(votingTemplate);
            VotingTemplateTitles.Remove(votingTemplate.Title);

            AgendaItemTemplate = VotingTemplates.FirstOrDefault();
        }

        /// <summary>
        /// Clears the selection, the templates and the titles, then reloads from the service in the
        /// background.
        /// </summary>
        public void HandleVotingTemplateCleared()
        {
            if ((ViewModel.AppMod != ApplicationMode.MeetingManager && ViewModel.AppMod != ApplicationMode.OperatorApp)
              || VotingTemplates == null)
            {
                return;
            }

            AgendaItemTemplate = null;
            VotingTemplates.Clear();
            VotingTemplateTitles.Clear();

            GetVotingTemplates();
        }

        /// <summary>
        /// Runs on every status change, on the thread that set the status. Idle clears cached
        /// results, while any other status shows the result panel on the dispatcher. The steps
        /// below react to the new status and, in some cases, to the previous one recorded by
        /// ChangeVotingStatus.
        /// </summary>
        private void VotingVm_VotingStatusChanged()
        {
            IsMessageComing = false;
            if (VotingStatus == VotingStatus.VotingIdle)
            {
                ClearCache();
            }
            else
            {
                UIDispatcher.Invoke(new Action(ShowVotingResult));
            }

            if (VotingStatus == VotingStatus.VotingStarted)
            {
                if (ViewModel.MeetingData.OpenedMeeting == null)
                    return;

                var votingAgendaItem = ViewModel.MeetingData.OpenedMeeting.Agenda.ActiveVotingAgendaItem;
                if (votingAgendaItem != null)
                {
                    // A new vote discards the details and the previous outcome stored on the item.
                    votingAgendaItem.VotingDetails.Clear();

                    if (votingAgendaItem.VotingAgendaItemResult != null)
                    {
                        votingAgendaItem.VotingAgendaItemResult.Message = string.Empty;
                        votingAgendaItem.VotingAgendaItemResult.VotingResultOption = null;
                        votingAgendaItem.VotingAgendaItemResult.VotingOptionVoteDetails?.Clear();
                    }
                    
                    // The per-choice list is switched off for multiple-selection votes.
                    if (votingAgendaItem.IsMultipleSelectionEnabled)
                    {
                        IsVotesTexualView = false;
                    }
                }
            }

            if (VotingStatus == VotingStatus.VotingInitialized)
            {
                // Pie chart hit testing is switched off for a freshly initialized vote, before the
                // results view is told to refresh.
                IsPieChartHitTest = false;
                OnShowVotingResults();
            }

            // Seat presence marks from an earlier check are cleared when a check starts from the
            // initialized state.
            if (_previousVotingStatus == VotingStatus.VotingInitialized
                && VotingStatus == VotingStatus.VotingPresentChecking)
            {
                ClearSeatsPresenceCheck();
            }

            // A check entered from idle fetches the current presence count in the background.
            if (VotingStatus == VotingStatus.VotingPresentChecking && _previousVotingStatus == VotingStatus.VotingIdle)
            {
                Task.Factory.StartNew(GetPressedCheckingInfo);
            }

            // Entering a paused, started or stopped vote directly from idle loads the pressed
            // votes in the background. For a stopped vote, the stored outcome is also shown.
            if (_previousVotingStatus == VotingStatus.VotingIdle)
            {
                if (VotingStatus == VotingStatus.VotingPaused
                    || VotingStatus == VotingStatus.VotingStarted
                    || VotingStatus == VotingStatus.VotingStopped)
                {
                    if (ViewModel.AppMod == ApplicationMode.OperatorApp || ViewModel.AppMod == ApplicationMode.SignageApp)
                    {
                        Task.Factory.StartNew(GetPressedVoteInfo);
                        if (VotingStatus == VotingStatus.VotingStopped &&
                            ViewModel.MeetingData.OpenedMeeting != null &&
                            ViewModel.MeetingData.OpenedMeeting.Agenda != null)
                        {
                            var votingItem = ViewModel.MeetingData.OpenedMeeting.Agenda.ActiveVotingAgendaItem;

                            // The condition above checks only Meeting and Agenda; a missing
                            // active item is skipped here.
                            if (votingItem?.VotingAgendaItemResult != null)
                            {
                                VotingOption = votingItem.VotingAgendaItemResult.VotingResultOption;
                                OutComeMsg = votingItem.VotingAgendaItemResult.Message;
                            }
                        }
                    }
                }
            }

            // Only the operator app builds the per-choice lists here; every app raises
            // ShowVotingResults.
            if (VotingStatus == VotingStatus.VotingStopped)
            {
                if (ViewModel.AppMod == ApplicationMode.OperatorApp)
                {
                    Task.Factory.StartNew(AddVoteUsersToChoice);
                }

                OnShowVotingResults();
            }
            if (VotingStatus == VotingStatus.VotingRetrieved)
            {
                // In the operator app, the retrieved results are rebuilt from the item's details.
                if (ViewModel.AppMod == ApplicationMode.OperatorApp)
                {
                    VotingResultRetrieved();
                }

                OnShowVotingResults();
            }
        }

        private void Voting_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            VotingVm v = sender as VotingVm;

            if (v != null)
            {
                // Each newly selected template gets the handlers that keep its option count and
                // choices consistent.
                if (e.PropertyName == "AgendaItemTemplate" && v.AgendaItemTemplate != null)
                {
                    v.AgendaItemTemplate.PropertyChanged += AgendaItemTemplate_PropertyChanged;
                    foreach (var item in v.AgendaItemTemplate.VotingOptions)
                    {
                        item.PropertyChanged += VotingOptionPropertyChanged;
                    }
                }

                // A FirstUpdate notification starts loading pressed votes in the operator and
                // signage apps.
                if (e.PropertyName == "FirstUpdate")
                {
                    if (ViewModel.AppMod == ApplicationMode.OperatorApp || ViewModel.AppMod == ApplicationMode.SignageApp)
                    {
                        Task.Factory.StartNew(GetPressedVoteInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Keeps a template's options consistent when its count changes. The abstain setting goes
        /// back to 1, more than five options force numbered choices, and the count is clamped
        /// between 1 and MaxVotingButtonNumber before the options are regenerated. For example,
        /// with 5 buttons and a count of 8, numbering is forced, the count becomes 5, and choices 0
        /// to 4 are generated.
        /// </summary>
        private void AgendaItemTemplate_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            VotingTemplate v = sender as VotingTemplate;
            if (v == null)
            {
                return;
            }

            if (e.PropertyName == "NrOfVotingOption")
            {
                v.AllocateAbstainOption = 1;

                if (v.NrOfVotingOption > 5)
                {
                    v.IsVotingChoiceNumber = true;
                }

                if (v.NrOfVotingOption < 1)
                {
                    v.NrOfVotingOption = 1;
                }

                if (v.NrOfVotingOption > MaxVotingButtonNumber)
                {
                    v.NrOfVotingOption = MaxVotingButtonNumber;
                }
                v.VotingOptions = GetVotingOptionsFromNrOfOption(v.NrOfVotingOption.GetValueOrDefault());
                v.UpdateOptionChooseDesc();
            }
        }

        /// <summary>
        /// Keeps choices unique within the selected template: giving one option a choice clears it
        /// on every other option with the same choice. It works on the current AgendaItemTemplate,
        /// and an IsAbstain change is passed on through VotingOptionChanged.
        /// </summary>
        private void VotingOptionPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            VotingOption option = sender as VotingOption;
            if (option != null)
            {
                if (e.PropertyName == "OptionChoice")
                {
                    if (option.OptionChoice != null)
                    {
                        int optionChoice = option.OptionChoice.Value;
                        foreach (var o in AgendaItemTemplate.VotingOptions.Where(y => y.OptionChoice == optionChoice && y != option).ToList())
                        {
                            o.OptionChoice = null;
                        }
                    }
                }
                if (e.PropertyName == "IsAbstain")
                {
                    AgendaItemTemplate.VotingOptionChanged();
                }
            }
        }

        /// <summary>
        /// Runs on a pool thread; the count is posted to the dispatcher.
        /// </summary>
        private void GetPressedCheckingInfo()
        {
            try
            {
                Use(service =>
                {
                    PreseceCheckingCoutUpdate(service.GetPresenceCheckingCount());
                });
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
            }
        }

        /// <summary>
        /// Sends the stop regardless of status, and exceptions reach the caller.
        /// </summary>
        public void StopQuorum()
        {
            Use(service =>
            {
                service.StopPresenceDetection();
            });
        }

        /// <summary>
        /// The votes view is set before the group view, and each raises its view event only when
        /// switched on.
        /// </summary>
        public void UpdateVotingTexualSelection(bool isVotesTexualView, bool isGroupTexualView)
        {
            IsVotesTexualView = isVotesTexualView;
            IsGroupTexualView = isGroupTexualView;
        }

        public ICollection<VoteParticipant> GetVoteParticipants(int meetingId, int voteAgendaItemId)
        {
            return Use(service => service.GetVoteParticipants(meetingId, voteAgendaItemId));
        }

        #endregion

        #region member variables

        /// <summary>
        /// Shared NLog logger for every instance of this view model.
        /// </summary>
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        #endregion

    }
}
