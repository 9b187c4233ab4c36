using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NLog;
using SolnoRia.ClientFramework.Model;

namespace SolnoRia.ClientFramework.ViewModel
{
    /// <summary>
    /// Holds the four statistics tabs and persists the column layout of their grids as JSON in the
    /// operator tool settings.
    /// </summary>
    public class StatisticsVm : ViewModelBase
    {
        #region fields

        protected static Logger Logger = LogManager.GetCurrentClassLogger();

        private readonly SettingsHelper _settingsHelper;
        private readonly ClientViewModel _viewModel;
        private StatisticsType _selectStatistics;
        private MeetingStatistics _meeting;
        private AgendaStatistics _agenda;
        private GroupStatistics _group;
        private DelegateStatistics _delegate;

        public static readonly string STATISTICS_LAYOUT_CONFIG = "StatisticsLayoutConfig";

        public delegate void LayoutConfigApplieddHandle();

        #endregion fields

        public StatisticsVm(System.Windows.Threading.Dispatcher dispatcher, ClientViewModel viewModel) : base(dispatcher)
        {
            _viewModel = viewModel;
            Agenda = new AgendaStatistics(viewModel);
            Meeting = new MeetingStatistics(viewModel);
            Group = new GroupStatistics(viewModel);
            Delegate = new DelegateStatistics(viewModel);
            SelectStatistics = StatisticsType.Agenda;
            // The settings helper must exist before LoadLayoutConfigFromFile, which reads from it.
            _settingsHelper = SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL);
            LoadLayoutConfigFromFile();

        }

        #region properties

        /// <summary>
        /// A Collection of statistics configs which will be applied
        /// </summary>
        public List<StatisticsConfig> ConfigList
        {
            get;
            set;
        }

        /// <summary>
        /// Selected statistics type
        /// </summary>
        public StatisticsType SelectStatistics
        {
            get { return _selectStatistics; }
            set
            {
                if (_selectStatistics.Equals(value)) return;
                _selectStatistics = value;
                RaisePropertyChanged("SelectStatistics");
            }
        }

        /// <summary>
        /// Statistic for meeting list
        /// </summary>
        public MeetingStatistics Meeting
        {
            get { return _meeting; }
            set
            {
                if (_meeting != null && _meeting.Equals(value)) return;
                _meeting = value;
                RaisePropertyChanged("Meeting");
            }
        }

        /// <summary>
        /// Statistic for agenda list
        /// </summary>
        public AgendaStatistics Agenda
        {
            get { return _agenda; }
            set
            {
                if (_agenda != null && _agenda.Equals(value)) return;
                _agenda = value;
                RaisePropertyChanged("Agenda");
            }
        }

        /// <summary>
        /// Statistic for group list
        /// </summary>
        public GroupStatistics Group
        {
            get { return _group; }
            set
            {
                if (_group != null && _group.Equals(value)) return;
                _group = value;
                RaisePropertyChanged("Group");
            }
        }

        /// <summary>
        /// Statistic for Delegate list
        /// </summary>
        public DelegateStatistics Delegate
        {
            get { return _delegate; }
            set
            {
                if (_delegate != null && _delegate.Equals(value)) return;
                _delegate = value;
                RaisePropertyChanged("Delegate");
            }
        }
        #endregion properties

        #region cmd


        private RelayCommand _selectStatisticCmd;

        /// <summary>
        /// Command to ONLY reload the statistic of selected tab when selected tab is changed
        /// </summary>
        public ICommand SelectStatisticCmd
        {
            get
            {
                return _selectStatisticCmd ?? (_selectStatisticCmd = new RelayCommand((s) => SelectStatisticExecute(s as StatisticsType?)));
            }
        }

        #endregion cmd

        #region cmd executions


        /// <summary>
        /// Command executor, to ONLY reload the statistic of selected tab when selected tab is changed
        /// </summary>
        /// <param name="type">selected statistics type</param>
        private void SelectStatisticExecute(StatisticsType? type)
        {
            if (!type.HasValue)
            {
                return;
            }
            SelectStatistics = type.Value;
            Logger.Debug("select statistic type = " + SelectStatistics.ToString());
        }


        #endregion cmd executions

        #region layout
        /// <summary>
        /// Load layout config from local file
        /// </summary>
        public void LoadLayoutConfigFromFile()
        {
            string configSaveString = _settingsHelper.GetSetting(STATISTICS_LAYOUT_CONFIG);

            if (configSaveString != null)
            {
                JavaScriptSerializer jsonSerializer = new JavaScriptSerializer();
                // Each loaded entry's type is resolved from its stored data before any config is
                // used.
                ConfigList = jsonSerializer.Deserialize<List<StatisticsConfig>>(configSaveString);
                ConfigList.ForEach(s => s.GetStatisticsType());
            }
            else
            {
                // With no saved setting, the list starts empty and entries are created on demand
                // by GetConfig.
                ConfigList = new List<StatisticsConfig>();
            }
        }

        /// <summary>
        /// Apply layout config entirely from config list and object list
        /// </summary>
        /// <param name="columns">columns to apply</param>
        public void ApplyEntireConfig(IEnumerable<DataGridColumn> columns = null)
        {
            // Configs whose name matches no registered column are pruned first, so stale entries
            // are not saved again.
            List<string> allNames = AttachedIdentify.ObjectList.Values.ToList();

            foreach (StatisticsConfig config in ConfigList.Where(s => !allNames.Contains(s.Name)).ToList())
            {
                ConfigList.Remove(config);
            }

            // Without an argument, every registered DataGridColumn is laid out.
            columns = columns ?? AttachedIdentify.ObjectList.Keys.OfType<DataGridColumn>();

            foreach (DataGridColumn column in columns)
            {
                StatisticsConfig config = GetConfig(column);
                if (config == null)
                {
                    continue;
                }
                column.DisplayIndex = config.DisplayIndex;
                column.SortDirection = config.SortDirection;
                column.Visibility = config.IsVisible ? Visibility.Visible : Visibility.Collapsed;
                if (string.IsNullOrWhiteSpace(config.Header))
                {
                    // A header is only filled in when missing, so a stored header is never
                    // overwritten.
                    config.Header = column.Header.ToString();
                }
            }
            OnLayoutConfigApplied();
        }

        public event LayoutConfigApplieddHandle LayoutConfigApplied;

        private void OnLayoutConfigApplied()
        {
            if (LayoutConfigApplied != null)
            {
                LayoutConfigApplied();
            }
        }

        /// <summary>
        /// Save layout config to file storage from current config list
        /// </summary>
        /// <param name="columns">columns to save config</param>
        public void SaveEntireConfig(IEnumerable<DataGridColumn> columns = null)
        {
            // Without columns, the current ConfigList is saved as is, with no values refreshed
            // from the grid.
            if (columns != null)
            {
                foreach (DataGridColumn column in columns)
                {
                    StatisticsConfig config = GetConfig(column);
                    config?.UpdataConfig(column);
                }
            }
            var jsonSerializer = new JavaScriptSerializer();
            string savedString = jsonSerializer.Serialize(ConfigList);
            _settingsHelper.ChangeSetting(STATISTICS_LAYOUT_CONFIG, savedString);
        }
        /// <summary>
        /// Get config from boundDictionary
        /// </summary>
        /// <param name="column">column to get config</param>
        /// <param name="autoCreateIfNotExist">if the column is boundDictionary but not exist in config list should it be auto created</param>
        /// <returns>config for the specific column</returns>
        public StatisticsConfig GetConfig(DataGridColumn column, bool autoCreateIfNotExist = true)
        {
            // Columns not registered in AttachedIdentify get no config.
            AttachedIdentify.ObjectList.TryGetValue(column, out string name);
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            StatisticsConfig config = ConfigList.FirstOrDefault(s => s.Name == name);
            if (config == null && autoCreateIfNotExist)
            {
                config = new StatisticsConfig(name, column);
                // A config whose type cannot be resolved is neither returned nor stored.
                if (config.Type == null)
                {
                    config = null;
                }
                else
                {
                    ConfigList.Add(config);
                }
            }
            else if (config != null)
            {
                // CanSort is refreshed from the column on every lookup of an existing config.
                config.CanSort = column.CanUserSort;
            }
            return config;
        }

        /// <summary>
        /// Get all config from config list for a specific type
        /// </summary>
        /// <param name="type">demanded statistics type to find config</param>
        /// <returns>configs for the statistics type</returns>
        public List<StatisticsConfig> GetConfigs(StatisticsType type)
        {
            // Returns null, not an empty list, when ConfigList is null.
            return ConfigList?.Where(x => x.Type == type).ToList();
        }
        #endregion layout
    }
}
