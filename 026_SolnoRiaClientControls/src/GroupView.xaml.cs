/*
 * A WPF user control that lists groups, narrows them by a search text, and tracks the selection.
 * When the selection changes, it pushes the selected group into the view model's Delegate service,
 * which loads the unassigned delegates and sets a flag for groups in an active meeting. Setting
 * ItemsSource wraps the collection in a fresh ListCollectionView, clears the selection and fires
 * the one-shot filter timer at once. Editing SearchText re-arms that timer with a 100 ms delay,
 * and the timer callback applies the filter through the Dispatcher. ViewModel must be set before
 * any selection happens, because the selection code dereferences ViewModel.Delegate without a null
 * check.
 */
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.ViewModel;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ServiceModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Linq;

namespace SolnoRia.ClientControls {
    using SolnoRia.ClientFramework.Service;
    /// <summary>
    /// Interaction logic for GroupView.xaml
    /// </summary>
    public partial class GroupView : UserControl, INotifyPropertyChanged {
        public ClientViewModel ViewModel {
            get { return (ClientViewModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }
        public static readonly DependencyProperty IsBusyProperty = DependencyProperty.Register("IsBusy",
            typeof(bool), typeof(GroupView), new PropertyMetadata(false));
        public bool IsBusy {
            get { return (bool)GetValue(IsBusyProperty); }
            set { SetValue(IsBusyProperty, value); }
        }
        /// <summary>
        /// Registered with a change callback, so each new ViewModel value gets this control
        /// subscribed to its Delegate.DelegatesChanged event.
        /// </summary>
        public static readonly DependencyProperty ViewModelProperty =
            DependencyProperty.Register(
                "ViewModel", typeof(ClientViewModel),
                typeof(GroupView), new PropertyMetadata(ViewModelChanged)
            );

        /// <summary>
        /// Runs on every ViewModel assignment and subscribes to the new value's delegate service;
        /// the previous value's subscription is left as it was.
        /// </summary>
        private static void ViewModelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            var uc = (GroupView)d;
            uc.SubscribeToDelegatesEvent();
        }
        private void SubscribeToDelegatesEvent() {
            ViewModel.Delegate.DelegatesChanged += Delegate_DelegatesChanged;
        }
        /// <summary>
        /// Re-queries unassigned delegates for the current group whenever the delegate list
        /// changes; with no group selected it does nothing.
        /// </summary>
        public void Delegate_DelegatesChanged() {
            if(SelectedGroup != null)
                ViewModel.Delegate.GetUnassignedDelegates(SelectedGroup.Id);
        }

        public ObservableCollection<Group> ItemsSource {
            get { return (ObservableCollection<Group>)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public static readonly DependencyProperty ItemsSourceProperty =
           DependencyProperty.Register(
               "ItemsSource", typeof(ObservableCollection<Group>),
               typeof(GroupView), new PropertyMetadata(null, ItemsSourceChanged)
           );

        private static void ItemsSourceChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e) {
            GroupView gv = sender as GroupView;
            if (gv != null) {
                // Refreshes the view that is about to be replaced; the getter builds a view from
                // the new ItemsSource if none exists yet.
                gv.GroupCollectionView.Refresh();
                if (gv.ItemsSource != null) {
                    // Assigning through the property setter also re-points VisibleCollection at
                    // GroupList.Items.
                    gv.GroupCollectionView = new ListCollectionView(gv.ItemsSource);
                    gv.GroupList.ItemsSource = gv.GroupCollectionView;
                } else {
                    gv.GroupList.ItemsSource = gv.ItemsSource;
                }
                gv.GroupList.UnselectAll();
                // Only the first assignment turns a null search text into "" and notifies, so the
                // bound search box starts empty and the filter sees a non-null string.
                if (gv._SearchText == null) {
                    gv._SearchText = "";
                    gv.RaisePropertyChanged("SearchText");
                }
                // A due time of 0 runs the filter callback immediately and only once, so the new
                // view takes on the current search text.
                if (gv._filterTimer != null)
                    gv._filterTimer.Change(0, Timeout.Infinite);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private bool _IsReadOnlyMode = false;
        public bool IsReadOnlyMode {
            get { return _IsReadOnlyMode; }
            set {
                _IsReadOnlyMode = value;
                // Switching read-only on forces the manipulation mode to None; switching it off
                // keeps whatever mode was set.
                if(_IsReadOnlyMode) {
                    ManipulationMode = GroupManipulation.None;
                }
                RaisePropertyChanged("IsReadOnlyMode");
            }
        }

        private GroupManipulation _ManipulationMode = GroupManipulation.None;
        public GroupManipulation ManipulationMode {
            get { return _ManipulationMode; }
            set {
                _ManipulationMode = value;
                RaisePropertyChanged("ManipulationMode");
            }
        }

        private ObservableCollection<Group> _SelectedGroups;
        /// <summary>
        /// Created lazily so GroupList_SelectionChanged can call Clear without a null check;
        /// assigning a new instance replaces the collection and notifies bindings.
        /// </summary>
        public ObservableCollection<Group> SelectedGroups {
            get {
                if (_SelectedGroups == null)
                    _SelectedGroups = new ObservableCollection<Group>();
                return _SelectedGroups;
            } set {
                _SelectedGroups = value;
                RaisePropertyChanged("SelectedGroups");
            }
        }
        private Group _SelectedGroup;
        /// <summary>
        /// Accepts null, a group whose Id is in ItemsSource, or an unsaved group with Id 0; a group
        /// with another Id that is not in ItemsSource is stored as null. Only null clears
        /// UnassignedDelegates, and only a listed group triggers a fetch. For example, a group with
        /// Id 7 missing from ItemsSource gives a null SelectedGroup but leaves the old unassigned
        /// list in place. A non-null value requires ItemsSource to be non-null, and the change
        /// notification is raised even when the value is rejected.
        /// </summary>
        public Group SelectedGroup {
            get { return _SelectedGroup; }
            set {
                if (value == null) {
                    _SelectedGroup = null;
                    ViewModel.Delegate.UnassignedDelegates = null;
                } else {
                    if(ItemsSource.Any(o => o.Id == value.Id)) {
                        _SelectedGroup = value;
                        ViewModel.Delegate.GetUnassignedDelegates(_SelectedGroup.Id);

                    } else {
                        // Newly created Group
                        if(value.Id == 0) {
                            _SelectedGroup = value;
                        } else {
                            _SelectedGroup = null;
                        }
                    }
                    
                }
                RaisePropertyChanged("SelectedGroup");
            }
        }


        private string _SearchText;
        /// <summary>
        /// Each keystroke pushes the one-shot timer back to 100 ms, so typing "abc" quickly filters
        /// once, 100 ms after the last key. The null check covers sets made before the constructor
        /// creates the timer.
        /// </summary>
        public string SearchText {
            get { return _SearchText; }
            set {
                _SearchText = value;
                RaisePropertyChanged("SearchText");
                if(_filterTimer != null)
                    _filterTimer.Change(100, Timeout.Infinite);
            }
        }
        private Timer _filterTimer;

        public delegate void SelectionChangedHandler();
        public event SelectionChangedHandler SelectionChanged;
        public void OnSelectionChanged() {
            SelectionChanged?.Invoke();
        }

        public delegate bool TriggerSaveGroupHandler();
        public event TriggerSaveGroupHandler TriggerSaveGroup;
        /// <summary>
        /// With no subscribers, the save counts as successful. With several subscribers, C# returns
        /// only the last handler's result.
        /// </summary>
        public bool OnTriggerSaveGroup() {
            if(TriggerSaveGroup == null)
                return true;
            return TriggerSaveGroup();
        }

        private ICollectionView _GroupCollectionView;
        /// <summary>
        /// Returns null while ItemsSource is null; otherwise the view is built on first read from
        /// the current ItemsSource.
        /// </summary>
        public ICollectionView GroupCollectionView {
            get {
                if (_GroupCollectionView == null && ItemsSource != null)
                    _GroupCollectionView = new ListCollectionView(ItemsSource);
                return _GroupCollectionView;
            }
            set {
                _GroupCollectionView = value;
                VisibleCollection = GroupList.Items;
            }
        }

        private ItemCollection _VisibleCollection;
        /// <summary>
        /// Exposes GroupList.Items, which shows the items left after filtering; notifications are
        /// raised after each filter pass so that bindings read it again.
        /// </summary>
        public ItemCollection VisibleCollection {
            get { return _VisibleCollection; }
            set {
                _VisibleCollection = value;
                RaisePropertyChanged("VisibleCollection");
            }
        }
        private RelayCommand _SelectAllGroupsCmd;
        public ICommand SelectAllGroupsCmd {
            get {
                if (_SelectAllGroupsCmd == null) {
                    _SelectAllGroupsCmd = new RelayCommand(param =>
                        SelectAllGroups());
                }
                return _SelectAllGroupsCmd;
            }
        }
        private RelayCommand _UnselectAllGroupsCmd;
        public ICommand UnselectAllGroupsCmd {
            get {
                if (_UnselectAllGroupsCmd == null) {
                    _UnselectAllGroupsCmd = new RelayCommand(param =>
                        UnselectAllGroups());
                }
                return _UnselectAllGroupsCmd;
            }
        }
        public GroupView() {
            InitializeComponent();

            // The single-argument Timer constructor starts with an infinite due time, so the
            // callback runs only after a Change call from SearchText or ItemsSourceChanged.
            _filterTimer = new Timer((a) => {
                // Stops the timer again, so each Change call yields a single filter pass.
                _filterTimer.Change(Timeout.Infinite, Timeout.Infinite);
                // The callback runs on a thread-pool thread, so setting the filter is marshalled
                // to the control's Dispatcher, which owns the view.
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        // Matching is a lowercase substring test, with a null name or search text
                        // treated as ""; an empty search keeps every group, and "ab" keeps
                        // "Cabinet". Items that are not Group objects are hidden. Assigning Filter
                        // makes the view refresh.
                        GroupCollectionView.Filter = delegate (object item) {
                            Group o = item as Group;
                            if(o != null && (o.Name ?? "").ToLower().Contains((SearchText ?? "").ToLower())) {
                                return true;
                            }
                            return false;
                        };
                    }
                    catch(Exception)
                    {

                    }
                }));
                VisibleCollection = GroupList.Items;
            });
        }

        /// <summary>
        /// Rebuilds SelectedGroups from the ListBox selection; items that are not Group objects are
        /// added as null by the "as" cast. It then sets IsDelegateInActiveMeeting to true exactly
        /// when the Delegate service reports any selected group as being in an active meeting.
        /// </summary>
        private void GroupList_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            SelectedGroups.Clear();
            foreach(object o in GroupList.SelectedItems) {
                SelectedGroups.Add(o as Group);
            }
            //map back to ViewModel
            if(ViewModel.Delegate.AnyGroupInActiveMeeting(SelectedGroups.ToList())) {      
                ViewModel.Delegate.IsDelegateInActiveMeeting = true;
            }
            else {
                ViewModel.Delegate.IsDelegateInActiveMeeting = false;
            }
        }

        #region Command implementations
        /// <summary>
        /// Backs SelectAllGroupsCmd.
        /// </summary>
        private void SelectAllGroups() {
            GroupList.SelectAll();
        }
        /// <summary>
        /// Backs UnselectAllGroupsCmd.
        /// </summary>
        private void UnselectAllGroups() {
            GroupList.UnselectAll();
        }
        #endregion
    }
}
