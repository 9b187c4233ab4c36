/*
 * Dialog for setting authority options. It lists the titles of the view model's meetings, proposes
 * a two-hour period starting at the next full hour, and offers quarter-hour times of day bound
 * from XAML. Two check boxes are kept mutually exclusive, and Cancel only hides the window.
 */
using SolnoRia.ClientControls;
namespace SolnoRia.App.OperatorsTool
{
    using SolnoRia.ClientFramework;
    using SolnoRia.ClientFramework.Service;
    using Fluent;
    using System;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for AuthorityOptionsWindow.xaml
    /// </summary>
    public partial class AuthorityOptionsWindow : RibbonWindow
    {
        private DelegateManagementWindow delegateManagementwindow;

        private ObservableCollection<String> Titles { get; set; }
        public ObservableCollection<TimeSpan> FromDayTimes { get; set; }
        public ClientViewModel ViewModel { get; set; }

        public Meeting AuthorityTimePeriod { get; set; }

        public AuthorityOptionsWindow(ClientViewModel viewModel, DelegateManagementWindow delegateManagement)
        {
            this.delegateManagementwindow = new DelegateManagementWindow(viewModel);
            this.delegateManagementwindow = delegateManagement;
            this.ViewModel = viewModel;
            DataContext = this;
            this.Titles = new ObservableCollection<string>();
            // Must follow the ViewModel and Titles assignments, since GetTitles reads both.
            GetTitles();

            // At 14:37 this gives today 15:00 to 17:00; after 23:00 the start moves to tomorrow
            // 00:00.
            AuthorityTimePeriod = new Meeting { Start = DateTime.Today.AddHours(DateTime.Now.Hour + 1) };
            AuthorityTimePeriod.End = AuthorityTimePeriod.Start + new TimeSpan(2, 0, 0);

            this.FromDayTimes = new ObservableCollection<TimeSpan>();
            TimeSpan fromDayTime = new TimeSpan(0, 0, 0);
            // Builds 96 entries, 00:00 through 23:45.
            for (int i = 0; i < 24 * 4; i++)
            {
                FromDayTimes.Add(fromDayTime);
                fromDayTime += new TimeSpan(0, 15, 0);
            }

            this.InitializeComponent();
            // Set after InitializeComponent, because MeetingList exists only from then on.
            MeetingList.ItemsSource = this.Titles;
        }

        public void Button_OK_Click(object sender, RoutedEventArgs e)
        {

        }

        private void Button_Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Hiding keeps the instance alive so it can be shown again.
            Visibility = Visibility.Hidden;
        }

        public void GetTitles()
        {
            // Titles are copied once, duplicates included, so later changes to Meetings are not
            // reflected.
            foreach (var Meeting in ViewModel.MeetingData.Meetings)
            {
                Titles.Add(Meeting.Title);
            }
        }

        private void SpecifiedMeeting_Checked(object sender, RoutedEventArgs e)
        {
            // Unchecks the other option so only one choice stays selected.
            TimePeriod.IsChecked = false;
        }

        private void TimePeriod_Checked(object sender, RoutedEventArgs e)
        {
            SpecifiedMeeting.IsChecked = false;
        }

       
    }
}
