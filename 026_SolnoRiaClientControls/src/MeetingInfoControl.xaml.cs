/*
 * Backs a meeting panel that lists prepared meetings within a FromDate–TillDate range and holds
 * the fields for creating a user meeting. The constructor fills FromDayTimes with the times of day
 * and hooks Loaded. On each Loaded, the control attaches the room-state handler the first time
 * only, sets the title from localization, resets the range to today through tomorrow, and queues a
 * reload through delayedEvent. Date picker changes, the refresh button and a room state of
 * NoMeetingActive all reload through getPreparedMeetings. That method calls
 * ViewModel.MeetingData.RefreshAllMeetings while the busy indicator is shown. The list filter
 * keeps only non-template meetings.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Button = System.Windows.Controls.Button;
using UserControl = System.Windows.Controls.UserControl;
using SolnoRia.ClientFramework.ViewModel;
using NLog;
using System.Windows.Data;
using WPFLocalizeExtension.Extensions;
using NLog.LayoutRenderers;
using SolnoRia.ClientFramework;

namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;
    public partial class MeetingInfoControl : UserControl
    {
        #region Dependency Properties

        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register("ViewModel", typeof(ClientViewModel), typeof(MeetingInfoControl));

        public ClientViewModel ViewModel
        {
            get { return (ClientViewModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }

        /// <summary>
        /// FromOffset and TillOffset have no metadata, so they default to TimeSpan.Zero.
        /// </summary>
        public static readonly DependencyProperty FromOffsetProperty = DependencyProperty.Register("FromOffset", typeof(TimeSpan), typeof(MeetingInfoControl));

        public TimeSpan FromOffset
        {
            get { return (TimeSpan)GetValue(FromOffsetProperty); }
            set { SetValue(FromOffsetProperty, value); }
        }

        public static readonly DependencyProperty TillOffsetProperty = DependencyProperty.Register("TillOffset", typeof(TimeSpan), typeof(MeetingInfoControl));
        public TimeSpan TillOffset
        {
            get { return (TimeSpan)GetValue(TillOffsetProperty); }
            set { SetValue(TillOffsetProperty, value); }
        }

        /// <summary>
        /// DateTime.Now.Date is read once, when the static field is initialized, not per instance.
        /// Every control therefore defaults to the same date, even one created on a later day.
        /// </summary>
        public static readonly DependencyProperty FromDateProperty = DependencyProperty.Register("FromDate", typeof(DateTime), typeof(MeetingInfoControl), new UIPropertyMetadata(DateTime.Now.Date));

        public DateTime FromDate
        {
            get { return (DateTime)GetValue(FromDateProperty); }
            set { SetValue(FromDateProperty, value); }
        }

        public static readonly DependencyProperty TillDateNewProperty = DependencyProperty.Register("TillDateNew", typeof(DateTime), typeof(MeetingInfoControl), new UIPropertyMetadata(DateTime.Now.Date));

        public DateTime TillDateNew
        {
            get { return (DateTime)GetValue(TillDateNewProperty); }
            set { SetValue(TillDateNewProperty, value); }
        }

        public static readonly DependencyProperty FromDateNewProperty = DependencyProperty.Register("FromDateNew", typeof(DateTime), typeof(MeetingInfoControl), new UIPropertyMetadata(DateTime.Now.Date));

        public DateTime FromDateNew
        {
            get { return (DateTime)GetValue(FromDateNewProperty); }
            set { SetValue(FromDateNewProperty, value); }
        }

        public static readonly DependencyProperty TillDateProperty = DependencyProperty.Register("TillDate", typeof(DateTime), typeof(MeetingInfoControl),
                        new UIPropertyMetadata(DateTime.Now.Date));
        public DateTime TillDate
        {
            get { return (DateTime)GetValue(TillDateProperty); }
            set { SetValue(TillDateProperty, value); }
        }

        //User Meeting Creation
        public static readonly DependencyProperty UserMeetingTitleProperty = DependencyProperty.Register("UserMeetingTitle", typeof(string), typeof(MeetingInfoControl), new UIPropertyMetadata(""));
        public string UserMeetingTitle
        {
            get { return (string)GetValue(UserMeetingTitleProperty); }
            set { SetValue(UserMeetingTitleProperty, value); }
        }

        public static readonly DependencyProperty UserMeetingDescriptionProperty = DependencyProperty.Register("UserMeetingDescription", typeof(string), typeof(MeetingInfoControl), new UIPropertyMetadata(""));
        public string UserMeetingDescription
        {
            get { return (string)GetValue(UserMeetingDescriptionProperty); }
            set { SetValue(UserMeetingDescriptionProperty, value); }
        }

        public static readonly DependencyProperty SelectedTemplateProperty = DependencyProperty.Register(
            "SelectedTemplate", typeof(Meeting), typeof(MeetingInfoControl), new UIPropertyMetadata(null));

        public Meeting SelectedTemplate
        {
            get { return (Meeting)GetValue(SelectedTemplateProperty); }
            set { SetValue(SelectedTemplateProperty, value); }
        }

        public static readonly DependencyProperty SelectedPreparedMeetingProperty = DependencyProperty.Register(
           "SelectedPreparedMeeting", typeof(Meeting), typeof(MeetingInfoControl), new UIPropertyMetadata(null));

        public Meeting SelectedPreparedMeeting
        {
            get { return (Meeting)GetValue(SelectedPreparedMeetingProperty); }
            set { SetValue(SelectedPreparedMeetingProperty, value); }
        }
        /// <summary>
        /// This defaults to true, so a new user meeting counts as temporary unless the flag is
        /// cleared.
        /// </summary>
        public static readonly DependencyProperty UserMeetingIsTemporaryProperty = DependencyProperty.Register("UserMeetingIsTemporary", typeof(bool), typeof(MeetingInfoControl), new UIPropertyMetadata(true));
        public bool UserMeetingIsTemporary
        {
            get { return (bool)GetValue(UserMeetingIsTemporaryProperty); }
            set { SetValue(UserMeetingIsTemporaryProperty, value); }
        }

        /// <summary>
        /// FromDayTimes is created before InitializeComponent, so bindings set up there find a
        /// collection. The Adds that follow reach them through collection change notifications.
        /// </summary>
        public ObservableCollection<TimeSpan> FromDayTimes { get; set; }

        DeferredUIEvent delayedEvent;
        #endregion

        #region Constructor
        public MeetingInfoControl()
        {
            // DatePicker_SelectedDateDelayed is the handler behind delayedEvent. Both date-picker
            // changes and InitPreparedMeetingTab go through it.
            delayedEvent = new DeferredUIEvent(new EventHandler(DatePicker_SelectedDateDelayed), 2, Dispatcher);
            FromDayTimes = new ObservableCollection<TimeSpan>();
            InitializeComponent();

            TimeSpan time = new TimeSpan(0, 0, 0);

            // 96 steps of 15 minutes cover one day. The entries run from 00:00 to 23:45 (95 × 15 =
            // 1425 minutes), and 24:00 is never added.
            for (int iterator = 0; iterator < 96; iterator++)
            {
                //FromDayTimes es una propiedad donde se guardan todos los intervalos de hora posibles para una reunion
                FromDayTimes.Add(time);
                time += new TimeSpan(0, 15, 0);
            }
            this.Loaded += MeetingBackstage_Loaded;
        }

        /// <summary>
        /// loaded gates every reload until the first Loaded event. firstTimeLoaded exists because
        /// Loaded can fire again when the control re-enters the visual tree, and the state handler
        /// must be attached only once.
        /// </summary>
        volatile bool loaded = false;
        volatile bool firstTimeLoaded = true;
        private void MeetingBackstage_Loaded(object sender, RoutedEventArgs e)
        {
            // In the designer, the handler returns before loaded is set or ViewModel is touched.
            if (DesignerProperties.GetIsInDesignMode(this)) return;

            loaded = true;
            if (firstTimeLoaded)
            {
                firstTimeLoaded = false;
                ViewModel.MeetingData.ConferenceInRoomStateChanged += ConferenceInRoomStateChanged;
            }

            string newMeetingTitle;
            // The localized title is resolved on every Loaded and overwrites whatever
            // UserMeetingTitle held before.
            new LocTextExtension("Localization:Clients:Title").ResolveLocalizedValue(out newMeetingTitle);
            UserMeetingTitle = newMeetingTitle;
            InitPreparedMeetingTab();
        }

        private void InitPreparedMeetingTab()
        {
            SetCurrentValue(FromDateProperty, DateTime.Now.Date);
            // For example, loading at 15:30 sets FromDate to 00:00 today and TillDate to 00:00 the
            // next day. SetCurrentValue changes the values without replacing any bindings on these
            // properties.
            SetCurrentValue(TillDateProperty, DateTime.Now.Date + new TimeSpan(24 * 1, 0, 0));
            SolnoRiaBussyIndicator_prepared.IsBusy = true;
            // The busy indicator is switched on before the queued reload. getPreparedMeetings
            // switches it off when RefreshAllMeetings returns normally.
            delayedEvent.OnEvent(this, null);
        }
        #endregion

        #region Event-Invokation
        private void Button_Click_Refresh(object sender, RoutedEventArgs e)
        {
            getPreparedMeetings();
        }

        /// <summary>
        /// Reloads prepared meetings once the room's conference state goes back to no meeting active.
        /// </summary>
        private void ConferenceInRoomStateChanged(ConferenceStatus status)
        {
            // The current ConferenceInRoomState is read from the view model; the status argument
            // is not used.
            if (ViewModel.MeetingData.ConferenceInRoomState == ConferenceStatus.NoMeetingActive)
                getPreparedMeetings();
        }
        #endregion

        #region Members

        /// <summary>
        /// Nothing is reloaded until Loaded has run. If RefreshAllMeetings throws, the exception is
        /// discarded and IsBusy stays true.
        /// </summary>
        private void getPreparedMeetings()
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
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Items that are not Meeting objects are rejected along with template meetings, so only
        /// prepared meetings appear.
        /// </summary>
        private void CollectionViewSource_FilterPrepared(object sender, FilterEventArgs e)
        {
            Meeting currentMeetingInList = e.Item as Meeting;
            if (currentMeetingInList == null || currentMeetingInList.IsTemplateMeeting)
            {
                e.Accepted = false;
                return;
            }
            e.Accepted = true;

        }

        /// <summary>
        /// Date changes before the first Loaded, such as those raised during InitializeComponent,
        /// neither show the indicator nor queue a reload.
        /// </summary>
        private void DatePicker_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            if (loaded)
            {
                SolnoRiaBussyIndicator_prepared.IsBusy = true;
                delayedEvent.OnEvent(sender, e);
            }
        }

        private void DatePicker_SelectedDateDelayed(object sender, EventArgs e)
        {
            if (loaded)
            {
                getPreparedMeetings();
            }
        }


        #endregion
    }
}
