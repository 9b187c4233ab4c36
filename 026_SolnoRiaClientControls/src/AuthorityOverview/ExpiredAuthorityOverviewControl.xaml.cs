/*
 * Shows expired authorities, and the meetings they refer to, in a Ribbon window with a Telerik
 * grid. The constructor applies a Telerik theme and subscribes to the event aggregator. It then
 * loads meetings and authorities on a background task, meetings first, because each authority's
 * meeting title is looked up in the Meetings collection. Both collections are replaced whole, and
 * PropertyChanged announces the swap to bindings. An AuthorityUpdated message appends a newly
 * expired authority that is not yet listed, a MeetingsUpdated message reloads meetings, and
 * closing the window ends the subscription.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Caliburn.Micro;
using SolnoRia.ClientControls.AuthorityOverview.Model;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Event.PreMeeting;
using SolnoRia.ClientFramework.Mapping;
using SolnoRia.ClientFramework.Services.EventPublisher;
using Fluent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;
using CoConServiceApiClient.Model;
using MeetingStatus = SolnoRia.ClientFramework.Service.MeetingStatus;
using Duration = SolnoRia.ClientControls.AuthorityOverview.Model.Duration;
using AuthorityInfo = CoConServiceApiClient.Model.AuthorityInfo;
using AuthorityData = CoConServiceApiClient.Model.AuthorityData;

namespace SolnoRia.ClientControls.AuthorityOverview
{
    using AuthorityRegistrationType = SolnoRia.ClientControls.AuthorityOverview.Model.AuthorityRegistrationType;
    using SolnoRia.ClientFramework.Service;
    public partial class ExpiredAuthorityOverviewControl : RibbonWindow, INotifyPropertyChanged, IHandle<AuthorityUpdated>, IHandle<MeetingsUpdated>
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the name of the calling property setter, so setters pass no
        /// argument.
        /// </summary>
        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The constructor assigns this field directly, so no PropertyChanged is raised for the
        /// view model during construction.
        /// </summary>
        private ClientViewModel _ViewModel;
        public ClientViewModel ViewModel
        {
            get => _ViewModel;

            set
            {
                _ViewModel = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Stays null until FetchAuthorities first completes; Handle(AuthorityUpdated) relies on
        /// that null to ignore messages that arrive earlier.
        /// </summary>
        private ObservableCollection<AuthorityModel> _Authorities;

        public ObservableCollection<AuthorityModel> Authorities
        {
            get => _Authorities;

            set
            {
                _Authorities = value;
                RaisePropertyChanged();
            }
        }

        private ObservableCollection<AuthorityMeetingModel> _Meetings;

        public ObservableCollection<AuthorityMeetingModel> Meetings
        {
            get => _Meetings;

            set
            {
                _Meetings = value;
                RaisePropertyChanged();
            }
        }

        public ExpiredAuthorityOverviewControl(ClientViewModel viewModel)
        {

            // The Windows8 palette and application theme are set before InitializeComponent so the
            // controls built from XAML are created with this theme.
            Telerik.Windows.Controls.Windows8Palette.Palette.AccentColor =
                (Color)ColorConverter.ConvertFromString("#a9abab");
            Telerik.Windows.Controls.Windows8Palette.Palette.MainColor =
                (Color)ColorConverter.ConvertFromString("#FFFFFFFF");
            Telerik.Windows.Controls.Windows8Palette.Palette.BasicColor =
                (Color)ColorConverter.ConvertFromString("#FFCCCCCC");
            Telerik.Windows.Controls.Windows8Palette.Palette.StrongColor =
                (Color)ColorConverter.ConvertFromString("#FF434343");
            Telerik.Windows.Controls.Windows8Palette.Palette.MarkerColor =
                (Color)ColorConverter.ConvertFromString("#FF2F2F2F");
            Telerik.Windows.Controls.StyleManager.ApplicationTheme = new Windows8Theme();

            InitializeComponent();
            _ViewModel = viewModel;
            // Subscribing after the view model is assigned means any delivered message can already
            // use it in FetchMeetings or CreateAuthorityModel.
            EventAggregatorUtility.GetInstance().Subscribe(this);

            // Loading runs off the UI thread. Meetings must load before authorities because
            // CreateMeetingTitle reads Meetings; if FetchMeetings throws, authorities are not
            // loaded at all.
            Task.Run(async () =>
            {
                try
                {
                    await FetchMeetings();
                    await FetchAuthorities();
                }
                catch (Exception ex)
                {
                    // MessageBox with this window as owner must run on the UI thread, hence the
                    // Dispatcher.
                    Dispatcher.Invoke(() => { MessageBox.Show(this, ex.Message); });
                }
            });
        }

        protected override void OnClosed(System.EventArgs e)
        {
            EventAggregatorUtility.GetInstance().Unsubscribe(this);
            base.OnClosed(e);
        }

        public async Task FetchMeetings()
        {
            var meetings = await _ViewModel.MeetingData.GetAllMeetingsAsync();
            
            // Ids become strings so they can be matched against an authority's string MeetingId. A
            // missing Start or End is replaced by the time of loading, not left empty.
            Meetings = new ObservableCollection<AuthorityMeetingModel>(meetings.Select(x => new AuthorityMeetingModel
            {
                Id = x.Id.ToString(),
                Start = x.Start ?? DateTime.Now,
                End = x.End ?? DateTime.Now,
                Title = x.Title,
                State = CreateMeetingState(x.StateParsed)
            }));
        }

        private MeetingState CreateMeetingState(MeetingStatus status)
        {
            // New meetings and those without a state are shown as Scheduled. Any status not tested here falls through
            // to Ended.
            if (status == MeetingStatus.New || status == MeetingStatus.None)
            {
                return MeetingState.Scheduled;
            }

            if (status == MeetingStatus.Running)
            {
                return MeetingState.Running;
            }

            if (status == MeetingStatus.Prepared)
            {
                return MeetingState.Prepared;
            }

            if (status == MeetingStatus.Paused)
            {
                return MeetingState.Paused;
            }

            return MeetingState.Ended;
        }

        public async Task FetchAuthorities()
        {
            // Each returned authority is mapped through CreateAuthorityModel, which reads the
            // current Meetings collection.
            var authorities = await _ViewModel.Authority.GetExpiredAuthoritiesAsync();
            Authorities = new ObservableCollection<AuthorityModel>(authorities.Select(CreateAuthorityModel));
        }

        private AuthorityModel CreateAuthorityModel(AuthorityInfo authority)
        {
            // int.Parse throws on a null or non-numeric id. A delegate that GetDelegate cannot
            // find yields a model with DelegateId 0 and null text fields, through the ?.
            // operators.
            var delegateFrom = _ViewModel.Delegate.GetDelegate(int.Parse(authority.DelegateFromId));
            var delegateTo = _ViewModel.Delegate.GetDelegate(int.Parse(authority.DelegateToId));
            // IsSelected starts false, and a null IsTimePeriod counts as false. Type must have a
            // value, since .Value is read without a check.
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
                    Email = delegateFrom?.Email,
                },
                DelegateTo = new AuthorityDelegateModel
                {
                    DelegateId = delegateTo?.Id ?? 0,
                    FirstName = delegateTo?.FirstName,
                    Name = delegateTo?.Name,
                    MiddleName = delegateTo?.MiddleName,
                    Title = delegateTo?.Title,
                    City = delegateTo?.City,
                    Country = delegateTo?.Country,
                    Email = delegateTo?.Email,
                },
                RegistrationType = CreateAuthorityRegistrationType(authority.Type.Value),
                Duration = new Duration
                {
                    IsTimePeriod = authority.IsTimePeriod != null && authority.IsTimePeriod.Value,
                    From = authority.StartTime,
                    To = authority.EndTime,
                    MeetingId = authority.MeetingId,
                    MeetingTitle = CreateMeetingTitle(Meetings, authority.MeetingId)
                },
                AuthorityBadgeNumber = authority.BadgeNumber
            };
        }

        /// <summary>
        /// Returns an empty string when the authority has no meeting, and null when the id matches
        /// no loaded meeting. For example, meetingId "ab12" matches a meeting whose Id is "AB12",
        /// because the comparison ignores case.
        /// </summary>
        private string CreateMeetingTitle(IList<AuthorityMeetingModel> meetings, string meetingId)
        {
            if (string.IsNullOrEmpty(meetingId))
            {
                return string.Empty;
            }

            return meetings.FirstOrDefault(x => x.Id.Equals(meetingId, System.StringComparison.InvariantCultureIgnoreCase))?.Title;
        }

        /// <summary>
        /// Duplication maps to VoteDuplication and PreRegistration to PreRegistration; every other
        /// type value maps to PreRegistrationViaAuthorityBadge.
        /// </summary>
        private AuthorityRegistrationType CreateAuthorityRegistrationType(AuthorityInfo.TypeEnum type)
        {
            if (type == AuthorityInfo.TypeEnum.Duplication)
            {
                return AuthorityRegistrationType.VoteDuplication;
            }

            return type == AuthorityInfo.TypeEnum.PreRegistration ? AuthorityRegistrationType.PreRegistration :
                AuthorityRegistrationType.PreRegistrationViaAuthorityBadge;
        }

        /// <summary>
        /// Strips the listed comparison, null, empty and prefix/suffix operators from each column's
        /// filter menu, then makes Contains the default for both filter conditions.
        /// </summary>
        private void AuthorityOverviewGridView_FilterOperatorsLoading(object sender, FilterOperatorsLoadingEventArgs e)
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

        private void CloseWindow_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Only adds entries: an authority already listed is neither updated nor removed, whatever
        /// the message says.
        /// </summary>
        public void Handle(AuthorityUpdated message)
        {
            if (Authorities == null)
            {
                return;
            }

            // SingleOrDefault throws if two listed authorities share the message's Id. A new entry
            // is added only when the updated authority reports itself expired.
            if (Authorities.SingleOrDefault(x => x.Id == message.Id) == null && message.UpdatedAuthority.IsExpired)
            {
                var updatedAuthority = message.UpdatedAuthority.Translate<AuthorityInfo>();
                // The message's Id is written onto the translated object so the added entry
                // matches later messages in the duplicate check above.
                updatedAuthority.Id = message.Id;
                Authorities.Add(CreateAuthorityModel(updatedAuthority));
            }
        }

        public void Handle(MeetingsUpdated message)
        {
            // Wait blocks the calling thread until meetings reload. Authorities already listed
            // keep the meeting titles resolved when they were created, since only Meetings is
            // replaced.
            FetchMeetings().Wait();
        }
    }
}
