/*
 * Hosts a window that lists delegation authorities between delegates and lets the user create,
 * edit and delete them in a grid. On construction it loads the meetings that have not ended, then
 * the related authorities, turning each service record into an AuthorityModel that the grid binds
 * to. Editing runs as a chain of popups (delegate from, delegate to, registration type, duration).
 * Closing any popup validates the row against a chain of rules and then creates or updates it
 * through the service. Events published through the shared aggregator keep the Authorities
 * collection in step with changes made elsewhere, and column visibility choices are stored in the
 * operator tool settings.
 */
using Caliburn.Micro;
using SolnoRia.ClientControls.AuthorityOverview.AuthorityDuration;
using SolnoRia.ClientControls.AuthorityOverview.AuthorityRegistration;
using SolnoRia.ClientControls.AuthorityOverview.Model;
using SolnoRia.ClientControls.AuthorityOverview.Rules;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Event.PreMeeting;
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.Mapping;
using SolnoRia.ClientFramework.Services.EventPublisher;
using CoConServiceApiClient.Model;
using NLog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using static Telerik.Windows.Controls.Windows8Palette;
using Telerik.Windows.Data;
using AuthorityInfo = CoConServiceApiClient.Model.AuthorityInfo;
using AuthorityData = CoConServiceApiClient.Model.AuthorityData;

namespace SolnoRia.ClientControls.AuthorityOverview
{
    public partial class AuthorityOverviewControl : Fluent.RibbonWindow, INotifyPropertyChanged,
        IHandle<AuthorityRegistered>,
        IHandle<AuthoritiesDeleted>,
        IHandle<AuthorityUpdated>,
        IHandle<AuthorityDeleted>,
        IHandle<MeetingsUpdated>
    {
        #region ::Properties::

        #region ::Config::

        /// <summary>
        /// Prefix for the settings keys that store column visibility; each key is this prefix
        /// followed by a DisplayColumnType name.
        /// </summary>
        private readonly string ConfigurationPrefix = "AuthorityShowDelegate";

        private readonly SettingsHelper _SettingsHelper = SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL);

        #endregion ::Config::

        #region ::Logger::

        private readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();

        #endregion ::Logger::

        #region ::CanAddNewItem::

        /// <summary>
        /// Starts false and becomes true only after the first load of meetings and authorities has
        /// finished without an exception.
        /// </summary>
        private bool _CanAddNewItem = false;

        public bool CanAddNewItem
        {
            get { return _CanAddNewItem; }
            set
            {
                _CanAddNewItem = value;
                RaisePropertyChanged("CanAddNewItem");
            }
        }

        #endregion ::CanAddNewItem::

        #region ::ViewModel::

        /// <summary>
        /// Service facade used for meeting data, authorities and delegate lookups; the constructor
        /// assigns it directly, so no change notification is raised for the first value.
        /// </summary>
        private ClientViewModel _ViewModel = null;

        public ClientViewModel ViewModel
        {
            get => _ViewModel;
            set
            {
                _ViewModel = value;
                RaisePropertyChanged("ViewModel");
            }
        }

        #endregion ::ViewModel::

        #region ::Authorities::

        /// <summary>
        /// Rows shown in the grid. New unsaved rows have an empty Id, and SaveAuthority,
        /// RemoveAuthorities_Click and the event handlers use that to tell them apart from stored
        /// rows.
        /// </summary>
        private ObservableCollection<AuthorityModel> _Authorities = null;

        public ObservableCollection<AuthorityModel> Authorities
        {
            get { return _Authorities; }
            set
            {
                _Authorities = value;
                RaisePropertyChanged("Authorities");
            }
        }

        #endregion ::Authorities::

        #region ::Meetings::

        /// <summary>
        /// Meetings that have not ended, used to resolve meeting titles for authorities and as the
        /// choice list for duration by meeting.
        /// </summary>
        private ObservableCollection<AuthorityMeetingModel> _Meetings = null;

        public ObservableCollection<AuthorityMeetingModel> Meetings
        {
            get { return _Meetings; }
            set
            {
                _Meetings = value;
                RaisePropertyChanged("Meetings");
            }
        }

        #endregion ::Meetings::

        #region ::DisplayColumns::

        /// <summary>
        /// One entry per DisplayColumnType, with its checked state read from the settings;
        /// ApplySettings replaces the whole collection.
        /// </summary>
        private ObservableCollection<DisplayColumn> _DisplayColumns = null;

        public ObservableCollection<DisplayColumn> DisplayColumns
        {
            get { return _DisplayColumns; }
            set
            {
                _DisplayColumns = value;
                RaisePropertyChanged("DisplayColumns");
            }
        }

        #endregion ::DisplayColumns::

        #region ::PopupAuthorityModel::

        /// <summary>
        /// The row that the currently open popup edits; each Show method sets it before opening its
        /// popup.
        /// </summary>
        private AuthorityModel _PopupAuthorityModel = null;

        public AuthorityModel PopupAuthorityModel
        {
            get { return _PopupAuthorityModel; }
            set
            {
                _PopupAuthorityModel = value;
                RaisePropertyChanged("PopupAuthorityModel");
            }
        }

        #endregion ::PopupAuthorityModel::

        #region ::IsDelegateFromPopupOpen::

        /// <summary>
        /// Window-level open flags for the four popups. Each setter returns early when the value is
        /// unchanged, so repeated resets raise no extra notifications.
        /// </summary>
        private bool _IsDelegateFromPopupOpen = false;

        public bool IsDelegateFromPopupOpen
        {
            get { return _IsDelegateFromPopupOpen; }
            set
            {
                if (_IsDelegateFromPopupOpen == value) { return; }
                _IsDelegateFromPopupOpen = value;
                RaisePropertyChanged("IsDelegateFromPopupOpen");
            }
        }

        #endregion ::IsDelegateFromPopupOpen::

        #region ::IsDelegateToPopupOpen::

        private bool _IsDelegateToPopupOpen = false;

        public bool IsDelegateToPopupOpen
        {
            get { return _IsDelegateToPopupOpen; }
            set
            {
                if (_IsDelegateToPopupOpen == value) { return; }
                _IsDelegateToPopupOpen = value;
                RaisePropertyChanged("IsDelegateToPopupOpen");
            }
        }

        #endregion ::IsDelegateToPopupOpen::

        #region ::IsRegistrationTypePopupOpen::

        private bool _IsRegistrationTypePopupOpen = false;

        public bool IsRegistrationTypePopupOpen
        {
            get { return _IsRegistrationTypePopupOpen; }
            set
            {
                if (_IsRegistrationTypePopupOpen == value) { return; }
                _IsRegistrationTypePopupOpen = value;
                RaisePropertyChanged("IsRegistrationTypePopupOpen");
            }
        }

        #endregion ::IsRegistrationTypePopupOpen::

        #region ::IsDurationPopupOpen::

        private bool _IsDurationPopupOpen = false;

        public bool IsDurationPopupOpen
        {
            get { return _IsDurationPopupOpen; }
            set
            {
                if (_IsDurationPopupOpen == value) { return; }
                _IsDurationPopupOpen = value;
                RaisePropertyChanged("IsDurationPopupOpen");
            }
        }

        #endregion ::IsDurationPopupOpen::

        #region ::NextCell::

        /// <summary>
        /// Grid cell where the next popup in the editing chain will be anchored; cleared after a
        /// popup closes and set to null for the duration step, which has no following step.
        /// </summary>
        private GridViewCell _NextCell = null;

        public GridViewCell NextCell
        {
            get { return _NextCell; }
            set
            {
                _NextCell = value;
                RaisePropertyChanged("NextCell");
            }
        }

        #endregion ::NextCell::

        #region ::PropertyChanged::

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for the given name; with no subscribers it does nothing.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion ::PropertyChanged::

        #endregion ::Properties::

        #region ::Constructor::

        /// <summary>
        /// The theme palette has to be configured and the application theme set before
        /// InitializeComponent, so the controls created from the markup pick up these colors.
        /// </summary>
        public AuthorityOverviewControl(ClientViewModel viewModel)
        {
            #region ::Fluent::

            // http://www.telerik.com/products/wpf/documentation/controls/raddiagram/general-information/number-palette/windows-8-palette.aspx
            Palette.AccentColor = (Color)ColorConverter.ConvertFromString("#a9abab");
            Palette.MainColor = (Color)ColorConverter.ConvertFromString("#FFFFFFFF");
            Palette.BasicColor = (Color)ColorConverter.ConvertFromString("#FFCCCCCC");
            Palette.StrongColor = (Color)ColorConverter.ConvertFromString("#FF434343");
            Palette.MarkerColor = (Color)ColorConverter.ConvertFromString("#FF2F2F2F");
            StyleManager.ApplicationTheme = new Windows8Theme();

            #endregion ::Fluent::

            // Built before InitializeComponent so the markup finds the column list already
            // populated when it first binds.
            CreateDisplayColumns();

            this.InitializeComponent();

            this._ViewModel = viewModel;
            // Subscribes this window to the shared aggregator so the Handle methods below receive
            // authority and meeting events; OnClosed reverses this.
            EventAggregatorUtility.GetInstance().Subscribe(this);

            // Loading runs on a thread-pool task so the constructor returns without waiting for
            // the service calls.
            Task.Run(async () =>
            {
                try
                {
                    // Meetings must be loaded first because CreateAuthorityModel looks up meeting
                    // titles in this.Meetings.
                    await FetchMeetings();
                    await FetchAuthorities();

                    this.CanAddNewItem = true;
                }
                catch (Exception ex)
                {
                    // A failed load is only logged, so the grid stays empty and CanAddNewItem
                    // stays false.
                    _logger.Error(ex);
                }
            });
        }

        protected override void OnClosed(EventArgs e)
        {
            // Without unsubscribing, the aggregator would keep delivering events to a window that
            // has been closed.
            EventAggregatorUtility.GetInstance().Unsubscribe(this);
            base.OnClosed(e);
        }

        #endregion ::Constructor::

        #region ::Fetch Methods::

        /// <summary>
        /// Replaces Meetings with a new collection rather than editing it in place, so bindings see
        /// a single property change.
        /// </summary>
        public async Task FetchMeetings()
        {
            // Meetings whose parsed status is Ended are filtered out; a missing Start or End is
            // filled with the current time, and the numeric Id is turned into a string to match
            // AuthorityInfo.MeetingId.
            var meetings = await _ViewModel.MeetingData.GetAllMeetingsAsync();
            this.Meetings = new ObservableCollection<AuthorityMeetingModel>(
                meetings.Where(x => x.StateParsed != SolnoRia.ClientFramework.Service.MeetingStatus.Ended)
                .Select(x => new AuthorityMeetingModel
                {
                    Id = x.Id.ToString(),
                    Start = x.Start ?? DateTime.Now,
                    End = x.End ?? DateTime.Now,
                    Title = x.Title,
                    State = CreateMeetingState(x.StateParsed)
                }));
        }

        /// <summary>
        /// New and None (no state) are shown as Scheduled; any status not listed here, including Ended, maps to
        /// Ended.
        /// </summary>
        private MeetingState CreateMeetingState(SolnoRia.ClientFramework.Service.MeetingStatus status)
        {
            // Example: a meeting with status Prepared reaches the third test and becomes
            // MeetingState.Prepared; a status matching none of the four tests falls through to
            // Ended.
            if (status == SolnoRia.ClientFramework.Service.MeetingStatus.New || status == SolnoRia.ClientFramework.Service.MeetingStatus.None)
            {
                return MeetingState.Scheduled;
            }
            if (status == SolnoRia.ClientFramework.Service.MeetingStatus.Running)
            {
                return MeetingState.Running;
            }
            if (status == SolnoRia.ClientFramework.Service.MeetingStatus.Prepared)
            {
                return MeetingState.Prepared;
            }
            if (status == SolnoRia.ClientFramework.Service.MeetingStatus.Paused)
            {
                return MeetingState.Paused;
            }
            return MeetingState.Ended;
        }


        /// <summary>
        /// Fetches the authorities from the service and maps each through CreateAuthorityModel; the
        /// new collection replaces the old one, dropping any unsaved rows.
        /// </summary>
        public async Task FetchAuthorities()
        {
            var authorities = await _ViewModel.Authority.GetRelatedAuthoritiesAsync();
            this.Authorities = new ObservableCollection<AuthorityModel>(authorities.Select(CreateAuthorityModel));
        }

        /// <summary>
        /// Resolves both delegate ids to delegate records and copies their details into
        /// AuthorityDelegateModel objects. A delegate that GetDelegate cannot find yields
        /// DelegateId 0 and null name fields.
        /// </summary>
        private AuthorityModel CreateAuthorityModel(AuthorityInfo authority)
        {
            // The ids arrive as strings and go through Int32.Parse, so a value that is not a whole
            // number throws here.
            var delegateFrom = _ViewModel.Delegate.GetDelegate(Int32.Parse(authority.DelegateFromId));
            var delegateTo = _ViewModel.Delegate.GetDelegate(Int32.Parse(authority.DelegateToId));

            // The meeting title is looked up from the local Meetings list, so an authority tied to
            // a meeting that is not in it gets a null title.
            return new AuthorityModel
            {
                Id = authority.Id,
                IsSelected = false,
                DelegateFrom = new AuthorityDelegateModel
                {
                    DelegateId = delegateFrom?.Id ?? 0,
                    FirstName = delegateFrom?.FirstName,
                    Name = delegateFrom?.Name,
                    MiddleName = delegateFrom?.MiddleName,
                    Title = delegateFrom?.Title,
                    City = delegateFrom?.City,
                    Country = delegateFrom?.Country,
                    Email = delegateFrom?.Email
                },
                DelegateTo = new AuthorityDelegateModel
                {
                    DelegateId = delegateTo?.Id ?? 0,
                    FirstName = delegateTo?.FirstName,
                    MiddleName = delegateTo?.MiddleName,
                    Name = delegateTo?.Name,
                    Title = delegateTo?.Title,
                    City = delegateTo?.City,
                    Country = delegateTo?.Country,
                    Email = delegateTo?.Email
                },
                RegistrationType = CreateAuthorityRegistrationType(authority.Type.Value),
                Duration = new Model.Duration
                {
                    IsTimePeriod = authority.IsTimePeriod ?? false,
                    From = authority.StartTime,
                    To = authority.EndTime,
                    MeetingId = authority.MeetingId,
                    MeetingTitle = CreateMeetingTitle(this.Meetings, authority.MeetingId)
                },
                AuthorityBadgeNumber = authority.BadgeNumber
            };
        }

        /// <summary>
        /// Returns an empty string when no meeting id is set and null when the id matches no loaded
        /// meeting; ids are compared ignoring case.
        /// </summary>
        private String CreateMeetingTitle(IList<AuthorityMeetingModel> meetings, String meetingId)
        {
            if (string.IsNullOrEmpty(meetingId))
            {
                return string.Empty;
            }
            return meetings.FirstOrDefault(x => x.Id.Equals(meetingId, StringComparison.InvariantCultureIgnoreCase))?.Title;
        }

        /// <summary>
        /// Reverse of CreateAuthorityType: service values 1 and 2 map to the first two registration
        /// types, and any other value maps to the badge-based type.
        /// </summary>
        private AuthorityRegistrationType CreateAuthorityRegistrationType(AuthorityInfo.TypeEnum type)
        {
            switch (type)
            {
                case AuthorityInfo.TypeEnum.NUMBER_1:  // VoteDuplication
                    return AuthorityRegistrationType.VoteDuplication;

                case AuthorityInfo.TypeEnum.NUMBER_2:  // PreRegistration
                    return AuthorityRegistrationType.PreRegistration;

                default:  // PreRegistrationViaAuthorityBadge
                    return AuthorityRegistrationType.PreRegistrationViaAuthorityBadge;
            }
        }

        /// <summary>
        /// Builds one DisplayColumn per DisplayColumnType value, reading each checked state through
        /// GetSetting; the key for a type is ConfigurationPrefix followed by that type's name.
        /// </summary>
        private void CreateDisplayColumns()
        {
            this.DisplayColumns =
                new ObservableCollection<DisplayColumn>(Enum.GetValues(typeof(DisplayColumnType))
                .Cast<DisplayColumnType>()
                .Select(x => new DisplayColumn(x, this.GetSetting($"{this.ConfigurationPrefix}{x}"))));
        }

        /// <summary>
        /// A missing key is first written as false, so every column ends up with a stored entry.
        /// The stored text is then parsed, and any value that does not parse as a boolean counts as
        /// false.
        /// </summary>
        private bool GetSetting(String key)
        {
            if (this._SettingsHelper.GetSetting(key) == null)
            {
                this._SettingsHelper.ChangeSetting(key, false);
            }
            return Boolean.TryParse(this._SettingsHelper.GetSetting(key), out bool value) ? value : false;
        }

        /// <summary>
        /// Stores the checked state of every column and then rebuilds DisplayColumns from the
        /// settings, so the list shown afterwards matches what was saved.
        /// </summary>
        private void ApplySettings()
        {
            foreach (var column in this.DisplayColumns)
            {
                this._SettingsHelper.ChangeSetting($"{this.ConfigurationPrefix}{column.Type}", column.IsChecked);
            }

            CreateDisplayColumns();
        }

        #endregion ::Fetch Methods::

        #region ::Popup Methods::

        /// <summary>
        /// Closes every popup before another opens: the per-row flags through each affected row's
        /// ResetPopup, and the four window-level flags.
        /// </summary>
        private void ResetPopups()
        {
            // Only rows that report an open popup are reset; this expects Authorities to be loaded
            // already.
            foreach (var authority in this.Authorities.Where(x => x.IsPopupOpen))
            {
                authority.ResetPopup();
            }

            this.IsDelegateFromPopupOpen = false;
            this.IsDelegateToPopupOpen = false;
            this.IsRegistrationTypePopupOpen = false;
            this.IsDurationPopupOpen = false;
        }

        /// <summary>
        /// Returns the cell at index currentCellIndex + 1 in the same row, or null when the cell or
        /// its row is missing. Example: the delegate-from handler passes 1, so it gets the row's
        /// cell at index 2.
        /// </summary>
        private GridViewCell GetNextCell(GridViewCell cell, int currentCellIndex)
        {
            if (cell?.ParentRow?.Cells == null) { return null; }
            return cell.ParentRow.Cells[currentCellIndex + 1] as GridViewCell;
        }

        /// <summary>
        /// The four Show methods follow the same order: reset all popups, set the edited row,
        /// anchor the popup on the clicked grid, then set the row flag and the window flag.
        /// </summary>
        private void ShowDelegateFrom(Grid placementTarget, AuthorityModel authority)
        {
            ResetPopups();
            this.PopupAuthorityModel = authority;
            this.DelegateFromPopup.PlacementTarget = placementTarget;
            authority.IsDelegateFromPopupOpen = true;
            this.IsDelegateFromPopupOpen = true;
        }

        private void ShowDelegateTo(Grid placementTarget, AuthorityModel authority)
        {
            ResetPopups();
            this.PopupAuthorityModel = authority;
            this.DelegateToPopup.PlacementTarget = placementTarget;
            authority.IsDelegateToPopupOpen = true;
            this.IsDelegateToPopupOpen = true;
        }

        private void ShowRegistrationType(Grid placementTarget, AuthorityModel authority)
        {
            ResetPopups();
            this.PopupAuthorityModel = authority;
            this.RegistrationTypePopup.PlacementTarget = placementTarget;
            authority.IsRegistrationTypePopupOpen = true;
            this.IsRegistrationTypePopupOpen = true;
        }

        private void ShowDuration(Grid placementTarget, AuthorityModel authority)
        {
            ResetPopups();
            this.PopupAuthorityModel = authority;
            this.DurationPopup.PlacementTarget = placementTarget;
            authority.IsDurationPopupOpen = true;
            this.IsDurationPopupOpen = true;
        }

        #endregion ::Popup Methods::

        #region ::Popup Events::

        /// <summary>
        /// Clicking a delegate-from cell records the cell after it as NextCell, so the Next step
        /// can open the delegate-to popup there.
        /// </summary>
        private void DelegateFrom_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var placementTarget = sender as Grid;
            if (placementTarget != null)
            {
                this.NextCell = GetNextCell(placementTarget.Parent as GridViewCell, 1);
                var authority = placementTarget.DataContext as AuthorityModel;
                if (authority != null)
                {
                    this.ShowDelegateFrom(placementTarget, authority);
                }
            }
        }

        /// <summary>
        /// Passes 2, so NextCell becomes the row's cell at index 3, where the registration-type
        /// popup opens in the following step.
        /// </summary>
        private void DelegateTo_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var placementTarget = sender as Grid;
            if (placementTarget != null)
            {
                this.NextCell = GetNextCell(placementTarget.Parent as GridViewCell, 2);
                var authority = placementTarget.DataContext as AuthorityModel;
                if (authority != null)
                {
                    this.ShowDelegateTo(placementTarget, authority);
                }
            }
        }

        /// <summary>
        /// Passes 3, so NextCell becomes the row's cell at index 4.
        /// </summary>
        private void RegistrationType_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var placementTarget = sender as Grid;
            if (placementTarget != null)
            {
                this.NextCell = GetNextCell(placementTarget.Parent as GridViewCell, 3);
                var authority = placementTarget.DataContext as AuthorityModel;
                if (authority != null)
                {
                    this.ShowRegistrationType(placementTarget, authority);
                }
            }
        }

        /// <summary>
        /// The duration popup is the last step in the chain, so there is no next cell to record.
        /// </summary>
        private void Duration_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var placementTarget = sender as Grid;
            if (placementTarget != null)
            {
                this.NextCell = null;
                var authority = placementTarget.DataContext as AuthorityModel;
                if (authority != null)
                {
                    this.ShowDuration(placementTarget, authority);
                }
            }
        }

        /// <summary>
        /// The four Closing handlers share one pattern: clear both open flags, apply the selection
        /// carried by the event (if any), save the row, then clear NextCell. When the event
        /// arguments are not of the expected type, the row is saved without changes.
        /// </summary>
        private async void ChooseDelegateFrom_Closing(object sender, RoutedEventArgs e)
        {
            var view = sender as ChooseDelegateView;
            if (view != null && view.Authority != null)
            {
                view.Authority.IsDelegateFromPopupOpen = false;
                this.IsDelegateFromPopupOpen = false;
                this.UpdateDelegateFrom(view.Authority, e as DelegateSelectedRoutedEventArgs);
                // Saving runs validation first, so closing a popup may show a rule message and
                // mark the row instead of storing it.
                await this.SaveAuthority(view.Authority);
                this.NextCell = null;
            }
        }

        private async void ChooseDelegateTo_Closing(object sender, RoutedEventArgs e)
        {
            var view = sender as ChooseDelegateView;
            if (view != null && view.Authority != null)
            {
                view.Authority.IsDelegateToPopupOpen = false;
                this.IsDelegateToPopupOpen = false;
                this.UpdateDelegateTo(view.Authority, e as DelegateSelectedRoutedEventArgs);
                await this.SaveAuthority(view.Authority);
                this.NextCell = null;
            }
        }

        private async void AuthorityRegistrationView_Closing(object sender, RoutedEventArgs e)
        {
            var view = sender as AuthorityRegistrationView;
            if (view != null && view.Authority != null)
            {
                view.Authority.IsRegistrationTypePopupOpen = false;
                this.IsRegistrationTypePopupOpen = false;
                this.UpdateRegistration(view.Authority, e as RegistrationSelectedRoutedEventArgs);
                await this.SaveAuthority(view.Authority);
                this.NextCell = null;
            }
        }

        /// <summary>
        /// Closing the duration popup applies the chosen period or meeting before saving.
        /// </summary>
        private async void AuthorityDurationView_Closing(object sender, RoutedEventArgs e)
        {
            var view = sender as AuthorityDurationView;
            if (view != null && view.Authority != null)
            {
                view.Authority.IsDurationPopupOpen = false;
                this.IsDurationPopupOpen = false;
                this.UpdateDuration(view.Authority, e as DurationSelectedRoutedEventArgs);
                await this.SaveAuthority(view.Authority);
                this.NextCell = null;
            }
        }

        #endregion ::Popup Events::

        #region ::Update/Save::

        /// <summary>
        /// A time-period duration keeps From and To and clears MeetingId to an empty string. A
        /// meeting duration clears From and To and takes the meeting id and title. Nothing changes
        /// when the event or its Duration is null.
        /// </summary>
        private void UpdateDuration(AuthorityModel authority, DurationSelectedRoutedEventArgs @event)
        {
            if (@event != null && @event.Duration != null)
            {
                authority.Duration.IsTimePeriod = @event.Duration.Type == AuthorityDurationType.TimePeriod;

                if (authority.Duration.IsTimePeriod)
                {
                    authority.Duration.From = @event.Duration.From;
                    authority.Duration.To = @event.Duration.To;
                    authority.Duration.MeetingId = string.Empty;
                }
                else
                {
                    authority.Duration.From = null;
                    authority.Duration.To = null;
                    authority.Duration.MeetingId = @event.Duration.MeetingId;
                    authority.Duration.MeetingTitle = @event.Duration.MeetingTitle;
                }
            }
        }

        /// <summary>
        /// Stores the row only when every rule passes; otherwise the row gets a warning indication
        /// and a localized message that matches the failing rule.
        /// </summary>
        private async Task SaveAuthority(AuthorityModel authority)
        {
            var result = await this.ValidateRules(authority);

            if (result == AuthorityRuleResult.OK)
            {
                authority.ShowWarningIndication = false;
                // An empty Id marks a row that has not been stored yet. It is removed before
                // CreateAuthority and comes back only through Handle(AuthorityRegistered), which
                // adds the stored record with its service id.
                if (String.IsNullOrEmpty(authority.Id))
                {
                    this.Authorities.Remove(authority);
                    try
                    {
                        await this.ViewModel.Authority.CreateAuthority(this.CreateAuthorityData(authority));
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex);
                        // When creating fails, the local row is put back with a warning, so the
                        // user's input is not lost.
                        this.Authorities.Add(authority);
                        authority.ShowWarningIndication = true;
                    }
                }
                else
                {
                    // Existing rows are updated in place on the service; any exception here is not
                    // caught in this method.
                    await this.ViewModel.Authority.UpdateAuthority(authority.Id, this.CreateAuthorityData(authority));
                }
            }
            else if (result == AuthorityRuleResult.TimePeriodFromLargerTo)
            {
                authority.ShowWarningIndication = true;
                CoCosMessageBox.Show(LocalTextHelper.GetLocText("FromDateLargerThanTillDate"), "", MessageButtonOption.OK, MessageType.Info, "");
            }
            else if (result == AuthorityRuleResult.DelegateRestrictedToMeeting)
            {
                authority.ShowWarningIndication = true;
                CoCosMessageBox.Show(LocalTextHelper.GetLocText("MeetingTimeOverlapOthers"), "", MessageButtonOption.OK, MessageType.Info, "");
            }
            else if (result == AuthorityRuleResult.DelegateRestrictedToTimePeriod)
            {
                authority.ShowWarningIndication = true;
                CoCosMessageBox.Show(LocalTextHelper.GetLocText("SelectedTimeOverlapOthers"), "", MessageButtonOption.OK, MessageType.Info, "");
            }
            else if (result == AuthorityRuleResult.AuthorityBadgeNumberOccupiedByDelegate)
            {
                authority.ShowWarningIndication = true;
                CoCosMessageBox.Show(LocalTextHelper.GetLocText("BadgeAlreadyUsedInDelegate"), "", MessageButtonOption.OK, MessageType.Info, "");
            }
            else if (result == AuthorityRuleResult.AuthorityBadgeNumberOccupiedByOtherAuthority)
            {
                authority.ShowWarningIndication = true;
                CoCosMessageBox.Show(LocalTextHelper.GetLocText("AuthorityBadgeUsedInMeeting"), "", MessageButtonOption.OK, MessageType.Info, "");
            }
            else if (result == AuthorityRuleResult.AuthorityCascading)
            {
                authority.ShowWarningIndication = true;
                CoCosMessageBox.Show(LocalTextHelper.GetLocText("AuthorityCascadingWarning"), "", MessageButtonOption.OK, MessageType.Info, "");
            }
        }

        /// <summary>
        /// Links the five rules so that each one's successor is the next, and hands the request to
        /// the time-period rule first.
        /// </summary>
        private async Task<AuthorityRuleResult> ValidateRules(AuthorityModel authority)
        {
            TimePeriodRule timePeriodRule = new TimePeriodRule();
            AuthorityDelegateFromMeetingRule authorityDelegateFromMeetingRule = new AuthorityDelegateFromMeetingRule();
            AuthorityDelegateFromTimePeriodRule authorityDelegateFromTimePeriodRule = new AuthorityDelegateFromTimePeriodRule();
            UniqueAuthorityBadgeRule uniqueAuthorityBadgeRule = new UniqueAuthorityBadgeRule();
            CascadingRule cascadingRule = new CascadingRule();

            timePeriodRule.SetSuccessor(authorityDelegateFromMeetingRule);
            authorityDelegateFromMeetingRule.SetSuccessor(authorityDelegateFromTimePeriodRule);
            authorityDelegateFromTimePeriodRule.SetSuccessor(uniqueAuthorityBadgeRule);
            uniqueAuthorityBadgeRule.SetSuccessor(cascadingRule);

            // Validation uses a fresh list of authorities from the service rather than the local
            // collection, so rows without an Id are not part of it.
            ICollection<AuthorityInfo> authoritiesInfo = await this._ViewModel.Authority.GetRelatedAuthoritiesAsync();

            return timePeriodRule.HandleRequest(new HandlerRequest(authority, authoritiesInfo, this.ViewModel.Delegate.AllDelegates));
        }

        /// <summary>
        /// Converts a row into the service shape. A missing meeting id or badge number becomes an
        /// empty string, IsExpired is always false, and a delegate that was never chosen is sent as
        /// id "0".
        /// </summary>
        private AuthorityData CreateAuthorityData(AuthorityModel model)
        {
            return new AuthorityData
            {
                DelegateFromId = model.DelegateFrom.DelegateId.ToString(),
                DelegateToId = model.DelegateTo.DelegateId.ToString(),
                Type = CreateAuthorityType(model.RegistrationType),
                IsTimePeriod = model.Duration.IsTimePeriod,
                StartTime = model.Duration.From,
                EndTime = model.Duration.To,
                MeetingId = model.Duration.MeetingId ?? string.Empty,
                IsExpired = false,
                BadgeNumber = model.AuthorityBadgeNumber ?? string.Empty
            };
        }

        /// <summary>
        /// Inverse of CreateAuthorityRegistrationType, so a type read from the service is written
        /// back with the same number.
        /// </summary>
        private AuthorityData.TypeEnum CreateAuthorityType(AuthorityRegistrationType type)
        {
            switch (type)
            {
                case AuthorityRegistrationType.VoteDuplication:
                    return AuthorityData.TypeEnum.NUMBER_1;

                case AuthorityRegistrationType.PreRegistration:
                    return AuthorityData.TypeEnum.NUMBER_2;

                default:
                    return AuthorityData.TypeEnum.NUMBER_3;
            }
        }

        /// <summary>
        /// Next from the delegate-from popup: applies the choice without saving, opens the
        /// delegate-to popup on the grid inside the event's NextCell, and moves NextCell one more
        /// cell along the row.
        /// </summary>
        private void ChooseDelegateFrom_Next(object sender, RoutedEventArgs e)
        {
            var view = sender as ChooseDelegateView;
            if (view != null && view.Authority != null)
            {
                var @event = e as DelegateSelectedRoutedEventArgs;
                if (@event != null)
                {
                    this.UpdateDelegateFrom(view.Authority, @event);

                    // ShowDelegateTo resets all popups first, which closes the delegate-from popup
                    // that raised this event.
                    this.ShowDelegateTo(@event.NextCell.FindChildByType<Grid>(), view.Authority);
                    this.NextCell = GetNextCell(@event.NextCell, 2);
                }
            }
        }

        /// <summary>
        /// Replaces the whole DelegateFrom model rather than editing its fields; nothing changes
        /// when no delegate was selected.
        /// </summary>
        private void UpdateDelegateFrom(AuthorityModel authority, DelegateSelectedRoutedEventArgs @event)
        {
            if (@event != null && @event.Delegate != null)
            {
                authority.DelegateFrom = new AuthorityDelegateModel
                {
                    DelegateId = @event.Delegate.Id,
                    Name = @event.Delegate.Name,
                    MiddleName = @event.Delegate.MiddleName,
                    FirstName = @event.Delegate.FirstName,
                    Title = @event.Delegate.Title,
                    City = @event.Delegate.City,
                    Country = @event.Delegate.Country,
                    Email = @event.Delegate.Email
                };
            }
        }

        /// <summary>
        /// Next from the delegate-to popup: applies the choice and opens the registration-type
        /// popup on the event's NextCell, again without saving.
        /// </summary>
        private void ChooseDelegateTo_NextStep(object sender, RoutedEventArgs e)
        {
            var view = sender as ChooseDelegateView;
            if (view != null && view.Authority != null)
            {
                var @event = e as DelegateSelectedRoutedEventArgs;
                if (@event != null)
                {
                    this.UpdateDelegateTo(view.Authority, @event);

                    this.ShowRegistrationType(@event.NextCell.FindChildByType<Grid>(), view.Authority);
                    this.NextCell = GetNextCell(@event.NextCell, 3);
                }
            }
        }

        /// <summary>
        /// Same copy as UpdateDelegateFrom, applied to DelegateTo.
        /// </summary>
        private void UpdateDelegateTo(AuthorityModel authority, DelegateSelectedRoutedEventArgs @event)
        {
            if (@event != null && @event.Delegate != null)
            {
                authority.DelegateTo = new AuthorityDelegateModel
                {
                    DelegateId = @event.Delegate.Id,
                    Name = @event.Delegate.Name,
                    MiddleName = @event.Delegate.MiddleName,
                    FirstName = @event.Delegate.FirstName,
                    Title = @event.Delegate.Title,
                    City = @event.Delegate.City,
                    Country = @event.Delegate.Country,
                    Email = @event.Delegate.Email
                };
            }
        }

        /// <summary>
        /// Next from the registration popup switches the row's flags to the duration step, applies
        /// the registration and opens the duration popup, which has no next cell.
        /// </summary>
        private void AuthorityRegistrationView_NextStep(object sender, RoutedEventArgs e)
        {
            var view = sender as AuthorityRegistrationView;
            if (view != null && view.Authority != null)
            {
                view.Authority.IsRegistrationTypePopupOpen = false;
                view.Authority.IsDurationPopupOpen = true;

                var @event = e as RegistrationSelectedRoutedEventArgs;
                if (@event != null)
                {
                    this.UpdateRegistration(view.Authority, @event);

                    this.ShowDuration(@event.NextCell.FindChildByType<Grid>(), view.Authority);
                }
            }
        }

        /// <summary>
        /// Sets the registration type and badge number together; nothing changes when the event
        /// carries no registration.
        /// </summary>
        private void UpdateRegistration(AuthorityModel authority, RegistrationSelectedRoutedEventArgs @event)
        {
            if (@event != null && @event.Registration != null)
            {
                authority.RegistrationType = @event.Registration.RegistrationType;
                authority.AuthorityBadgeNumber = @event.Registration.AuthorityBadgeNumber;
            }
        }
        #endregion ::Update/Save::

        #region ::Other methods::

        /// <summary>
        /// Adds an unsaved row with an empty Id, set by default to a time period from the next
        /// quarter hour to the same time one day later. It is stored only once a popup closes and
        /// the rules pass.
        /// </summary>
        private void AddNewAuthority_Click(object sender, RoutedEventArgs e)
        {
            this.Authorities.Add(new AuthorityModel
            {
                Duration = new Model.Duration
                {
                    IsTimePeriod = true,
                    MeetingId = null,
                    From = GetNextTime(),
                    To = GetNextTime().AddDays(1)
                }
            });
        }

        /// <summary>
        /// Rounds the current time up to the next quarter hour. Minute is 0 to 59, so Minute / 15
        /// is 0 to 3. Example: 10:07 gives 0 and returns 10:15, and 10:52 gives 3 and returns
        /// 11:00. At 23:50, AddHours carries the result into the next day.
        /// </summary>
        private DateTime GetNextTime()
        {
            var currentTime = System.DateTime.Now;
            switch (currentTime.Minute / 15)
            {
                case 0:
                    return new DateTime(currentTime.Year, currentTime.Month, currentTime.Day, currentTime.Hour, 15, 0);

                case 1:
                    return new DateTime(currentTime.Year, currentTime.Month, currentTime.Day, currentTime.Hour, 30, 0);

                case 2:
                    return new DateTime(currentTime.Year, currentTime.Month, currentTime.Day, currentTime.Hour, 45, 0);

                case 3:
                    return new DateTime(currentTime.Year, currentTime.Month, currentTime.Day, currentTime.Hour, 0, 0).AddHours(1);

                default:
                    throw new ApplicationException($"Failed to parse time: {currentTime}");
            }
        }

        /// <summary>
        /// Marks every row as selected, which RemoveAuthorities_Click reads.
        /// </summary>
        private void SelectAll_Click(object sender, RoutedEventArgs e)
        {
            foreach (var authority in this.Authorities)
            {
                authority.IsSelected = true;
            }
        }

        private void CloseWindow_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Unsaved selected rows are only removed from the grid. Stored selected rows are deleted
        /// through the service and leave the grid when the deletion events arrive.
        /// </summary>
        private async void RemoveAuthorities_Click(object sender, RoutedEventArgs e)
        {
            // This is a deferred query, so each later use reads the current contents of
            // Authorities.
            var itemsToRemove = this.Authorities.Where(x => x.IsSelected);
            if (itemsToRemove.Any())
            {
                // ToList takes a snapshot, because removing from the collection while the query
                // enumerates it would throw.
                foreach (var emptyAuthority in itemsToRemove.Where(x => String.IsNullOrEmpty(x.Id)).ToList())
                {
                    this.Authorities.Remove(emptyAuthority);
                }
                await this._ViewModel.Authority.DeleteAuthorities(itemsToRemove.Where(x => !String.IsNullOrEmpty(x.Id)).Select(x => x.Id).ToArray());
            }
        }

        #endregion ::Other methods::

        #region ::Event Handler::

        /// <summary>
        /// Ignores a record whose Id is already present, so a repeated event does not create a
        /// duplicate row.
        /// </summary>
        public void Handle(AuthorityRegistered message)
        {
            try
            {
                if (this.Authorities.Any(x => x.Id == message.RegisteredContent.Id)) { return; }

                this.Authorities.Add(CreateAuthorityModel(message.RegisteredContent.Translate<AuthorityInfo>()));
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
        }

        /// <summary>
        /// Ids that are not in the grid are skipped. If two rows share an id, SingleOrDefault
        /// throws, and the exception is logged.
        /// </summary>
        public void Handle(AuthoritiesDeleted message)
        {
            try
            {
                foreach (string id in message.DeletedIds)
                {
                    AuthorityModel authority = this.Authorities.SingleOrDefault(x => x.Id == id);
                    if (authority != null)
                    {
                        this.Authorities.Remove(authority);
                    }
                }
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
        }

        /// <summary>
        /// Replaces the row by removing it and adding a new model, so the updated row moves to the
        /// end of the collection. A record marked expired is only removed.
        /// </summary>
        public void Handle(AuthorityUpdated message)
        {
            try
            {
                AuthorityModel authority = this.Authorities.SingleOrDefault(x => x.Id == message.Id);
                if (authority != null)
                {
                    this.Authorities.Remove(authority);
                    if (!message.UpdatedAuthority.IsExpired)
                    {
                        AuthorityInfo authorityInfo = message.UpdatedAuthority.Translate<AuthorityInfo>();
                        // The Id comes from the message and is assigned to the translated record,
                        // so the new row keeps the same key.
                        authorityInfo.Id = message.Id;
                        this.Authorities.Add(CreateAuthorityModel(authorityInfo));
                    }
                }
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
        }

        /// <summary>
        /// Removes the single row with the deleted id; an unknown id leaves the grid unchanged.
        /// </summary>
        public void Handle(AuthorityDeleted message)
        {
            try
            {
                AuthorityModel authority = this.Authorities.SingleOrDefault(x => x.Id == message.Id);
                if (authority != null)
                {
                    this.Authorities.Remove(authority);
                }
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
        }

        /// <summary>
        /// Blocks until the meetings are fetched again; the meeting titles already stored on rows
        /// are not recomputed.
        /// </summary>
        public void Handle(MeetingsUpdated message)
        {
            this.FetchMeetings().Wait();
        }
        #endregion ::Event Handler::

        #region ::GridView Events::

        /// <summary>
        /// Removes these operators from the grid filter's choices and makes Contains the default
        /// for both filter conditions.
        /// </summary>
        private void AuthorityOverviewGridView_FilterOperatorsLoading(Object sender, FilterOperatorsLoadingEventArgs e)
        {
            e.AvailableOperators.Remove(FilterOperator.IsEqualTo);
            e.AvailableOperators.Remove(FilterOperator.IsNotEqualTo);
            e.AvailableOperators.Remove(FilterOperator.IsGreaterThan);
            e.AvailableOperators.Remove(FilterOperator.IsGreaterThanOrEqualTo);
            e.AvailableOperators.Remove(FilterOperator.IsLessThan);
            e.AvailableOperators.Remove(FilterOperator.IsLessThanOrEqualTo);
            e.AvailableOperators.Remove(FilterOperator.IsNull);
            e.AvailableOperators.Remove(FilterOperator.IsNotNull);
            e.AvailableOperators.Remove(FilterOperator.DoesNotContain);
            e.AvailableOperators.Remove(FilterOperator.IsContainedIn);
            e.AvailableOperators.Remove(FilterOperator.IsNotContainedIn);
            e.AvailableOperators.Remove(FilterOperator.IsEmpty);
            e.AvailableOperators.Remove(FilterOperator.IsNotEmpty);
            e.AvailableOperators.Remove(FilterOperator.StartsWith);
            e.AvailableOperators.Remove(FilterOperator.EndsWith);
            e.DefaultOperator1 = FilterOperator.Contains;
            e.DefaultOperator2 = FilterOperator.Contains;
        }
        #endregion ::GridView Events::

        /// <summary>
        /// Both delegate popups store the column choices the same way through ApplySettings.
        /// </summary>
        private void ChooseDelegateFrom_ApplySettings(object sender, RoutedEventArgs e)
        {
            this.ApplySettings();
        }

        private void ChooseDelegateTo_ApplySettings(object sender, RoutedEventArgs e)
        {
            this.ApplySettings();
        }

        /// <summary>
        /// Clicking the header asks every row with an open popup to raise its closing event. The
        /// ToList snapshot allows the collection to change while that happens, for example when
        /// saving removes an unsaved row.
        /// </summary>
        private void HeaderedContentControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            foreach(var authority in this.Authorities.Where(x => x.IsPopupOpen).ToList())
            {
                authority.RaiseTriggerClosingEvent();
            }
        }
    }
}
