/*
 * Dialog that holds a LicenseMode for its XAML to bind to and closes on OK; the mode is fixed by
 * the constructor, and the window is its own DataContext.
 */
using SolnoRia.Processor;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace SolnoRia
{
    /// <summary>
    /// Interaction logic for LicenseWindow.xaml
    /// </summary>
    public partial class LicenseWindow : Window, INotifyPropertyChanged
    {
        private LicenseMode _Mode;

        public LicenseWindow(LicenseMode mode)
        {
            // Assigned before InitializeComponent so the value is already there when the XAML
            // bindings first read it; the setter raises PropertyChanged only when the mode
            // actually changes.
            Mode = mode;
            InitializeComponent();
            this.DataContext = this;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public LicenseMode Mode
        {
            get
            {
                return _Mode;
            }

            set
            {
                if (_Mode == value)
                    return;
                _Mode = value;
                RaisePropertyChanged("Mode");
            }
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
