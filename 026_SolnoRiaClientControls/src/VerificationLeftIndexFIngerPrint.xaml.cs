/*
 * Runs one fingerprint capture in a window. The constructor starts a background task that opens a
 * device session, picks a scan format and blocks on enrollment, while status text flows through
 * notifying properties bound to the window itself. A captured template is checked against every
 * stored print of the view model's delegates, and matching users are collected as duplicates. The
 * template is then sent as uppercase hex text through TransfEventLeftIndex. Cancel and Save stop
 * the scan and close the window, leaving IsCancel, IsSave or IsRescan set. From the task, buttons,
 * brushes and ItemsSources are changed only through Dispatcher.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Collections.ObjectModel;
using System.Windows.Media;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Extensions;
using NLog;
using QuasaVo.Biometrics;
using QuasaVo.Devices;
using QuasaVo.System;
using System.Threading.Tasks;
using FingerprintData = SolnoRia.DataAccess.FingerprintData;

namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;
    /// <summary>
    /// Interaction logic for VerificationLeftIndexFIngerPrint.xaml
    /// </summary>
    public partial class VerificationLeftIndexFIngerPrint : Fluent.RibbonWindow, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called from both the UI thread and the scan task, because the status and flag setters
        /// are also used by the background code.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public ClientViewModel ViewModel { get; set; }
        /// <summary>
        /// Carries the captured template as hex text and the finger position cast to int.
        /// </summary>
        public delegate void TransfDelegateLfetIndex(string value, int id);
        /// <summary>
        /// Raised directly, with no null check, from the scan task. A handler should be attached
        /// before the scan returns a template; otherwise the call throws and the outer catch only
        /// logs it.
        /// </summary>
        public event TransfDelegateLfetIndex TransfEventLeftIndex;

        private NBDevice _NBDevice;
        public NBDevice NBDevice
        {
            get { return _NBDevice; }
            set { _NBDevice = value;
                RaisePropertyChanged("NBDevice");
            }
        }

        /// <summary>
        /// Set true only when a template is captured with no duplicate, and only if low quality did
        /// not switch the button to Rescan.
        /// </summary>
        private bool _IsFinishFingerPrint;
        public bool IsFinishFingerPrint
        {
            get { return _IsFinishFingerPrint; }
            set { _IsFinishFingerPrint = value;
                RaisePropertyChanged("IsFinishFingerPrint");
            }
        }

        /// <summary>
        /// Set when the new print matches a stored print. It is also set when the print is unique
        /// but the button already reads Rescan.
        /// </summary>
        private bool _IsEroorFingerPrint;
        public bool IsEroorFingerPrint
        {
            get { return _IsEroorFingerPrint; }
            set { _IsEroorFingerPrint = value;
                RaisePropertyChanged("IsEroorFingerPrint");
            }
        }


        private string _FingerPrintLabelMessage;
        public string FingerPrintLabelMessage
        {
            get { return _FingerPrintLabelMessage; }
            set { _FingerPrintLabelMessage = value;
                RaisePropertyChanged("FingerPrintLabelMessage");
            }
        }

        /// <summary>
        /// Set by Cancel_Click only when the device layer is initialized.
        /// </summary>
        private bool _IsCancel;
        public bool IsCancel
        {
            get { return _IsCancel; }
            set { _IsCancel = value;

                RaisePropertyChanged("IsCancel");
            }
        }

        private string _NBbiometricsStatus;
        public string NBbiometricsStatus
        {
            get { return _NBbiometricsStatus; }
            set { _NBbiometricsStatus = value;
                RaisePropertyChanged("NBbiometricsStatus");
            }
        }

        /// <summary>
        /// Read by the scan task after enrollment returns. When it is set and no template came
        /// back, the window warns and closes instead of offering a rescan.
        /// </summary>
        private bool _IsSave;
        public bool IsSave
        {
            get { return _IsSave; }
            set { _IsSave = value;
                RaisePropertyChanged("IsSave");
            }
        }

        /// <summary>
        /// Set by Save_Click when the button reads Rescan, just before the window closes.
        /// </summary>
        private bool _IsRescan;
        public bool IsRescan
        {
            get { return _IsRescan; }
            set { _IsRescan = value;
                RaisePropertyChanged("IsRescan");
            }
        }



        private string _FingerPrintQuality;
        public string FingerPrintQuality
        {
            get { return _FingerPrintQuality; }
            set { _FingerPrintQuality = value;
                RaisePropertyChanged("FingerPrintQuality");
            }
        }

        /// <summary>
        /// Raised by GetDefaultQuality through Dispatcher. Nothing in this class resets it.
        /// </summary>
        private bool _IsQualityLowerThanThreshold;
        public bool IsQualityLowerThanThreshold
        {
            get { return _IsQualityLowerThanThreshold; }
            set { _IsQualityLowerThanThreshold = value;
                RaisePropertyChanged("IsQualityLowerThanThreshold");
            }
        }

        private ObservableCollection<User> _DuplicateFingerPrint;
        public ObservableCollection<User> DuplicateFingerPrint
        {
            get
            {
                return _DuplicateFingerPrint;
            }
            set
            {
                // Equals on a collection compares references, so only reassigning the same
                // instance is ignored.
                if (_DuplicateFingerPrint != null && _DuplicateFingerPrint.Equals(value))
                {
                    return;
                }
                _DuplicateFingerPrint = value;
                RaisePropertyChanged("DuplicateFingerPrint");

            }
        }
        /// <summary>
        /// Becomes true once at least one user with a matching stored print is found.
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

        /// <summary>
        /// Being a dependency property, its value must be set on the window's thread, which is why
        /// the scan task assigns it through Dispatcher.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty =
           DependencyProperty.Register("ItemsSources"
               , typeof(ObservableCollection<User>)
               , typeof(VerificationLeftIndexFIngerPrint), new PropertyMetadata(null));

        public ObservableCollection<User> ItemsSources
        {
            get { return (ObservableCollection<User>)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        /// Static fields are initialized before instance initializers, so this can read
        /// g_DefaultCAKIdentifier_string even though it is declared further down. The trailing '\0'
        /// becomes a terminating byte of the identifier.
        /// </summary>
        byte[] g_DefaultCAKIdentifier = System.Text.Encoding.ASCII.GetBytes(g_DefaultCAKIdentifier_string);
        /// <summary>
        /// Paired with g_DefaultCAKIdentifier when the device reports the CAK-only security model.
        /// </summary>
        byte[] g_DefaultCAK = new byte[]
        {
            0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
            0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
            0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
            0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
        };

        /// <summary>
        /// Paired with defaultAuthKey1 when the device reports Model65100.
        /// </summary>
        byte[] NBDEVICE_65100_AUTH1_ID = System.Text.Encoding.ASCII.GetBytes(NBDEVICE_65100_AUTH1_ID_string);
        byte[] defaultAuthKey1 = new byte[]
        {
            0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
            0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
            0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
            0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
        };
        private static string g_DefaultCAKIdentifier_string = "DefaultCAKKey1\0";
        private static string NBDEVICE_65100_AUTH1_ID_string = "AUTH1\0";
        private readonly NLog.Logger _logger = LogManager.GetCurrentClassLogger();
       
        /// <summary>
        /// Returns as soon as the scan task is started. Capture, matching and raising the event all
        /// happen later on that task, so the constructor never blocks on the device.
        /// </summary>
        public VerificationLeftIndexFIngerPrint(NBDevice nBDevice,NBBiometricsFingerPosition fingerprintindex,ClientViewModel viewModel)
        {
            InitializeComponent();
            IsSource = false;
            DuplicateFingerPrint = new ObservableCollection<User>();
            // Binding to the window itself lets the XAML use the notifying properties above.
            DataContext = this;
            NBDevice = nBDevice;
            ViewModel = viewModel;
            Task.Factory.StartNew(() =>
            {
                // Declared outside the try so the finally block can dispose it on every path.
                NBBiometricsContext context = null;
                try
                {
                    context = new NBBiometricsContext(NBDevice);
                    // Opens the secured session and loads calibration before scanning. An unknown
                    // security model throws here, and the whole capture ends in the catch.
                    GetDeviceCapabilities(NBDevice);

                    // With two formats the first is used; with three or more, the third. With zero
                    // or one, nBDeviceScanFormatInfo keeps its default value.
                    if (NBDevice.SupportedScanFormats.Length > 1 && NBDevice.SupportedScanFormats.Length < 3)
                    {
                        nBDeviceScanFormatInfo = NBDevice.SupportedScanFormats[0];
                    }
                    if (NBDevice.SupportedScanFormats.Length > 2)
                    {
                        nBDeviceScanFormatInfo = NBDevice.SupportedScanFormats[2];
                    }

                    // Blocks until a template is built or the scan is cancelled. The preview
                    // callback maps scan states to localized text; other states leave the text
                    // unchanged.
                    NBBiometricsCreateEnrollTemplateResult createEnrollTemplateResult = context.CreateEnrollTemplate
                    (NBBiometricsTemplateType.Iso, 
                    fingerprintindex,
                    nBDeviceScanFormatInfo,
                    scanTimeout: -1, 
                    previewEvent: new NBBiometricsScanPreviewEventHandler((object o, NBBiometricsScanPreviewEventArgs args) =>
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
                            // The message box is a window, so it is shown through Dispatcher
                            // rather than from the device callback.
                            Dispatcher.BeginInvoke(new Action(() =>
                            {
                                CoCosMessageBox.Show(LocalTextHelper.GetLocText("Fingerprint_NeedMoreSamples"), MessageButtonOption.OK, MessageType.Info);
                            }));

                        }
                    }));
                    // A null template with IsSave false means capture ended without Save being
                    // pressed. After a five-second pause, the UI offers Rescan and shows the error
                    // quality text.
                    if (createEnrollTemplateResult.Template == null && !IsSave)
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
                    else if (createEnrollTemplateResult.Template == null && IsSave)
                    {
                        NBDevice.CancelScan();
                        Dispatcher.BeginInvoke(new Action(() =>
                        {
                            CoCosMessageBox.Show(LocalTextHelper.GetLocText("WarningFingerprintTryagain"), MessageButtonOption.OK, MessageType.Warning);
                            Close();
                        }));

                        return;
                    }
                    else if (createEnrollTemplateResult.Template != null)
                    {
                        // The raw integer quality is compared with the service threshold below;
                        // res holds the serialized template bytes.
                        int templatequality = createEnrollTemplateResult.Template.Quality;
                        byte[] res = context.SaveTemplate(createEnrollTemplateResult.Template);
                        bool b = false;
                        // Matching runs only when at least one delegate has stored prints.
                        // Otherwise the else branch skips straight to the result.
                        if (ViewModel.Delegate.AllDelegates.Any(x => x.Fingerprints != null && x.Fingerprints.Count != 0))
                        {
                            foreach (User user in ViewModel.Delegate.AllDelegates)
                            {
                                // Reset per user, so each user is added at most once even when
                                // several of their prints match.
                                b = false;
                                if (createEnrollTemplateResult.Template == null)
                                {
                                    break;
                                }
                                if (user.Fingerprints == null)
                                {
                                    continue;
                                }
                                foreach (FingerprintData finger in user.Fingerprints)
                                {
                                    // Stored prints are hex text. They are turned back into bytes
                                    // and parsed as ISO templates, then verified at Normal
                                    // security level.
                                    byte[] fingerByet = StringToByteArray(finger.Data);
                                    NBBiometricsTemplate template2 = context.LoadTemplate(NBBiometricsTemplateType.Iso, fingerByet);
                                    if (context.Verify(createEnrollTemplateResult.Template, template2, NBBiometricsSecurityLevel.Normal).Status == NBBiometricsStatus.Ok)
                                    {
                                        b = true;
                                        // Each call refetches the threshold and queues its UI
                                        // updates again. With a threshold of 40, quality 35 clears
                                        // the status, while quality 60 shows the duplicate warning
                                        // text.
                                        if (GetDefaultQuality(templatequality) >= templatequality)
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
                                if (b)
                                {
                                    IsSource = true;
                                    DuplicateFingerPrint.Add(user);
                                }
                            }
                            // The same collection instance is handed to the dependency property on
                            // the UI thread.
                            Dispatcher.BeginInvoke(new Action(() =>
                            {
                                ItemsSources = DuplicateFingerPrint;
                            }));
                            if (IsEroorFingerPrint == false)
                            {
                                // With no match, "Done" appears only when quality is strictly
                                // above the threshold. Threshold 40 and quality 40 give an empty
                                // status.
                                if (GetDefaultQuality(templatequality) < templatequality)
                                {
                                    NBbiometricsStatus = LocalTextHelper.GetLocText("Done");
                                }
                                else
                                {
                                    NBbiometricsStatus = "";
                                }
                                // Queued after the items that GetDefaultQuality already posted, so
                                // the button's Rescan label is in place when this check runs.
                                Dispatcher.BeginInvoke(new Action(() =>
                                {
                                    if (SaveBtn.Content.Equals(LocalTextHelper.GetLocText("Rescan")))
                                    {
                                        IsEroorFingerPrint = true;
                                        return;
                                    }
                                    IsFinishFingerPrint = true;
                                    return;

                                }));
                            }
                            if (res != null)
                            {
                                // BitConverter gives "0A-1F" for bytes 0x0A 0x1F. Removing the
                                // dashes yields "0A1F", which StringToByteArray turns back into
                                // the same bytes.
                                string NBDevicefingerstring = BitConverter.ToString(res).Replace("-", string.Empty);
                                TransfEventLeftIndex((NBDevicefingerstring), (int)fingerprintindex);
                                context.Dispose();
                            }
                        }
                        else
                        {
                           // The call also enables Save and switches to Rescan when the
                           // quality is low, in which case the print is not marked done.
                           bool lowQuality = res != null && GetDefaultQuality(templatequality) > templatequality;
                           NBbiometricsStatus = lowQuality ? "" : LocalTextHelper.GetLocText("Done");
                                IsFinishFingerPrint = !lowQuality;
                                if(res!=null)
                                {
                                string NBDevicefingerstring = BitConverter.ToString(res).Replace("-", string.Empty);
                                TransfEventLeftIndex((NBDevicefingerstring), (int)fingerprintindex);
                                 context.Dispose();
                                 }
                        }
                        // Only these four levels set a label; any other level leaves
                        // FingerPrintQuality as it was.
                        switch (createEnrollTemplateResult.Template.GetQualityEnum())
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
                            default:
                                break;
                        }
                    }

                }
                catch(Exception ex)
                {
                    // Device, service and event errors end here. The window stays open with
                    // whatever status was last shown.
                    _logger.Error(ex, ex.Message);
                }
                finally
                {
                    // The context is released on every path, also when no template is sent.
                    context?.Dispose();
                }

            });
            FingerText.Content = LocalTextHelper.GetLocText("PlaceLeftIndexThumb");
        }



        /// <summary>
        /// Fetches the configured threshold from the service on every call and returns it
        /// unchanged. When the template quality is below it, the button is queued to read Rescan,
        /// the quality text turns red and the low-quality flag is set. For example, threshold 40
        /// with quality 30 triggers this. Save is enabled in every case.
        /// </summary>
        private int GetDefaultQuality(int templateQuality)
        {
            int value = Service<ICoCoSService>.Use(service =>
            {
                return service.GetDefaultNFIQValue();
            });
            if (templateQuality < value)
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    SaveBtn.Content = LocalTextHelper.GetLocText("Rescan");
                    QualityText.Foreground = new SolidColorBrush(Colors.Red);
                    IsQualityLowerThanThreshold = true;

                }));
            }
            Dispatcher.BeginInvoke(new Action(() =>
            {
                SaveBtn.IsEnabled = true;
            }));
            return value;
        }

        /// <summary>
        /// Prepares the device before scanning. Secured models get a fresh session opened with
        /// their identifier and key pair, and calibration data is loaded if the device asks for it.
        /// </summary>
        private void GetDeviceCapabilities(NBDevice device)
        {
            
            if (device == null)
            {
                return;
            }
            DeviceCapabilities deviceCapabilities = device.GetCapabilities();

            if (deviceCapabilities.eSecurityModel != NBDeviceSecurityModel.ModelNone)
            {
                // Any session left open is closed, so OpenSession always starts a new one for
                // secured models.
                if (device.IsSessionOpen())
                {
                    device.CloseSession();
                }
            }
            switch (deviceCapabilities.eSecurityModel)
            {
                case NBDeviceSecurityModel.Model65100:
                    device.OpenSession(NBDEVICE_65100_AUTH1_ID, defaultAuthKey1);
                    break;

                case NBDeviceSecurityModel.Model65200CakOnly:
                    device.OpenSession(g_DefaultCAKIdentifier, g_DefaultCAK);
                    break;

                // Unlisted security models throw. The order of case labels has no effect on which
                // one matches.
                default:
                    throw new InvalidEnumArgumentException();

                case NBDeviceSecurityModel.ModelNone:
                    break;
            }

            if (deviceCapabilities.bRequiresExternalCalibrationData)
            {
                SetCalibrationBlob(device);
            }
        }

        /// <summary>
        /// Reads "&lt;serial&gt;_calblob.bin" from the process's current working directory and
        /// hands it to the device. A missing directory or file shows a message through Dispatcher,
        /// and other errors are logged. In every case the scan still goes ahead.
        /// </summary>
        private void SetCalibrationBlob(NBDevice device)
        {
            var currentDirectory = Directory.GetCurrentDirectory();

            string calibrationDataFile = Path.Combine(currentDirectory, device.SerialNumber + "_calblob.bin");
            try
            {
                byte[] bytes = File.ReadAllBytes(calibrationDataFile);
                device.SetBlobParameter(201u, bytes);
            }
            catch (DirectoryNotFoundException)
            {
                Dispatcher.BeginInvoke(new Action(() => CoCosMessageBox.Show("Error: DirectoryNotFoundException - Calibration data file at " + calibrationDataFile + " cannot be found\nNote: Use the NBBiometricsCreateEnrollTemplateConsoleSampleC sample with parameter -calibrate to generate data")));

            }
            catch (FileNotFoundException)
            {
                Dispatcher.BeginInvoke(new Action(() => CoCosMessageBox.Show("Error: FileNotFoundException - Calibration data file at " + calibrationDataFile + " cannot be found\nNote: Use the NBBiometricsCreateEnrollTemplateConsoleSampleC sample with parameter -calibrate to generate data")));
            }
            catch (Exception ex)
            {
                _logger.Error(ex, ex.Message);
            }

        }
        /// <summary>
        /// Written by the scan task just before enrollment starts.
        /// </summary>
        private NBDeviceScanFormatInfo nBDeviceScanFormatInfo;
        /// <summary>
        /// Reads two hex digits at each even index: "0A1F" gives { 0x0A, 0x1F }. An odd-length
        /// string throws on its last pair, and a null string throws on Length.
        /// </summary>
        public static byte[] StringToByteArray(String hex)
        {


            return  Enumerable.Range(0, hex.Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(hex.Substring(x, 2), 16)).ToArray();
        }

        /// <summary>
        /// The scan is cancelled and IsCancel is set only when the device layer is initialized; the
        /// window closes either way.
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            if (NBDevices.IsInitialized)
            {
                NBDevice.CancelScan();
                IsCancel = true;
            }
            Close();
        }

        /// <summary>
        /// Does nothing when the device layer is not initialized. When the button reads Rescan, the
        /// window closes with IsRescan set and without cancelling the scan. Otherwise the scan is
        /// cancelled before IsSave is set, which the scan task reads when enrollment returns.
        /// </summary>
        private void Save_Click(object sender, RoutedEventArgs e)
        {
            if (NBDevices.IsInitialized)
            {
                if (SaveBtn.Content.Equals(LocalTextHelper.GetLocText("Rescan")))
                {
                    IsRescan = true;
                    Close();
                    return;
                }
                NBDevice.CancelScan();
                IsSave = true;
                Close();
            }
        }
    }
}
