/*
 * Drives badge handling for a WPF meeting client. It sends requests through
 * Service<ICoCoSService>.Use: generate badge information, push the signage indication, fetch
 * seat-status snapshots and fetch badge logs. It turns the service's callbacks into bindable
 * properties, seat-node states and message boxes. Callbacks that may arrive off the UI thread are
 * queued with UIDispatcher.BeginInvoke before they touch properties or seat nodes. Several boolean
 * flags are re-read from SettingsHelper configuration on every get, default to true and are
 * written back by their setters. The ClientViewModel passed to the constructor supplies the
 * application mode, the opened meeting and the room's seat nodes, so many methods need it set.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using SolnoRia.ClientFramework.EventPublisher;
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.Mapping;
using SolnoRia.ClientFramework.Service;
using Microsoft.Win32;
using WPFLocalizeExtension.Extensions;
using UserBadgeBehavior = SolnoRia.DataAccess.UserBadgeBehavior;
using MessageHandler = SolnoRia.ClientFramework.ViewModel.MeetingDataVm.MessageHandler;
using Seat = SolnoRia.ClientFramework.Service.Seat;

namespace SolnoRia.ClientFramework.ViewModel
{
    using WriteBadgeResult = SolnoRia.ClientFramework.EventPublisher.WriteBadgeResult;
    using SolnoRia.ClientFramework.Service;
    public class BadgeVm : ViewModelBase
    {
        #region Fields

        /// <summary>
        /// Only ever assigned through AllocatedSeat, whose setter drops null, so after construction
        /// it holds at least the empty dictionary created there.
        /// </summary>
        private Dictionary<Seat, MeetingUser> _AllocatedSeat;

        private Guid _SeatID;

        /// <summary>
        /// Pairs the microphone number a badge was read at with the badge information that came
        /// back for it.
        /// </summary>
        private KeyValuePair<int, BadgeInformation> _ReponseBadgeInfor;

        private bool _IsAuthenticationLicensed;

        private string _SpecifiedMeeting;

        private DateTime _AuthorityStartTime;

        private DateTime _AuthorityEndTime;

        private bool _IsShowReadBadgeSuccessMsg;

        private bool _IsShowWriteBadgeSuccessMsg;

        private bool _IsShowVotingStartHint;

        private ClientViewModel _ViewModel;

        private bool _Indication;

        private bool _SinageBadgeIndication;

        private bool _IsGenerateButtonClicked;

        private ObservableCollection<UserBadgeBehavior> _BadgeLogs;

        #endregion

        #region Properties

        public Dictionary<Seat, MeetingUser> AllocatedSeat
        {
            get { return _AllocatedSeat; }
            set
            {
                // Assigning null is silently ignored and keeps the previous dictionary.
                if (value == null) return;
                _AllocatedSeat = value;
            }
        }

        public Guid SeatID
        {
            get { return _SeatID; }
            set
            {
                _SeatID = value;
            }
        }

        public KeyValuePair<int, BadgeInformation> ReponseBadgeInfor
        {
            get { return _ReponseBadgeInfor; }
            set
            {
                // An equal pair whose Value is non-null raises no notification. A pair with a null
                // Value always raises PropertyChanged, even when it equals the stored one.
                if (value.Value != null && _ReponseBadgeInfor.Equals(value))
                {
                    return;
                }
                _ReponseBadgeInfor = value;
                RaisePropertyChanged(nameof(ReponseBadgeInfor));
            }
        }

        public bool IsAuthenticationLicensed
        {
            get { return _IsAuthenticationLicensed; }
            set
            {
                if (_IsAuthenticationLicensed == value)
                {
                    return;
                }
                _IsAuthenticationLicensed = value;
                RaisePropertyChanged(nameof(IsAuthenticationLicensed));
            }
        }

        public string SpecifiedMeeting
        {
            get { return _SpecifiedMeeting; }
            set
            {
                // While the stored value is null, every assignment, including null again, is
                // stored and raises PropertyChanged.
                if (_SpecifiedMeeting != null && _SpecifiedMeeting.Equals(value))
                {
                    return;
                }

                _SpecifiedMeeting = value;
                RaisePropertyChanged(nameof(SpecifiedMeeting));
            }
        }

        public DateTime AuthorityStartTime
        {
            get { return _AuthorityStartTime; }
            set
            {
                // DateTime.Equals compares ticks only, so values that differ only in Kind count as
                // equal and raise nothing.
                if (_AuthorityStartTime.Equals(value))
                {
                    return;
                }

                _AuthorityStartTime = value;
                RaisePropertyChanged(nameof(AuthorityStartTime));
            }
        }

        public DateTime AuthorityEndTime
        {
            get { return _AuthorityEndTime; }
            set
            {
                if (_AuthorityEndTime.Equals(value))
                {
                    return;
                }

                _AuthorityEndTime = value;
                RaisePropertyChanged(nameof(AuthorityEndTime));
            }
        }

        public bool IsShowReadBadgeSuccessMsg
        {
            get
            {
                bool isShowReadBadgeSuccessMsg;
                // The backing field acts only as a cache: every read re-parses the config value. A
                // missing or unparseable value, such as an empty string or "yes", yields true.
                if (bool.TryParse(
                    SettingsHelper.GetInstance(SettingsHelper.CONFIGMEETINGMANAGER)
                    .GetSetting("showSuccessReadBadgeMsg"), out isShowReadBadgeSuccessMsg))
                {
                    _IsShowReadBadgeSuccessMsg = isShowReadBadgeSuccessMsg;
                }
                else
                {
                    _IsShowReadBadgeSuccessMsg = true;
                }
                return _IsShowReadBadgeSuccessMsg;

            }
            set
            {
                // The comparison uses the field, which holds whatever the last get or set left
                // there.
                if (_IsShowReadBadgeSuccessMsg == value)
                {
                    return;
                }
                _IsShowReadBadgeSuccessMsg = value;
                // Persists bool.ToString output ("True"/"False"), which bool.TryParse in the
                // getter reads back.
                SettingsHelper.GetInstance(SettingsHelper.CONFIGMEETINGMANAGER)
                    .ChangeSetting("showSuccessReadBadgeMsg", _IsShowReadBadgeSuccessMsg.ToString());
                RaisePropertyChanged(nameof(IsShowReadBadgeSuccessMsg));
            }
        }

        public bool IsShowWriteBadgeSuccessMsg
        {
            get
            {
                bool isShowWriteBadgeSuccessMsg;
                if (bool.TryParse(
                    SettingsHelper.GetInstance(SettingsHelper.CONFIGMEETINGMANAGER)
                    .GetSetting("showSuccessWriteBadgeMsg"), out isShowWriteBadgeSuccessMsg))
                {
                    _IsShowWriteBadgeSuccessMsg = isShowWriteBadgeSuccessMsg;
                }
                else
                {
                    _IsShowWriteBadgeSuccessMsg = true;
                }
                return _IsShowWriteBadgeSuccessMsg;

            }
            set
            {
                if (_IsShowWriteBadgeSuccessMsg == value)
                {
                    return;
                }
                _IsShowWriteBadgeSuccessMsg = value;
                SettingsHelper.GetInstance(SettingsHelper.CONFIGMEETINGMANAGER)
                    .ChangeSetting("showSuccessWriteBadgeMsg", _IsShowWriteBadgeSuccessMsg.ToString());
                RaisePropertyChanged(nameof(IsShowWriteBadgeSuccessMsg));
            }
        }

        /// <summary>
        /// Same read-parse-default-true pattern as the badge message flags, but stored in the
        /// operators' tool configuration under its own key.
        /// </summary>
        public bool IsShowVotingStartHint
        {
            get
            {
                bool isShowReadBadgeSuccessMsg;
                if (bool.TryParse(
                    SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL)
                    .GetSetting("ShowMsgOnVotingStarted"), out isShowReadBadgeSuccessMsg))
                {
                    _IsShowVotingStartHint = isShowReadBadgeSuccessMsg;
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
                SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL)
                    .ChangeSetting("ShowMsgOnVotingStarted", _IsShowVotingStartHint.ToString());
                RaisePropertyChanged(nameof(IsShowVotingStartHint));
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
                RaisePropertyChanged(nameof(ViewModel));
            }
        }

        /// <summary>
        /// Re-reads the operators' tool setting on every get and falls back to true when it cannot
        /// be parsed. The setter persists the new value before notifying.
        /// </summary>
        public bool Indication
        {
            get
            {
                bool indication;
                if (bool.TryParse(
                    SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL)
                    .GetSetting("ShowBadgeIndication"), out indication))
                {
                    _Indication = indication;
                }
                else
                {
                    _Indication = true;
                }
                return _Indication;
            }
            set
            {
                if (_Indication == value)
                {
                    return;
                }
                _Indication = value;
                SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL)
                    .ChangeSetting("ShowBadgeIndication", _Indication.ToString());
                RaisePropertyChanged(nameof(Indication));

            }
        }

        /// <summary>
        /// Unlike the other indication flags, this one is kept only in memory. It starts as true
        /// and also changes when the service reports a change through SinageBadgeIndicationChanged.
        /// </summary>
        public bool SinageBadgeIndication
        {
            get
            {
                return _SinageBadgeIndication;
            }
            set
            {
                if (_SinageBadgeIndication == value)
                {
                    return;
                }
                _SinageBadgeIndication = value;
                // A local change is sent to the service before bindings are notified. If the
                // service call throws, the field has already changed but no notification is
                // raised.
                ChangeSinageBadgeIndication(_SinageBadgeIndication);
                RaisePropertyChanged(nameof(SinageBadgeIndication));
            }
        }

        public bool IsGenerateButtonClicked
        {
            get { return _IsGenerateButtonClicked; }
            set
            {
                if (_IsGenerateButtonClicked == value)
                {
                    return;
                }
                _IsGenerateButtonClicked = value;
                RaisePropertyChanged(nameof(IsGenerateButtonClicked));
            }
        }


        /// <summary>
        /// The setter raises PropertyChanged on every assignment, even when the same collection is
        /// assigned again.
        /// </summary>
        public ObservableCollection<UserBadgeBehavior> BadgeLogs
        {
            get { return _BadgeLogs; }
            set
            {
                _BadgeLogs = value;
                RaisePropertyChanged(nameof(BadgeLogs));
            }
        }
        #endregion

        #region Events

        public override event MessageHandler MessageBoxHandler;

        /// <summary>
        /// Hides the base OnMessageBox so this class's own MessageBoxHandler event is used. With no
        /// subscriber, nothing is shown and Cancel is returned, so callers must treat Cancel as "no
        /// answer".
        /// </summary>
        protected new MessageBoxResult OnMessageBox(string message, string caption, MessageBoxButton buttons,
            MessageBoxImage icon = MessageBoxImage.None)
        {
            if (MessageBoxHandler != null)
            {
                return MessageBoxHandler(message, caption, buttons, icon);
            }

            return MessageBoxResult.Cancel;
        }
        #endregion

        #region Constructor
        /// <summary>
        /// The ClientViewModel is stored first, because the seat, meeting and mode checks in later
        /// calls read it.
        /// </summary>
        public BadgeVm(Dispatcher uiDispatcher, ClientViewModel viewModel)
            : base(uiDispatcher)
        {
            ViewModel = viewModel;
            AllocatedSeat = new Dictionary<Seat, MeetingUser>();

            // Writes the field directly so that constructing the object does not trigger the
            // setter's service call.
            _SinageBadgeIndication = true;

        }
        #endregion

        #region Methods

        /// <summary>
        /// Badge read numbers of zero or below return without contacting the service.
        /// </summary>
        public void GenerateBadgeInformation(int badgeReadNr)
        {
            if (badgeReadNr <= 0) { return; }
            Service<ICoCoSService>.Use(service => service.GenerateBadgeInformation(badgeReadNr));
        }


        /// <summary>
        /// Everything runs later on the UI thread, including the null check, so a null badge is
        /// dropped silently there.
        /// </summary>
        public void ReponseBadgeInformation(int microphoneNumber, BadgeInformation badgeInformation)
        {
            UIDispatcher.BeginInvoke(new Action(() =>
            {
                if (badgeInformation == null) return;

                // For an unreadable badge the localized warning is shown and ReponseBadgeInfor
                // keeps its old value. For example, microphone 3 returning an unreadable badge
                // leaves the previous pair in place.
                if (!badgeInformation.Readable)
                {
                    string message = "";
                    (new LocTextExtension("Localization:Clients:FailedToReadDelegate")).ResolveLocalizedValue(out message);
                    OnMessageBox(message, "", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }

                // A new pair always replaces the stored one, so bindings see each readable
                // response.
                ReponseBadgeInfor = new KeyValuePair<int, BadgeInformation>(microphoneNumber, badgeInformation);
            }));
        }

        /// <summary>
        /// Only Success, UnknowReason and UserInMeeting are handled; any other result does nothing.
        /// </summary>
        public void ResponseWriteBadgeResult(WriteBadgeResult result)
        {
            if (result == WriteBadgeResult.Success)
            {
                UIDispatcher.BeginInvoke(new Action(() =>
                {
                    // WriteBadgeSuccess subscribers run before the selected unit's BadgeStatus
                    // becomes Enable, so they still see the old status.
                    OnWriteBadgeSuccess();
                    ViewModel.RoomData.SelectedUnitWithBadge.BadgeStatus = Status.Enable;
                }));
            }
            else if (result == WriteBadgeResult.UnknowReason)
            {
                UIDispatcher.BeginInvoke(new Action(() =>
                {
                    string message = "";

                    (new LocTextExtension("Localization:Clients:FailedToWriteDelegateBadge")).ResolveLocalizedValue(out message);
                    OnMessageBox(message, "", MessageBoxButton.OK, MessageBoxImage.Warning);
                }));
            }
            else if (result == WriteBadgeResult.UserInMeeting)
            {
                UIDispatcher.BeginInvoke(new Action(() =>
                {
                    string message = "";
                    (new LocTextExtension("Localization:Clients:BadgeUserInMeeting")).ResolveLocalizedValue(out message);
                    OnMessageBox(message, "", MessageBoxButton.OK, MessageBoxImage.Warning);
                }));
            }
        }

        /// <summary>
        /// Rebuilds seat badge states from a full snapshot, but only while an opened meeting is
        /// ongoing.
        /// </summary>
        public void GetInsertedBadges()
        {
            try
            {
                if (ViewModel.MeetingData.OpenedMeeting != null && ViewModel.MeetingData.OpenedMeeting.IsOngoing)
                {

                    var list = Service<ICoCoSService>.Use(service => service.GetAllDelegateOnSeatStatus());
                    foreach (var item in list)
                    {
                        // Each entry's service status is translated and replayed through
                        // DelegateOnSeatStatusChanged. That method queues its work, so entries are
                        // applied on the UI thread in list order after this loop returns.
                        DelegateOnSeatStatusChanged(item.SeatNumber, item.MeetingDelegateId, item.Status.Translate<DelegateOnSeatStatus>());
                    }
                }
            }
            catch (Exception ex)
            {
                // Only failures in the synchronous part, such as the snapshot call, land here; the
                // queued per-seat work has its own catch.
                logger.Error(ex, ex.Message);
            }
        }

        private void ChangeSinageBadgeIndication(bool indication)
        {
            Service<ICoCoSService>.Use(service => service.ChangeSinageBadgeIndication(indication));
        }
        /// <summary>
        /// Applies a change reported from elsewhere, only in operator or signage mode. It writes
        /// the field directly instead of using the setter, so the change is not sent back to the
        /// service.
        /// </summary>
        public void SinageBadgeIndicationChanged(bool indication)
        {
            if ((ViewModel.AppMod == ApplicationMode.OperatorApp) || (ViewModel.AppMod == ApplicationMode.SignageApp))
            {
                if (_SinageBadgeIndication != indication)
                {
                    _SinageBadgeIndication = indication;
                    RaisePropertyChanged("SinageBadgeIndication");
                }
            }
        }
        /// <summary>
        /// Maps a seat's reported badge status onto the matching seat node and, in meetings with
        /// MeetingAuthenticationMod 2, records the delegate as seated or unseated.
        /// </summary>
        public void DelegateOnSeatStatusChanged(int seatNumber, int meetingDelegateId, DelegateOnSeatStatus status)
        {
            UIDispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    #region validate
                    // Any application mode other than operator or signage returns without effect.
                    if ((ViewModel.AppMod == ApplicationMode.OperatorApp)
                     || (ViewModel.AppMod == ApplicationMode.SignageApp)) { }
                    else
                    {
                        return;
                    }

                    if (ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic == null)
                    {
                        return;
                    }

                    // Meetings with MeetingAuthenticationMod 1 are ignored entirely, as is the
                    // case of no opened meeting.
                    if (ViewModel.MeetingData.OpenedMeeting == null
                        || ViewModel.MeetingData.OpenedMeeting.MeetingAuthenticationMod == 1)
                    {
                        return;
                    }

                    // Takes the first seat node whose Number matches; a seat number not in the
                    // current room's synoptic returns without effect.
                    var targetSeat =
                       ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic.FirstOrDefault(x =>
                              x.Number == seatNumber);
                    if (targetSeat == null)
                    {
                        return;
                    }
                    #endregion
                    switch (status)
                    {
                        case DelegateOnSeatStatus.DelegatePresent: //Correct Badge
                        case DelegateOnSeatStatus.DelegatePresentViaAuthorityBadge:
                            {
                                targetSeat.BadgeInsertStatus = BadgeStatus.CorrectBadge;

                                // Only mode 2 meetings record the delegate as seated, using the
                                // opened meeting's id, the delegate id and the seat number.
                                if (ViewModel.MeetingData.OpenedMeeting.MeetingAuthenticationMod==2) //ScheduledSeat
                                {
                                    ViewModel.MeetingData.MeetingDelegateSeated(ViewModel.MeetingData.OpenedMeeting.Id, meetingDelegateId, seatNumber);                                  
                                }
                                break;
                            }
                        case DelegateOnSeatStatus.NoDelegatePresent: //No badge
                        case DelegateOnSeatStatus.VotingStartedNoBadge:
                            {
                                targetSeat.BadgeInsertStatus = BadgeStatus.NotInsert;

                                // A scheduled seat keeps its delegate when the badge is out; only
                                // unscheduled seats are marked unseated.
                                if (ViewModel.MeetingData.OpenedMeeting.MeetingAuthenticationMod == 2 && !targetSeat.IsScheduled)
                                {
                                    ViewModel.MeetingData.MeetingDelegateUnseated(ViewModel.MeetingData.OpenedMeeting.Id, seatNumber);
                                }

                                break;
                            }
                        case DelegateOnSeatStatus.VotingStartedAuthorityBadgeIn://Authority Badge
                            {
                                targetSeat.BadgeInsertStatus = BadgeStatus.AuthorityBadgeIn;
                                break;
                            }
                        // Every status not listed above is shown as a wrong badge.
                        default://Wrong Badge
                            {
                                targetSeat.BadgeInsertStatus = BadgeStatus.WrongBadge;
                                break;
                            }

                    }
                }
                catch (Exception ex)
                {
                    logger.Error(ex, ex.Message);
                }
            }));
        }

        /// <summary>
        /// Raised through OnWriteBadgeSuccess once a badge write succeeds; handlers take no
        /// arguments.
        /// </summary>
        public delegate void WriteBadgeSuccessHandler();
        public event WriteBadgeSuccessHandler WriteBadgeSuccess;
        public void OnWriteBadgeSuccess()
        {
            WriteBadgeSuccess?.Invoke();
        }

        /// <summary>
        /// Replaces BadgeLogs with the opened meeting's badge behaviour records. Failures are
        /// logged with the meeting id and are not rethrown, so BadgeLogs keeps its previous
        /// collection.
        /// </summary>
        public void GetUserBadgeLogs()
        {
            try
            {
                BadgeLogs = Service<ICoCoSService>.Use(service => service.GetUserBadgeBehaviors(ViewModel.MeetingData.OpenedMeeting.Id));
            }
            catch (Exception ex)
            {
                logger.Error(ex, $"GetUserBadgeLogs Failed for Meeting, Id = {ViewModel.MeetingData.OpenedMeeting.Id}");
            }
        }

        /// <summary>
        /// Also refreshes BadgeLogs as a side effect, then returns new objects carrying only User,
        /// Action and TimeStamp from each record.
        /// </summary>
        public List<UserBadgeBehavior> GetBadgeLog()
        {
            try
            {
                BadgeLogs = Service<ICoCoSService>.Use(service => service.GetUserBadgeBehaviors(ViewModel.MeetingData.OpenedMeeting.Id));
                List<UserBadgeBehavior> list = new List<UserBadgeBehavior>();
                foreach (var item in BadgeLogs)
                {
                    var log = new UserBadgeBehavior() { User = item.User, Action = item.Action, TimeStamp = item.TimeStamp };
                    list.Add(log);
                }
                return list;
            }
            catch (Exception ex)
            {
                logger.Error(ex, $"GetUserBadgeLogs Failed for Meeting, Id = {ViewModel.MeetingData.OpenedMeeting.Id}");
                // Failure returns null rather than an empty list, so callers must tell the two
                // apart.
                return null;
            }
        }

        #endregion

    }
}
