/*
 * Shows the opened meeting's status and offers a button to save it as a template. On load, it
 * makes sure an opened meeting exists. It then enables the button only when the database is
 * connected and the meeting's state reads "Running". Clicking sets IsBusy. The save is handed to
 * the view model with a callback that clears IsBusy, and bindings follow it through
 * PropertyChanged.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.ViewModel;

namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;
    public partial class MeetingStatus : UserControl, INotifyPropertyChanged
    {
        #region Dependency Properties

        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register("ViewModel", typeof(ClientViewModel), typeof(MeetingStatus));

        public ClientViewModel ViewModel
        {
            get { return (ClientViewModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }

        #endregion

        #region INotifyPropertyChanged-Interface
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region Properties

        private bool _isBusy;

        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                // Setting the value it already holds raises no notification.
                if (_isBusy.Equals(value)) return;
                _isBusy = value;
                RaisePropertyChanged("IsBusy");
            }
        }

        #endregion

        public MeetingStatus()
        {
            InitializeComponent();
        }

        private void BtnSaveAsTemplate_OnClick(object sender, RoutedEventArgs e)
        {
            IsBusy = true;
            // IsBusy goes back to false only when the view model invokes this callback.
            ViewModel.MeetingData.SaveOpenedMeetingAsTemplate(true, () => IsBusy = false);
        }
        
        private void MeetingStatus_OnLoaded(object sender, RoutedEventArgs e)
        {
            // An empty Meeting is put in place when none is open, so the state check below has an
            // object to read.
            if (ViewModel.MeetingData.OpenedMeeting == null)
            {
                ViewModel.MeetingData.OpenedMeeting = new Meeting();
            }
            if (ViewModel.IsDatabaseConnected)
            {

                // The state's string form must be exactly "Running"; the comparison is
                // case-sensitive. The button is only set here on load, so a later state change
                // does not update it.
                if (ViewModel.MeetingData.OpenedMeeting.StateParsed.ToString() == "Running" )
                {
                    btnSaveAsTemplate.IsEnabled = true;
                }
                else
                {
                    btnSaveAsTemplate.IsEnabled = false;
                }
            }
            else
            {
                btnSaveAsTemplate.IsEnabled = false;
            }

        }
    }
}
