/*
 * Lists the delegates present in the view model's opened meeting, meaning the meeting users that
 * have both a User and a Seat. The constructor fills the list before InitializeComponent so the
 * markup can bind to a ready collection. PresentDelegatesInMeeting raises PropertyChanged when it
 * is replaced.
 */
namespace SolnoRia.ClientControls.PrintPages
{
    using System;
    using System.Collections.ObjectModel;

    using SolnoRia.ClientFramework;
    using SolnoRia.ClientFramework.Service;

    public partial class PresentDelegates : System.Windows.Controls.UserControl, System.ComponentModel.INotifyPropertyChanged
    {
        #region PropertyChanged
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(String propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler temp = this.PropertyChanged;
            if (temp != null)
            {
                temp.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        public ClientViewModel ViewModel { get; set; }

        private ObservableCollection<MeetingUser> _PresentDelegatesInMeeting;
        public ObservableCollection<MeetingUser> PresentDelegatesInMeeting
        {
            get { return this._PresentDelegatesInMeeting; }
            set
            {
              // The change is skipped only when the stored collection is non-null and Equals the
              // new one. While the field is still null, every assignment, even of null, stores the
              // value and raises the event.
              if(this._PresentDelegatesInMeeting != null && this._PresentDelegatesInMeeting.Equals(value)) return;
              this._PresentDelegatesInMeeting = value;
              this.RaisePropertyChanged("PresentDelegatesInMeeting");
            }
        }

        #region Konstruktor
        public PresentDelegates(ClientViewModel viewModel)
        {
            this.ViewModel = viewModel;
            // Filling the collection before InitializeComponent means the markup sees the full
            // list when it first binds.
            this.GetPresentDelegates();
            this.InitializeComponent();
        }

        private void GetPresentDelegates()
        {
            // A fresh collection is assigned on each call, so the result is an empty list rather
            // than null when no meeting is open.
            this.PresentDelegatesInMeeting = new ObservableCollection<MeetingUser>();

            Meeting meeting = this.ViewModel.MeetingData.OpenedMeeting;
            if (meeting != null)
            {
                foreach (MeetingUser meetingUser in meeting.MeetingUsers)
                {
                    // A user counts as present only with both a User and a Seat; a user missing
                    // either is left off the printout.
                    if (meetingUser.User != null && meetingUser.Seat != null)
                    {
                        this.PresentDelegatesInMeeting.Add(meetingUser);
                    }
                }
            }
        } 
        #endregion
    }
}
