/*
 * Shows meeting statistics in four DataGrids, for agenda, group, delegate and meeting, and
 * StatisticsVm.SelectStatistics picks the active one. When a ClientViewModel is assigned, the
 * control subscribes to its data and wraps each new collection in a ListCollectionView, which the
 * grids bind to through INotifyPropertyChanged. Each change to SearchText restarts a 100 ms
 * one-shot timer, whose callback filters the selected view on the UI thread. Column order and sort
 * direction are saved to StatisticsVm configs on reorder and sort, and are re-applied to the
 * visible grid whenever LayoutConfigApplied is raised.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Model;
using SolnoRia.ClientFramework.ViewModel;

namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;
    /// <summary>
    /// Interaction logic for StatisticsViewer.xaml
    /// </summary>
    public partial class StatisticsViewer : UserControl, System.ComponentModel.INotifyPropertyChanged
    {
        #region PropertyChanged fuctional

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The list and search properties are plain CLR properties, so they raise this event to let
        /// bindings see new values; with no subscriber nothing happens.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region ViewModel
        public static readonly DependencyProperty ViewModelProperty =
                DependencyProperty.Register("ViewModel", typeof(ClientViewModel), typeof(StatisticsViewer),
                new PropertyMetadata(null, OnViewModelChanged));
        public ClientViewModel ViewModel
        {
            get => (ClientViewModel)GetValue(ViewModelProperty);
            set => SetValue(ViewModelProperty, value);
        }

        /// <summary>
        /// Runs when ViewModel changes. A null value returns before anything is subscribed.
        /// </summary>
        private static void OnViewModelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is StatisticsViewer viewer)) return;
            if (!(e.NewValue is ClientViewModel viewModel)) return;

            viewModel.StatisticsVm.LayoutConfigApplied += viewer.OnLayoutConfigApplied;


            // Each replacement of Agenda.ItemSource yields a new view, or null for a null source.
            // Resetting SearchText then schedules a filter pass, and with blank text that pass
            // lets every item through.
            viewModel.StatisticsVm.Agenda.PropertyChanged += (s, a) =>
            {
                if (a.PropertyName.Equals(nameof(StatisticsBase.ItemSource)))
                {
                    viewer.AgendaList = viewModel.StatisticsVm.Agenda.ItemSource == null ? null : new ListCollectionView(viewModel.StatisticsVm.Agenda.ItemSource);
                    viewer.SearchText = ""; // Clears the filter
                }
            };

            // Same handling as the agenda handler, applied to Meeting.ItemSource and
            // MeetingFieldList.
            viewModel.StatisticsVm.Meeting.PropertyChanged += (s, a) =>
            {
                if (a.PropertyName.Equals(nameof(StatisticsBase.ItemSource)))
                {
                    viewer.MeetingFieldList = viewModel.StatisticsVm.Meeting.ItemSource == null ? null : new ListCollectionView(viewModel.StatisticsVm.Meeting.ItemSource);
                    viewer.SearchText = ""; // Clears the filter
                }
            };


            viewModel.MeetingData.PropertyChanged += (s, a) =>
            {
                // Invoke runs the handler synchronously on the control's dispatcher, so the views
                // are built on the UI thread whichever thread raised the change. Changes to other
                // properties, and a null opened meeting, keep the current group and delegate
                // lists.
                viewer.Dispatcher.Invoke(() =>
                {
                    if (!a.PropertyName.Equals(nameof(MeetingDataVm.OpenedMeeting))) return;

                    var meeting = viewModel.MeetingData.OpenedMeeting;
                    if (meeting == null) return;

                    viewer.SearchText = ""; // Clears the filter
                    viewer.GroupList = meeting.MeetingGroups == null ? null : new ListCollectionView(meeting.MeetingGroups);
                    viewer.DelegateList = meeting.MeetingUsers == null ? null : new ListCollectionView(meeting.MeetingUsers);
                });
            };
        }
        #endregion ViewModel

        #region SearchText

        /// <summary>
        /// Created in the constructor with no due time, so it fires only after SearchText schedules
        /// it.
        /// </summary>
        private readonly Timer _filterTimer;
        private string _searchText;
        private ListCollectionView _agendaList;
        private ListCollectionView _groupList;
        private ListCollectionView _DelegateList;
        private ListCollectionView _meetingFieldList;

        public string SearchText
        {
            get => _searchText;
            set
            {
                _searchText = value;
                RaisePropertyChanged(nameof(SearchText));

                // The timer is assigned only after InitializeComponent. A value set before then is
                // stored and notified but schedules no filtering.
                if (_filterTimer != null)
                {
                    // Each set pushes the single firing 100 ms further out. Typing three
                    // characters 40 ms apart filters once, about 100 ms after the last one.
                    _filterTimer.Change(100, Timeout.Infinite);
                }
            }
        }
        #endregion SearchText

        #region ListCollectionView for the DataGrid
        public ListCollectionView AgendaList
        {
            get => _agendaList;
            set
            {
                // A view equal to the current one is ignored; any other value, null included,
                // replaces it and notifies. The other three list setters follow the same rule.
                if (_agendaList != null && _agendaList.Equals(value)) return;
                _agendaList = value;
                RaisePropertyChanged(nameof(AgendaList));
            }
        }
        public ListCollectionView GroupList
        {
            get => _groupList;
            set
            {
                if (_groupList != null && _groupList.Equals(value)) return;
                _groupList = value;
                RaisePropertyChanged(nameof(GroupList));
            }
        }
        public ListCollectionView DelegateList
        {
            get => _DelegateList;
            set
            {
                if (_DelegateList != null && _DelegateList.Equals(value)) return;
                _DelegateList = value;
                RaisePropertyChanged(nameof(DelegateList));
            }
        }
        public ListCollectionView MeetingFieldList
        {
            get => _meetingFieldList;
            set
            {
                if (_meetingFieldList != null && _meetingFieldList.Equals(value)) return;
                _meetingFieldList = value;
                RaisePropertyChanged(nameof(MeetingFieldList));
            }
        }
        #endregion Listview for the DataGrid


        public StatisticsViewer()
        {
            InitializeComponent();
            // The callback runs on a thread-pool thread. It first disarms the timer, then queues
            // ListCollectionFilter on the dispatcher, because the views belong to the UI thread.
            _filterTimer = new Timer(s =>
            {
                _filterTimer.Change(Timeout.Infinite, Timeout.Infinite);
                Dispatcher.BeginInvoke(new Action(ListCollectionFilter));
            });

        }

        /// <summary>
        /// Assigning Filter makes a view re-evaluate every item, so the predicate is reassigned on
        /// each search even when it is unchanged. Only the selected type's view is re-filtered. Any
        /// exception, such as one from a null ViewModel, is swallowed and the grid keeps its
        /// previous filter.
        /// </summary>
        private void ListCollectionFilter()
        {
            try
            {
                switch (ViewModel.StatisticsVm.SelectStatistics)
                {
                    case StatisticsType.Agenda:
                        if (AgendaList != null) AgendaList.Filter = obj => AgendaListFilter(obj as AgendaItem);
                        break;
                    case StatisticsType.Group:
                        if (GroupList != null) GroupList.Filter = s => GroupListFilter(s as MeetingGroup);
                        break;
                    case StatisticsType.Delegate:
                        if (DelegateList != null) DelegateList.Filter = s => DelegateFilter(s as MeetingUser);
                        break;
                    case StatisticsType.Meeting:
                        if (MeetingFieldList != null) MeetingFieldList.Filter = s => MeetingFieldFilter(s as CoConDuration);
                        break;
                }
            }
            catch { }
        }

        private bool AgendaListFilter(AgendaItem item)
        {
            // Both strings are lowercased, so the search "bud" keeps a title "Budget". A blank
            // search keeps everything; with search text present, a null item or a blank title is
            // hidden.
            return string.IsNullOrWhiteSpace(SearchText) || (item != null && !string.IsNullOrWhiteSpace(item.Title) && item.Title.ToLower().Contains(SearchText.ToLower()));
        }

        private bool GroupListFilter(MeetingGroup mGroup)
        {
            return string.IsNullOrWhiteSpace(SearchText) || (mGroup != null && !string.IsNullOrEmpty(mGroup.FullName) && mGroup.FullName.ToLower().Contains(SearchText.ToLower()));
        }

        private bool DelegateFilter(MeetingUser user)
        {
            return string.IsNullOrWhiteSpace(SearchText) || (user != null && !string.IsNullOrEmpty(user.FullName) && user.FullName.ToLower().Contains(SearchText.ToLower()));
        }

        /// <summary>
        /// Times and durations are matched against their default string form, case-sensitively. A
        /// missing end time matches as DateTime.MinValue.
        /// </summary>
        private bool MeetingFieldFilter(CoConDuration duration)
        {
            if (string.IsNullOrWhiteSpace(SearchText)) return true;

            if (duration == null) return false;

            // Each value uses its default culture-dependent ToString, so what a search can match
            // depends on the current culture's date and time format.
            if (duration.StartTime.ToString().Contains(SearchText) || duration.EndTime.GetValueOrDefault().ToString().Contains(SearchText) ||
                    duration.Duration.ToString().Contains(SearchText)) return true;
            return false;
        }



        /// <summary>
        /// Runs only for a grid that has columns and an ItemsSource. Saved column settings are
        /// applied first. Then each header's measured width plus 5 becomes that column's minimum
        /// width. Headers must be strings, because they are cast directly.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (!(sender is DataGrid grid) || grid.Columns == null || grid.Columns.Count < 1 || grid.ItemsSource == null) return;
            ViewModel.StatisticsVm.ApplyEntireConfig(grid.Columns);

            foreach (var column in grid.Columns)
            {
                if (column.Header != null)
                {
                    column.MinWidth = MeasureString((string)column.Header, grid).Width + 5;
                }
            }
        }
        /// <summary>
        /// Persists the new column layout of the grid that raised the event.
        /// </summary>
        private void OnColumnReordered(object sender, DataGridColumnEventArgs e)
        {
            if (!(sender is DataGrid grid)) return;

            ViewModel.StatisticsVm.SaveEntireConfig(grid.Columns);
        }

        /// <summary>
        /// Only one sort column is stored per statistics type: every config of the selected type is
        /// cleared before the clicked column's config gets a direction. The event is not marked
        /// handled, so the grid still sorts itself.
        /// </summary>
        private void OnSorting(object sender, DataGridSortingEventArgs e)
        {
            // at first default the sortDirection
            ViewModel.StatisticsVm.ConfigList.ForEach(s =>
            {
                if (s.Type == ViewModel.StatisticsVm.SelectStatistics)
                    s.SortDirection = null;
            });

            var config = ViewModel.StatisticsVm.GetConfig(e.Column, true);
            // The new direction follows the grid's current one: unsorted or descending becomes
            // ascending, and ascending becomes descending.
            switch (e.Column.SortDirection)
            {
                case null:
                case ListSortDirection.Descending:
                    config.SortDirection = ListSortDirection.Ascending;
                    break;
                default:
                    config.SortDirection = ListSortDirection.Descending;
                    break;
            }

            ViewModel.StatisticsVm.SaveEntireConfig(null);
        }

        /// <summary>
        /// Rebuilds the sort of the visible grid from the saved configs. When no config carries a
        /// direction, the grid is left unsorted.
        /// </summary>
        private void OnLayoutConfigApplied()
        {
            var dataGrid = GetVisibleDatagrid();

            dataGrid.Items.SortDescriptions.Clear();

            var configs = ViewModel.StatisticsVm.GetConfigs(ViewModel.StatisticsVm.SelectStatistics);

            if (configs != null && configs.Any())
            {
                // The first config with a direction wins. Its column is the one shown at its
                // DisplayIndex; Columns stays in declaration order when columns are reordered.
                var config = configs.FirstOrDefault(x => x.SortDirection != null);
                if (config != null)
                {
                    var column = dataGrid.Columns.First(c => c.DisplayIndex == config.DisplayIndex);
                    dataGrid.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription(column.SortMemberPath, config.SortDirection.GetValueOrDefault()));
                }
            }

            // Refresh re-applies the sort descriptions, or restores the unsorted order when none
            // were added.
            dataGrid.Items.Refresh();
        }

        private void SelectAllOnClick(object sender, RoutedEventArgs e)
        {
            GetVisibleDatagrid().SelectAll();
        }

        private void UnselectAllOnClick(object sender, RoutedEventArgs e)
        {
            GetVisibleDatagrid().UnselectAll();
        }

        /// <summary>
        /// An unknown statistics type falls back to the agenda grid.
        /// </summary>
        private DataGrid GetVisibleDatagrid()
        {
            switch (ViewModel.StatisticsVm.SelectStatistics)
            {
                case StatisticsType.Agenda:
                    return AgendaStatistics;
                case StatisticsType.Delegate:
                    return DelegateStatistics;
                case StatisticsType.Group:
                    return GroupStatistics;
                case StatisticsType.Meeting:
                    return MeetingStatistics;
                default:
                    return AgendaStatistics;
            }
        }

        #region IndividualResult

        private void ShowIndividualResultOnMouseUp(object sender, MouseButtonEventArgs e)
        {
            // The StackPanel's DataContext is passed as the voting item, or null if it is not a
            // VotingAgendaItem. ShowDialog blocks until the dialog is closed.
            var votingAgendaItem = (sender as StackPanel)?.DataContext as VotingAgendaItem;
            var result = new IndividualVotingResult(ViewModel, votingAgendaItem);
            result.ShowDialog();
        }
        #endregion IndividualResult

        #region GroupMemberList

        private void GroupMemberListOnMouseUp(object sender, MouseButtonEventArgs e)
        {
            // A Grid whose DataContext is not a MeetingGroup opens the list with null.
            var result = new GroupMemberList((sender as Grid)?.DataContext as MeetingGroup);
            result.ShowDialog();
        }
        #endregion GroupMemberList


        // Measures the width of the given string based on the properties of the datagrid
        private Size MeasureString(string candidate, DataGrid dataGrid)
        {
            try
            {
                // Text is measured at the grid's font size plus 2, which makes the result slightly
                // wider than the same text at the grid's own size. Any failure returns an empty
                // Size, so the column's minimum width becomes 5.
                var formattedText = new System.Windows.Media.FormattedText(
                    candidate,
                    System.Globalization.CultureInfo.CurrentUICulture,
                    FlowDirection.LeftToRight,
                    new System.Windows.Media.Typeface(dataGrid.FontFamily, dataGrid.FontStyle, dataGrid.FontWeight, dataGrid.FontStretch), dataGrid.FontSize + 2,
                    System.Windows.Media.Brushes.Black);


                return new Size(formattedText.Width, formattedText.Height);
            }
            catch (Exception) { }
            return new Size();
        }

        public void MoveAgendaItemDown(AgendaItem selecteditem)
        {
            // The last item moved down stays last, and the first item moved up stays first, so the
            // removed item is always put back.
            var agendaIndex = ViewModel.StatisticsVm.Agenda.ItemSource.IndexOf(selecteditem);
            // With items 0 to 4, moving item 2 removes it and reinserts it at 3. Moving item 4
            // reinserts it at Min(5, 4) = 4, the end of the shortened list.
            ViewModel.StatisticsVm.Agenda.ItemSource.RemoveAt(agendaIndex);
            ViewModel.StatisticsVm.Agenda.ItemSource.Insert(Math.Min(agendaIndex + 1, ViewModel.StatisticsVm.Agenda.ItemSource.Count), selecteditem);
        }

        public void MoveAgendaItemUp(AgendaItem selecteditem)
        {
            var agendaIndex = ViewModel.StatisticsVm.Agenda.ItemSource.IndexOf(selecteditem);
            ViewModel.StatisticsVm.Agenda.ItemSource.RemoveAt(agendaIndex);
            // Moving item 2 reinserts it at 1, and moving item 0 reinserts it at Max(-1, 0) = 0.
            ViewModel.StatisticsVm.Agenda.ItemSource.Insert(Math.Max(agendaIndex - 1, 0), selecteditem);
        }
    }
}
