/*
 * Edits per-delegate speech timer settings for one template. Setting AllDelegates builds one row
 * wrapper per delegate, sorted by name. Setting TemplateSettings then enables each row whose user
 * already has a record in the template, and TemplateId stamps the template id onto every row.
 * Enabling or disabling a row adds or removes its settings in the bound TemplateSettings
 * collection and keeps the select-all flag in step. The editor fields load from the selected row,
 * and each edit is copied onto every row in the current grid selection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SolnoRia.ClientFramework.Service;
using Fluent;

namespace SolnoRia.App.MeetingTool
{
    /// <summary>
    /// User interface for AdvancedDelegateSpeechTimerSettingControl.
    /// </summary>
    public partial class AdvancedDelegateSpeechTimerSettingControl : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public static readonly DependencyProperty CanEditProperty =
            DependencyProperty.Register("CanEdit", typeof(bool), typeof(AdvancedDelegateSpeechTimerSettingControl));

        public bool CanEdit
        {
            get => (bool)GetValue(CanEditProperty);
            set => SetValue(CanEditProperty, value);
        }

        public static readonly DependencyProperty AllDelegatesProperty =
            DependencyProperty.Register("AllDelegates", typeof(ObservableCollection<User>),
                typeof(AdvancedDelegateSpeechTimerSettingControl), new FrameworkPropertyMetadata(OnAllDelegatesPropertyChanged));
        
        public ObservableCollection<User> AllDelegates
        {
            get => (ObservableCollection<User>)GetValue(AllDelegatesProperty);
            set => SetValue(AllDelegatesProperty, value);
        }

        /// <summary>
        /// Replacing AllDelegates rebuilds AllDelegateSettings with rows for the new set.
        /// </summary>
        private static void OnAllDelegatesPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as AdvancedDelegateSpeechTimerSettingControl)?.GenerateAllDelegateSettings();
        }

        /// <summary>
        /// Rows pick up template records only if AllDelegates was set first, because
        /// UpdateTemplateSettings walks the rows that already exist.
        /// </summary>
        public static readonly DependencyProperty TemplateSettingsProperty =
            DependencyProperty.Register("TemplateSettings", typeof(ObservableCollection<AdvancedDelegateSpeechTimerSettings>),
                typeof(AdvancedDelegateSpeechTimerSettingControl), new FrameworkPropertyMetadata(OnTemplateSettingsChanged));

        public ObservableCollection<AdvancedDelegateSpeechTimerSettings> TemplateSettings
        {
            get => (ObservableCollection<AdvancedDelegateSpeechTimerSettings>)GetValue(TemplateSettingsProperty);
            set => SetValue(TemplateSettingsProperty, value);
        }

        private static void OnTemplateSettingsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as AdvancedDelegateSpeechTimerSettingControl)?.UpdateTemplateSettings();
        }

        public static readonly DependencyProperty TemplateIdProperty =
            DependencyProperty.Register("TemplateId", typeof(Guid), typeof(AdvancedDelegateSpeechTimerSettingControl),
                new FrameworkPropertyMetadata(OnTemplateIdChanged));

        public Guid TemplateId
        {
            get => (Guid)GetValue(TemplateIdProperty);
            set => SetValue(TemplateIdProperty, value);
        }

        private static void OnTemplateIdChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as AdvancedDelegateSpeechTimerSettingControl)?.UpdateTemplateId();
        }

        /// <summary>
        /// Every row currently selected in the grid, kept in step by
        /// DelegatesDataGrid_OnSelectionChanged. Edits are written to all of these rows, not just
        /// to SelectedSettings.
        /// </summary>
        private readonly ObservableCollection<AdvancedDelegateSpeechTimerSettingsEx> _selectedSettingsCollection = new ObservableCollection<AdvancedDelegateSpeechTimerSettingsEx>();

        private bool _isAllSelected;
        private ObservableCollection<AdvancedDelegateSpeechTimerSettingsEx> _allDelegateSettings = new ObservableCollection<AdvancedDelegateSpeechTimerSettingsEx>();

        /// <summary>
        /// Setting this switches every row on or off. Internal updates go through SetIsAllSelected
        /// instead, so the rows are left alone.
        /// </summary>
        public bool IsAllSelected
        {
            get => _isAllSelected;
            set
            {
                SetIsAllSelected(value);
                foreach (var ds in AllDelegateSettings)
                {
                    ds.IsEnabled = value;
                }
            }
        }

        /// <summary>
        /// Changes only the flag and its notification. This lets OnGroupsSelectionChanged correct
        /// the header state without enabling or disabling any rows.
        /// </summary>
        private void SetIsAllSelected(bool value)
        {
            _isAllSelected = value;
            RaisePropertyChanged("IsAllSelected");
        }

        public ObservableCollection<AdvancedDelegateSpeechTimerSettingsEx> AllDelegateSettings
        {
            get => _allDelegateSettings;
            set
            {
                _allDelegateSettings = value;
                RaisePropertyChanged("AllDelegateSettings");
            }
        }

        private AdvancedDelegateSpeechTimerSettingsEx _selectedSettings;

        /// <summary>
        /// Also notifies CanEditSettings, because its value is derived from this property.
        /// </summary>
        public AdvancedDelegateSpeechTimerSettingsEx SelectedSettings
        {
            get => _selectedSettings;
            set
            {
                _selectedSettings = value;
                RaisePropertyChanged("SelectedSettings");
                RaisePropertyChanged("CanEditSettings");
            }
        }

        private TimeSpan _speechTime;

        public TimeSpan SpeechTime
        {
            get => _speechTime;
            set
            {
                _speechTime = value;
                RaisePropertyChanged("SpeechTime");
            }
        }

        private TimeSpan _warningTime;

        public TimeSpan WarningTime
        {
            get => _warningTime;
            set
            {
                _warningTime = value;
                RaisePropertyChanged("WarningTime");
            }
        }

        private bool _countDown;

        public bool CountDown
        {
            get => _countDown;
            set
            {
                _countDown = value;
                RaisePropertyChanged("CountDown");
            }
        }

        private bool _includeChairman;

        public bool IncludeChairman
        {
            get => _includeChairman;
            set
            {
                _includeChairman = value;
                RaisePropertyChanged("IncludeChairman");
            }
        }

        private bool _canGoNegative;

        public bool CanGoNegative
        {
            get => _canGoNegative;
            set
            {
                _canGoNegative = value;
                RaisePropertyChanged("CanGoNegative");
            }
        }

        private bool _autoSwitchOff;

        public bool AutoSwitchOff
        {
            get => _autoSwitchOff;
            set
            {
                _autoSwitchOff = value;
                RaisePropertyChanged("AutoSwitchOff");
            }
        }

        private bool _resetAfterTurnOff;

        public bool ResetAfterTurnOff
        {
            get => _resetAfterTurnOff;
            set
            {
                _resetAfterTurnOff = value;
                RaisePropertyChanged("ResetAfterTurnOff");
            }
        }

        private bool _indicationOnWarning;

        public bool IndicationOnWarning
        {
            get => _indicationOnWarning;
            set
            {
                _indicationOnWarning = value;
                RaisePropertyChanged("IndicationOnWarning");
            }
        }

        /// <summary>
        /// Can edit the speech timer settings
        /// </summary>
        public bool CanEditSettings => SelectedSettings != null;

        /// <summary>
        /// True while the editor fields are being filled from a selection.
        /// ApplyAdvancedDelegateSpeechTimerSettings ignores calls during that time, so loading one
        /// row's values is not written back onto the whole selection.
        /// </summary>
        private bool _isLoadingBySelection;
        
        /// <summary>
        /// Constructor of AdvancedDelegateSpeechTimerSettingControl
        /// </summary>
        public AdvancedDelegateSpeechTimerSettingControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clears and refills the existing collection instead of replacing it, so anything bound to
        /// AllDelegateSettings sees the change. AllDelegates must be non-null, because LINQ's
        /// OrderBy throws on a null source. Each row is given OnGroupsSelectionChanged as its
        /// callback.
        /// </summary>
        public void GenerateAllDelegateSettings()
        {
            AllDelegateSettings.Clear();
            foreach (var d in AllDelegates.OrderBy(d => d.Name))
            {
                AllDelegateSettings.Add(new AdvancedDelegateSpeechTimerSettingsEx(d, OnGroupsSelectionChanged));
            }
        }

        /// <summary>
        /// Works in two steps. First it keeps IsAllSelected true exactly when every row is enabled,
        /// then it mirrors this row's state into TemplateSettings. For example, with three rows and
        /// IsAllSelected false, enabling the last disabled row makes All return true and sets the
        /// flag; disabling any row afterwards clears it.
        /// </summary>
        private void OnGroupsSelectionChanged(AdvancedDelegateSpeechTimerSettingsEx item)
        {
            if (IsAllSelected && !item.IsEnabled)
            {
                SetIsAllSelected(false);
            }
            else if (!IsAllSelected)
            {
                if (AllDelegateSettings.All(c => c.IsEnabled))
                {
                    SetIsAllSelected(true);
                }
            }

            if (item.IsEnabled)
            {
                // Matches by Id, so a row whose record is already present is not added twice.
                // TemplateSettings must be non-null here.
                if (TemplateSettings.All(s => s.Id != item.Settings.Id))
                {
                    TemplateSettings.Add(item.Settings);
                }
            }
            else
            {
                // SingleOrDefault throws if two records share the Id, so the collection must hold
                // each Id only once.
                var setting = TemplateSettings.SingleOrDefault(s => s.Id == item.Settings.Id);
                if (setting != null)
                {
                    TemplateSettings.Remove(setting);
                }
            }
        }

        /// <summary>
        /// Records are matched to rows by UserId, not by Id. A match replaces the row's Settings
        /// object with the template's own record and enables the row; a row without a record is
        /// reset.
        /// </summary>
        private void UpdateTemplateSettings()
        {
            foreach (var ds in AllDelegateSettings)
            {
                var matchSettingsRecord = TemplateSettings.SingleOrDefault(s => s.UserId == ds.Settings.UserId);
                if (matchSettingsRecord != null)
                {
                    ds.Settings = matchSettingsRecord;
                    ds.IsEnabled = true;
                }
                else
                {
                    ds.Reset();
                }
            }
        }

        /// <summary>
        /// Only rows that exist when TemplateId changes are updated.
        /// </summary>
        private void UpdateTemplateId()
        {
            foreach (var ds in AllDelegateSettings)
            {
                ds.Settings.TemplateId = TemplateId;
            }
        }

        public void ClearSelection()
        {
            SelectedSettings = null;
        }

        private void DelegatesDataGrid_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                _isLoadingBySelection = true;

                // Added and removed items are applied to _selectedSettingsCollection one change at
                // a time, so it tracks a multi-row selection.
                if (e.AddedItems.Count > 0)
                {
                    foreach (var item in e.AddedItems.OfType<AdvancedDelegateSpeechTimerSettingsEx>())
                    {
                        _selectedSettingsCollection.Add(item);
                    }
                }

                if (e.RemovedItems.Count > 0)
                {
                    foreach (var item in e.RemovedItems.OfType<AdvancedDelegateSpeechTimerSettingsEx>())
                    {
                        _selectedSettingsCollection.Remove(item);
                    }
                }

                // The editor shows only SelectedSettings' values, even when several rows are
                // selected.
                if (SelectedSettings != null)
                {
                    SpeechTime = SelectedSettings.Settings.SpeechTime;
                    WarningTime = SelectedSettings.Settings.WarningTime;
                    CountDown = SelectedSettings.Settings.CountDown;
                    IncludeChairman = SelectedSettings.Settings.IncludeChairman;
                    CanGoNegative = SelectedSettings.Settings.CanGoNegative;
                    AutoSwitchOff = SelectedSettings.Settings.AutoSwitchOff;
                    ResetAfterTurnOff = SelectedSettings.Settings.ResetAfterTurnOff;
                    IndicationOnWarning = SelectedSettings.Settings.IndicationOnWarning;
                }
                else
                {
                    // With nothing selected, the editor goes back to defaults: both times zero,
                    // count down on, and every other option off.
                    SpeechTime = TimeSpan.Zero;
                    WarningTime = TimeSpan.Zero;
                    CountDown = true;
                    IncludeChairman = false;
                    CanGoNegative = false;
                    AutoSwitchOff = false;
                    ResetAfterTurnOff = false;
                    IndicationOnWarning = false;
                }
            }
            finally
            {
                _isLoadingBySelection = false;
            }
        }

        /// <summary>
        /// The time spinners apply on losing focus, not on each change.
        /// </summary>
        private void SpeechTimeSpinner_OnLostFocus(object sender, RoutedEventArgs e)
        {
            ApplyAdvancedDelegateSpeechTimerSettings();
        }

        private void WarningTimeSpinner_OnLostFocus(object sender, RoutedEventArgs e)
        {
            ApplyAdvancedDelegateSpeechTimerSettings();
        }

        private void CountDownComboBox_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ApplyAdvancedDelegateSpeechTimerSettings();
        }

        /// <summary>
        /// The checkbox handlers set the property themselves before applying, so the value written
        /// to the rows is the one just clicked.
        /// </summary>
        private void IncludeChairmanCheckBox_OnChecked(object sender, RoutedEventArgs e)
        {
            IncludeChairman = true;
            ApplyAdvancedDelegateSpeechTimerSettings();
        }

        private void IncludeChairmanCheckBox_OnUnchecked(object sender, RoutedEventArgs e)
        {
            IncludeChairman = false;
            ApplyAdvancedDelegateSpeechTimerSettings();
        }

        /// <summary>
        /// Allowing negative time also turns off auto switch-off. Checking auto switch-off does not
        /// clear this option, so the rule holds from this side only.
        /// </summary>
        private void CanGoNegativeCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            CanGoNegative = true;
            AutoSwitchOff = false;
            ApplyAdvancedDelegateSpeechTimerSettings();
        }

        private void CanGoNegativeCheckBox_OnUnchecked(object sender, RoutedEventArgs e)
        {
            CanGoNegative = false;
            ApplyAdvancedDelegateSpeechTimerSettings();
        }

        private void AutoSwitchOffCheckBox_OnChecked(object sender, RoutedEventArgs e)
        {
            AutoSwitchOff = true;
            ApplyAdvancedDelegateSpeechTimerSettings();
        }

        private void AutoSwitchOffCheckBox_OnUnchecked(object sender, RoutedEventArgs e)
        {
            AutoSwitchOff = false;
            ApplyAdvancedDelegateSpeechTimerSettings();
        }

        private void ResetTimerSwitchOffCheckBox_OnChecked(object sender, RoutedEventArgs e)
        {
            ResetAfterTurnOff = true;
            ApplyAdvancedDelegateSpeechTimerSettings();
        }

        private void ResetTimerSwitchOffCheckBox_OnUnchecked(object sender, RoutedEventArgs e)
        {
            ResetAfterTurnOff = false;
            ApplyAdvancedDelegateSpeechTimerSettings();
        }

        private void IndicationOnWarningTimeCheckBox_OnChecked(object sender, RoutedEventArgs e)
        {
            IndicationOnWarning = true;
            ApplyAdvancedDelegateSpeechTimerSettings();
        }

        private void IndicationOnWarningTimeCheckBox_OnUnchecked(object sender, RoutedEventArgs e)
        {
            IndicationOnWarning = false;
            ApplyAdvancedDelegateSpeechTimerSettings();
        }

        /// <summary>
        /// Copies all eight editor values onto every selected row, not just the value that changed.
        /// For example, with three rows selected, setting SpeechTime to 2 minutes and leaving the
        /// spinner gives all three rows a 2-minute speech time, plus the editor's current warning
        /// time and flags.
        /// </summary>
        private void ApplyAdvancedDelegateSpeechTimerSettings()
        {
            if(_isLoadingBySelection) return;

            foreach (var ds in _selectedSettingsCollection)
            {
                ds.Settings.SpeechTime = SpeechTime;
                ds.Settings.WarningTime = WarningTime;
                ds.Settings.CountDown = CountDown;
                ds.Settings.IncludeChairman = IncludeChairman;
                ds.Settings.CanGoNegative = CanGoNegative;
                ds.Settings.AutoSwitchOff = AutoSwitchOff;
                ds.Settings.ResetAfterTurnOff = ResetAfterTurnOff;
                ds.Settings.IndicationOnWarning = IndicationOnWarning;
            }
        }
    }
}
