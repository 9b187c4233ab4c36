/*
 * Shows a list of groups, filters it by search text, tracks which groups are selected and lets the
 * user drag the selection out as a copy. Setting ItemsSource builds a new ListCollectionView over
 * the collection, binds GroupList to it, clears the selection and fires the filter timer at once.
 * Changing SearchText restarts the same timer with a 100 ms delay. When the timer fires, it
 * switches itself off and sets the view's filter on the UI thread. Each selection change rebuilds
 * SelectedGroups, and a drag hands that collection to DoDragDrop.
 */
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.ViewModel;
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using Image = System.Windows.Controls.Image;
using UserControl = System.Windows.Controls.UserControl;


namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;
    public partial class MeetingGroupView : UserControl, INotifyPropertyChanged
    {
        #region public Dependency Properties

        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register("ViewModel", typeof(ClientViewModel), typeof(MeetingGroupView));

        public ClientViewModel ViewModel
        {
            get { return (ClientViewModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }

        /// <summary>
        /// ItemsSource has a change callback. That callback is the only place where the view and
        /// GroupList are rebuilt for a new collection.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource",
            typeof(ObservableCollection<Group>), typeof(MeetingGroupView), new PropertyMetadata(null, new PropertyChangedCallback(ItemsSourceChanged)));

        public ObservableCollection<Group> ItemsSource
        {
            get
            {
                return (ObservableCollection<Group>)GetValue(ItemsSourceProperty);
            }
            set
            {
                SetValue(ItemsSourceProperty, value);
            }
        }

        private static void ItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MeetingGroupView control = d as MeetingGroupView;
            if (control != null)
            {
                control.GroupCollectionView.Refresh();
                if (control.ItemsSource != null)
                {
                    // A new view is created over the new collection, so the old view's filter is
                    // not carried over. The timer call below applies it again.
                    control.GroupCollectionView = new ListCollectionView(control.ItemsSource);
                    control.GroupList.ItemsSource = control.GroupCollectionView;
                }
                else
                {
                    // With a null collection, GroupList is unbound and the old view is not
                    // replaced.
                    control.GroupList.ItemsSource = control.ItemsSource;
                }

                control.GroupList.UnselectAll();

                // A null search text becomes "" through the field, not the setter. This keeps the
                // setter from scheduling a second, delayed filter run, since the immediate one
                // follows below.
                if (control._SearchText == null)
                {
                    control._SearchText = "";
                    control.RaisePropertyChanged("SearchText");
                }
                // A due time of 0 and a period of -1 (Timeout.Infinite) run the callback once,
                // right away, so the new view is filtered without waiting.
                control._filterTimer?.Change(0, -1);
            }
        }
        #endregion

        #region INotifyPropertyChanged-Interface      
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region Properties

        private string _SearchText;

        public string SearchText
        {
            get { return _SearchText; }
            set
            {
                _SearchText = value;

                RaisePropertyChanged("SearchText");
                // Each change pushes the single run back to 100 ms after the latest change. Typing
                // "abc" quickly therefore filters once, about 100 ms after the "c".
                _filterTimer?.Change(100, -1);
            }
        }

        private ObservableCollection<Group> _SelectedGroups;

        public ObservableCollection<Group> SelectedGroups
        {
            get { return _SelectedGroups; }
            set
            {
                _SelectedGroups = value;
                RaisePropertyChanged("SelectedGroups");
            }
        }

        private bool _DraggingEnabled;

        public bool DraggingEnabled
        {
            get { return _DraggingEnabled; }
            set
            {
                _DraggingEnabled = value;
                RaisePropertyChanged("DraggingEnabled");
            }
        }

        private ICollectionView _GroupCollectionView;

        /// <summary>
        /// The getter builds the view lazily from ItemsSource on first read. It returns null while
        /// ItemsSource is null and no view exists.
        /// </summary>
        public ICollectionView GroupCollectionView
        {
            get
            {
                if (_GroupCollectionView == null && ItemsSource != null)
                {
                    _GroupCollectionView = new ListCollectionView(ItemsSource);
                }
                return _GroupCollectionView;
            }
            set { _GroupCollectionView = value; }
        }

        #endregion

        #region Commands

        private RelayCommand _SelectAllGroupsCmd;

        public ICommand SelectAllGroupsCmd
        {
            get
            {
                if (_SelectAllGroupsCmd == null) _SelectAllGroupsCmd = new RelayCommand((param) => SelectAllGroups());
                return _SelectAllGroupsCmd;
            }
        }

        private RelayCommand _UnselectAllGroupsCmd;

        public ICommand UnselectAllGroupsCmd
        {
            get
            {
                if (_UnselectAllGroupsCmd == null) _UnselectAllGroupsCmd = new RelayCommand((param) => UnselectAllGroups());
                return _UnselectAllGroupsCmd;
            }
        }


        #endregion

        #region Constructor

        /// <summary>
        /// The constructor creates this timer with no due time, so it only fires after a Change
        /// call from ItemsSourceChanged or the SearchText setter.
        /// </summary>
        Timer _filterTimer;
        public MeetingGroupView()
        {
            InitializeComponent();

            _filterTimer = new Timer(new TimerCallback((a) =>
            {
                // The timer is disabled first so the callback runs once per scheduling. The
                // callback runs on a thread-pool thread, so the filter is set through the
                // Dispatcher.
                _filterTimer.Change(-1, -1);
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    // Any exception while setting the filter is discarded. A null view, when
                    // ItemsSource is null, leaves the list as it is.
                    try
                    {
                        // Match is case-insensitive substring; "Sal" keeps "Sales Team". A null
                        // Name or search text is treated as empty.
                        GroupCollectionView.Filter = new Predicate<object>((item) =>
                        {
                            var group = item as Group;
                            if (group != null && (group.Name ?? "").ToLower().Contains((SearchText ?? "").ToLower()))
                            {
                                return true;
                            }
                            return false;
                        });
                    }
                    catch (Exception) { }
                }));
            }));
        }
        #endregion

        #region member methods
        /// <summary>
        /// Each selected item is swapped for the ItemsSource entry with the same Id. If no entry
        /// matches, FirstOrDefault adds null. A new collection is assigned every time, so listeners
        /// see a replaced SelectedGroups, not an in-place change.
        /// </summary>
        private void GroupList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var groups = new ObservableCollection<Group>();

            foreach (var g in GroupList.SelectedItems)
            {
                var grp = g as Group;
                if (grp != null && ItemsSource != null)
                {
                    grp = ItemsSource.Where(x => x.Id == grp.Id).FirstOrDefault();
                    groups.Add(grp);
                }
            }

            SelectedGroups = groups;
        }

        /// <summary>
        /// Shows the details of the row that holds the toggle while it is checked, and collapses
        /// them otherwise.
        /// </summary>
        private void Button_Checked(object sender, RoutedEventArgs e)
        {
            var tgl = sender as System.Windows.Controls.Primitives.ToggleButton;
            var row = System.Windows.Controls.DataGridRow.GetRowContainingElement(sender as FrameworkElement);
            if (tgl.IsChecked == true)
            {
                row.DetailsVisibility = Visibility.Visible;
            }
            else
            {
                row.DetailsVisibility = Visibility.Collapsed;
            }
           
        }


        #region Commands-Methods
        void SelectAllGroups()
        {
            GroupList.SelectAll();
        }

        void UnselectAllGroups()
        {
            GroupList.UnselectAll();
        }

        #endregion
        #endregion

        #region Drag&Drop
        /// <summary>
        /// This is the press position from the last left-button-down. The move handler compares it
        /// with the current position to decide whether a drag has begun.
        /// </summary>
        Point startPoint;

        private void GroupList_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Passing null gives a position relative to the root element. This matches the
            // position taken in the move handler.
            startPoint = e.GetPosition(null);
        }

        private void GroupList_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            Point mousePos = e.GetPosition(null);
            Vector diff = startPoint - mousePos;

            // No drag starts unless the left button is held and DraggingEnabled is true.
            if (e.LeftButton == MouseButtonState.Pressed && DraggingEnabled)
            {
                // Get the dragged row
                var row = VisualTree.FindAnchestor<DataGridRow>((DependencyObject)e.OriginalSource);

                // Either axis can trigger the drag. For example, with a horizontal minimum of 4
                // px, moving 5 px to the side starts it, while a 3 px move on both axes does not.
                if (Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance ||
                    Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance)
                {
                    // A press that does not land inside a DataGridRow, such as on a header, never
                    // starts a drag.
                    if (row == null)
                    {
                        return;
                    }

                    // Initialize the drag & drop operation            
                    DataGrid dataGrid = sender as DataGrid;
                    if (dataGrid == null) return;

                    var selectedGroups = SelectedGroups;
                    if (selectedGroups == null) return;

                    // The drag carries the SelectedGroups collection as built at the last
                    // selection change. DataObject registers it under the collection's type name,
                    // and only the Copy effect is offered.
                    var dragData = new DataObject(selectedGroups);
                    DragDrop.DoDragDrop(dataGrid, dragData, DragDropEffects.Copy);
                }
            }
        }
        #endregion
    }
}
