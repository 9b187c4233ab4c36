/*
 * Shows a filterable, multi-select list of meeting groups and publishes the current selection.
 * ItemsSource is wrapped in a ListCollectionView bound to GroupList. Typing into SearchText
 * restarts a one-shot timer that, after 100 ms, sets a case-insensitive name filter on that view
 * from the UI thread. Each selection change in GroupList rebuilds SelectedGroups and SelectedGroup
 * and then raises SelectionChanged. The select-all commands act on GroupList and so reach the same
 * path.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using SolnoRia.ClientFramework;
using System.Threading;
using SolnoRia.ClientFramework.ViewModel;

namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;
    /// <summary>
    /// Interaction logic for GroupSpeechtimeView.xaml
    /// </summary>
    public partial class GroupSpeechtimeView : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Debounce timer used by the constructor, SearchText and ItemsSourceChanged. It is only
        /// armed one-shot, with period Timeout.Infinite.
        /// </summary>
        private System.Threading.Timer _filterTimer;

        public ClientViewModel ViewModel
        {
            get { return (ClientViewModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }

        public static readonly DependencyProperty ViewModelProperty =
            DependencyProperty.Register("ViewModel", typeof(ClientViewModel), typeof(GroupSpeechtimeView));

        public ObservableCollection<MeetingGroup> ItemsSource
        {
            get { return (ObservableCollection<MeetingGroup>)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(ObservableCollection<MeetingGroup>), typeof(GroupSpeechtimeView),
            new PropertyMetadata(null, ItemsSourceChanged));

        private static void ItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var view = d as GroupSpeechtimeView;
            if (view != null)
            {
                // Refresh goes through the getter, which builds a view from the new ItemsSource if
                // none exists yet.
                view.GroupCollectionView.Refresh();
                if (view.ItemsSource != null)
                {
                    // A new ListCollectionView has no Filter, which is why the timer is fired
                    // below.
                    view.GroupCollectionView = new ListCollectionView(view.ItemsSource);
                    view.GroupList.ItemsSource = view.GroupCollectionView;
                }
                else
                {
                    view.GroupList.ItemsSource = view.ItemsSource;
                }
                view.GroupList.UnselectAll();
                // On first assignment only, the search text starts as an empty string, which
                // matches every group.
                if (view._SearchText == null)
                {
                    view._SearchText = "";
                    view.RaisePropertyChanged("SearchText");
                }

                if (view._filterTimer != null)
                {
                    // A due time of 0 runs the filter callback at once instead of after the typing
                    // delay, so the new view is filtered.
                    view._filterTimer.Change(0, Timeout.Infinite);
                }
            }
        }


        #region INotifyPropertyChanged Implementation

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raise PropertyChanged event
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            // Copying the delegate to a local keeps a handler removed on another thread between
            // the check and the call from causing a null invocation.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        private string _SearchText;
        public string SearchText
        {
            get { return _SearchText; }
            set
            {
                _SearchText = value;
                RaisePropertyChanged("SearchText");
                if (_filterTimer != null)
                {
                    // Each change pushes the callback 100 ms further out, so only the pause after
                    // the last change applies the filter.
                    _filterTimer.Change(100, Timeout.Infinite);
                }
            }
        }

        private ObservableCollection<MeetingGroup> _SelectedGroups;
        public ObservableCollection<MeetingGroup> SelectedGroups
        {
            get { return _SelectedGroups; }
            set
            {
                _SelectedGroups = value;
                RaisePropertyChanged("SelectedGroups");
            }
        }

        private MeetingGroup _SelectedGroup;
        public MeetingGroup SelectedGroup
        {
            get { return _SelectedGroup; }
            set
            {
                _SelectedGroup = value;
                RaisePropertyChanged("SelectedGroup");
            }
        }

        private ICollectionView _GroupCollectionView;
        public ICollectionView GroupCollectionView
        {
            get 
            {
                // Created lazily on first read; stays null while ItemsSource is null.
                if (_GroupCollectionView == null)
                {
                    if (ItemsSource != null)
                    {
                        _GroupCollectionView = new ListCollectionView(ItemsSource);
                    }
                }
                return _GroupCollectionView;
            }
            set { _GroupCollectionView = value; }
        }

        private RelayCommand _SelectAllGroupsCmd;
        public ICommand SelectAllGroupsCmd
        {
            get
            {
                if (_SelectAllGroupsCmd == null)
                {
                    // Built on first access and reused afterwards.
                    _SelectAllGroupsCmd = new RelayCommand((param) =>
                    {
                        this.SelectAllGroups();
                    }
                    );
                }
                return _SelectAllGroupsCmd;
            }
        }

        private RelayCommand _UnselectAllGroupsCmd;
        public ICommand UnselectAllGroupsCmd
        {
            get
            {
                if (_UnselectAllGroupsCmd == null)
                {
                    _UnselectAllGroupsCmd = new RelayCommand((param) =>
                    {
                        this.UnselectAllGroups();
                    }
                    );
                }
                return _UnselectAllGroupsCmd;
            }
        }

        public delegate void SelectionChangedHandler();
        public event SelectionChangedHandler SelectionChanged;
        public void OnSelectionChanged()
        {
            if (SelectionChanged != null)
            {
                SelectionChanged();
            }
        }


        public GroupSpeechtimeView()
        {
            InitializeComponent();
            // The single-argument Timer constructor leaves the timer unarmed until Change is
            // called.
            _filterTimer = new System.Threading.Timer(a =>
            {
                // The callback runs on a thread-pool thread. It disarms the timer and hands the
                // filter assignment to the dispatcher, because the view belongs to the UI thread.
                _filterTimer.Change(Timeout.Infinite, Timeout.Infinite);
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        // Assigning Filter makes the view re-evaluate all items. Exceptions here,
                        // including from a null GroupCollectionView, are caught and ignored.
                        GroupCollectionView.Filter = item =>
                        {
                            var group = item as MeetingGroup;
                            // Substring test on lowercased names, with a null name or null search
                            // counting as empty; searching "com" finds "Committee".
                            if (group != null && (group.Group.Name ?? "").ToLower().Contains((SearchText ?? "").ToLower()))
                            {
                                return true;
                            }
                            return false;
                        };
                    }
                    catch (Exception)
                    {
                       
                    }
                }));
            });
        }

        private void GroupList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A new collection is built on every change, so bindings to SelectedGroups receive a
            // new instance.
            var LSelectedGroups = new ObservableCollection<MeetingGroup>();
            // With no ItemsSource, SelectedGroups and SelectedGroup keep their old values and
            // SelectionChanged is not raised.
            if (ItemsSource == null)
            {
                return;
            }

            foreach (var item in GroupList.SelectedItems)
            {
                var group = item as MeetingGroup;
                if (group != null)
                {
                    // Each selected item is replaced by the ItemsSource entry with the same Id; if
                    // none matches, null is added.
                    group = ItemsSource.FirstOrDefault(x => x.Id == group.Id);
                    LSelectedGroups.Add(group);
                }
            }
            SelectedGroups = LSelectedGroups;
            if (SelectedGroups.Count > 0)
            {
                // SelectedGroup is the last entry in the order of GroupList.SelectedItems.
                SelectedGroup = SelectedGroups[SelectedGroups.Count - 1];
            }
            else
            {
                SelectedGroup = null;
            }
            OnSelectionChanged();
        }

        private void SelectAllGroups()
        {
            GroupList.SelectAll();
        }

        private void UnselectAllGroups()
        {
            GroupList.UnselectAll();
        }

        private void Button_Checked(object sender, RoutedEventArgs e)
        {
            var ToggleButton = sender as System.Windows.Controls.Primitives.ToggleButton;
            DataGridRow Row = DataGridRow.GetRowContainingElement(sender as System.Windows.FrameworkElement);
            // Any state other than true, including null, collapses the details of the DataGrid row
            // that holds the button.
            if (ToggleButton.IsChecked == true)
            {
                Row.DetailsVisibility = Visibility.Visible;
            }
            else
            {
                Row.DetailsVisibility = Visibility.Collapsed;
            }
        }
    }
}
