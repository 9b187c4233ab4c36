namespace SolnoRia.ClientFramework.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows.Input;
    using System.Windows.Threading;
    using Adapter;
    using Model;
    using Service;

    /// <summary>
    /// The FunctionalTestView model
    /// </summary>
    public class FunctionalTestsVm : ViewModelBase, ITestRackCallback
    {
        /// <summary>
        /// Both ini files are opened by bare file name, so they resolve against the process working
        /// directory.
        /// </summary>
        private const string FILENAME_CONFIG_INI = "config.ini";
        private const string FILENAME_PROJECTS_INI = "projects.ini";
        private const string SETTINGS_SELECTEDTESTRACKPLUGIN = "TestRackPluginName";
        private const string SETTINGS_SELECTEDTESTREPORTPLUGIN = "TestReportPluginName";
        private const string SETTINGS_SELECTEDPRODUCTLABELPLUGIN = "ProductLabelPluginName";
        private readonly ClientViewModel clientCore;
        private IniParser _ConfigIniParser;
        private string _MANumber;
        private string _Version;
        private string _Tester;
        private ObservableCollection<FunctionalTestProject> _TestProjects;
        private ObservableCollection<ITestRackAdapter> _TestRackPlugins;
        private ITestRackAdapter _SelectedTestRackPlugin;
        private bool _IsTestRackConnected;
        private bool _IsTestRackReadyForTest;
        private ObservableCollection<ITestReportAdapter> _TestReportPlugins;
        private ITestReportAdapter _SelectedTestReportPlugin;
        private ObservableCollection<IProductLabelAdapter> _ProductLabelPlugins;
        private ObservableCollection<FunctionalTestReport> _TestReports;
        private ObservableCollection<Unit> _DevicesUnderTest;
        private IniParser _projectsIniParser;
        private RelayCommand _SaveTestRackParametersCmd;
        private RelayCommand _LoadTestRackParametersCmd;
        /// <summary>
        /// Written by StopConnectionMonitoring and polled by the monitor thread; it is not
        /// volatile, so the loop may see the change late.
        /// </summary>
        private bool _stopThread;
        /// <summary>
        /// Holds the last rack connection fault so the monitor raises one Active fault per outage
        /// and resolves that same instance.
        /// </summary>
        private SolnoRia.ClientFramework.Service.TestRackConnectionFault connectionFault;

        /// <summary>
        /// Gets the config ini parser.
        /// </summary>
        public IniParser ConfigIniParser
        {
            get
            {
                if (_ConfigIniParser == null)
                {
                    // Created on first access, so a missing config.ini shows up only when a
                    // setting is first read.
                    _ConfigIniParser = new IniParser(FILENAME_CONFIG_INI);
                }

                return _ConfigIniParser;
            }
        }

        /// <summary>
        /// Gets or sets the projects folder.
        /// </summary>
        public string ProjectsFolder { get; set; }

        /// <summary>
        /// Gets or sets the logs folder.
        /// </summary>
        public string LogsFolder { get; set; }

        /// <summary>
        /// Gets or sets the labels folder.
        /// </summary>
        public string LabelsFolder { get; set; }
        
        /// <summary>
        /// Gets or sets the testenvironment.
        /// </summary>
        public string TestEnvironment { get; set; }

        /// <summary>
        /// Gets or sets the ma number.
        /// </summary>
        public string MANumber
        {
            get
            {
                return _MANumber;
            }
            set
            {
                if ((_MANumber != null) && (_MANumber.Equals(value))) return;
                _MANumber = value;
                RaisePropertyChanged("MANumber");
            }
        }

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        public string Version
        {
            get
            {
                return _Version;
            }
            set
            {
                if ((_Version != null) && (_Version.Equals(value))) return;
                _Version = value;
                RaisePropertyChanged("Version");
            }
        }

        /// <summary>
        /// Gets or sets the tester.
        /// </summary>
        public string Tester
        {
            get
            {
                return _Tester;
            }
            set
            {
                if ((_Tester != null) && (_Tester.Equals(value))) return;
                _Tester = value;
                RaisePropertyChanged("Tester");
            }
        }

        /// <summary>
        /// Gets or sets the test projects.
        /// </summary>
        public ObservableCollection<FunctionalTestProject> TestProjects
        {
            get
            {
                return _TestProjects;
            }
            set
            {
                if ((_TestProjects != null) && (_TestProjects.Equals(value))) return;
                _TestProjects = value;
                RaisePropertyChanged("TestProjects");
            }
        }

        /// <summary>
        /// Gets or sets the test rack plugins.
        /// </summary>
        public ObservableCollection<ITestRackAdapter> TestRackPlugins
        {
            get
            {
                return _TestRackPlugins;
            }
            set
            {
                if ((_TestRackPlugins != null) && (_TestRackPlugins.Equals(value))) return;
                _TestRackPlugins = value;
                this.RaisePropertyChanged("TestRackPlugins");
            }
        }

        /// <summary>
        /// Gets or sets the selected test rack plugin.
        /// </summary>
        public ITestRackAdapter SelectedTestRackPlugin
        {
            get
            {
                return _SelectedTestRackPlugin;
            }

            set
            {
                // A null current value never matches, so setting the first plugin always runs the
                // selection logic, even when null is set.
                if ((_SelectedTestRackPlugin != null) && (_SelectedTestRackPlugin.Equals(value))) return;
                _SelectedTestRackPlugin = value;
                // Runs before the change notification, so the other plugins are disconnected and
                // the new one connected before bound views refresh.
                NewTestRackPluginSelected();
                RaisePropertyChanged("SelectedTestRackPlugin");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the test rack is connected or not.
        /// </summary>
        public bool IsTestRackConnected
        {
            get
            {
                return _IsTestRackConnected;
            }

            set
            {
                if (_IsTestRackConnected == value)
                    return;

                _IsTestRackConnected = value;
                RaisePropertyChanged("IsTestRackConnected");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the test rack is ready for performing tests or not.
        /// </summary>
        public bool IsTestRackReadyForTest
        {
            get
            {
                return _IsTestRackReadyForTest;
            }

            set
            {
                if (_IsTestRackReadyForTest == value)
                    return;

                _IsTestRackReadyForTest = value;
                RaisePropertyChanged("IsTestRackReadyForTest");
            }
        }

        /// <summary>
        /// Gets or sets the list of all test report plugins
        /// </summary>
        public ObservableCollection<ITestReportAdapter> TestReportPlugins
        {
            get
            {
                return _TestReportPlugins;
            }
            set
            {
                if ((_TestReportPlugins != null) && (_TestReportPlugins.Equals(value))) return;
                _TestReportPlugins = value;
                this.RaisePropertyChanged("TestReportPlugins");
            }
        }

        /// <summary>
        /// Gets or sets the currently selected test report plugin
        /// </summary>
        public ITestReportAdapter SelectedTestReportPlugin
        {
            get
            {
                return _SelectedTestReportPlugin;
            }

            set
            {
                if ((_SelectedTestReportPlugin != null) && (_SelectedTestReportPlugin.Equals(value))) return;
                _SelectedTestReportPlugin = value;
                // Stores the plugin name in the settings before the change notification goes out.
                NewTestReportPluginSelected();
                RaisePropertyChanged("SelectedTestReportPlugin");
            }
        }

        /// <summary>
        /// Gets or sets the product label plugins.
        /// </summary>
        public ObservableCollection<IProductLabelAdapter> ProductLabelPlugins
        {
            get
            {
                return _ProductLabelPlugins;
            }
            set
            {
                if ((_ProductLabelPlugins != null) && (_ProductLabelPlugins.Equals(value))) return;
                _ProductLabelPlugins = value;
                this.RaisePropertyChanged("ProductLabelPlugins");
            }
        }

        /// <summary>
        /// Gets or sets the test reports.
        /// </summary>
        public ObservableCollection<FunctionalTestReport> TestReports
        {
            get
            {
                return _TestReports;
            }
            set
            {
                if ((_TestReports != null) && (_TestReports.Equals(value))) return;
                _TestReports = value;
                this.RaisePropertyChanged("TestReports");
            }
        }

        /// <summary>
        /// Gets or sets the collection with devices under test
        /// </summary>
        public ObservableCollection<Unit> DevicesUnderTest
        {
            get
            {
                return _DevicesUnderTest;
            }
            set
            {
                if ((_DevicesUnderTest != null) && (_DevicesUnderTest.Equals(value))) return;
                _DevicesUnderTest = value;
                this.RaisePropertyChanged("DevicesUnderTest");
            }
        }

        /// <summary>
        /// RelayCommand to save the testrack parameters.
        /// </summary>
        public ICommand SaveTestRackParametersCmd
        {
            get
            {
                if (_SaveTestRackParametersCmd == null)
                {
                    // The command is created once and reused; it has no CanExecute, so it is
                    // always enabled.
                    _SaveTestRackParametersCmd = new RelayCommand(param =>
                    {
                        this.SaveTestRackParameters();
                    });
                }

                return _SaveTestRackParametersCmd;
            }
        }

        /// <summary>
        /// RelayCommand to load the testrack parameters.
        /// </summary>
        public ICommand LoadTestRackParametersCmd
        {
            get
            {
                if (_LoadTestRackParametersCmd == null)
                {
                    _LoadTestRackParametersCmd = new RelayCommand(param =>
                    {
                        this.LoadTestRackParameters();
                    });
                }

                return _LoadTestRackParametersCmd;
            }
        }

        /// <summary>
        /// Signals the RMS Value received event.
        /// </summary>
        public event EventHandler<RMSValueEventArgs> RMSValueReceived;

        /// <summary>
        /// This method will signal the RMS value received event.
        /// </summary>
        private void OnRMSValueReceived(int inputIndex, double inputLevel, double thdValue)
        {
            // Copying the handler to a local would avoid a race if a subscriber leaves between the
            // check and the call.
            if (RMSValueReceived != null)
            {
				RMSValueEventArgs e = new RMSValueEventArgs(inputIndex, inputLevel, thdValue);
                RMSValueReceived(this, e);
            }
        }
        
        /// <summary>
        /// Signals that a badge is inserted
        /// </summary>
        public event EventHandler<BadgeInsertedEventArgs> BadgeInsertedEvent;

        /// <summary>
        /// This method will signal the badge inserted event.
        /// </summary>
        /// <param name="unitId">The unit id.</param>
        /// <param name="badgeId">The badge ID.</param>
        private void OnBadgeInsertedEvent(int unitId, string badgeId)
        {
            if (this.BadgeInsertedEvent != null)
            {
				BadgeInsertedEventArgs e = new BadgeInsertedEventArgs(unitId, badgeId);
                this.BadgeInsertedEvent(this, e);
            }
        }

        public FunctionalTestsVm(Dispatcher dispatcher, ClientViewModel viewModel)
            : base(dispatcher)
        {
            this.clientCore = viewModel;
        }

        /// <summary>
        /// Gets the test rack setting.
        /// </summary>
        /// <param name="category">The category.</param>
        /// <param name="settingName">Name of the setting.</param>
        /// <returns>string with the setting value</returns>
        public string GetTestRackSetting(string category, string settingName)
        {
            return this.GetConfigSetting(category, settingName);
        }

        /// <summary>
        /// Changes the test rack setting.
        /// </summary>
        /// <param name="category">The category.</param>
        /// <param name="settingName">Name of the setting.</param>
        /// <param name="settingValue">The setting value.</param>
        public void ChangeTestRackSetting(string category, string settingName, string settingValue)
        {
            this.ChangeConfigSetting(category, settingName, settingValue);
        }

        /// <summary>
        /// Adds test rack fault.
        /// </summary>
        /// <param name="fault">The fault.</param>
        public void AddTestRackFault(Fault fault)
        {
            this.clientCore.AddFault(fault);
        }
        
        /// <summary>
        /// This method is called when a new RMS Value has been read
        /// it signals it to the client core
        /// </summary>
        /// <param name="inputIndex">Index of the input.</param>
        /// <param name="inputLevel">The input level.</param>
        /// <param name="thdValue">The thd value.</param>
        public void RMSValue_Read(int inputIndex, double inputLevel, double thdValue)
        {
            this.OnRMSValueReceived(inputIndex, inputLevel, thdValue);
        }
        
        /// <summary>
        /// Initializes functionalities after start.
        /// </summary>
        public void Init()
        {
            //Start a Connection monitoring thread
            this.StartConnectionMonitoring();
        }

        /// <summary>
        /// Saves the test rack parameters.
        /// </summary>
        public void SaveTestRackParameters()
        {
            if (this.SelectedTestRackPlugin != null)
            {
                this.SelectedTestRackPlugin.SaveSettings();
                // Reconnect follows SaveSettings so the rack picks up the parameters just written.
                this.SelectedTestRackPlugin.Reconnect();
            }
        }

        /// <summary>
        /// Loads the test rack parameters.
        /// </summary>
        public void LoadTestRackParameters()
        {
            if (this.SelectedTestRackPlugin != null)
            {
                this.SelectedTestRackPlugin.LoadSettings();
            }
        }

        /// <summary>
        /// Shutdowns all test rack plugins.
        /// </summary>
        public void ShutdownTestRackPlugins()
        {
            if (this.TestRackPlugins != null)
            {
                foreach (var trackPlugin in this.TestRackPlugins)
                {
                    trackPlugin.Shutdown();
                }
            }
        }

        /// <summary>
        /// New test rack plugin has been selected.
        /// </summary>
        private void NewTestRackPluginSelected()
        {
            //Save the selected testrack plugin name to the settings file
            if (this.SelectedTestRackPlugin != null)
            {
                SettingsHelper.GetInstance(SettingsHelper.CONFIGFUNCTIONALTESTTOOL).ChangeSetting(SETTINGS_SELECTEDTESTRACKPLUGIN, this.SelectedTestRackPlugin.Name);
            }

            //Load the testrack parameter for the current testrack plugin
            this.LoadTestRackParameters();

            //First disconnect all testrack plugins that are not selected
            if (this.TestRackPlugins != null)
            {
                foreach (var trackPlugin in this.TestRackPlugins)
                {
                    // Compares by Name, so plugins with the same name as the selected one stay
                    // connected. With no selection every plugin is disconnected.
                    if ((this.SelectedTestRackPlugin == null) || (!this.SelectedTestRackPlugin.Name.Equals(trackPlugin.Name)))
                    {
                        trackPlugin.Disconnect();
                    }
                }
            }

            //Connect to the selected testrack plugin
            if (this.SelectedTestRackPlugin != null)
            {
                this.SelectedTestRackPlugin.Connect();
            }
        }

        /// <summary>
        /// New test report plugin has been selected.
        /// </summary>
        private void NewTestReportPluginSelected()
        {
            //Save the selected test report plugin name to the settings file
            if (this.SelectedTestReportPlugin != null)
            {
                SettingsHelper.GetInstance(SettingsHelper.CONFIGFUNCTIONALTESTTOOL).ChangeSetting(SETTINGS_SELECTEDTESTREPORTPLUGIN, this.SelectedTestReportPlugin.Name);
            }
        }

        /// <summary>
        /// Loads the selected test rack plugin.
        /// </summary>
        public void LoadSelectedTestRackPlugin()
        {
            string pluginname = SettingsHelper.GetInstance(SettingsHelper.CONFIGFUNCTIONALTESTTOOL).GetSetting(SETTINGS_SELECTEDTESTRACKPLUGIN);
            if ((this.TestRackPlugins != null) && (!String.IsNullOrEmpty(pluginname)))
            {
                // An unknown stored name gives null, which disconnects all plugins through the
                // setter.
                SelectedTestRackPlugin = this.TestRackPlugins.Where(x => x.Name.Equals(pluginname)).FirstOrDefault();
            }

            // Parameters are loaded here even when no stored name matched or the setter was
            // skipped.
            this.LoadTestRackParameters();
        }

        /// <summary>
        /// Loads the selected test report plugin.
        /// </summary>
        public void LoadSelectedTestReportPlugin()
        {
            string pluginname = SettingsHelper.GetInstance(SettingsHelper.CONFIGFUNCTIONALTESTTOOL).GetSetting(SETTINGS_SELECTEDTESTREPORTPLUGIN);
            if ((this.TestReportPlugins != null) && (!String.IsNullOrEmpty(pluginname)))
            {
                SelectedTestReportPlugin = this.TestReportPlugins.Where(x => x.Name.Equals(pluginname)).FirstOrDefault();
            }
        }


        /// <summary>
        /// Reads the ini files.
        /// </summary>
        public void ReadIniFiles()
        {
            //The config.ini file with has MA information and tool settings must be placed in the current executing directory
            //This file will not be overwritten if the update mechanism is in place

            //The projects.ini file with all the FunctionalTestProject information must be placed in the current executing directory
            //This file will not be overwritten if the update mechanism is in place

            //All project folders with config files and test properties files must be placed in the config folder
            //This folder will not be overwritten if the update mechanism is in place
            this._projectsIniParser = new IniParser(FILENAME_PROJECTS_INI);
            
            //Read the general settings
            this.ProjectsFolder = this.ConfigIniParser.GetSetting("GENERAL", "Projects");          
            this.LogsFolder = this.ConfigIniParser.GetSetting("GENERAL", "Logs");
            this.LabelsFolder = this.ConfigIniParser.GetSetting("GENERAL", "Labels");
            this.TestEnvironment = this.ConfigIniParser.GetSetting("GENERAL", "TestEnvironment");

            //Get the MA number for MA-workstations (must NOT be changed for non-MA-workstations)
            this.MANumber = this.ConfigIniParser.GetSetting("GENERAL", "MA-number");

            //Get the program version
            this.Version = this.ConfigIniParser.GetSetting("GENERAL", "Version");
        }

        /// <summary>
        /// Reads the test projects for a system type.
        /// </summary>
        /// <param name="systemType">Type of the system.</param>
        public void ReadProjectsForSystemType(string systemType)
        {
            ObservableCollection<FunctionalTestProject> config_Projects = new ObservableCollection<FunctionalTestProject>();

            // Section names in projects.ini are matched in upper case; each key is a project name
            // and its value the config file path.
            Dictionary<string, string> projectsDictionary = this._projectsIniParser.GetSettings(systemType.ToUpper());
            if (projectsDictionary != null)
            {
                foreach (var project in projectsDictionary)
                {
                    // The path is a plain concatenation, so ProjectsFolder must end with a path
                    // separator.
                    IniParser projectIniParser = new IniParser(this.ProjectsFolder + project.Value);

                    FunctionalTestProject functionalTestProject = new FunctionalTestProject();
                    functionalTestProject.Name = project.Key;
                    functionalTestProject.ConfigFileName = project.Value;
                    functionalTestProject.Tests = new ObservableCollection<FunctionalTest>();

                    //Parse the ArticleNumber
                    functionalTestProject.ArticleNumber = projectIniParser.GetSetting("GENERAL", "ArticleNumber");

                    //Parse the Description
                    functionalTestProject.Description = projectIniParser.GetSetting("GENERAL", "Description");

                    //Parse the Location of the Product Label in the coordinate system of the basic design
                    functionalTestProject.LabelLocationImage = projectIniParser.GetSetting("GENERAL", "LabelLocationImage");

                    bool requiresTestRack;
                    // A missing or unparsable value counts as false, so a test rack is required
                    // only when it is stated as true.
                    bool.TryParse(projectIniParser.GetSetting("GENERAL", "RequiresTestRack"), out requiresTestRack);
                    if (requiresTestRack)
                    {
                        functionalTestProject.RequiresTestRack = true;
                    }

                    //Parse the selected ProductLabelPlugin
                    string label = projectIniParser.GetSetting("GENERAL", "Label");
                    // ProductLabelPlugins must be loaded before this runs. An unknown label name
                    // gives null and CreateLabelFiles then returns null.
                    functionalTestProject.Label = this.ProductLabelPlugins.Where(x => x.Name.Equals(label)).FirstOrDefault();
                    
                    //Get all single tests from this project and add them 
                    List<string> testCategories = projectIniParser.GetCategories().Where(x => x.StartsWith("TEST")).ToList();
                    // ToList never returns null, so this check always passes.
                    if (testCategories != null)
                    {
                        for (int index = 0; index < testCategories.Count; index++)
                        {
                            // Sections must run TEST1, TEST2 and so on in file order. A section
                            // out of place is skipped, e.g. a missing TEST2 also drops a later
                            // TEST3 at index 1.
                            if (testCategories[index].ToUpper().Equals("TEST" + (index + 1).ToString()))
                            {
                                //Add functional test tot the list of tests of the project
                                FunctionalTest functionalTest = new FunctionalTest();
                                // Sequence is zero based, so section TEST1 gets 0.
                                functionalTest.Sequence = index;
                                functionalTest.Name = projectIniParser.GetSetting(testCategories[index], "Name");
                                functionalTest.Directory = projectIniParser.GetSetting(testCategories[index], "Directory");

                                //Set functional test to disabled by default
                                functionalTest.Enabled = false;
                                bool enabled;
                                bool.TryParse(projectIniParser.GetSetting(testCategories[index], "Enabled"), out enabled);
                                if (enabled)
                                {
                                    functionalTest.Enabled = true;
                                }
                                
                                functionalTestProject.Tests.Add(functionalTest);
                            }
                        }
                    }

                    config_Projects.Add(functionalTestProject);
                }
            }

            //Assign the new project list to the property
            this.TestProjects = config_Projects;
        }
        
        /// <summary>
        /// Gets a setting from the config file.
        /// </summary>
        /// <param name="category">The category.</param>
        /// <param name="settingName">Name of the setting.</param>
        /// <returns>The setting value or null if the setting is not present</returns>
        public string GetConfigSetting(string category, string settingName)
        {
            return this.ConfigIniParser.GetSetting(category, settingName);
        }

        /// <summary>
        /// Changes a parameter in the config file.
        /// </summary>
        /// <param name="category">The category.</param>
        /// <param name="settingName">Name of the setting.</param>
        /// <param name="settingValue">The setting value.</param>
        public void ChangeConfigSetting(string category, string settingName, string settingValue)
        {
            this.ConfigIniParser.ChangeSetting(category, settingName, settingValue);
            // Every change is written to the file at once, so each call costs one file save.
            this.ConfigIniParser.SaveSettings(this.ConfigIniParser.FileName);
        }

        /// <summary>
        /// Creates the log files for the tests that have been executed.
        /// </summary>
        /// <param name="project">The project.</param>
        /// <param name="labels">The generated labels.</param>
        public void CreateLogFiles(FunctionalTestProject project, List<ProductLabel> labels)
        {
            if (project == null) return;
            if (this.SelectedTestReportPlugin == null) return;
            if (this.clientCore.RoomData.CurrentRoom == null) return;
            if (this.clientCore.RoomData.CurrentRoom.Units == null) return;

            List<Unit> unitsInvolvedInTest = new List<Unit>();
            // An empty room falls back to the rack's devices under test; DevicesUnderTest must
            // then be set or ToList throws.
            if (this.clientCore.RoomData.CurrentRoom.Units.Count > 0)
            {
                unitsInvolvedInTest = this.clientCore.RoomData.CurrentRoom.Units.ToList();
            }
            else
            {
                //If no devices are available in the room then devices are connected in a test rack
                unitsInvolvedInTest = this.DevicesUnderTest.ToList();
            }
            
            //Goto each unit and generate the log for each unit
            foreach (var unitUnderTest in unitsInvolvedInTest)
            {
                if (unitUnderTest != null)
                {
                    // One report is generated per unit, all sharing the same project and label
                    // list.
                    FunctionalTestReport functionalTestReport = this.SelectedTestReportPlugin.GenerateReport(this.LogsFolder, this.MANumber, this.TestEnvironment, this.Version, this.Tester, unitUnderTest.HexSerialNumber, project, labels);
                    if (this.TestReports == null)
                    {
                        this.TestReports = new ObservableCollection<FunctionalTestReport>();
                    }

                    this.TestReports.Add(functionalTestReport);
                }
            }
        }

        /// <summary>
        /// Creates a label for a project.
        /// </summary>
        /// <param name="project">The project.</param>
        /// <returns>Returns the info that has been used to create the label</returns>
        public List<ProductLabel> CreateLabelFiles(FunctionalTestProject project)
        {
            if (project == null) return null;
            if (project.Label == null) return null;
            if (this.clientCore.RoomData.CurrentRoom == null) return null;
            if (this.clientCore.RoomData.CurrentRoom.Units == null) return null;

            List<ProductLabel> returnValue = new List<ProductLabel>();

            List<Unit> unitsInvolvedInTest = new List<Unit>();
            if (this.clientCore.RoomData.CurrentRoom.Units.Count > 0)
            {
                unitsInvolvedInTest = this.clientCore.RoomData.CurrentRoom.Units.ToList();
            }
            else
            {
                //If no devices are available in the room then devices are connected in a test rack
                unitsInvolvedInTest = this.DevicesUnderTest.ToList();
            }

            //Goto each unit and generate the a label for each unit
            foreach (var unitUnderTest in unitsInvolvedInTest)
            {
                if (unitUnderTest != null)
                {
                    List<ProductLabel> generatedLabels = project.Label.GenerateLabel(this.LabelsFolder, this.MANumber, this.TestEnvironment, this.Version, unitUnderTest.HexSerialNumber, project.ArticleNumber, project.Description);
                    // A plugin may return null for a unit; that unit then adds no labels and the
                    // rest go on.
                    if (generatedLabels != null)
                    {
                        foreach (var label in generatedLabels)
                        {
                            returnValue.Add(label);
                        }
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Generates the audio signal in in the chosen testrack plugin
        /// </summary>
        /// <param name="inputIndex">Index of the input.</param>
        /// <param name="amplitude">The amplitude.</param>
        /// <param name="frequency">The frequency.</param>
        public void GenerateAudioSignalInTestRack(int inputIndex, double amplitude, TestRackFrequencies frequency)
        {
            if (this.SelectedTestRackPlugin != null)
            {
                this.SelectedTestRackPlugin.GenerateAudioSignal(inputIndex, amplitude, frequency);
            }
        }

        /// <summary>
        /// Reads the rms value in in the chosen testrack plugin
        /// </summary>
        /// <param name="inputIndex">Index of the input.</param>
        public void ReadRMSValueInTestRack(int inputIndex)
        {
            if (this.SelectedTestRackPlugin != null)
            {
                this.SelectedTestRackPlugin.ReadRMSValue(inputIndex);
            }
        }

        /// <summary>
        /// Signals the badge inserted event.
        /// </summary>
        /// <param name="unitId">The unit id.</param>
        /// <param name="badgeId">The badge ID.</param>
        public void BadgeInserted(int unitId, string badgeId)
        {
            this.OnBadgeInsertedEvent(unitId, badgeId);
        }

        private void StartConnectionMonitoring()
        {
            // A foreground thread, so the process keeps running until StopConnectionMonitoring is
            // called.
            System.Threading.Thread monitorConnectionThread = new System.Threading.Thread(ConnectionMonitorThread);
            monitorConnectionThread.Start();
        }

        public void StopConnectionMonitoring()
        {
            this._stopThread = true;
        }

        private void ConnectionMonitorThread()
        {
            while (!this._stopThread)
            {
                bool isConnected = false;
                bool isReadyForTest = false;

                if (this.SelectedTestRackPlugin != null)
                {
                    isConnected = this.SelectedTestRackPlugin.IsConnected;
                    isReadyForTest = this.SelectedTestRackPlugin.IsReadyForTest;
                }

                // The properties are set from the worker thread; the property change notifications
                // are raised from there as well.
                IsTestRackConnected = isConnected;
                IsTestRackReadyForTest = isReadyForTest;

                if (!IsTestRackConnected)
                {
                    // Only a fault that is missing or no longer Active gets replaced, so a lasting
                    // outage adds one fault, not one every 100 ms.
                    if (connectionFault == null || connectionFault.State != SolnoRia.ClientFramework.Service.FaultState.Active)
                    {
                        connectionFault = new TestRackConnectionFault
                        {
                            Id = Guid.NewGuid(),
                            DateTimeOccurred = DateTime.Now,
                            Description = "Lost connection to the test rack",
                            State = SolnoRia.ClientFramework.Service.FaultState.Active,
                            IsLocal = true,
                        };

                        // Faults are added on the UI thread because the client core collections
                        // are bound to the view.
                        this.UIDispatcher.Invoke(new Action(() =>
                        {
                            this.connectionFault.ResetTranslatedDescription();
                            this.clientCore.AddFault(connectionFault);
                        }));
                    }

                }
                else if (connectionFault != null && connectionFault.State != FaultState.Resolved)
                {
                    // The same instance is passed to AddFault again, now Resolved, so the client
                    // can update the fault it already holds.
                    connectionFault.DateTimeResolved = DateTime.Now;
                    connectionFault.State = SolnoRia.ClientFramework.Service.FaultState.Resolved;

                    UIDispatcher.Invoke(new Action(() =>
                    {
                        this.clientCore.AddFault(connectionFault);
                    }));
                }

                // Polls every 100 ms; it also bounds how long a stop request takes to end the
                // loop.
                System.Threading.Thread.Sleep(100);
            }
        }
    }
}
