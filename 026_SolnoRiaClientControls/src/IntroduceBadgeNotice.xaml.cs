/*
 * A modal notice window that holds the client view model and a three-state "show this notice in
 * future" flag for bindings, and closes with a positive dialog result when OK is clicked. Both
 * properties raise PropertyChanged only when the value actually changes.
 */
using SolnoRia.ClientFramework;
using System.ComponentModel;
using System.Windows;

namespace SolnoRia.ClientControls {
    using SolnoRia.ClientFramework.Service;
    /// <summary>
    /// Interaction logic for IntroduceBadgeNotice.xaml
    /// </summary>
    public partial class IntroduceBadgeNotice : Fluent.RibbonWindow, INotifyPropertyChanged {
        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion //Events

        #region Properties

        private ClientViewModel _ViewModel;
        public ClientViewModel ViewModel {
            get { return _ViewModel; }
            set {
                // Skips assignment and notification when the new value equals the current one; a
                // null current value always accepts the new one.
                if (_ViewModel != null && _ViewModel.Equals(value))
                { return; }
                this._ViewModel = value;
                RaisePropertyChanged("ViewModel");
            }
        }

        private bool? _IsShownNoticeInFurture;
        public bool? IsShownNoticeInFurture {
            get { return _IsShownNoticeInFurture; }
            set {
                // The equality shortcut applies only when a value is already set, so assigning
                // null over null still raises the notification.
                if (_IsShownNoticeInFurture.HasValue && _IsShownNoticeInFurture.Equals(value))
                { return; }
                this._IsShownNoticeInFurture = value;
                RaisePropertyChanged("IsShownNoticeInFurture");
            }
        }
        #endregion //Properties

        #region Construction and initialization

        public IntroduceBadgeNotice(ClientViewModel viewModel) {
            // Assigned before InitializeComponent so that bindings created during XAML loading
            // already see the view model.
            this.ViewModel = viewModel;
            InitializeComponent();
        }

        #endregion //Construction and initialization

        private void Ok_Click(object sender, RoutedEventArgs e) {            
            // WPF allows setting DialogResult only on a window opened with ShowDialog, so this
            // window is meant to be shown modally.
            DialogResult = true;
            this.Close();
        }
    }
}
