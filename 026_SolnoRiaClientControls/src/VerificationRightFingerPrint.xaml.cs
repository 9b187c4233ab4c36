/*
 * Runs a fingerprint enrollment scan for one finger on a background task started by the
 * constructor, then checks the new template against every stored print of every delegate in the
 * view model. Before scanning it opens a device session that fits the device's security model and
 * loads calibration data if the device needs it. Delegates with a matching print are collected
 * into DuplicateFingerPrint and shown through ItemsSources, and the template is raised as hex with
 * its finger position through TransfEventRight. Status properties raise PropertyChanged for the
 * XAML bindings, and direct changes to controls go through the Dispatcher. The Cancel and Save
 * buttons set IsCancel, IsSave or IsRescan and close the window.
 */
using SolnoRia.ClientFramework;
using QuasaVo;
using QuasaVo.Biometrics;
using QuasaVo.Devices;
using QuasaVo.System;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ServiceModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Fluent;
using System.Windows.Threading;
using System.Threading;
using System.Threading.Tasks;
using SolnoRia.ClientFramework.Extensions;

namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;
    /// <summary>
    /// Interaction logic for VerificationRightFingerPrint.xaml
    /// </summary>
    public partial class VerificationRightFingerPrint : RibbonWindow, INotifyPropertyChanged
    {
        // Identifier of unique default CAK; identifer must be null terminated.
        private static String g_DefaultCAKIdentifier_string = "DefaultCAKKey1\0";
        /// <summary>
        /// The ASCII bytes keep the trailing terminator character, so the array is one byte longer
        /// than the visible identifier; GetDeviceCapabilities passes it to OpenSession for the
        /// Model65200CakOnly security model.
        /// </summary>
        private Byte[] g_DefaultCAKIdentifier = System.Text.Encoding.ASCII.GetBytes(g_DefaultCAKIdentifier_string);
        /// <summary>
        /// Key passed together with g_DefaultCAKIdentifier to OpenSession; the two arrays are
        /// always used as a pair.
        /// </summary>
        private Byte[] g_DefaultCAK = new Byte[] {
                0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
            };

        // Default authentication key 1 identifier; identifier must be null terminated.
        private static String NBDEVICE_65100_AUTH1_ID_string = "AUTH1\0";
        /// <summary>
        /// Identifier bytes, terminator included, that GetDeviceCapabilities passes to OpenSession
        /// for the Model65100 security model.
        /// </summary>
        private Byte[] NBDEVICE_65100_AUTH1_ID = System.Text.Encoding.ASCII.GetBytes(NBDEVICE_65100_AUTH1_ID_string);
        /// <summary>
        /// Key passed together with NBDEVICE_65100_AUTH1_ID when opening a Model65100 session.
        /// </summary>
        private Byte[] defaultAuthKey1 = new Byte[] {
                0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
            };


        /// <summary>
        /// Receives the exceptions caught by the background scan task and by SetCalibrationBlob;
        /// neither path shows those errors to the user.
        /// </summary>
        private readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null-conditional call lets the setters run when nothing is bound; every setter that
        /// uses it raises the event even when the new value equals the old one.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public ClientViewModel ViewModel { get; set; }

        /// <summary>
        /// The string is the hex-encoded serialized template and the int is the
        /// NBBiometricsFingerPosition cast to int.
        /// </summary>
        public delegate void TransfDelegateRight(string value, int id);

        public event TransfDelegateRight TransfEventRight;
        /// <summary>
        /// Registered under the name "ItemsSources" to match the CLR wrapper, so bindings must use
        /// that name; it stays null until the scan task assigns DuplicateFingerPrint on the UI
        /// thread.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSources", typeof(ObservableCollection<User>), typeof(VerificationRightFingerPrint), new PropertyMetadata(null));

        private NBDevice _NBDevice;
        public NBDevice NBDevice
        {
            get
            {
                return _NBDevice;
            }
            set
            {
                _NBDevice = value;
                RaisePropertyChanged("NBDevice");
            }
        }

        private bool _IsFinishFingerPrint;
        public bool IsFinishFingerPrint
        {
            get
            {
                return _IsFinishFingerPrint;
            }
            set
            {
                _IsFinishFingerPrint = value;
                RaisePropertyChanged("IsFinishFingerPrint");
            }
        }
        /// <summary>
        /// Set to true when any stored print matches the new template, or when a print without
        /// matches finishes while the Save button reads Rescan.
        /// </summary>
        private bool _IsEroorFingerPrint;
        public bool IsEroorFingerPrint
        {
            get
            {
                return _IsEroorFingerPrint;
            }
            set
            {
                _IsEroorFingerPrint = value;
                RaisePropertyChanged("IsEroorFingerPrint");
            }
        }
        private string _FingerPrintLabelMessage;
        public string FingerPrintLabelMessage
        {
            get
            {
                return _FingerPrintLabelMessage;
            }
            set
            {
                _FingerPrintLabelMessage = value;
                RaisePropertyChanged("FingerPrintLabelMessage");
            }
        }
        private bool _IsCancel;
        public bool IsCancel
        {
            get
            {
                return _IsCancel;
            }
            set
            {
                _IsCancel = value;
                RaisePropertyChanged("IsCancel");
            }
        }
        private string _NBbiometricsStatus;
        public string NBbiometricsStatus
        {
            get
            {
                return _NBbiometricsStatus;
            }
            set
            {
                _NBbiometricsStatus = value;
                RaisePropertyChanged("NBbiometricsStatus");
            }
        }
        /// <summary>
        /// Set by Save_Click before the window closes; the scan task reads it when no template came
        /// back to choose between offering a rescan and closing with a warning.
        /// </summary>
        private bool _IsSave;
        public bool IsSave
        {
            get
            {
                return _IsSave;
            }
            set
            {
                _IsSave = value;
                RaisePropertyChanged("IsSave");
            }
        }
        /// <summary>
        /// Set only by Save_Click when the button has been switched to its Rescan label.
        /// </summary>
        private bool _IsRescan;
        public bool IsRescan
        {
            get
            {
                return _IsRescan;
            }
            set
            {
                _IsRescan = value;
                RaisePropertyChanged("IsRescan");
            }
        }
        private string _FingerPrintQuality;
        public string FingerPrintQuality
        {
            get
            {
                return _FingerPrintQuality;
            }
            set
            {
                _FingerPrintQuality = value;
                RaisePropertyChanged("FingerPrintQuality");
            }
        }
        /// <summary>
        /// Set to true on the UI thread by GetDefaultQuality when the template quality is below the
        /// service threshold.
        /// </summary>
        private bool _IsQualityLowerThanThreshold;
        public bool IsQualityLowerThanThreshold
        {
            get
            {
                return _IsQualityLowerThanThreshold;
            }
            set
            {
                _IsQualityLowerThanThreshold = value;
                RaisePropertyChanged("IsQualityLowerThanThreshold");
            }
        }

        /// <summary>
        /// For an ObservableCollection, Equals is reference equality, so assigning the same
        /// collection again raises no change notification.
        /// </summary>
        private ObservableCollection<User> _DuplicateFingerPrint;
        public ObservableCollection<User> DuplicateFingerPrint
        {
            get
            {
                return _DuplicateFingerPrint;
            }
            set
            {
                if (_DuplicateFingerPrint != null && _DuplicateFingerPrint.Equals(value))
                {
                    return;
                }
                _DuplicateFingerPrint = value;
                RaisePropertyChanged("DuplicateFingerPrint");
            }
        }

        /// <summary>
        /// Becomes true as soon as one delegate is found with a matching print and is never reset
        /// in this class.
        /// </summary>
        private bool _IsSource;
        public bool IsSource
        {
            get
            {
                return _IsSource;
            }
            set
            {
                _IsSource = value;
                RaisePropertyChanged("IsSource");
            }
        }


        public ObservableCollection<User> ItemsSources
        {
            get { return (ObservableCollection<User>)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        /// Chosen in the scan task from the device's supported formats; it stays null when the
        /// device reports fewer than two formats.
        /// </summary>
        private NBDeviceScanFormatInfo nBDeviceScanFormatInfo;

        /// <summary>
        /// DataContext is the window itself, so the XAML binds straight to the properties declared
        /// here. The scan runs on a separate task and the constructor returns right after starting
        /// it, so the window can be shown while the device waits for a finger.
        /// </summary>
        public VerificationRightFingerPrint(NBDevice nBDevice, NBBiometricsFingerPosition fingerprintindex, ClientViewModel viewModel)
        {
            InitializeComponent();
            IsSource = false;
            DuplicateFingerPrint = new ObservableCollection<User>();
            this.DataContext = this;
            NBDevice = nBDevice;
            ViewModel = viewModel;

            // CreateEnrollTemplate blocks until the scan ends, so it must stay off the UI thread;
            // any exception inside the task is only logged and the window stays open.
            Task.Factory.StartNew(() =>
            {
                NBBiometricsContext nBBiometricsContext = null;
                try
                {
                    nBBiometricsContext = new NBBiometricsContext(NBDevice);

                    // Opens the session and applies calibration before the scan starts; an unknown
                    // security model throws here, so no scan is made.
                    GetDeviceCapabilities(NBDevice);

                    // Two formats select the first entry, three or more select the third; for
                    // example a device with four formats scans with SupportedScanFormats[2], and
                    // with zero or one format the field keeps its earlier value.
                    if (NBDevice.SupportedScanFormats.Length > 1 && NBDevice.SupportedScanFormats.Length < 3)
                    {
                        nBDeviceScanFormatInfo = NBDevice.SupportedScanFormats[0];

                    }
                    if (NBDevice.SupportedScanFormats.Length > 2)
                    {
                        nBDeviceScanFormatInfo = NBDevice.SupportedScanFormats[2];
                    }


                    // The callback maps each scan status to a localized prompt in
                    // NBbiometricsStatus, and when the library asks for more samples it queues a
                    // message box on the UI thread.
                    NBBiometricsCreateEnrollTemplateResult nBBiometricsCreateEnrollTemplateResult = nBBiometricsContext.CreateEnrollTemplate(
                        NBBiometricsTemplateType.Iso,
                        fingerprintindex,
                        nBDeviceScanFormatInfo,
                        -1,
                        (o, args) =>
                        {
                            switch (args.ScanStatus)
                            {
                                case NBDeviceScanStatus.WaitForSensorInitialization:
                                    NBbiometricsStatus = LocalTextHelper.GetLocText("Pleasecleanthemirror");
                                    break;

                                case NBDeviceScanStatus.PutFingerOnSensor:
                                    NBbiometricsStatus = LocalTextHelper.GetLocText("Placefingeronsensor");
                                    break;

                                case NBDeviceScanStatus.KeepFingerOnSensor:
                                    NBbiometricsStatus = LocalTextHelper.GetLocText("Keepfingeronsensor");
                                    break;

                                case NBDeviceScanStatus.WaitForDataProcessing:
                                    NBbiometricsStatus = LocalTextHelper.GetLocText("Processing");
                                    break;
                            }

                            if (args.BiometricsStatus == NBBiometricsStatus.NeedMoreSamples)
                            {
                                Dispatcher.BeginInvoke(new Action(() =>
                                {
                                    CoCosMessageBox.Show(LocalTextHelper.GetLocText("Fingerprint_NeedMoreSamples"), MessageButtonOption.OK, MessageType.Info);
                                }));
                            }
                        });
                    // A null template without IsSave means the scan failed on its own; after a
                    // five-second wait on the UI thread, which does not block it because the
                    // lambda awaits, the button becomes Rescan and the quality text turns red.
                    if (nBBiometricsCreateEnrollTemplateResult.Template == null && !IsSave)
                    {
                        Dispatcher.BeginInvoke(new Action(async () =>
                        {
                            await Task.Delay(5000);
                            NBbiometricsStatus = "";
                            SaveBtn.Content = LocalTextHelper.GetLocText("Rescan");
                            SaveBtn.IsEnabled = true;
                            QualityText.Foreground = new SolidColorBrush(Colors.Red);
                            FingerPrintQuality = LocalTextHelper.GetLocText("ErrorNFIQ");
                        }));

                        return;
                    }
                    else
                    {
                        // IsSave is set by Save_Click, which cancels the scan, so a null template
                        // here comes from that cancel; the user is warned and the window closes.
                        if (nBBiometricsCreateEnrollTemplateResult.Template == null && IsSave)
                        {
                            NBDevice.CancelScan();

                            Dispatcher.BeginInvoke(new Action(() =>
                            {
                                CoCosMessageBox.Show(LocalTextHelper.GetLocText("WarningFingerprintTryagain"), MessageButtonOption.OK, MessageType.Warning);
                                this.Close();
                            }));

                            return;
                        }
                    }
                    if (nBBiometricsCreateEnrollTemplateResult.Template != null)
                    {
                        int templateQuality = nBBiometricsCreateEnrollTemplateResult.Template.Quality;

                        // Serialized before matching so that the same bytes can be sent as hex
                        // after the comparison, whether or not duplicates were found.
                        byte[] serializedTemplate = nBBiometricsContext.SaveTemplate(nBBiometricsCreateEnrollTemplateResult.Template);


                        // Reset for each delegate below, so after a delegate's inner loop it tells
                        // whether any of that delegate's prints matched.
                        bool match = false;

                        // Comparison runs only when at least one delegate has stored prints;
                        // otherwise the else branch treats the print as new.
                        if (ViewModel.Delegate.AllDelegates.Any(x => x.Fingerprints != null && x.Fingerprints.Count != 0))
                        {
                            foreach (var del in ViewModel.Delegate.AllDelegates)
                            {
                                match = false;
                                if (nBBiometricsCreateEnrollTemplateResult.Template == null)
                                {
                                    break;
                                }
                                if (del.Fingerprints == null)
                                {
                                    continue;
                                }

                                foreach (var fg in del.Fingerprints)
                                {

                                    // Stored prints are hex strings, two characters per byte,
                                    // turned back into ISO template bytes before loading.
                                    byte[] templateBytes = StringToByteArray(fg.Data);
                                    NBBiometricsTemplate templateToMatch = nBBiometricsContext.LoadTemplate(NBBiometricsTemplateType.Iso, templateBytes);
                                    NBBiometricsVerifyResult result = nBBiometricsContext.Verify(nBBiometricsCreateEnrollTemplateResult.Template, templateToMatch, NBBiometricsSecurityLevel.Normal);

                                    if (result.Status == NBBiometricsStatus.Ok)
                                    {
                                        match = true;
                                        // GetDefaultQuality calls the service again on every match
                                        // and returns the threshold, not the quality. With a
                                        // threshold of 40, a quality of 35 clears the status,
                                        // while 60 shows the duplicate warning.
                                        if (GetDefaultQuality(templateQuality) >= templateQuality)
                                        {
                                            NBbiometricsStatus = "";
                                        }
                                        else
                                        {
                                            NBbiometricsStatus = LocalTextHelper.GetLocText("WarningFingerPrint") + "\n" + LocalTextHelper.GetLocText("WarningLeftThumb");

                                        }
                                        IsEroorFingerPrint = true;
                                    }
                                }
                                // A delegate is added once even when several of its prints match.
                                if (match)
                                {
                                    IsSource = true;
                                    DuplicateFingerPrint.Add(del);

                                }
                            }
                            // ItemsSources is a dependency property, so it must be set on the UI
                            // thread that owns the window.
                            Dispatcher.BeginInvoke(new Action(() =>
                            {
                                ItemsSources = DuplicateFingerPrint;
                            }));
                            // With no match, the status reads Done only when the quality beats the
                            // threshold. The queued check then reads the button label:
                            // GetDefaultQuality queued its Rescan label earlier at the same
                            // priority, so for a threshold of 40 and a quality of 30 the label
                            // already reads Rescan and the error flag is set.
                            if (!IsEroorFingerPrint)
                            {
                                if (GetDefaultQuality(templateQuality) < templateQuality)
                                {
                                    NBbiometricsStatus = LocalTextHelper.GetLocText("Done");
                                }
                                else
                                {
                                    NBbiometricsStatus = "";
                                }
                                Dispatcher.BeginInvoke(new Action(() =>
                                {
                                    if (SaveBtn.Content.Equals(LocalTextHelper.GetLocText("Rescan")))
                                    {
                                        IsEroorFingerPrint = true; ;
                                    }
                                    else
                                    {
                                        IsFinishFingerPrint = true;
                                    }

                                }));

                            }
                            // The template is raised even when duplicates were found, and the hex
                            // has no separators, two characters per byte.
                            if (serializedTemplate != null)
                            {
                                string hex = BitConverter.ToString(serializedTemplate).Replace("-", string.Empty);
                                TransfEventRight(hex, (int)fingerprintindex);
                                nBBiometricsContext.Dispose();

                            }

                        }
                        else
                        {
                            // No stored prints exist to compare against, so the print is treated
                            // as finished straight away, unless the quality check (which also
                            // enables Save and switches to Rescan) finds the quality low.
                            bool lowQuality = serializedTemplate != null && GetDefaultQuality(templateQuality) > templateQuality;
                            // lowQuality short-circuits, so GetDefaultQuality is called only when
                            // a serialized template exists.
                            NBbiometricsStatus = lowQuality ? "" : LocalTextHelper.GetLocText("Done");
                            IsFinishFingerPrint = !lowQuality;

                            if (serializedTemplate != null)
                            {
                                string hex = BitConverter.ToString(serializedTemplate).Replace("-", string.Empty);
                                TransfEventRight(hex, (int)fingerprintindex);
                                nBBiometricsContext.Dispose();
                            }

                        }
                        // Maps the template's quality grade to a localized label; grades not
                        // listed leave FingerPrintQuality unchanged.
                        switch (nBBiometricsCreateEnrollTemplateResult.Template.GetQualityEnum())
                        {
                            case NBBiometricsTemplateQuality.ExcellentQuality:
                                FingerPrintQuality = LocalTextHelper.GetLocText("NFIQ1");
                                break;

                            case NBBiometricsTemplateQuality.VeryGoodQuality:
                                FingerPrintQuality = LocalTextHelper.GetLocText("NFIQ2");
                                break;
                            case NBBiometricsTemplateQuality.GoodQuality:
                                FingerPrintQuality = LocalTextHelper.GetLocText("NFIQ3");
                                break;
                            case NBBiometricsTemplateQuality.BadQuality:
                                FingerPrintQuality = LocalTextHelper.GetLocText("NFIQ5");
                                break;
                        }


                    }
                }
                catch (Exception ex)
                {
                    // Failures in the scan task are logged only, so the status text keeps its last
                    // value.
                    _logger.Error(ex, ex.Message);
                }
                finally
                {
                    // The context is released on every path, also when no template is sent.
                    nBBiometricsContext?.Dispose();
                }
            });

            // Runs on the UI thread right after the task has been queued, usually before the scan
            // reports any status.
            FingerText.Content = LocalTextHelper.GetLocText("PlaceRightThumb");

        }
        /// <summary>
        /// Fetches the NFIQ threshold from the service on every call. When the template quality is
        /// below it, the Rescan label, red text and IsQualityLowerThanThreshold are queued to the
        /// UI thread, and enabling the Save button is queued after that. Callers run on the scan
        /// task, so every control change goes through the Dispatcher. The threshold is returned so
        /// callers can make their own comparisons against it.
        /// </summary>
        private int GetDefaultQuality(int templateQuality)
        {

            int DefaultQuality = SolnoRia.ClientFramework.Extensions.Service<ICoCoSService>.Use(service => service.GetDefaultNFIQValue());
                                
            if (templateQuality < DefaultQuality)
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {

                    SaveBtn.Content = LocalTextHelper.GetLocText("Rescan");
                    QualityText.Foreground = new SolidColorBrush(Colors.Red);
                    IsQualityLowerThanThreshold = true;
                }));
            }
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    SaveBtn.IsEnabled = true;
                }));
            }
            return DefaultQuality;
        }

        /// <summary>
        /// For secured models an open session is closed first so that the matching identifier and
        /// key pair can open a new one; Model65100 and Model65200CakOnly each use their own pair,
        /// ModelNone opens nothing, and any other model throws InvalidEnumArgumentException into
        /// the scan task's catch.
        /// </summary>
        private void GetDeviceCapabilities(NBDevice device)
        {
            if (device != null)
            {
                DeviceCapabilities capabilities = device.GetCapabilities();

                //Configure the device to use default authentication keys based on the device security model.
                if (capabilities.eSecurityModel != NBDeviceSecurityModel.ModelNone && device.IsSessionOpen())
                {
                    device.CloseSession();
                }

                switch (capabilities.eSecurityModel)
                {
                    case NBDeviceSecurityModel.Model65100:
                        device.OpenSession(NBDEVICE_65100_AUTH1_ID, defaultAuthKey1);
                        break;
                    case NBDeviceSecurityModel.Model65200CakOnly:
                        device.OpenSession(g_DefaultCAKIdentifier, g_DefaultCAK);
                        break;
                    case NBDeviceSecurityModel.ModelNone:
                        //No security.  No need to open session or set authentication/encryption keys
                        break;
                    default:
                        throw new InvalidEnumArgumentException();
                }

                //Obtain calibration blob to set into device.  If no calibration data has already been set and no driver autocalibration
                //exists, images may not be of the appropriate quality for quality evaluation and template creation.
                if (capabilities.bRequiresExternalCalibrationData)
                {
                    SetCalibrationBlob(device);
                }
            }
        }

        /// <summary>
        /// Reads "&lt;serial&gt;_calblob.bin" from the process's current directory and hands it to
        /// the device as blob parameter 201. A missing directory or file shows a message and the
        /// scan goes on without calibration, and any other error is logged only.
        /// </summary>
        private void SetCalibrationBlob(NBDevice device)
        {
            string filename = Path.Combine(Directory.GetCurrentDirectory(), device.SerialNumber + "_calblob.bin");
            try
            {
                byte[] c_calibrationBuffer = File.ReadAllBytes(filename);
                device.SetBlobParameter(201, c_calibrationBuffer);
            }
            catch (DirectoryNotFoundException)
            {
                Dispatcher.BeginInvoke(new Action(() => CoCosMessageBox.Show("Error: DirectoryNotFoundException - Calibration data file at " + filename + " cannot be found" + "\n" + "Note: Use the NBBiometricsCreateEnrollTemplateConsoleSampleC sample with parameter -calibrate to generate data")));
            }
            catch (FileNotFoundException)
            {
                Dispatcher.BeginInvoke(new Action(() => CoCosMessageBox.Show("Error: FileNotFoundException - Calibration data file at " + filename + " cannot be found" + "\n" + "Note: Use the NBBiometricsCreateEnrollTemplateConsoleSampleC sample with parameter -calibrate to generate data")));
            }
            catch (Exception ex)
            {
                _logger.Error(ex, ex.Message);
            }

        }

        /// <summary>
        /// Takes every even index and parses two characters as a base-16 byte, so "0A1F" gives
        /// {0x0A, 0x1F}; an odd-length string makes Substring throw on the last index.
        /// </summary>
        public static byte[] StringToByteArray(string hex)
        {
            return Enumerable.Range(0, hex.Length)
                     .Where(x => x % 2 == 0)
                     .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                     .ToArray();
        }

        /// <summary>
        /// The scan is cancelled only when the device layer is initialized, but the window closes
        /// in either case.
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            if (NBDevices.IsInitialized)
            {
                NBDevice.CancelScan();
                IsCancel = true;
            }
            this.Close();
        }

        /// <summary>
        /// Does nothing while the device layer is not initialized, so the window stays open. When
        /// the button reads Rescan it sets IsRescan and closes without cancelling the scan.
        /// Otherwise it cancels the scan before setting IsSave, so a scan task waiting on
        /// CreateEnrollTemplate gets a null template and takes the IsSave branch.
        /// </summary>
        private void Save_Click(object sender, RoutedEventArgs e)
        {
            if (NBDevices.IsInitialized)
            {
                if (SaveBtn.Content.Equals(LocalTextHelper.GetLocText("Rescan")))
                {
                    IsRescan = true;
                    this.Close();
                }
                else
                {
                    NBDevice.CancelScan();
                    IsSave = true;
                    this.Close();
                }
            }
        }
    }
}
