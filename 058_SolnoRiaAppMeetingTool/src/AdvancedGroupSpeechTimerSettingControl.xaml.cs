/*
 * Joins the groups with the template's group timer settings into AllGroupSettings, the rows the
 * grid binds to, sorted by group name. The rows are rebuilt whenever AllGroups or TemplateSettings
 * is set to another collection. Each row holds one settings object, either the template's own or a
 * new one for a group the template lacks. Ticking or clearing a row adds that object to
 * TemplateSettings or removes it, so the bound collection is edited in place rather than replaced.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using SolnoRia.ClientFramework.Service;

namespace SolnoRia.App.MeetingTool
{
    /// <summary>
    /// The group speech timers of a template: a row for each group; a checked row's settings belong to the
    /// template's TemplateSettings, and its cells edit them.
    /// </summary>
    public partial class AdvancedGroupSpeechTimerSettingControl
    {
        public static readonly DependencyProperty CanEditProperty =
            DependencyProperty.Register("CanEdit", typeof(bool), typeof(AdvancedGroupSpeechTimerSettingControl));

        /// <summary>
        /// Only setting the property itself calls UpdateRows. Adding or removing items inside
        /// AllGroups or TemplateSettings leaves the rows as they are.
        /// </summary>
        public static readonly DependencyProperty AllGroupsProperty =
            DependencyProperty.Register("AllGroups", typeof(ObservableCollection<Group>), typeof(AdvancedGroupSpeechTimerSettingControl),
                new FrameworkPropertyMetadata((d, e) => ((AdvancedGroupSpeechTimerSettingControl)d).UpdateRows()));

        public static readonly DependencyProperty TemplateSettingsProperty =
            DependencyProperty.Register("TemplateSettings", typeof(ObservableCollection<AdvancedGroupSpeechTimerSettings>), typeof(AdvancedGroupSpeechTimerSettingControl),
                new FrameworkPropertyMetadata((d, e) => ((AdvancedGroupSpeechTimerSettingControl)d).UpdateRows()));

        public AdvancedGroupSpeechTimerSettingControl()
        {
            InitializeComponent();
        }

        public bool CanEdit
        {
            get => (bool)GetValue(CanEditProperty);
            set => SetValue(CanEditProperty, value);
        }

        public ObservableCollection<Group> AllGroups
        {
            get => (ObservableCollection<Group>)GetValue(AllGroupsProperty);
            set => SetValue(AllGroupsProperty, value);
        }

        public ObservableCollection<AdvancedGroupSpeechTimerSettings> TemplateSettings
        {
            get => (ObservableCollection<AdvancedGroupSpeechTimerSettings>)GetValue(TemplateSettingsProperty);
            set => SetValue(TemplateSettingsProperty, value);
        }

        /// <summary>
        /// This one collection lasts for the life of the control and UpdateRows clears and refills
        /// it, so the grid's binding to it never has to be renewed.
        /// </summary>
        public ObservableCollection<GroupSettings> AllGroupSettings { get; } = new ObservableCollection<GroupSettings>();

        public void ClearSelection()
        {
            GroupsDataGrid.SelectedItem = null;
        }

        /// <summary>A group's row shows the template's settings of the group, or new ones (counting down) not in it.</summary>
        private void UpdateRows()
        {
            AllGroupSettings.Clear();
            // Example: groups "B" (id 2) and "A" (id 1), with TemplateSettings holding settings
            // for group 2 only, give row A first with new unticked settings, then row B showing
            // the template's own object, ticked.
            foreach (var group in (AllGroups ?? new ObservableCollection<Group>()).OrderBy(g => g.Name))
            {
                // TemplateSettings may still be null, and then every row gets new settings. Where
                // two settings share a group id, only the first is shown.
                var settings = TemplateSettings?.FirstOrDefault(s => s.GroupId == group.Id);
                AllGroupSettings.Add(new GroupSettings(this, group, settings ?? new AdvancedGroupSpeechTimerSettings { Id = Guid.NewGuid(), GroupId = group.Id, CountDown = true }, settings != null));
            }
        }

        public class GroupSettings : INotifyPropertyChanged
        {
            private readonly AdvancedGroupSpeechTimerSettingControl _control;
            private bool _isEnabled;

            public GroupSettings(AdvancedGroupSpeechTimerSettingControl control, Group group, AdvancedGroupSpeechTimerSettings settings, bool isEnabled)
            {
                _control = control;
                Group = group;
                Settings = settings;
                // The flag goes to the field rather than to IsEnabled, so building rows neither
                // changes TemplateSettings nor raises PropertyChanged.
                _isEnabled = isEnabled;
            }

            public event PropertyChangedEventHandler PropertyChanged;

            public Group Group { get; }

            public AdvancedGroupSpeechTimerSettings Settings { get; }

            public bool IsEnabled
            {
                get => _isEnabled;
                set
                {
                    _isEnabled = value;
                    // With no TemplateSettings the tick is still kept and reported, but nothing is
                    // recorded.
                    if (_control.TemplateSettings != null)
                    {
                        // The Contains test stops the same object from being added twice when an
                        // included row is ticked again. A new row keeps its settings after it is
                        // cleared, so ticking it again brings back the edits made so far.
                        if (value && !_control.TemplateSettings.Contains(Settings))
                            _control.TemplateSettings.Add(Settings);
                        else if (!value)
                            _control.TemplateSettings.Remove(Settings);
                    }
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IsEnabled"));
                }
            }
        }
    }
}
