/*
 * Shows the license state for one LicenseMode. When the control is loaded, it asks the License
 * singleton for that mode, pushes validity into the IsLicensed dependency property, and fills
 * bindable text for the MAC address, expiry date and enabled modules. Mode must be set, for
 * example by a binding, before Loaded fires, because the check reads it only then. The plain
 * properties raise PropertyChanged so XAML bindings refresh.
 */
using SolnoRia.Processor;
using NLog;
using ServerShared;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using License = SolnoRia.Processor.License;

namespace SolnoRia
{
    /// <summary>
    /// Interaction logic for licensemessage.xaml
    /// </summary>
    public partial class LicenseMessage : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Defaults to false, so the control reads as unlicensed until CheckLicense runs.
        /// </summary>
        public static readonly DependencyProperty IsLicensedProperty =
            DependencyProperty.Register("IsLicensed", typeof(bool), typeof(LicenseMessage),
            new UIPropertyMetadata(false));

        public static readonly DependencyProperty ModeProperty =
            DependencyProperty.Register("Mode", typeof(LicenseMode), typeof(LicenseMessage),
            new PropertyMetadata(LicenseMode.NONE));

        private DateTime _LicenseValidDate;
        private string _ModuleMessage;
        private string _CuMacAddress;

        public LicenseMessage()
        {
            // Subscribed before InitializeComponent so the check runs on every Loaded, which WPF
            // raises again each time the control re-enters the visual tree.
            this.Loaded += LicenseMessage_Loaded;
            InitializeComponent();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public DateTime LicenseValidDate
        {
            get
            {
                return _LicenseValidDate;
            }

            set
            {
                _LicenseValidDate = value;
                RaisePropertyChanged("LicenseValidDate");
            }
        }

        public string ModuleMessage
        {
            get
            {
                return _ModuleMessage;
            }

            set
            {
                _ModuleMessage = value;
                RaisePropertyChanged("ModuleMessage");
            }
        }

        public string CuMacAddress
        {
            get
            {
                return _CuMacAddress;
            }

            set
            {
                _CuMacAddress = value;
                RaisePropertyChanged("CuMacAddress");
            }
        }

        private void LicenseMessage_Loaded(object sender, RoutedEventArgs e)
        {
            CheckLicense();
        }

        private void CheckLicense()
        {
            var license = License.GetInstance(Mode);
            // SetCurrentValue changes the value without replacing any binding or style setter on
            // IsLicensed, so an outer binding keeps working.
            SetCurrentValue(IsLicensedProperty, license.IsValid());
            CuMacAddress = License.MacAddress;
            // The note is written whether or not the license is valid; only the found-but-expired
            // case gets its own wording.
            if (license.IsFound && license.IsExpired)
            {
                txNote.Text = "license found, but expired.";
            }
            else
            {
                txNote.Text = "No valid license file found for this application.";
            }
            if (IsLicensed)
            {
                LicenseValidDate = license.ValidUntil;

                ModuleMessage = "";
                // Modules are sorted by name, and the enabled ones are joined with ", ", with the
                // trailing ", " replaced by a period. For example, enabled Vote and Agenda with
                // disabled Cam give "Agenda, Vote."; with none enabled the message stays empty.
                List<LicenseModule> list = license.GetModules();
                list.Sort(delegate (LicenseModule x, LicenseModule y)
                {
                    return x.GetName().CompareTo(y.GetName());
                });
                foreach (LicenseModule currModule in list)
                {
                    if (currModule.IsEnabled())
                    {
                        ModuleMessage += currModule.GetName() + ", ";
                    }
                }

                if (ModuleMessage != "")
                {
                    ModuleMessage = ModuleMessage.Remove(ModuleMessage.Length - 2);
                    ModuleMessage += ".";
                }
            }
        }

        public bool IsLicensed
        {
            get { return (bool)GetValue(IsLicensedProperty); }
            set { SetValue(IsLicensedProperty, value); }
        }

        public LicenseMode Mode
        {
            get { return (LicenseMode)GetValue(ModeProperty); }
            set { SetValue(ModeProperty, value); }
        }
    }
}
