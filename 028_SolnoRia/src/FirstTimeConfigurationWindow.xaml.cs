/*
 * Runs a multi-page setup wizard for the server. It finds database servers, checks, creates or
 * updates the database, picks or creates the room this server owns, tests the conference-system
 * plugin connection and license, and loads and saves the advanced options. Page commit handlers
 * validate a page and can cancel navigation. Wizard_CurrentPageChanged fills a page's controls
 * from the settings file, the database and the configuration classes, and Wizard_Finished writes
 * everything back through the shared _serverSettingsHelper. Slow work runs on pool threads and
 * returns to the UI through the Dispatcher. The m_close flag, cleared when the welcome page is
 * committed, decides whether closing asks for confirmation.
 */
using AvalonWizard;
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;
using SolnoRia.FirstTimeConfiguration;
using SolnoRia.Processor;
using SolnoRia.SystemRouter;
using CodeProject.Data.Entity;
using NLog;
using ServerShared;
using ServerShared.Configuration;
using ServerShared.Configuration.Dto;
using ServerShared.Extensions;
using ServerShared.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Threading;
using System.Collections.ObjectModel;
using System.Data.Objects;
using License = SolnoRia.Processor.License;

namespace SolnoRia
{
    /// <summary>
    /// This Class provides all necessary functionality for the first time configuration wizard.
    /// </summary>
    public partial class FirstTimeConfigurationWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Class-level NLog logger that receives the load, license and connection-test errors
        /// written by the handlers below.
        /// </summary>
        private static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Signature of TransfEvent; the single argument is the wizard's page index at the moment
        /// the window is closing.
        /// </summary>
        public delegate void TransfDelegate(int pageindex);

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copies the event to a local first, so a subscriber removed between the null check and
        /// the call cannot turn the call into a null invocation; with no subscribers nothing
        /// happens.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region | Fields |

        /// <summary>
        /// True while closing needs no confirmation. It starts true in the constructor, is cleared
        /// by wpWelcome_Commit, and is set again just before the window closes itself, so
        /// Window_Closing only intercepts closes while the wizard is in progress.
        /// </summary>
        private bool m_close;
        /// <summary>
        /// Room chosen by wpRoomSelection_Commit and written to the database by Wizard_Finished; it
        /// is null until that commit has run.
        /// </summary>
        private Room m_selectedRoom;
        /// <summary>
        /// True when m_selectedRoom is a new Room object to insert, false when it refers to an
        /// existing row that Wizard_Finished looks up by Id and updates.
        /// </summary>
        private bool m_selectedRoomIsNewRoom;
        /// <summary>
        /// Name of the plugin selected on the router when the window opened, or an empty string if
        /// none was selected; the connection test compares the tested plugin's name with it.
        /// </summary>
        private readonly string currentPluginName;
        /// <summary>
        /// Copy of that plugin's parameters taken in the constructor and replaced after a
        /// successful test of certain plugin types; testConnectionClick compares the plugin's
        /// current parameters with this copy.
        /// </summary>
        private SystemRouterPluginParameters currentPluginParameters;
        /// <summary>
        /// Set while wpRoomServerDatabaseSetup2_Commit waits for its deferred check, or while code
        /// drives navigation away from that page, so the commit handler lets the page change
        /// through instead of cancelling again.
        /// </summary>
        private bool _alreadyCancelledwpRoomServerDatabaseSetup2;
        /// <summary>
        /// When true, wpDatabaseSelection_Commit skips both the login check and the database
        /// existence check.
        /// </summary>
        private bool ignoreDatabaseChecks;
        /// <summary>
        /// Non-null only while a connection test is running; testConnectionClick uses it to tell a
        /// start click from a cancel click, and testConnectionFinished resets it to null.
        /// </summary>
        private ConnectionTester connectionTester;
        /// <summary>
        /// Baud rates in the order of the camera COM speed combo items; the combo index is mapped
        /// through this array both when loading (FindIndex) and when saving (indexing).
        /// </summary>
        private readonly int[] speeds = new int[] { 2400, 9600, 14400, 19200, 38400, 57600, 115200 };

        #endregion

        #region | Properties |

        private DatabaseServer[] m_DatabaseServers;

        /// <summary>
        /// Array Equals is reference equality, so assigning a new array raises PropertyChanged even
        /// when its contents are the same; assigning null while the field is already null also
        /// raises. RoomsInUse and AvailableRooms behave the same way.
        /// </summary>
        public DatabaseServer[] DatabaseServers
        {
            get { return m_DatabaseServers; }
            set
            {
                if (m_DatabaseServers == null || !m_DatabaseServers.Equals(value))
                {
                    m_DatabaseServers = value;
                    RaisePropertyChanged("DatabaseServers");
                }
            }
        }

        private DatabaseServer m_SelectedDatabaseServer;

        /// <summary>
        /// Uses DatabaseServer.Equals to skip unchanged values; SearchForServers assigns it both
        /// from its pool thread and from its dispatcher callback.
        /// </summary>
        public DatabaseServer SelectedDatabaseServer
        {
            get { return m_SelectedDatabaseServer; }
            set
            {
                if (m_SelectedDatabaseServer == null || !m_SelectedDatabaseServer.Equals(value))
                {
                    m_SelectedDatabaseServer = value;
                    RaisePropertyChanged("SelectedDatabaseServer");
                }
            }
        }

        private Room[] m_RoomsInUse;

        /// <summary>
        /// Rooms whose ServerGUID is set, filled when the room page is entered.
        /// lstRoomsInUse.SelectedIndex is used directly as an index into this array, so the list
        /// must show these rooms in the same order.
        /// </summary>
        public Room[] RoomsInUse
        {
            get { return m_RoomsInUse; }
            set
            {
                if (m_RoomsInUse == null || !m_RoomsInUse.Equals(value))
                {
                    m_RoomsInUse = value;
                    RaisePropertyChanged("RoomsInUse");
                }
            }
        }

        private Room[] m_AvailableRooms;

        /// <summary>
        /// Rooms with a null or empty ServerGUID, filled when the room page is entered.
        /// </summary>
        public Room[] AvailableRooms
        {
            get { return m_AvailableRooms; }
            set
            {
                if (m_AvailableRooms == null || !m_AvailableRooms.Equals(value))
                {
                    m_AvailableRooms = value;
                    RaisePropertyChanged("AvailableRooms");
                }
            }
        }

        private bool m_IsSearchingForServers;

        /// <summary>
        /// Each change re-runs CheckIfDatabaseSelectionIsOK. Setting it true disables Next on the
        /// database selection page, and setting it false lets the check re-enable Next from the
        /// current control values.
        /// </summary>
        public bool IsSearchingForServers
        {
            get { return m_IsSearchingForServers; }
            set
            {
                if (m_IsSearchingForServers == value)
                {
                    return;
                }
                m_IsSearchingForServers = value;
                RaisePropertyChanged("IsSearchingForServers");
                CheckIfDatabaseSelectionIsOK();
            }
        }

        private Plugin m_SelectedSystemRouterPlugin;

        /// <summary>
        /// While the current value is null the setter always assigns and raises, even for null. For
        /// a non-null plugin it also sets EnabledErsConnection from CoCoSFileHelper.IsErsInstalled,
        /// so that flag is refreshed every time a plugin is chosen.
        /// </summary>
        public Plugin SelectedSystemRouterPlugin
        {
            get
            {
                return m_SelectedSystemRouterPlugin;
            }
            set
            {
                if (m_SelectedSystemRouterPlugin != null && m_SelectedSystemRouterPlugin.Equals(value))
                {
                    return;
                }
                m_SelectedSystemRouterPlugin = value;

                RaisePropertyChanged("SelectedSystemRouterPlugin");
                if (m_SelectedSystemRouterPlugin != null)
                {
                    m_SelectedSystemRouterPlugin.Parameters.EnabledErsConnection = CoCoSFileHelper.IsErsInstalled();
                }
            }
        }

        private CoCoSServer m_CoCoSServer;

        /// <summary>
        /// Assigning a server also selects the plugin whose Name equals the SystemRouterPluginName
        /// setting. When no name matches, SelectedSystemRouterPlugin becomes null, and a null
        /// server throws on that lookup.
        /// </summary>
        public CoCoSServer CoCoSServer
        {
            get
            {
                return m_CoCoSServer;
            }
            set
            {
                if (m_CoCoSServer != null && m_CoCoSServer.Equals(value))
                {
                    return;
                }
                m_CoCoSServer = value;
                RaisePropertyChanged("CoCoSServer");
                SelectedSystemRouterPlugin = CoCoSServer.SystemRouter.Plugins.Where(x => x.Name == _serverSettingsHelper.GetSetting("SystemRouterPluginName")).FirstOrDefault();
            }
        }

        private bool _StartsWhenWindowsStarts;

        /// <summary>
        /// ckStartFirstTime is updated before the equality check, so the checkbox follows every
        /// assignment, including ones that do not change the value.
        /// </summary>
        public bool StartsWhenWindowsStarts
        {
            get { return _StartsWhenWindowsStarts; }
            set
            {
                ckStartFirstTime.IsChecked = value;
                if (_StartsWhenWindowsStarts == value)
                {
                    return;
                }
                _StartsWhenWindowsStarts = value;
                RaisePropertyChanged("StartsWhenWindowsStarts");
            }
        }

        private bool _AllowDatabaseSelectionNext;

        /// <summary>
        /// Bound enable state of Next on the database selection page; CheckIfDatabaseSelectionIsOK
        /// is the only code that sets it.
        /// </summary>
        public bool AllowDatabaseSelectionNext
        {
            get { return _AllowDatabaseSelectionNext; }
            set
            {
                if (_AllowDatabaseSelectionNext == value)
                {
                    return;
                }
                _AllowDatabaseSelectionNext = value;
                RaisePropertyChanged("AllowDatabaseSelectionNext");
            }
        }

        private bool _AllowRoomSelectionNext;

        public bool AllowRoomSelectionNext
        {
            get { return _AllowRoomSelectionNext; }
            set
            {
                if (_AllowRoomSelectionNext == value)
                {
                    return;
                }
                _AllowRoomSelectionNext = value;
                RaisePropertyChanged("AllowRoomSelectionNext");
            }
        }

        private DatabaseState _CurrentDatabaseState;

        /// <summary>
        /// Holds the result of CheckIfDatabaseExists, set by the database pages and by
        /// btnInstallDatabase_Click, which sets it from a pool thread.
        /// </summary>
        public DatabaseState CurrentDatabaseState
        {
            get { return _CurrentDatabaseState; }
            set
            {
                if (_CurrentDatabaseState == value)
                {
                    return;
                }
                _CurrentDatabaseState = value;
                RaisePropertyChanged("CurrentDatabaseState");
            }
        }

        private bool _AllowDatabaseInstallationNext;

        /// <summary>
        /// True only when the last existence check returned DatabaseState.NOT_EXISTING.
        /// </summary>
        public bool AllowDatabaseInstallationNext
        {
            get { return _AllowDatabaseInstallationNext; }
            set
            {
                if (_AllowDatabaseInstallationNext == value)
                {
                    return;
                }
                _AllowDatabaseInstallationNext = value;
                RaisePropertyChanged("AllowDatabaseInstallationNext");
            }
        }

        private double _DatabaseInstallationProgress;

        /// <summary>
        /// Progress of a database install or update: 10 when the work starts and 100 when it
        /// completes. It returns to 0 after a successful install and on every database selection
        /// commit.
        /// </summary>
        public double DatabaseInstallationProgress
        {
            get { return _DatabaseInstallationProgress; }
            set
            {
                if (_DatabaseInstallationProgress == value)
                {
                    return;
                }
                _DatabaseInstallationProgress = value;
                RaisePropertyChanged("DatabaseInstallationProgress");
            }
        }

        private bool _Result;

        public bool Result
        {
            get { return _Result; }
            set
            {
                if (_Result == value)
                {
                    return;
                }
                _Result = value;
                RaisePropertyChanged("Result");
            }
        }

        private Room _CurrentRoomSelection;

        /// <summary>
        /// Keeps the room chosen on the room page between visits. While it is null, entering the
        /// page looks up the room bound to this server's GUID; when the current value is null the
        /// setter always raises.
        /// </summary>
        public Room CurrentRoomSelection
        {
            get
            {
                return _CurrentRoomSelection;
            }
            set
            {
                if (_CurrentRoomSelection != null && _CurrentRoomSelection.Equals(value))
                {
                    return;
                }
                _CurrentRoomSelection = value;
                RaisePropertyChanged("CurrentRoomSelection");
            }
        }

        private bool _IsLicensed;
        private DateTime _LicenseValidDate;
        private RecommendedDatabaseSettingsResults _RecommendedDatabaseSetupResult;
        private string _RoomDBRecommendedStatus;
        private string _RoomSelectionResult;
        private bool _ExistDatabaseInstance;
        private bool _TcastState;

        private ObservableCollection<string> _CustomerCode = new ObservableCollection<string>();

        private string _selectedCustomerCode;
        private bool _IsTcastLicensed;
        private bool _IsBadgeLicensed;
        private bool _IsVotingLicensed;
        private int _BadgeOption;
        private int _VotingOptionSelectedIndex;
        private string _ModelDescription;
        private bool _AllowConnectionNext;
        /// <summary>
        /// Single settings helper for the server configuration file. As a field initializer it
        /// exists before the constructor body runs, and the CoCoSServer setter, called from the
        /// constructor, needs it for the plugin lookup.
        /// </summary>
        private SettingsHelper _serverSettingsHelper = SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER);
        /// <summary>
        /// Allowed DPI and compression level lists for the PDF options, copied from
        /// PdfConversionConfiguration each time the advanced page loads.
        /// </summary>
        private ObservableCollection<int> _PdfImageDpiAllow;
        private ObservableCollection<int> _PdfCompressLevelAllow;
        private bool _SelectedPdfConversion;
        private int _SelectedPdfImageDpi;
        private bool _SelectedPdfCompress;
        private int _SelectedPdfCompressLevel;

        /// <summary>
        /// Set by CheckLicense from the room server license.
        /// </summary>
        public bool IsLicensed
        {
            get
            {
                return _IsLicensed;
            }
            set
            {
                if (_IsLicensed == value)
                {
                    return;
                }
                _IsLicensed = value;
                RaisePropertyChanged("IsLicensed");
            }
        }

        /// <summary>
        /// Only refreshed when the license is valid; after an invalid check it keeps its earlier
        /// value, the DateTime default on the first check.
        /// </summary>
        public DateTime LicenseValidDate
        {
            get
            {
                return _LicenseValidDate;
            }
            set
            {
                if (_LicenseValidDate.Equals(value))
                {
                    return;
                }
                _LicenseValidDate = value;
                RaisePropertyChanged("LicenseValidDate");
            }
        }

        public RecommendedDatabaseSettingsResults RecommendedDatabaseSetupResult
        {
            get { return _RecommendedDatabaseSetupResult; }
            set
            {
                if (_RecommendedDatabaseSetupResult == value)
                {
                    return;
                }
                _RecommendedDatabaseSetupResult = value;
                RaisePropertyChanged("RecommendedDatabaseSetupResult");
            }
        }

        /// <summary>
        /// Cleared to an empty string each time wpRoomServerDatabaseSetup1 is entered.
        /// </summary>
        public string RoomDBRecommendedStatus
        {
            get { return _RoomDBRecommendedStatus; }
            set
            {
                if (_RoomDBRecommendedStatus != null && _RoomDBRecommendedStatus.Equals(value))
                {
                    return;
                }
                _RoomDBRecommendedStatus = value;
                RaisePropertyChanged("RoomDBRecommendedStatus");
            }
        }

        /// <summary>
        /// Message on the room page, picked by CheckIfRoomSelectionIsOK from three fixed texts.
        /// </summary>
        public string RoomSelectionResult
        {
            get { return _RoomSelectionResult; }
            set
            {
                if (_RoomSelectionResult != null && _RoomSelectionResult.Equals(value))
                {
                    return;
                }
                _RoomSelectionResult = value;
                RaisePropertyChanged("RoomSelectionResult");
            }
        }

        /// <summary>
        /// Set true by wpConferenceSystem_Commit when no database exists, at the same point where
        /// that commit redirects the next page to database setup.
        /// </summary>
        public bool ExistDatabaseInstance
        {
            get { return _ExistDatabaseInstance; }
            set
            {
                if (_ExistDatabaseInstance == value)
                {
                    return;
                }
                _ExistDatabaseInstance = value;
                RaisePropertyChanged("ExistDatabaseInstance");
            }
        }

        public ObservableCollection<string> CustomerCode
        {
            get
            {
                return _CustomerCode;
            }
            set
            {
                if (_CustomerCode != null && _CustomerCode.Equals(value))
                {
                    return;
                }
                _CustomerCode = value;
                RaisePropertyChanged("CustomerCode");
            }
        }

        public bool TcastState
        {
            get
            {
                return _TcastState;
            }
            set
            {
                if (_TcastState == value)
                {
                    return;
                }
                _TcastState = value;
                RaisePropertyChanged("TcastState");
            }
        }

        /// <summary>
        /// Taken from the room bound to this server the first time the room page finds that room.
        /// </summary>
        public string selectedCustomerCode
        {
            get { return _selectedCustomerCode; }
            set
            {
                if (_selectedCustomerCode != null && _selectedCustomerCode.Equals(value))
                {
                    return;
                }
                _selectedCustomerCode = value;
                RaisePropertyChanged("selectedCustomerCode");
            }
        }

        public bool IsTcastLicensed
        {
            get
            {
                return _IsTcastLicensed;
            }
            set
            {
                if (_IsTcastLicensed == value)
                {
                    return;
                }
                _IsTcastLicensed = value;
                RaisePropertyChanged("IsTcastLicensed");
            }
        }

        public bool IsBadgeLicensed
        {
            get
            {
                return _IsBadgeLicensed;
            }
            set
            {
                if (_IsBadgeLicensed == value)
                {
                    return;
                }
                _IsBadgeLicensed = value;
                RaisePropertyChanged("IsBadgeLicensed");
            }
        }

        public bool IsVotingLicensed
        {
            get
            {
                return _IsVotingLicensed;
            }
            set
            {
                if (_IsVotingLicensed == value)
                {
                    return;
                }
                _IsVotingLicensed = value;
                RaisePropertyChanged("IsVotingLicensed");
            }
        }

        /// <summary>
        /// Plain auto-property without change notification; CheckLicense sets it and
        /// CheckOptionsAndVisibility reads it to show or hide the PDF settings.
        /// </summary>
        public bool IsDocumentLicensed { get; set; }

        public int BadgeOption
        {
            get
            {
                return _BadgeOption;
            }
            set
            {
                if (_BadgeOption == value)
                {
                    return;
                }
                _BadgeOption = value;
                RaisePropertyChanged("BadgeOption");
            }
        }

        /// <summary>
        /// Loaded from the VotingOptionSelectedIndex setting on the advanced page, with 0 when the
        /// setting is missing or not a number, and then copied into the VotingOption combo. Finish
        /// saves the combo's index, not this property.
        /// </summary>
        public int VotingOptionSelectedIndex
        {
            get
            {
                return this._VotingOptionSelectedIndex;
            }
            set
            {
                if (this._VotingOptionSelectedIndex == value)
                {
                    return;
                }
                this._VotingOptionSelectedIndex = value;
                this.RaisePropertyChanged("VotingOptionSelectedIndex");
            }
        }

        public string ModelDescription
        {
            get
            {
                return this._ModelDescription;
            }
            set
            {
                if (this._ModelDescription != null && this._ModelDescription.Equals(value))
                {
                    return;
                }
                this._ModelDescription = value;
                this.RaisePropertyChanged("ModelDescription");
            }
        }

        /// <summary>
        /// Set true by testConnectionFinished when a test reports the exact text "Connection OK".
        /// </summary>
        public bool AllowConnectionNext
        {
            get
            {
                return this._AllowConnectionNext;
            }
            set
            {
                if (this._AllowConnectionNext.Equals(value))
                {
                    return;
                }

                this._AllowConnectionNext = value;
                this.RaisePropertyChanged("AllowConnectionNext");
            }
        }

        /// <summary>
        /// This setter and the other PDF option setters below raise PropertyChanged on every
        /// assignment, without an equality check.
        /// </summary>
        public ObservableCollection<int> PdfImageDpiAllow
        {
            get
            {
                return _PdfImageDpiAllow;
            }

            set
            {
                _PdfImageDpiAllow = value;
                RaisePropertyChanged("PdfImageDpiAllow");
            }
        }

        public ObservableCollection<int> PdfCompressLevelAllow
        {
            get
            {
                return _PdfCompressLevelAllow;
            }

            set
            {
                _PdfCompressLevelAllow = value;
                RaisePropertyChanged("PdfCompressLevelAllow");
            }
        }

        public bool SelectedPdfConversion
        {
            get
            {
                return _SelectedPdfConversion;
            }

            set
            {
                _SelectedPdfConversion = value;
                RaisePropertyChanged("SelectedPdfConversion");
            }
        }

        public int SelectedPdfImageDpi
        {
            get
            {
                return _SelectedPdfImageDpi;
            }

            set
            {
                _SelectedPdfImageDpi = value;
                RaisePropertyChanged("SelectedPdfImageDpi");
            }
        }

        public bool SelectedPdfCompress
        {
            get
            {
                return _SelectedPdfCompress;
            }

            set
            {
                _SelectedPdfCompress = value;
                RaisePropertyChanged("SelectedPdfCompress");
            }
        }

        public int SelectedPdfCompressLevel
        {
            get
            {
                return _SelectedPdfCompressLevel;
            }

            set
            {
                _SelectedPdfCompressLevel = value;
                RaisePropertyChanged("SelectedPdfCompressLevel");
            }
        }

        /// <summary>
        /// Key and description pairs for every FingerprintDataFormat value, rebuilt by EnumHelper
        /// on each get.
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> FingerprintDataFormats
        {
            get
            {
                return EnumHelper.GetAllValuesAndDescriptions<FingerprintDataFormat>();
            }
        }

        /// <summary>
        /// Starts from the current SystemConfiguration value when the window is created.
        /// </summary>
        private string _SelectedFingerprintDataFormat = SystemConfiguration.FingerprintDataFormat.ToString();

        /// <summary>
        /// Setting it writes straight to SystemConfiguration.FingerprintDataFormat, so this option
        /// takes effect without waiting for Finish. FingerprintDataFormat.String is passed to
        /// CastEnumerationValue as the default value.
        /// </summary>
        public string SelectedFingerprintDataFormat
        {
            get
            {
                return _SelectedFingerprintDataFormat;
            }
            set
            {
                this._SelectedFingerprintDataFormat = value;
                RaisePropertyChanged(nameof(SelectedFingerprintDataFormat));
                SystemConfiguration.FingerprintDataFormat = value.CastEnumerationValue(FingerprintDataFormat.String);
            }
        }

        #endregion

        /// <summary>
        /// Raised from Window_Closing with the current page index on every close attempt. It is
        /// invoked without a null check, so a handler must be attached before the window can close.
        /// </summary>
        public event TransfDelegate TransfEvent;

        
        #region | Constructor |

        /// <summary>
        /// Initializes the first time configuration window.
        /// </summary>
        public FirstTimeConfigurationWindow(CoCoSServer server)
        {
            // Closing needs no confirmation until the welcome page is committed. The server
            // search, autostart read and license read run before DataContext and CoCoSServer are
            // assigned.
            m_close = true;
            // Gives WPF the user's current culture, so bound values are formatted for that locale
            // rather than the framework default.
            Language = XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.IetfLanguageTag);
            InitializeComponent();

            // An empty name makes the search reselect the server named in the stored database
            // settings; the search runs on a pool thread and reports back through the dispatcher.
            SearchForServers("");
            CheckIfAutoStarts();
            CheckLicense();

            // DataContext is the window itself, so the XAML binds to the properties above.
            DataContext = this;
            // Runs the CoCoSServer setter, which preselects the plugin named in the settings.
            this.CoCoSServer = server;
            // With no plugin selected on the router, currentPluginParameters stays null and the
            // preselection from the settings is kept.
            if (this.CoCoSServer.SystemRouter.SelectedPlugin == null)
            {
                currentPluginName = "";
                return;
            }
            currentPluginName = this.CoCoSServer.SystemRouter.SelectedPlugin.PluginName;
            currentPluginParameters = new SystemRouterPluginParameters(this.CoCoSServer.SystemRouter.SelectedPlugin.Parameters);
            // Otherwise the preselection is replaced by the first plugin in the router's list.
            SelectedSystemRouterPlugin = this.CoCoSServer.SystemRouter.Plugins.FirstOrDefault();
        }

        #endregion

        #region | Private Methods |

        /// <summary>
        /// Reads the room server license. Each GetModuleParameters call reports through isOk
        /// whether the named module is licensed. When the license is invalid none of the module
        /// flags or the valid-until date is touched, so they keep earlier values.
        /// </summary>
        private void CheckLicense()
        {
            var lic = License.GetInstance(LicenseMode.RoomServerLicense);
            IsLicensed = lic.IsValid();
            if (IsLicensed)
            {
                LicenseValidDate = lic.ValidUntil;
                bool isOk;
                lic.GetModuleParameters("T-Cast", out isOk);
                IsTcastLicensed = isOk;
                lic.GetModuleParameters("Authentication", out isOk);
                IsBadgeLicensed = isOk;
                lic.GetModuleParameters("Voting", out isOk);
                IsVotingLicensed = isOk;
                lic.GetModuleParameters("Documents", out isOk);
                IsDocumentLicensed = isOk;
            }
        }

        /// <summary>
        /// Runs only when the server's license state is the text "Fail". It then clears the
        /// router's selected plugin and cuts the plugin list down to a fixed set matched by name:
        /// one exact name, a case-insensitive exact name, or names containing one marker but not
        /// another. Because &amp;&amp; binds tighter than ||, the exclusion only applies to the
        /// marker test.
        /// </summary>
        private void CheckLicenseAndVisiblity()
        {
            if (CoCoSServer.LiceseState == "Fail")
            {
                CoCoSServer.SystemRouter.SelectedPlugin = null;
                List<Plugin> list = CoCoSServer.SystemRouter.Plugins.Where(plugin =>
                    plugin.Name == "Confidea Wireless Gen 3" || plugin.Name.ToLower() == "unicos" || plugin.Name.Contains("Plixus") && !plugin.Name.Contains("UniCos")).ToList();
                CoCoSServer.SystemRouter.Plugins = list;
            }
        }

        /// <summary>
        /// Refreshes the licenses, then sets the option panels. spVoting is first set from the
        /// voting license and then overwritten from the plugin's SupportsVotingButtonOption, so the
        /// plugin capability decides its final state. SelectedSystemRouterPlugin must be non-null
        /// here.
        /// </summary>
        private void CheckOptionsAndVisibility()
        {
            CheckLicense();
            this.spVoting.Visibility = IsVotingLicensed ? Visibility.Visible : Visibility.Collapsed;

            this.spMic.Visibility = SelectedSystemRouterPlugin.Parameters.SupportsRequestSessionMode ? Visibility.Visible : Visibility.Collapsed;
            this.spVoting.Visibility = SelectedSystemRouterPlugin.Parameters.SupportsVotingButtonOption ? Visibility.Visible : Visibility.Collapsed;
            var parameters = SelectedSystemRouterPlugin.Parameters;
            this.PdfConversionSettings.Visibility = IsDocumentLicensed ? Visibility.Visible : Visibility.Collapsed;
        }
        
        /// <summary>
        /// Marks a search as running, then enumerates database servers through CoCoSEntitiesHelper
        /// on a pool thread. An empty selectedDatabaseName matches the stored server name ignoring
        /// case; any other value must match an address exactly. Controls are only touched inside
        /// the dispatcher callback, which also restores a placeholder when nothing matched and ends
        /// the search.
        /// </summary>
        private void SearchForServers(string selectedDatabaseName)
        {
            IsSearchingForServers = true;
            ThreadPool.QueueUserWorkItem(delegate
            {
                var helper = new CoCoSEntitiesHelper();

                // Placeholder built from the stored server name with an empty version, so a
                // selection exists while the search runs.
                if (SelectedDatabaseServer == null)
                {
                    SelectedDatabaseServer = new DatabaseServer
                    {
                        Address = helper.DatabaseSettings.ServerName,
                        Name = helper.DatabaseSettings.ServerName,
                        Version = ""
                    };
                }

                // Keeps only servers whose reported Version starts with "10.", ordered by address.
                DatabaseServers = helper.FindDatabaseServers().Where(x => x.Version.StartsWith("10.")).OrderBy(x => x.Address).ToArray();

                if (selectedDatabaseName == "")
                {
                    // A match replaces the placeholder. With no match this sets null, and the
                    // dispatcher callback below builds the placeholder again.
                    SelectedDatabaseServer = DatabaseServers.Where(x => x.Address.ToLower() == helper.DatabaseSettings.ServerName.ToLower()).FirstOrDefault();
                }
                else
                {
                    SelectedDatabaseServer = DatabaseServers.Where(x => x.Address == selectedDatabaseName).FirstOrDefault();
                }
                Dispatcher.BeginInvoke(
                (Action)(() =>
                {
                    // Restores the stored authentication choice; for SQL login it also restores
                    // the login and password into the inputs.
                    if (helper.DatabaseSettings.AuthenticationMode == DatabaseAuthenticationMode.WINDOWS)
                    {
                        rbWindows.IsChecked = true;
                    }
                    else
                    {
                        rbSql.IsChecked = true;
                        txtDBLogin.Text = helper.DatabaseSettings.Login;
                        txtDBPassword.Password = helper.DatabaseSettings.Password;
                    }

                    if (SelectedDatabaseServer == null)
                    {
                        SelectedDatabaseServer = new DatabaseServer { Address = helper.DatabaseSettings.ServerName, Name = helper.DatabaseSettings.ServerName, Version = "" };
                    }

                    // Ending the search re-runs the database selection check through the property
                    // setter.
                    IsSearchingForServers = false;
                    // One more check is queued at Background priority from a pool thread, so it
                    // runs after pending higher-priority dispatcher work such as binding updates
                    // to the server combo.
                    ThreadPool.QueueUserWorkItem((object x) =>
                    {
                        Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(CheckIfDatabaseSelectionIsOK));

                    });
                }), null);
                // Makes WPF re-query the CanExecute state of commands, such as the wizard's
                // buttons.
                CommandManager.InvalidateRequerySuggested();
            });
        }

        #endregion

        #region | Methods - Window & Wizard events |

        /// <summary>
        /// TransfEvent is raised before the close decision, including for closes that end up
        /// cancelled.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TransfEvent(this.wizard.CurrentPageIndex);

            // A false m_close means the close was requested while the wizard was in progress.
            if (!m_close)
            {
                // The following code in a delegate to make sure
                // the user does not get confused because the e.Cancel state
                // overrides the state in Dispatcher thread queue.
                Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, new Action(CloseWizard));

                // Cancel because the m_close flag is cleared
                e.Cancel = true;
            }

            // Set result to false if no result is set
            if (!this.DialogResult.HasValue)
            {
                DialogResult = false;
            }
         }

        /// <summary>
        /// Prepares the page being entered, keyed by the page's x:Name; pages without a case need
        /// no preparation. The OldPage switch only has empty cases. At the end a
        /// Background-priority requery lets command-bound buttons pick up AllowNext changes, but
        /// the early return on the room page skips it.
        /// </summary>
        private void Wizard_CurrentPageChanged(object sender, CurrentPageChangedEventArgs e)
        {
            if (e.NewPage != null)
            {
                switch (e.NewPage.Name)
                {
                    case "wpRoomServerDatabaseSetup1":
                        RoomDBRecommendedStatus = "";
                        break;
                    case "wpRoomSelection":
                        try
                        {
                            // A new entities context is created on every entry to the room page.
                            var entities = new CoCoSEntities();

                            List<Room> rooms = entities.RoomSet.ToList<Room>();

                            // Splits every room by ServerGUID: null or Guid.Empty means free, and
                            // any other value means assigned to some server, this one included.
                            AvailableRooms = rooms.Where(x => x.ServerGUID == Guid.Empty || x.ServerGUID == null).ToArray<Room>();
                            RoomsInUse = rooms.Where(x => x.ServerGUID != Guid.Empty && x.ServerGUID != null).ToArray<Room>();

                            Guid myGuid = System.Guid.NewGuid();
                            // TryParse overwrites myGuid either with the stored GUID or with
                            // Guid.Empty when the setting is missing or not a GUID.
                            Guid.TryParse(_serverSettingsHelper.GetSetting("GUID"), out myGuid);

                            // The lookup by this server's GUID only happens while nothing is
                            // remembered; later visits keep the room chosen at commit.
                            if (CurrentRoomSelection == null)
                            {
                                CurrentRoomSelection = rooms.Where(x => x.ServerGUID == myGuid).FirstOrDefault();

                                if (CurrentRoomSelection == null)
                                {
                                    // No room belongs to this server yet, so the page is left as
                                    // it is and the selection check is not run.
                                    return;
                                }

                                // The room this server owns is preset as a take-over of itself,
                                // with its name and description copied into the inputs.
                                this.rbTakeOverRoom.IsChecked = true;
                                this.txtNewRoomName.Text = CurrentRoomSelection.Name;
                                this.txtNewRoomDescription.Text = CurrentRoomSelection.Description;
                                selectedCustomerCode = CurrentRoomSelection.CustomerCode;
                            }

                            CheckIfRoomSelectionIsOK();

                            // Once Next is allowed, a GUID setting is made sure to exist. A
                            // missing or empty GUID is replaced by a new one, and an existing GUID
                            // is written back unchanged.
                            if (wpRoomSelection.AllowNext)
                            {
                                Guid guid = Guid.Empty;
                                Guid.TryParse(_serverSettingsHelper.GetSetting("GUID"), out guid);
                                if (guid == Guid.Empty)
                                {
                                    guid = Guid.NewGuid();
                                }
                                _serverSettingsHelper.ChangeSetting("GUID", guid.ToString());
                            }

                        }
                        catch (Exception ex)
                        {
                            // Any failure while reading rooms is shown as a database connection
                            // problem.
                            MessageBox.Show("Connection to the database failed, please fill in correct data in the database connection setup", "Database connection failed", MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                        break;
                    case "wpDatabaseSelection":
                        // Queued at Background priority so the check reads the controls after
                        // pending binding work for the page.
                        Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(CheckIfDatabaseSelectionIsOK));
                        break;
                    case "wpConferenceSystem":
                        try
                        {
                            // Errors from the license-based plugin filter are shown as a database
                            // connection problem.
                            CheckLicenseAndVisiblity();
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Connection to the database failed, please fill in correct data in the database connection setup", "Database connection failed", MessageBoxButton.OK, MessageBoxImage.Error);
                        }

                        break;
                        case "wpAdvancedSetting":
                        try
                        {
                            // The advanced page reloads every option from its store on each visit,
                            // so values edited but not yet saved by Finish are replaced when the
                            // page is entered again.
                            CheckOptionsAndVisibility();
                            CheckIfAutoStarts();

                            //Get the value from the settings; in case it isn't valid, it will be written with a default value.
                            var isApiActive = _serverSettingsHelper.GetSetting("APIActive");
                            var apiActiveCheck = false;
                            if (!Boolean.TryParse(isApiActive, out apiActiveCheck))
                            {
                                _serverSettingsHelper.ChangeSetting("APIActive", (false).ToString());
                                APIActiveCheckbox.IsChecked = false;
                            }else
                            {
                                APIActiveCheckbox.IsChecked = apiActiveCheck;
                            }

                            // Reads the request session flag through a unit of work; when no
                            // options row is stored, the box is unchecked.
                            using (var uow = new EfUnitOfWork())
                            {
                                var dbOptions = this.CoCoSServer.Processor.DatabaseOptionsRepository(uow).Query(new Processor.DatabaseOptions.DatabaseOptionsNonCriteriaSpec());
                                if (dbOptions != null)
                                {
                                    this.RequestSessionMode.IsChecked = dbOptions.IsRequestSession;

                                }
                                else
                                {
                                    this.RequestSessionMode.IsChecked = false;
                                }
                            }

                            // A missing or non-numeric VotingOptionSelectedIndex falls back to
                            // index 0.
                            if (_serverSettingsHelper.GetSetting("VotingOptionSelectedIndex") != null)
                            {

                                int votingOption;
                                var votingOptionResult =
                                    int.TryParse(_serverSettingsHelper.GetSetting("VotingOptionSelectedIndex"),
                                        out votingOption);
                                this.VotingOptionSelectedIndex = votingOptionResult ? votingOption : 0;

                            }
                            else
                            {
                                this.VotingOptionSelectedIndex = 0;
                            }
                            this.VotingOption.SelectedIndex = this.VotingOptionSelectedIndex;

                            var cardd = _serverSettingsHelper.GetSetting("BadgeCardUsed");

                            // For one specific plugin name the voting combo is forced to index 0,
                            // whatever the stored setting says.
                            if (this.SelectedSystemRouterPlugin.Name == "Confidea Wireless Gen 3")
                            {
                                this.VotingOption.SelectedIndex = 0;
                            }

                            // The following settings use the same helper instance that Finish
                            // writes to, _serverSettingsHelper.
                            string result = _serverSettingsHelper.GetSetting("ShowVotingResultIn3Column");
                            bool showVoterResultIn3Columns = false;
                            // A valid boolean is shown as stored; anything else is written back as
                            // False and shown unchecked.
                            if (Boolean.TryParse(result, out showVoterResultIn3Columns))
                            {
                                VotingResultShow.IsChecked = showVoterResultIn3Columns;
                            }
                            else
                            {
                                _serverSettingsHelper.ChangeSetting("ShowVotingResultIn3Column", (false).ToString());
                                VotingResultShow.IsChecked = false;
                            }

							string enablePortableHeadphone = _serverSettingsHelper.GetSetting("EnableHeadphoneSetting");
                            bool enableHeadphone = false;
                            if (Boolean.TryParse(enablePortableHeadphone, out enableHeadphone))
                            {
                                EnableHeadphoneSetting.IsChecked = enableHeadphone;
                            }
                            else
                            {
                                _serverSettingsHelper.ChangeSetting("EnableHeadphoneSetting", "False");
                                EnableHeadphoneSetting.IsChecked = false;
                            }

                            //EnableSpecialGroupDiscussion
                            string enableGD = _serverSettingsHelper.GetSetting("EnableSpecialGroupDiscussion");
                            bool enableCheck = false;
                            // The group speaker count combo is enabled only while special group
                            // discussion is on; the Checked and Unchecked handlers keep the two in
                            // step afterwards.
                            if (Boolean.TryParse(enableGD, out enableCheck))
                            {
                                EnableSpecialGroupDiscussion.IsChecked = enableCheck;
                                SpeakerNumberInAGroup.IsEnabled = enableCheck;
                            }
                            else
                            {
                                _serverSettingsHelper.ChangeSetting("EnableSpecialGroupDiscussion", "False");
                                enableCheck = false;
                                EnableSpecialGroupDiscussion.IsChecked = enableCheck;
                                SpeakerNumberInAGroup.IsEnabled = enableCheck;
                            }
                            //SpeakerNumberInAGroup MaxSpeakerInGroup 
                            var maxSpeakerSetup = _serverSettingsHelper.GetSetting("MaxSpeakerInGroup");
                            // The combo index is the stored count minus one. MaxSpeakerInGroup "3"
                            // selects index 2, and a missing or non-numeric value gives 1, which
                            // is index 0. A stored 0 gives index -1, which clears the selection.
                            int maxSpeakerInOneGroup = 1;
                            if (!int.TryParse(maxSpeakerSetup, out maxSpeakerInOneGroup))
                            {
                                maxSpeakerInOneGroup = 1;
                            }
                            SpeakerNumberInAGroup.SelectedIndex = maxSpeakerInOneGroup - 1;

                            // A stored EnableReply value that is not a boolean makes this call
                            // throw; the catch below then logs it, and the options after this
                            // point stay unloaded.
                            SetReplyFunctionStatus();
                            //reply button description
                            var replyBtnDesc = _serverSettingsHelper.GetSetting("ReplyBtnDesc");
                            // A missing or empty description is replaced by a default text, which
                            // is also saved.
                            if (String.IsNullOrEmpty(replyBtnDesc))
                            {
                                _serverSettingsHelper.ChangeSetting("ReplyBtnDesc", "Reply");
                                replyBtnDesc = "Reply";
                            }
                            ReplyBtnDesc.Text = replyBtnDesc;
                            //reply High Priority
                            var replyHighPriority = _serverSettingsHelper.GetSetting("ReplyButton");
                            // Only the exact text "Prior" selects index 1. Finish stores
                            // ReplyBtn.SelectionBoxItem as text, so the choice survives a save and
                            // reload only if the item at index 1 displays "Prior".
                            if ("Prior".Equals(replyHighPriority))
                            {
                                ReplyBtn.SelectedIndex = 1;
                            }
                            else
                            {
                                ReplyBtn.SelectedIndex = 0;
                            }

                            // When these assignments change the selection, the logging-level
                            // SelectionChanged handlers run and write the levels straight back to
                            // the logging configuration.
                            cbServerLoggingLevel.SelectedItem = ServerShared.Configuration.CoconLoggingConfiguration.CurrentServerLoggingLevel;
                            cbUnicosLoggingLevel.SelectedItem = ServerShared.Configuration.CoconLoggingConfiguration.CurrentUnicosLoggingLevel;

                            VideoScreenControlShow.IsChecked = ServerShared.Configuration.ScreenConfiguration.VideoSetting;

                            // Camera settings come from the camera manager. The stored status,
                            // type and protocol values are used directly as combo indices.
                            var cameraSettings = CoCoSServer.Processor.CameraManager.GetCameraControlSettings();
                            CameraStatusComboBox.SelectedIndex = cameraSettings.CameraOnOff;
                            CameraCommunicationProtocolComboBox.SelectedIndex = cameraSettings.Type;
                            CameraControlProtocolComboBox.SelectedIndex = cameraSettings.Protocol;
                            CameraCOMPortTextBox.Text = cameraSettings.COMPort2500;
                            // FindIndex maps the stored baud rate to its combo index: 115200 gives
                            // 6, while a rate not in speeds gives -1 and leaves no speed selected.
                            CameraCOMSpeedComboBox.SelectedIndex = speeds.ToList().FindIndex(o => o.Equals(cameraSettings.COMSpeed));
                            CameraTCPPortTextBox.Text = cameraSettings.TCPPort.ToString();
                            CameraUDPPortTextBox.Text = cameraSettings.UDPPort.ToString();
                            CameraUDPIPAddressTextBox.Text = cameraSettings.UDPIPAddress;

                            // The allowed values are copied into new collections, and the current
                            // PDF options are read from the shared
                            // PdfConversionConfiguration.Instance.
                            PdfImageDpiAllow = new ObservableCollection<int>(PdfConversionConfiguration.PdfImageDpiAllow);
                            PdfCompressLevelAllow = new ObservableCollection<int>(PdfConversionConfiguration.PdfCompressLevelAllow);
                            SelectedPdfConversion = PdfConversionConfiguration.Instance.IsConversionEnabled;
                            SelectedPdfImageDpi = PdfConversionConfiguration.Instance.ImageDpi;
                            SelectedPdfCompress = PdfConversionConfiguration.Instance.IsCompressEnabled;
                            SelectedPdfCompressLevel = PdfConversionConfiguration.Instance.ImageCompressLevel;

                            // When the camera status combo is at index 0, the communication type
                            // is reset to index 1 after the stored values are loaded.
                            if (CameraStatusComboBox.SelectedIndex == 0)
                            {
                                CameraCommunicationProtocolComboBox.SelectedIndex = 1;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any load error is only logged, and the controls not yet reached keep
                            // their previous values.
                            logger.Error(ex, ex.Message);
                        }
                            
                        
                        break;

                }
            }

            // No page needs any work when it is left; these cases only list the page names.
            if (e.OldPage != null)
            {
                switch (e.OldPage.Name)
                {
                    case "wpSQLServerInstallation":
                        break;

                    case "wpDatabaseSelection":
                        break;

                    case "wpDatabaseSetup":
                        break;

                    case "wpRoomSelection":
                        break;

                    case "wpConferenceSystem":
                        break;
                }
            }

            Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(CommandManager.InvalidateRequerySuggested));
        }
        
        /// <summary>
        /// A missing EnableReply setting defaults to enabled and is saved as True. Any other value
        /// goes through Boolean.Parse, which accepts True or False in any case with surrounding
        /// whitespace and throws FormatException for anything else.
        /// </summary>
        private void SetReplyFunctionStatus()
        {
            string replyFunValue = _serverSettingsHelper.GetSetting("EnableReply");
            if (replyFunValue == null)
            {
                _serverSettingsHelper.ChangeSetting("EnableReply", "True");
                EnableReplyFun.IsChecked = true;
            }
            else
            {
                EnableReplyFun.IsChecked = Boolean.Parse(replyFunValue) ? true : false;
            }
        }

        /// <summary>
        /// Clears the flag first and sets it only when every check passes: no search is running, a
        /// server name is present, and with SQL authentication both login and password are filled.
        /// For example, SQL mode with a login but an empty password leaves Next disabled. It reads
        /// the controls directly, whether called from setters, key and selection handlers or queued
        /// dispatcher work.
        /// </summary>
        private void CheckIfDatabaseSelectionIsOK()
        {
            AllowDatabaseSelectionNext = false;
            if (IsSearchingForServers)
            {
                return;
            }
            if (txtSelectedDatabaseServer2.Text == "")
            {
                return;
            }
            if (rbSql.IsChecked.GetValueOrDefault())
            {
                if (txtDBLogin.Text == "" || txtDBPassword.Password == "")
                {
                    return;
                }
            }
            AllowDatabaseSelectionNext = true;
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Queued by Window_Closing. If m_close has been set in the meantime it closes with
        /// DialogResult false. Otherwise it asks the user, and on Yes sets m_close first, so the
        /// next Closing event passes, then closes with DialogResult true.
        /// </summary>
        private void CloseWizard()
        {
            if (m_close)
            {
                DialogResult = false;
                Close();
                return;
            }
            if (MessageBox.Show("Are you sure you want to close this wizard?\nPart of the settings will be saved.", "Are you sure?", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                m_close = true;
                DialogResult = true;
                Close();
            }
        }

        /// <summary>
        /// A Yes here ends the whole process, not just the window. The note about saved settings is
        /// only added once the wizard is past the welcome page.
        /// </summary>
        private void Wizard_Cancelled(object sender, RoutedEventArgs e)
        {
            // The cast needs the application's main window to be a MainWindow; it throws for any
            // other type.
            MainWindow mainWindow1 = (MainWindow) System.Windows.Application.Current.MainWindow;

            string message = "Are you sure you want to Exit room server?";
            if (!m_close)
            {
                message += "\nPart of the settings will be saved.";
            }
            if (MessageBox.Show(message, "Are you sure?", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                logger.Info("Exiting the RoomServer by user request...");

                // The main window's tray icon is hidden and disposed before Environment.Exit ends
                // the process with code 0.
                mainWindow1.m_icon.Visible = false;
                mainWindow1.m_icon.Dispose();
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// Only validates when the camera status combo is at index 1. Every failing field gets a
        /// red border and the checks continue, so all problems are marked at once. Communication
        /// type index 0 needs a COM port accepted by checkComPort and a selected speed, index 1 a
        /// TCP port, and index 2 a UDP port and a parsable IP address.
        /// </summary>
        private bool CameraSettingInputCheck()
        {
            var isValid = true;
            if (CameraStatusComboBox.SelectedIndex == 1)
            {
                if (CameraCommunicationProtocolComboBox.SelectedIndex == 0)
	            {
                    if (string.IsNullOrEmpty(CameraCOMPortTextBox.Text) || !checkComPort(CameraCOMPortTextBox.Text))
                    {
                        CameraCOMPortTextBox.BorderBrush = new SolidColorBrush(Colors.Red);
                        isValid = false;
                    }
                    if (CameraCOMSpeedComboBox.SelectedItem == null)
                    {
                        CameraCOMSpeedComboBox.BorderBrush = new SolidColorBrush(Colors.Red);
                        isValid = false;
                    }
                    
	            }
                else if (CameraCommunicationProtocolComboBox.SelectedIndex == 1)
                {
                    if (string.IsNullOrEmpty(CameraTCPPortTextBox.Text))
                    {
                        CameraTCPPortTextBox.BorderBrush = new SolidColorBrush(Colors.Red);
                        isValid = false;
                    }
                }
                else if (CameraCommunicationProtocolComboBox.SelectedIndex == 2)
                {
                    if (string.IsNullOrEmpty(CameraUDPPortTextBox.Text))
                    {
                        CameraUDPPortTextBox.BorderBrush = new SolidColorBrush(Colors.Red);
                        isValid = false;
                    }
                    // The UDP address is trimmed before both the empty check and
                    // IPAddress.TryParse, so surrounding spaces do not fail it.
                    if (string.IsNullOrEmpty(CameraUDPIPAddressTextBox.Text.Trim()))
                    {
                        CameraUDPIPAddressTextBox.BorderBrush = new SolidColorBrush(Colors.Red);
                        isValid = false;
                    }
                    else
                    {
                        IPAddress address;
                        if (!IPAddress.TryParse(CameraUDPIPAddressTextBox.Text.Trim(), out address))
                        {
                            CameraUDPIPAddressTextBox.BorderBrush = new SolidColorBrush(Colors.Red);
                            isValid = false;
                        }
                    }
                }
            }
            return isValid;
        }

        /// <summary>
        /// Accepts text that becomes a number after spaces are removed and the letters COM are
        /// stripped in any case. For example, "com 3" becomes "COM3" and then "3", which passes,
        /// while "COMX" fails. A null input throws inside the try and returns false.
        /// </summary>
        private bool checkComPort(string inputCOMPort)
        {
            try
            {
                int com;
                if (!int.TryParse(inputCOMPort.Replace(" ", "").ToUpper().Replace("COM", ""), out com))
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Saves the whole wizard in this order: autostart, plugin name, room binding, advanced
        /// settings, database options, camera settings and PDF settings. Invalid camera input stops
        /// it before anything is written and marks the event handled.
        /// </summary>
        private void Wizard_Finished(object sender, RoutedEventArgs e)
        {
            if (!this.CameraSettingInputCheck())
            {
                e.Handled = true;
                return;
            }

            // The autostart entry for this executable's path is only added or removed when it
            // differs from the checkbox.
            if (ckStartFirstTime.IsChecked.Value)
            {
                if (Util.IsAutoStartEnabled("CoCon Server", System.Reflection.Assembly.GetExecutingAssembly().Location) == false)
                {
                    Util.SetAutoStart("CoCon Server", System.Reflection.Assembly.GetExecutingAssembly().Location);    
                }
            }
            else
            {
                if (Util.IsAutoStartEnabled("CoCon Server", System.Reflection.Assembly.GetExecutingAssembly().Location))
                    Util.UnSetAutoStart("CoCon Server");   
            }
            // Needs a selected plugin; this Name is what the CoCoSServer setter looks up the next
            // time the window is built.
            _serverSettingsHelper.ChangeSetting("SystemRouterPluginName", SelectedSystemRouterPlugin.Name);

            using (CoCoSEntities entities = new CoCoSEntities())
            {
                Guid myGuid = System.Guid.NewGuid();
                // As on the room page, the stored GUID, or Guid.Empty when it cannot be parsed,
                // identifies this server's rooms.
                Guid.TryParse(_serverSettingsHelper.GetSetting("GUID"), out myGuid);

                // Change old roomserver id for this room server
                foreach (Room room in entities.RoomSet.Where(x => x.ServerGUID == myGuid))
                {
                    // Every room still holding this server's GUID gets a new random one, so after
                    // the save only the chosen room points at this server.
                    room.ServerGUID = System.Guid.NewGuid();
                }

                // A new room, which already carries this GUID from the room page commit, is
                // inserted. An existing room is looked up by Id and receives the GUID, name,
                // description, credentials and customer code. If that row no longer exists,
                // nothing is updated.
                if (m_selectedRoomIsNewRoom)
                {
                    entities.RoomSet.AddObject(m_selectedRoom);
                }
                else
                {
                    Room roomSelected = entities.RoomSet.Where(x => x.Id == m_selectedRoom.Id).FirstOrDefault();
                    if (roomSelected != null)
                    {
                        roomSelected.ServerGUID = myGuid;
                        roomSelected.Name = m_selectedRoom.Name;
                        roomSelected.Description = m_selectedRoom.Description;
                        roomSelected.UserName = m_selectedRoom.UserName;
                        roomSelected.Password = m_selectedRoom.Password;
                        roomSelected.CustomerCode = m_selectedRoom.CustomerCode;
                    }
                }
                // The room changes are saved before m_selectedRoom.Id is written to the settings
                // below.
                entities.SaveChangesWithRetry();

                // ServerName and RoomId(DB) in the settings mirror the chosen room.
                _serverSettingsHelper.ChangeSetting("ServerName", m_selectedRoom.Name);
                _serverSettingsHelper.ChangeSetting("RoomId(DB)", m_selectedRoom.Id.ToString());

                //Change API value in the settings
                _serverSettingsHelper.ChangeSetting("APIActive", this.APIActiveCheckbox.IsChecked.ToString());

                // Nullable IsChecked values are stored through ToString, so an indeterminate
                // checkbox writes an empty string. The advanced page then treats that text as
                // invalid and rewrites it as False.
                _serverSettingsHelper.ChangeSetting("VotingOptionSelectedIndex",
                    this.VotingOption.SelectedIndex.ToString());

                _serverSettingsHelper.ChangeSetting("ShowVotingResultIn3Column",
                    this.VotingResultShow.IsChecked.ToString());

                _serverSettingsHelper.ChangeSetting("EnableHeadphoneSetting",
                    this.EnableHeadphoneSetting.IsChecked.ToString());

                _serverSettingsHelper.ChangeSetting("EnableSpecialGroupDiscussion",
                    this.EnableSpecialGroupDiscussion.IsChecked.ToString());

                // MaxSpeakerInGroup and ReplyButton store the selected item's display text, which
                // the advanced page reads back as a number or compares with "Prior".
                _serverSettingsHelper.ChangeSetting("MaxSpeakerInGroup",
                    this.SpeakerNumberInAGroup.SelectionBoxItem.ToString());

                _serverSettingsHelper.ChangeSetting("EnableReply",
                    this.EnableReplyFun.IsChecked.ToString());

                _serverSettingsHelper.ChangeSetting("ReplyBtnDesc",
                    this.ReplyBtnDesc.Text);

                _serverSettingsHelper.ChangeSetting("ReplyButton",
                    this.ReplyBtn.SelectionBoxItem.ToString());

                // The video option is only written when the processor has a screen manager.
                if (this.CoCoSServer.Processor.ScreenManagement != null)
                {
                    ScreenConfiguration.VideoSetting = VideoScreenControlShow.IsChecked.Value;
                }

                DiscussionConfiguration.SwitchOffMicWhenBadgeRemoved = SwitchOffMicWhenBadgeRemoved.IsChecked.Value;

                RoomSynoptic lCurrentSynoptic = this.CoCoSServer.Processor.Data.Rooms.CurrentSynopticCache;

                //Check if the room to initialize CoCon Server is different than the previous one. In case it is, we should
                //close the current session
                if (lCurrentSynoptic !=null && m_selectedRoom.Id != lCurrentSynoptic.RoomId)
                {
                    // Every meeting in the Running or Paused state is marked Ended; the query
                    // filters on state only, not on the previous room.
                    foreach (Meeting meeting in entities.MeetingSet.Where(m => m.State == "Running" || m.State == "Paused").ToList())
                    {
                        meeting.State = "Ended";
                    }
                    entities.SaveChangesWithRetry();
                }

                // For a new room, template meetings lose their seat assignments, both the
                // navigation property and SeatId. The Include calls load MeetingUsers and their
                // seats so the loop can see them.
                if (m_selectedRoomIsNewRoom)
                {
                    //Remove seats from meetings
                    foreach (Meeting meeting in entities.MeetingSet.Include("MeetingUsers").Include("MeetingUsers.Seat").Where(m => m.IsTemplateMeeting).ToList())
                    {
                        foreach (MeetingUser user in meeting.MeetingUsers)
                        {
                            user.Seat = null;
                            user.SeatId = null;
                        }
                    }
                    entities.SaveChangesWithRetry();
                }

                // m_close is set before Close so Window_Closing does not intercept this close. The
                // statements after this using block still run once Close returns.
                m_close = true;
                DialogResult = true;
                Close();
            }

            using (var uow = new DataAccess.Infrastructure.EfUnitOfWork())
            {
                // Stores the request session flag; an indeterminate checkbox counts as false.
                this.CoCoSServer.Processor.DatabaseOptionsRepository(uow).Update(new DataAccess.DatabaseOptions() { IsRequestSession = this.RequestSessionMode.IsChecked.GetValueOrDefault() });
            }

            // The COM speed is stored as the baud value, not the combo index. For example, index 3
            // maps through speeds to 19200. Fields that cannot be read keep the stored values.
            var storedCameraSettings = this.CoCoSServer.Processor.CameraManager.GetCameraControlSettings();
            int tcpPort;
            if (!int.TryParse(CameraTCPPortTextBox.Text, out tcpPort))
            {
                tcpPort = storedCameraSettings.TCPPort;
            }
            int udpPort;
            if (!int.TryParse(CameraUDPPortTextBox.Text, out udpPort))
            {
                udpPort = storedCameraSettings.UDPPort;
            }
            // TCPAddress is always saved empty, while the COM port and UDP address are saved
            // exactly as typed.
            this.CoCoSServer.Processor.CameraManager.SaveCameraSettingsToXml(new CameraControlSettings
            {
                CameraOnOff = CameraStatusComboBox.SelectedIndex,
                Type = CameraCommunicationProtocolComboBox.SelectedIndex,
                Protocol = CameraControlProtocolComboBox.SelectedIndex,
                COMPort2500 = CameraCOMPortTextBox.Text,
                TCPPort = tcpPort,
                UDPPort = udpPort,
                COMSpeed = CameraCOMSpeedComboBox.SelectedIndex >= 0 ? speeds[CameraCOMSpeedComboBox.SelectedIndex] : storedCameraSettings.COMSpeed,
                TCPAddress = "",
                UDPIPAddress = CameraUDPIPAddressTextBox.Text
            });

            // The PDF options take effect by replacing PdfConversionConfiguration.Instance with a
            // new object built from the four bound properties.
            PdfConversionConfiguration.Instance = new PdfConfigurations { IsConversionEnabled = SelectedPdfConversion, ImageDpi = SelectedPdfImageDpi, IsCompressEnabled = SelectedPdfCompress, ImageCompressLevel = SelectedPdfCompressLevel };
        }

        /// <summary>
        /// Checks only what the plugin supports: a parsable IP for TCP/IP and, for RS232, a COM
        /// port that is a number once spaces and COM are removed. Each failure is logged, shown in
        /// a message box and returns false, and a plugin supporting both must pass both.
        /// SelectedSystemRouterPlugin must be non-null.
        /// </summary>
        private bool CheckPluginParameters()
        {
            if (SelectedSystemRouterPlugin.Parameters.SupportsTCPIP)
            {
                try
                {
                    // IPAddress.Parse throws FormatException for malformed text and
                    // ArgumentNullException for null; both are caught below.
                    IPAddress.Parse(SelectedSystemRouterPlugin.Parameters.IP);
                }
                catch (Exception ex)
                {
                    logger.Info(ex, "Checking IP address");
                    MessageBox.Show("Please enter a valid IP address for the selected Conference system.");
                    return false;
                }
            }
            if (SelectedSystemRouterPlugin.Parameters.SupportsRS232)
            {
                try
                {
                    int com;
                    // Same rule as checkComPort; a null COMPort throws inside the try and gets the
                    // same message as an invalid one.
                    if (!int.TryParse(SelectedSystemRouterPlugin.Parameters.COMPort.Replace(" ", "").ToUpper().Replace("COM", ""), out com))
                    {
                        logger.Info("Failed to parse COM port");
                        MessageBox.Show("Please enter a valid COM port for the selected Conference system.");
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    logger.Warn(ex, "Failed to parse COM port");
                    MessageBox.Show("Please enter a valid COM port for the selected Conference system.");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The radio, key, text and combo handlers here all re-run the database selection check.
        /// </summary>
        private void rbWindows_Checked(object sender, RoutedEventArgs e)
        {
            CheckIfDatabaseSelectionIsOK();
        }

        private void txtDBLogin_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            CheckIfDatabaseSelectionIsOK();
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Queued on the dispatcher, so the check runs after this selection event has finished.
            Dispatcher.BeginInvoke(new Action(CheckIfDatabaseSelectionIsOK));
        }

        /// <summary>
        /// Reads whether an autostart entry exists for this executable's path; the property setter
        /// mirrors the result into ckStartFirstTime.
        /// </summary>
        private void CheckIfAutoStarts()
        {

            StartsWhenWindowsStarts = Util.IsAutoStartEnabled("CoCon Server", System.Reflection.Assembly.GetExecutingAssembly().Location);
        }

        /// <summary>
        /// Creates the database on a pool thread, with Next disabled and progress at 10. On success
        /// it reads the new state, then on the UI thread re-enables Next, moves forward, resets
        /// progress and clears NeedToAsk. When CreateNewDatabase returns false nothing more
        /// happens, so progress stays at 100 and Next stays disabled.
        /// </summary>
        private void btnInstallDatabase_Click(object sender, RoutedEventArgs e)
        {
            DatabaseInstallationProgress = 10;
            wpDatabaseSetup.AllowNext = false;
            ThreadPool.QueueUserWorkItem(x =>
            {
                var helper = new CoCoSEntitiesHelper();
                var newDbResult = helper.CreateNewDatabase();
                DatabaseInstallationProgress = 100;
                if (newDbResult)
                {
                    CurrentDatabaseState = helper.CheckIfDatabaseExists();

                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        wpDatabaseSetup.AllowNext = true;
                        wizard.NextPage();
                        DatabaseInstallationProgress = 0;
                        this.CoCoSServer.NeedToAsk = false;
                    }));
                }
            });
        }

        private void txtSelectedDatabaseServer2_TextChanged(object sender, TextCompositionEventArgs e)
        {
            CheckIfDatabaseSelectionIsOK();
        }

        /// <summary>
        /// Builds DatabaseSettings from the page and picks SelectedDatabaseServer, either from the
        /// chosen list item or as a placeholder from the typed text. A failed login or permission
        /// check cancels navigation. Otherwise the existence check decides whether the install step
        /// is offered.
        /// </summary>
        private void wpDatabaseSelection_Commit(object sender, WizardPageConfirmEventArgs e)
        {
            // The server name always comes from the combo text, even when a list item is selected.
            var newDatabaseSettings = new DatabaseSettings { ServerName = txtSelectedDatabaseServer2.Text };

            if (txtSelectedDatabaseServer2.SelectedItem != null)
            {
                SelectedDatabaseServer = (DatabaseServer)txtSelectedDatabaseServer2.SelectedItem;
            }
            else
            {
                SelectedDatabaseServer = new DatabaseServer { Address = newDatabaseSettings.ServerName, Name = newDatabaseSettings.ServerName, Version = "" };
            }

            // Any state other than SQL checked, including no selection, means Windows
            // authentication.
            newDatabaseSettings.AuthenticationMode = rbSql.IsChecked.GetValueOrDefault() ? DatabaseAuthenticationMode.SQLSERVER : DatabaseAuthenticationMode.WINDOWS;

            if (newDatabaseSettings.AuthenticationMode == DatabaseAuthenticationMode.SQLSERVER)
            {
                newDatabaseSettings.Login = txtDBLogin.Text;
                newDatabaseSettings.Password = txtDBPassword.Password;
            }

            var helper = new CoCoSEntitiesHelper
            {
                DatabaseSettings = newDatabaseSettings
            };
            
            if (!ignoreDatabaseChecks)
            {
                if (helper.CheckIfDatabaseSettingsAreOK())
                {
                    CurrentDatabaseState = helper.CheckIfDatabaseExists();

                    AllowDatabaseInstallationNext = CurrentDatabaseState == DatabaseState.NOT_EXISTING;
                }
                else
                {
                    MessageBox.Show("This user does not have the correct permissions or cannot login.", "Validation", MessageBoxButton.OK, MessageBoxImage.Error);
                    e.Cancel = true;
                }
            }

            DatabaseInstallationProgress = 0;
        }

        /// <summary>
        /// Turns the room page into m_selectedRoom and m_selectedRoomIsNewRoom for Wizard_Finished.
        /// Take-over uses RoomsInUse at the list's selected index, while a new room gets the typed
        /// name and description plus this server's GUID. A declined confirmation or a name already
        /// in use cancels navigation.
        /// </summary>
        private void wpRoomSelection_Commit(object sender, WizardPageConfirmEventArgs e)
        {
            CheckIfRoomSelectionIsOK();

            if (wpRoomSelection.AllowNext)
            {
                Guid guid = Guid.Empty;
                Guid.TryParse(_serverSettingsHelper.GetSetting("GUID"), out guid);
                if (guid == Guid.Empty)
                {
                    guid = Guid.NewGuid();
                }
                _serverSettingsHelper.ChangeSetting("GUID", guid.ToString());
            }

            m_selectedRoomIsNewRoom = false;
            m_selectedRoom = null;
            Guid myGuid = System.Guid.NewGuid();
            Guid.TryParse(_serverSettingsHelper.GetSetting("GUID"), out myGuid);

            if (rbTakeOverRoom.IsChecked.GetValueOrDefault())
            {
                // Take over room
                if (myGuid != RoomsInUse[lstRoomsInUse.SelectedIndex].ServerGUID)
                {
                    // The question is only asked when the room's GUID differs from this server's;
                    // a room this server already owns is taken without asking.
                    if (MessageBox.Show("Are you sure you want to take over a room that has already been assigned to a server?\r\nThis may cause problems when the other server starts.",
                        "Are you sure?", MessageBoxButton.YesNo,
                        MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                    {
                        m_selectedRoom = RoomsInUse[lstRoomsInUse.SelectedIndex];
                    }
                    else
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                else
                {
                    m_selectedRoom = RoomsInUse[lstRoomsInUse.SelectedIndex];
                }
            }
            else
            {
                // Names are only checked against rooms in use, so a name shared with a free room
                // is accepted. The comparison is exact and case-sensitive: "Hall" and "hall" count
                // as different.
                if (RoomsInUse.Where(x => x.Name == txtNewRoomName.Text).Count() > 0)
                {
                    MessageBox.Show("Please choose another name for the new room. This name already exists and will create confusion when the connection dialog is shown.");
                    e.Cancel = true;
                    return;
                }
                // New room
                m_selectedRoomIsNewRoom = true;
                m_selectedRoom = new Room
                {
                    Name = txtNewRoomName.Text,
                    Description = txtNewRoomDescription.Text,
                    ServerGUID = myGuid
                };
            }

            // Remembered so the room page shows this choice again on a later visit.
            CurrentRoomSelection = m_selectedRoom;
        }

        private void wpDatabaseSetup_Commit(object sender, WizardPageConfirmEventArgs e)
        {
        }

        /// <summary>
        /// Shared selection handler. Only selections in lstRoomsInUse switch to take-over mode, but
        /// any list using this handler copies the first added room's name and description into the
        /// inputs. The room check then runs and may change the selection again based on the typed
        /// name.
        /// </summary>
        private void lstRoomsInUse_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (sender == lstRoomsInUse)
            {
                if (e.AddedItems.Count > 0)
                {
                    rbTakeOverRoom.IsChecked = true;
                }
            }
            if (e.AddedItems.Count > 0)
            {
                txtNewRoomName.Text = ((Room)e.AddedItems[0]).Name;
                txtNewRoomDescription.Text = ((Room)e.AddedItems[0]).Description;
            }
            CheckIfRoomSelectionIsOK();
        }

        /// <summary>
        /// Decides the mode from the typed name alone. If a room in use has that exact name, it is
        /// selected and take-over is checked, with a message that depends on whether the room's
        /// GUID is this server's. Otherwise the list is cleared, take-over unchecked and a new room
        /// announced. For example, typing the name of a room owned by another server selects it and
        /// shows the take-over warning.
        /// </summary>
        private void CheckIfRoomSelectionIsOK()
        {
            if (RoomsInUse.Where(x => x.Name == txtNewRoomName.Text).Count() >= 1)
            {
                Room r = RoomsInUse.Where(x => x.Name == txtNewRoomName.Text).FirstOrDefault();
                Guid myGuid = System.Guid.NewGuid();
                Guid.TryParse(_serverSettingsHelper.GetSetting("GUID"), out myGuid);
                // myGuid is Guid.Empty when the setting is missing or invalid, so a server without
                // a stored GUID never treats a room as its own.
                if (myGuid != Guid.Empty && r.ServerGUID == myGuid)
                {
                    RoomSelectionResult = "This is the current room used by this room server.";
                    lstRoomsInUse.SelectedItem = r;
                }
                else
                {
                    RoomSelectionResult = "This room is already assigned to another server! This room server will take over the room from that other server.";
                    lstRoomsInUse.SelectedItem = r;
                }
                rbTakeOverRoom.IsChecked = true;
            }
            else
            {
                RoomSelectionResult = "A new room will be created and assigned to this room server.";
                lstRoomsInUse.UnselectAll();
                rbTakeOverRoom.IsChecked = false;
            }
            // Take over room
            if (rbTakeOverRoom.IsChecked.GetValueOrDefault() && lstRoomsInUse.SelectedIndex > -1)
            {
                wpRoomSelection.AllowNext = true;
                return;
            }
            // New room
            if (txtNewRoomName.Text != "")
            {
                wpRoomSelection.AllowNext = true;
            }
            else
            {
                wpRoomSelection.AllowNext = false;
            }
        }

        private void rbTakeOverRoom_Checked(object sender, RoutedEventArgs e)
        {
            CheckIfRoomSelectionIsOK();
        }

        private void txtNewRoomName_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            CheckIfRoomSelectionIsOK();
        }

        /// <summary>
        /// Leaving the welcome page turns on close confirmation for the rest of the wizard.
        /// </summary>
        private void wpWelcome_Commit(object sender, WizardPageConfirmEventArgs e)
        {
            m_close = false;
            if (currentPluginName.Contains("Plixus"))
            {
                int prevRoomId;
                int.TryParse(_serverSettingsHelper.GetSetting("UniCos_RoomId"), out prevRoomId);
            }

        }

        /// <summary>
        /// This page commits in two passes. The first pass cancels navigation, sets the flag and
        /// queues the database check at Background priority, so the page repaints before the
        /// possibly slow login check runs. When the check succeeds, the queued action navigates
        /// explicitly and clears the flag. When the login check fails, a message is shown and the
        /// flag is cleared, so the next Next runs the check again.
        /// </summary>
        private void wpRoomServerDatabaseSetup2_Commit(object sender, WizardPageConfirmEventArgs e)
        {
            if (!_alreadyCancelledwpRoomServerDatabaseSetup2)
            {
                // Defer the database check to the dispatcher so the screen refreshes
                // before the wizard moves on to the next page
                e.Cancel = true;
                _alreadyCancelledwpRoomServerDatabaseSetup2 = true;

                Dispatcher.BeginInvoke(new Action(() =>
                {
                    var newDatabaseSettings = new DatabaseSettings
                    {
                        ServerName = SelectedDatabaseServer.Address
                    };

                    var helper = new CoCoSEntitiesHelper
                    {
                        DatabaseSettings = newDatabaseSettings
                    };

                    if (helper.CheckIfDatabaseSettingsAreOK())
                    {
                        CurrentDatabaseState = helper.CheckIfDatabaseExists();

                        AllowDatabaseInstallationNext = CurrentDatabaseState == DatabaseState.NOT_EXISTING;

                        // A result of NOT_EXISTING continues to the room page, and any other state
                        // to wpDatabaseSetup. The flag stays set while NextPage runs, so if that
                        // navigation raises this commit again, it is not cancelled.
                        if (CurrentDatabaseState == DatabaseState.NOT_EXISTING)
                        { 
                            wizard.NextPage(wpRoomSelection);
                            _alreadyCancelledwpRoomServerDatabaseSetup2 = false;
                        }
                        else
                        { 
                            wizard.NextPage(wpDatabaseSetup);
                            _alreadyCancelledwpRoomServerDatabaseSetup2 = false;
                        }  

                    }
                    else
                    {
                        MessageBox.Show("This user does not have the correct permissions or cannot login.", "Validation", MessageBoxButton.OK, MessageBoxImage.Error);
                        _alreadyCancelledwpRoomServerDatabaseSetup2 = false;
                    }
                }),DispatcherPriority.Background);
            }
        }

        /// <summary>
        /// The flag is set only for the duration of the jump, so if the setup page's commit handler
        /// runs during it, the handler neither cancels nor starts its deferred check.
        /// </summary>
        private void btnGoToAdvancedDBSetup_Click(object sender, RoutedEventArgs e)
        {
            _alreadyCancelledwpRoomServerDatabaseSetup2 = true;
            wizard.NextPage(wpDatabaseSelection);
            _alreadyCancelledwpRoomServerDatabaseSetup2 = false;
        }

        /// <summary>
        /// Hides the last test result and enables testing only while a plugin is selected. For
        /// plugin names containing a fixed marker, it resets the RoomId parameter to 1.
        /// SelectedSystemRouterPlugin must be non-null when this runs.
        /// </summary>
        private void PluginComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ConnectionOKLabel.Visibility = Visibility.Collapsed;
            ConnectionNOKTextBox.Visibility = Visibility.Collapsed;
            TestConnectionButton.IsEnabled = PluginComboBox.SelectedIndex != -1;
            if (SelectedSystemRouterPlugin.Name.Contains("Plixus"))
                SelectedSystemRouterPlugin.Parameters.RoomId = 1;
        }

        /// <summary>
        /// The button toggles. With no test running, it validates the parameters, locks the inputs
        /// and starts a background test; with a test running, it stops it and reports a cancel.
        /// Results come back through testConnectionFinished, which unlocks the inputs.
        /// </summary>
        private void testConnectionClick(object sender, RoutedEventArgs e)
        {
            if (!CheckPluginParameters())
            {
                return;
            }

            ConnectionOKLabel.Visibility = Visibility.Collapsed;
            ConnectionNOKTextBox.Visibility = Visibility.Collapsed;
            IPTextBox.IsEnabled = false;
            COMPortTextBox.IsEnabled = false;
            PluginComboBox.IsEnabled = false;
            RequestSessionMode.IsEnabled = false;
            VotingOption.IsEnabled = false;
            CuVersioLabel.Content = string.Empty;
            

            if (connectionTester == null)
            {
                TestConnectionButton.Content = "Cancel Connection Test";
                TestConnectionProgressBar.Visibility = Visibility.Visible;
                // The test runs off the UI thread. When the plugin object is null or not an
                // ICommPlugin, the task ends without calling testConnectionFinished.
                Task.Factory.StartNew(delegate
                {
                    object @object = SelectedSystemRouterPlugin.PluginObject;
                    if (@object == null || !(@object is ICommPlugin))
                    {
                        return;
                    }
                    ICommPlugin commPlugin = (ICommPlugin)@object;
                    commPlugin.InitPlugin();
                    // This applies when the tested plugin is the one that was running when the
                    // window opened. Unchanged parameters together with a connected state count as
                    // success at once, while changed parameters unload the running plugin and wait
                    // 500 ms before the new test.
                    if (currentPluginParameters != null && currentPluginName.Equals(commPlugin.PluginName))
                    {
                        if (commPlugin.Parameters.Equals(currentPluginParameters))
                        {
                            if (CoCoSServer.SystemRouter.SelectedPlugin.PluginState == PluginState.Connected)
                            {
                                testConnectionFinished("Connection OK");
                                return;
                            }
                        }
                        else
                        {
                            CoCoSServer.SystemRouter.SelectedPlugin.UnloadSystemPlugin();
                            Thread.Sleep(500);
                        }
                    }
                    try
                    {
                        if (@object is ICommPlugin)
                        {
                            // For TCP/IP plugins, a failed ping to the configured IP ends the test
                            // as not OK without starting the plugin test.
                            if (SelectedSystemRouterPlugin.Parameters.SupportsTCPIP && License.PingResult(SelectedSystemRouterPlugin.Parameters.IP) != "Success")
                            {
                                testConnectionFinished("Connection not OK");
                                logger.Warn("The network connection between CU and CoCon Server is not ok! A successful PING could not be made.");
                                return;
                            }
                            // Assigned on this pool thread; testConnectionFinished clears it on
                            // the UI thread.
                            connectionTester = new ConnectionTester(commPlugin, CoCoSServer);
                            string result = connectionTester.TestPlugin();
                            testConnectionFinished(result);
                            return;
                        }
                        testConnectionFinished("Conference system type not recognized: cannot test.");
                        return;
                    }
                    catch (Exception ex2)
                    {
                        logger.Error(ex2, "ConnectionTester");
                        return;
                    }
                    
                });
                return;
            }
            // Cancel path: stopTest is called on the running tester, then the UI is reset with a
            // cancel message.
            connectionTester.stopTest();
            testConnectionFinished("Cancelled by user");
        }

        /// <summary>
        /// Dispatcher.Invoke runs the update synchronously on the UI thread, so the calling pool
        /// thread waits for it. Only the exact text "Connection OK" counts as success; it enables
        /// Next and shows the plugin's CuVersion in green or red depending on VersionJudgment
        /// against this assembly's version. Any other text shows the failure box. The inputs locked
        /// by the test are re-enabled at the end.
        /// </summary>
        private void testConnectionFinished(string pluginResult)
        {
            base.Dispatcher.Invoke(new Action(delegate ()
            {
                this.TestConnectionButton.Content = "Test network connection \n to the Plixus Engine";
                this.TestConnectionProgressBar.Visibility = Visibility.Collapsed;
                this.connectionTester = null;
                if (pluginResult.Equals("Connection OK"))
                {
                    this.AllowConnectionNext = true;
                    this.wizard.Focus();
                    this.ConnectionOKLabel.Visibility = Visibility.Visible;
                    object @object = this.SelectedSystemRouterPlugin.PluginObject;
                    if (@object == null)
                    {
                        return;
                    }
                    ICommPlugin commPlugin = (ICommPlugin)@object;
                    string result_version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                    if (commPlugin.Parameters.VersionJudgment(result_version))
                    {
                        this.CuVersioLabel.Foreground = new SolidColorBrush(Colors.Green);
                        this.CuVersioLabel.Content = "CRP Version: " + commPlugin.Parameters.CuVersion;
                    }
                    else
                    {
                        this.CuVersioLabel.Foreground = new SolidColorBrush(Colors.Red);
                        this.CuVersioLabel.Content = "CRP Version: " + commPlugin.Parameters.CuVersion + "Not compatible with cocon version: " + result_version + " !";
                    }
                    string pluginName = commPlugin.PluginName;
                    // For these plugin types, the parameters from the successful test become the
                    // new baseline that testConnectionClick compares against.
                    if (pluginName.ToLower() == "unicos" || (pluginName.Contains("Plixus") && !pluginName.Contains("UniCos")))
                    {
                        this.currentPluginParameters = new SystemRouterPluginParameters(commPlugin.Parameters);
                        int numberOfRoomsOnCU = this.currentPluginParameters.NumberOfRoomsOnCU;
                    }
                }
                else
                {
                    this.ConnectionNOKTextBox.Visibility = Visibility.Visible;
                }
                this.IPTextBox.IsEnabled = true;
                this.COMPortTextBox.IsEnabled = true;
                this.PluginComboBox.IsEnabled = true;
                this.RequestSessionMode.IsEnabled = true;
                this.VotingOption.IsEnabled = true;
            }));
        }

        /// <summary>
        /// Passes the Log folder under the configuration folder to the shell, which opens it.
        /// </summary>
        private void Log_Click(object sender, RoutedEventArgs e)
        {
            Process.Start($@"{SettingsHelper.CONFIGFILEFOLDER}\Log");
        }

        /// <summary>
        /// Runs the schema update. When it succeeds, the first DatabaseInfo row is stamped with
        /// DB_VERSION and a text built from DB_VERSION and ServerVersion. An update that returns
        /// false shows a message and returns false; exceptions are logged and also return false.
        /// </summary>
        bool UpdateDatabase()
        {
            try
            {
                var entitiesHelper = new CoCoSEntitiesHelper();
                if (entitiesHelper.UpdateDatabaseToCurrentVersion())
                {
                    using (var ent = new CoCoSEntities())
                    {
                        DatabaseInfo dtbInfo = ent.DatabaseInfoSet.FirstOrDefault();
                        dtbInfo.Version = CoCoSEntitiesHelper.DB_VERSION;
                        dtbInfo.VersionInfo = "Version " + CoCoSEntitiesHelper.DB_VERSION + "; CoCon " + this.CoCoSServer.ServerVersion;
                        ent.SaveChangesWithRetry();
                    }
                    return true;
                }
                else
                {
                    MessageBox.Show("Error while updating your database! Please try again later or set up a new database.");
                    return false;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Runs UpdateDatabase on a task. Success sets progress to 100, then on the UI thread
        /// clears NeedToAsk and moves forward. Failure shows a message and goes back one page.
        /// Exceptions inside the task are caught and go no further.
        /// </summary>
        private void btnUpdateDatabase_Click(object sender, RoutedEventArgs e)
        {
            var task = Task.Factory.StartNew(() => {
                try
                {
                    DatabaseInstallationProgress = 10;
                    if (UpdateDatabase())
                    {
                        DatabaseInstallationProgress = 100;
                        Dispatcher.BeginInvoke(new Action(() =>
                        {
                            this.CoCoSServer.NeedToAsk = false;
                            wizard.NextPage();
                        }));
                    }
                    else
                    {
                        MessageBox.Show("Error while updating your database! Please try again later or set up a new database.");
                        Dispatcher.BeginInvoke(new Action(() =>
                        {
                            wizard.PreviousPage();
                        }));
                    }

                }
                catch (Exception ex) { }
            });
        }

        /// <summary>
        /// This hover handler and most others like it put a description of the hovered option in
        /// the shared text area and clear the warning text, queued on the dispatcher.
        /// </summary>
        private void VotingOption_MouseEnter(object sender, MouseEventArgs e)
        {
            Dispatcher.BeginInvoke(
                (Action)(() => {
                this.txModelWarning.Text = "";
                this.txModelDescription.Text = "Specify how many voting buttons are present in your current hardware configuration. This option will determine the maximum number of voting options available during voting sessions.";
            }), null);
        }

        private void ServerLogLevel(object sender, MouseEventArgs e)
        {
            Dispatcher.BeginInvoke(
                (Action)(() => {
                    this.txModelDescription.Text = "This option allow user to configure the server log level.\n\nStandard : it will register all communication between server and client.\n\nReduced : it will register only basic communication";
                    this.txModelWarning.Text = "";
                }), null);
        }

        private void CUServerloglevel_MouseEnter(object sender, MouseEventArgs e)
        {
            Dispatcher.BeginInvoke(
                (Action)(() => {
                    this.txModelDescription.Text = "Public : it will register all communication between server and CU.\n\nPrivate : it will not register any communication to keep data sensitive.";
                    this.txModelWarning.Text = "";
                }), null);
        }

        private void CameraSetting_MouseEnter(object sender, MouseEventArgs e)
        {
            Dispatcher.BeginInvoke(
                (Action)(() => {
                    this.txModelDescription.Text = "This option allows user to configure the camera control settings.\n\nStatus : will used for enabled / disabled this functionality.\n\nType : Allow user to choose communication type RS232, TCP / IP, UDP \n\nProtocol : User can choose the protocol form give list based on requirement.\u00A0\n\nFor more detail check the TCS_Manual_CoCon\n\nPort & IP : user can configure port & IP based on selected communication type.";
                    this.txModelWarning.Text = "";
                }), null);
            
        }

        private void PDFConversionSetting(object sender, MouseEventArgs e)
        {
            Dispatcher.BeginInvoke(
                (Action)(() =>
                {
                    this.txModelDescription.Text = "This option allows you to configure the PDF conversion setting which help to smooth control of documents on multimedia units.\n\nUser can enabled / disabled this facility and configure the parameters (like, PDF image dip, PDF compress and compress value ) according usability of documents.";
                    this.txModelWarning.Text = "";
                }), null);

        }

        private void RequestSessionMode_MouseEnter(object sender, MouseEventArgs e)
        {
            Dispatcher.BeginInvoke(
                (Action)(() => {
                    this.txModelWarning.Text = "";
                    this.txModelDescription.Text = "This is a procedure where the creation of the list of requests is subject to a certain procedure. This procedure specifies that the requests can only be made in a fixed time period at the beginning of each request session.";
                }), null);
        }

        private void CheckBox_MouseEnter(object sender, MouseEventArgs e)
        {
            Dispatcher.BeginInvoke(
                (Action)(() => {
                    this.txModelDescription.Text = "This option allows you to start the Room Server automatically upon Windows startup.";
                    this.txModelWarning.Text = "";
                }), null);
        }

        private void API_MouseEnter(object sender, MouseEventArgs e)
        {
            Dispatcher.BeginInvoke(
                (Action)(() => {
                    this.txModelDescription.Text = "This options activates the API to allow third party communication.\nThe API description can be found in the Help folder of the CoCon directory. \n\nNote: To send and receive commands from the Room Server you need to “Run it as Administrator”";
                    this.txModelWarning.Text = "";
                }), null);
        }

        private void VotingResultShow_OnMouseEnter(object sender, MouseEventArgs e)
        {
            Dispatcher.BeginInvoke(
                (Action) (() => {
                    this.txModelWarning.Text = "";
                    this.txModelDescription.Text = "Signage Application:\n   Add \"3-column TextualView\" to\n   the combo-box\nPrintouts:\n   Replace the standard printout\n   with the 3-column printout";
                }), null);
        }

        /// <summary>
        /// Guards the conference system page. It requires a selected plugin with valid parameters,
        /// saves the plugin's settings, checks the license that applies, and redirects to database
        /// setup when no database exists. Any failed step cancels navigation, and exceptions inside
        /// the try are logged and cancel too.
        /// </summary>
        private void wpConferenceSystem_Commit(object sender, WizardPageConfirmEventArgs e)
        {
            if (SelectedSystemRouterPlugin == null)
            {
                MessageBox.Show("Please select a system plugin for CoCon server!", "Select Plugin", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                e.Cancel = true;
                return;
            }

            if (!CheckPluginParameters())
            {
                e.Cancel = true;
                return;
            }

            ((ICommPlugin)SelectedSystemRouterPlugin.PluginObject).SaveSettings();
            try
            {
                License.ClearInstance();
                string pluginName = SelectedSystemRouterPlugin.Name;
                ICommPlugin plugin = (ICommPlugin)SelectedSystemRouterPlugin.PluginObject;
                // Plugins whose name contains one marker but not another take their license from
                // the CU at the typed IP. The CU must answer a ping; the license is then fetched
                // to a file, loaded as the CU license and the file deleted.
                if (pluginName.Contains("Plixus") && !pluginName.Contains("UniCos"))
                {
                    IPAddress cuAddress = null;
                    if (IPAddress.TryParse(IPTextBox.Text, out cuAddress))
                    {
                        if (License.PingResult(cuAddress.ToString()) != "Success")
                        {
                            MessageBox.Show("CU cannot be pinged. Please check connection between CU and CoCon Server!", "Connection", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            e.Cancel = true;
                            return;
                        }
                        string licensePath = License.RetrieveLicenseFromCU(cuAddress, plugin);
                        if (licensePath != null && File.Exists(licensePath))
                        {
                            logger.Info("The license for CU is valid, set the license to CoCon");
                            License.SetNewInstance(licensePath, LicenseMode.CULicense);
                            File.Delete(licensePath);
                            if (License.GetInstance(LicenseMode.CULicense).IsExpired)
                            {
                                MessageBox.Show("The license is expired", "License expired", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            }
                        }
                        License instance = License.GetInstance(LicenseMode.CULicense);
                        // A missing path or an invalid or expired instance opens the license
                        // window and cancels, so an expired license fetched from the CU also ends
                        // up here after the expiry message.
                        if (licensePath == null || instance == null || instance.IsExpired || !instance.IsValid())
                        {
                            new LicenseWindow(LicenseMode.CULicense).ShowDialog();
                            e.Cancel = true;
                            return;
                        }
                    }
                    else
                    {
                        // An IP that cannot be parsed gets one of two messages, one for empty text
                        // and one for malformed text; both cancel.
                        if (string.IsNullOrEmpty(IPTextBox.Text))
                        {
                            MessageBox.Show("The CU's IP Address is empty, you should provide a IP Address for CU!", "IP Address", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            e.Cancel = true;
                            return;
                        }
                        MessageBox.Show("The CU's IP Address is not correct, please check it again!", "IP Address", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        e.Cancel = true;
                        return;
                    }
                }
                else
                {
                    // Other plugins use the room server license. Expiry on its own only shows a
                    // warning, while an invalid license opens the license window and cancels.
                    License license2 = License.GetInstance(LicenseMode.RoomServerLicense);
                    if (license2.IsExpired)
                    {
                        MessageBox.Show("The license is expired", "License expired", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                    if (!license2.IsValid())
                    {
                        new LicenseWindow(LicenseMode.RoomServerLicense).ShowDialog();
                        e.Cancel = true;
                        return;
                    }
                }
                CoCoSEntitiesHelper coCoSEntitiesHelper = new CoCoSEntitiesHelper();
                // When no database exists, the page after this one becomes
                // wpRoomServerDatabaseSetup2.
                if (coCoSEntitiesHelper.CheckIfDatabaseExists() == DatabaseState.NOT_EXISTING)
                {
                    ExistDatabaseInstance = true;
                    wpConferenceSystem.NextPage = wpRoomServerDatabaseSetup2;
                }
            }
            catch (Exception arg)
            {
                logger.Error(arg);
                e.Cancel = true;
            }
        }

        private void EnableHeadphoneSetting_OnMouseEnter(object sender, MouseEventArgs e)
        {
            Dispatcher.BeginInvoke(
                (Action)(() =>
                {
                    this.txModelWarning.Text = "";
                    this.txModelDescription.Text = "Enable automatic headphone mute on active delegate unit";
                }), null);
        }

        private void EnableSpecialGroupDiscussion_OnMouseEnter(object sender, MouseEventArgs e)
        {

            Dispatcher.BeginInvoke(
                (Action)(() =>
                {
                    this.txModelWarning.Text = "";
                    this.txModelDescription.Text = "If a delegate pushed his microphone button to switch on his microphone, and another delegate in the same delegate group already has his microphone on, put the new microphone in request mode instead of activating it";
                }), null);
        }

        /// <summary>
        /// Unlike most hover handlers, this one sets the texts directly instead of through the
        /// dispatcher; it already runs on the UI thread.
        /// </summary>
        private void SpeakerNumberInAGroup_OnMouserEnter(object sender, MouseEventArgs e)
        {
            this.txModelWarning.Text = "";
            this.txModelDescription.Text = "Configure maximum number of speaker in group.";
        }

        private void EnableSpecialGroupDiscussion_Unchecked(object sender, RoutedEventArgs e)
        {
            SpeakerNumberInAGroup.IsEnabled = false;
        }

        private void EnableSpecialGroupDiscussion_Checked(object sender, RoutedEventArgs e)
        {
            SpeakerNumberInAGroup.IsEnabled = true;
        }

        private void ReplyFunctionalityDescription(object sender, MouseEventArgs e)
        {
            this.txModelWarning.Text = "";
            this.txModelDescription.Text = "This is a procedure where the creation of the list of requests is subject to a certain procedure. This procedure specifies that the requests cant only be made in a fixed time period at the beginning of each request session.";
        }

        private void VideoScreenControlShow_MouseEnter(object sender, MouseEventArgs e)
        {
            Dispatcher.BeginInvoke(
                (Action)(() =>
                {
                    this.txModelWarning.Text = "";
                    this.txModelDescription.Text = "Show or hide video from uniCOS discussion page";
                }), null);
        }

        private void SwitchOffMicWhenBadgeRemoved_MouseEnter(object sender, MouseEventArgs e)
        {
            Dispatcher.BeginInvoke(
                (Action)(() =>
                {
                    this.txModelWarning.Text = "";
                    this.txModelDescription.Text = "Switch off the microphone when card is removed from station";
                }), null);
        }

        /// <summary>
        /// Shows only the panels for the chosen camera communication type: index 0 shows the COM
        /// port and speed, 1 the TCP port, and 2 the UDP address and port. Other indices leave
        /// visibility as it was. The same indices drive CameraSettingInputCheck.
        /// </summary>
        private void CameraCommunicationProtocolComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var comboBox = sender as ComboBox;
            if (comboBox != null)
            {
                if (comboBox.SelectedIndex == 0)
                {
                    CameraCOMPortPanel.Visibility = Visibility.Visible;
                    CameraCOMSpeedPanel.Visibility = Visibility.Visible;
                    CameraTCPPortPanel.Visibility = Visibility.Collapsed;
                    CameraUDPIPAddressPanel.Visibility = Visibility.Collapsed;
                    CameraUDPIPPort.Visibility = Visibility.Collapsed;
                }
                else if (comboBox.SelectedIndex == 1)
                {
                    CameraCOMPortPanel.Visibility = Visibility.Collapsed;
                    CameraCOMSpeedPanel.Visibility = Visibility.Collapsed;
                    CameraUDPIPAddressPanel.Visibility = Visibility.Collapsed;
                    CameraUDPIPPort.Visibility = Visibility.Collapsed;

                    CameraTCPPortPanel.Visibility = Visibility.Visible;
                }
                else if (comboBox.SelectedIndex == 2)
                {
                    CameraCOMPortPanel.Visibility = Visibility.Collapsed;
                    CameraCOMSpeedPanel.Visibility = Visibility.Collapsed;
                    CameraTCPPortPanel.Visibility = Visibility.Collapsed;
                    CameraUDPIPAddressPanel.Visibility = Visibility.Visible;
                    CameraUDPIPPort.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Allows only top-row and numeric keypad digit keys. Every other key is marked handled,
        /// editing keys included.
        /// </summary>
        private void NumbersOnlyTextBox_KeyPress(object sender, KeyEventArgs e)
        {
            if ((e.Key >= Key.D0 && e.Key <= Key.D9) || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Any text change resets the red border set by CameraSettingInputCheck to light gray.
        /// </summary>
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox textbox = e.OriginalSource as TextBox;
            if (textbox != null)
            {
                textbox.BorderBrush = new SolidColorBrush(Colors.LightGray);
            }
            
        }

        /// <summary>
        /// Same filter as NumbersOnlyTextBox_KeyPress plus the numpad decimal key and the period
        /// key. The address is still checked with IPAddress.TryParse when the wizard finishes.
        /// </summary>
        private void IPAddressTextBox_KeyPress(object sender, KeyEventArgs e)
        {
            if ((e.Key >= Key.D0 && e.Key <= Key.D9) || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) || e.Key == Key.Decimal || e.Key == Key.OemPeriod)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Enables the camera inputs only when the selected item's content reads ON in any case. A
        /// selection that is not a ComboBoxItem disables them.
        /// </summary>
        private void CameraStatusComboBox_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var comboBox = sender as ComboBox;
            if (comboBox != null)
            {
                var selectedItem = comboBox.SelectedItem as ComboBoxItem;
                if (selectedItem != null && selectedItem.Content.ToString().ToUpper().Equals("ON"))
                {
                    CameraCommunicationProtocolComboBox.IsEnabled = true;
                    CameraControlProtocolComboBox.IsEnabled = true;
                    CameraCOMPortTextBox.IsEnabled = true;
                    CameraCOMSpeedComboBox.IsEnabled = true;
                    CameraTCPPortTextBox.IsEnabled = true;
                    CameraUDPPortTextBox.IsEnabled = true;
                    CameraUDPIPAddressTextBox.IsEnabled = true;
                }
                else
                {
                    CameraCommunicationProtocolComboBox.IsEnabled = false;
                    CameraControlProtocolComboBox.IsEnabled = false;
                    CameraCOMPortTextBox.IsEnabled = false;
                    CameraCOMSpeedComboBox.IsEnabled = false;
                    CameraTCPPortTextBox.IsEnabled = false;
                    CameraUDPPortTextBox.IsEnabled = false;
                    CameraUDPIPAddressTextBox.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// Writes the chosen level to the logging configuration at once rather than on Finish,
        /// passing ServerLoggingLevel.Standard to CastEnumerationValue as the default value.
        /// </summary>
        private void CbServerLoggingLevel_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var combox = e.Source as ComboBox;
            if (combox != null)
            {
                ServerShared.Configuration.CoconLoggingConfiguration.CurrentServerLoggingLevel = combox.SelectedItem.ToString().CastEnumerationValue(ServerLoggingLevel.Standard);
            }
        }

        /// <summary>
        /// Same as the server level handler, with UnicosLoggingLevel.Public as the default value.
        /// </summary>
        private void CbUnicosLoggingLevel_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var combox = e.Source as ComboBox;
            if (combox != null)
            {
                ServerShared.Configuration.CoconLoggingConfiguration.CurrentUnicosLoggingLevel = combox.SelectedItem.ToString().CastEnumerationValue(UnicosLoggingLevel.Public);
            }
        }

        private void FingerprintDataFormat_MouseEnter(object sender, MouseEventArgs e)
        {
            Dispatcher.BeginInvoke(
                (Action)(() =>
                {
                    this.txModelDescription.Text = "This option allow user to configure the fingerprint data format with API 'CoCon/Delegate/GetAllDelegates'.\n (Note: String will be deprecated, propose to use Array)";
                    this.txModelWarning.Text = "";
                }), null);
        }
        #endregion
    }
}
