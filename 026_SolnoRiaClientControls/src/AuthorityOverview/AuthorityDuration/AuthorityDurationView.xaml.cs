/*
 * Lets the user pick how long an authority holds, either a date range or one meeting, and hands
 * the result to the overview. Setting Authority copies its current duration into the radio
 * buttons, date pickers and meeting box. Pressing close builds a new AuthorityDurationModel from
 * whatever the controls hold at that moment and raises Closing with it, so the view never changes
 * the Authority it was given.
 */
using System.Linq;
using System.Windows;
using SolnoRia.ClientControls.AuthorityOverview.Model;

namespace SolnoRia.ClientControls.AuthorityOverview.AuthorityDuration
{
    /// <summary>
    /// Picks how long an authority holds: a time period or one of the meetings of the overview (its Meetings, the
    /// data context). Closing hands the choice on.
    /// </summary>
    public partial class AuthorityDurationView
    {
        /// <summary>
        /// WPF calls the change callback only when the value actually changes, so assigning the
        /// same AuthorityModel again does not refresh the controls.
        /// </summary>
        public static readonly DependencyProperty AuthorityProperty = DependencyProperty.Register(
            "Authority", typeof(AuthorityModel), typeof(AuthorityDurationView), new PropertyMetadata((d, e) => ((AuthorityDurationView)d).Show((AuthorityModel)e.NewValue)));

        /// <summary>
        /// Bubble routing lets a parent of the view catch Closing without holding a reference to
        /// the view.
        /// </summary>
        public static readonly RoutedEvent ClosingEvent =
            EventManager.RegisterRoutedEvent("Closing", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AuthorityDurationView));

        public AuthorityDurationView()
        {
            InitializeComponent();
        }

        public AuthorityModel Authority
        {
            get { return (AuthorityModel)GetValue(AuthorityProperty); }
            set { SetValue(AuthorityProperty, value); }
        }

        public event RoutedEventHandler Closing
        {
            add { AddHandler(ClosingEvent, value); }
            remove { RemoveHandler(ClosingEvent, value); }
        }

        private void Show(AuthorityModel authority)
        {
            // A null authority or a null duration selects the time period, clears both dates and
            // selects no meeting.
            var duration = authority?.Duration;
            RbTimePeriod.IsChecked = duration == null || duration.IsTimePeriod;
            RbMeeting.IsChecked = !RbTimePeriod.IsChecked;
            FromPicker.SelectedDate = duration?.From;
            ToPicker.SelectedDate = duration?.To;
            // The meeting is matched by Id among the items the box already holds. If the items are
            // not loaded yet, or no Id matches, SelectedItem becomes null.
            MeetingBox.SelectedItem = MeetingBox.Items.OfType<AuthorityMeetingModel>().FirstOrDefault(m => m.Id == duration?.MeetingId);
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            var meeting = MeetingBox.SelectedItem as AuthorityMeetingModel;
            // From, To and the meeting are passed whichever type is chosen. MeetingId and
            // MeetingTitle are null when no meeting is selected, and an unset IsChecked counts as
            // Meeting.
            RaiseEvent(new DurationSelectedRoutedEventArgs(ClosingEvent, new AuthorityDurationModel
            {
                Type = RbTimePeriod.IsChecked == true ? AuthorityDurationType.TimePeriod : AuthorityDurationType.Meeting,
                From = FromPicker.SelectedDate,
                To = ToPicker.SelectedDate,
                MeetingId = meeting?.Id,
                MeetingTitle = meeting?.Title
            }));
        }
    }
}
