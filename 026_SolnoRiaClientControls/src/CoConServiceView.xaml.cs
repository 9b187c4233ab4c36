/*
 * A WPF user control that lists ConferenceService items, filters them by name and reports what the
 * user selects. Setting ItemsSource wraps the collection in a ListCollectionView, binds it to
 * ServiceList and clears the selection. Each change to SearchText restarts a one-shot thread-pool
 * timer. When that timer fires, it moves to the UI thread and installs a case-insensitive name
 * filter on the view. On each selection change, the control either copies the selected rows into a
 * new SelectedItems collection (when IsReadOnly is true) or raises TriggerSaveService.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;
    /// <summary>
    /// Interaction logic for CoConServiceView.xaml
    /// </summary>
    public partial class CoConServiceView : UserControl, INotifyPropertyChanged
    {
        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Checks for subscribers first, so raising with no listeners does nothing.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion Events

        #region Dependency Properties
        /// <summary>
        /// DependencyProperty for ItemsSource
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty =
                    DependencyProperty.Register("ItemsSource", typeof(ObservableCollection<ConferenceService>), typeof(CoConServiceView), new PropertyMetadata(null,
                        new PropertyChangedCallback(ItemsSourceChanged)));
        /// <summary>
        /// DependencyProperty for IsReadOnly
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty =
                    DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(CoConServiceView), new PropertyMetadata(true));

        /// <summary>
        /// DependencyProperty for SelectedItems
        /// </summary>
        public static readonly DependencyProperty SelectedItemsProperty =
                    DependencyProperty.Register("SelectedItems", typeof(ObservableCollection<ConferenceService>), typeof(CoConServiceView), new PropertyMetadata(null));

        /// <summary>
        /// DependencyProperty for SelectedItem
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty =
                    DependencyProperty.Register("SelectedItem", typeof(ConferenceService), typeof(CoConServiceView), new PropertyMetadata(null));

        #endregion Dependency Properties
        private string _SearchText;
        public string SearchText
        {
            get { return _SearchText; }
            // Each assignment pushes the timer's due time back to 100 ms with no repeat.
            // Keystrokes less than 100 ms apart keep postponing the filter, so it runs once, for
            // the latest text.
            set { _SearchText = value; RaisePropertyChanged("SearchText"); if (_filterTimer != null) _filterTimer.Change(100, Timeout.Infinite); }
        }

        public ObservableCollection<ConferenceService> ItemsSource
        {
            get { return (ObservableCollection<ConferenceService>)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        private static void ItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CoConServiceView sender = d as CoConServiceView;
            if (sender != null)
            {
                if (sender.ItemsSource != null)
                {
                    // Replaces the cached view, so the filter is rebuilt on the new collection and
                    // the old view's filter no longer applies.
                    sender.ServiceCollectionView = new ListCollectionView(sender.ItemsSource);
                    sender.ServiceList.ItemsSource = sender.ServiceCollectionView;
                }
                else
                    sender.ServiceList.ItemsSource = sender.ItemsSource;
                // Clears any selection that belonged to the previous collection.
                sender.ServiceList.UnselectAll();
                // On first use, the text becomes empty and bindings are notified. The field is set
                // directly, which skips the setter's 100 ms timer restart.
                if (sender._SearchText == null)
                {
                    sender._SearchText = "";
                    sender.RaisePropertyChanged("SearchText");
                }
                // A due time of 0 applies the current search text to the new view at once.
                if (sender._filterTimer != null)
                    sender._filterTimer.Change(0, Timeout.Infinite);
            }
        }
        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }
        private ICollectionView _ServiceCollectionView;

        public ICollectionView ServiceCollectionView
        {
            get
            {
                // The view is created lazily. It stays null while ItemsSource is null.
                if (_ServiceCollectionView == null && ItemsSource != null)
                {
                    _ServiceCollectionView = new ListCollectionView(ItemsSource)
                    {
                    };
                }
                return _ServiceCollectionView;
            }
            set { _ServiceCollectionView = value; }
        }
        public ObservableCollection<ConferenceService> SelectedItems
        {
            get { return (ObservableCollection<ConferenceService>)GetValue(SelectedItemsProperty); }
            set { SetValue(SelectedItemsProperty, value); }
        }
        public ConferenceService SelectedItem
        {
            get { return (ConferenceService)GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        #region Events

        public delegate void TriggerSaveServiceHandler();
        public event TriggerSaveServiceHandler TriggerSaveService;


        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        public void OnTriggerSaveService()
        {
            if (TriggerSaveService != null) TriggerSaveService();
        }

        #endregion Events

        /// <summary>
        /// Built with the callback-only constructor, so its due time and period are infinite and it
        /// fires only after a call to Change.
        /// </summary>
        System.Threading.Timer _filterTimer = null;
        public CoConServiceView()
        {
            InitializeComponent();
            _filterTimer = new System.Threading.Timer(o =>
            {
                // Disarms the timer so each Change call yields a single callback.
                _filterTimer.Change(Timeout.Infinite, Timeout.Infinite);
                // The callback runs on a thread-pool thread, so the filter must be set through the
                // dispatcher.
                this.Dispatcher.BeginInvoke((Action)(() =>
                {
                    // Any exception is swallowed, including the one raised when no ItemsSource has
                    // produced a view yet.
                    try { ServiceCollectionView.Filter = new Predicate<object>(item =>
                    {
                        ConferenceService data = item as ConferenceService;
                        // A null name counts as empty, and SearchText is read each time the filter
                        // runs. For example, "Room A" with search "room" becomes "room a", which
                        // contains "room", so it is kept. An empty search matches every item, and
                        // items that are not ConferenceService are hidden.
                        if (data != null && (data.Name ?? "").ToLower().Contains((SearchText ?? "").ToLower()))
                        {
                            return true;
                        }
                        return false;
                    }); } catch (Exception) { }
                }));
            });
        }
        public void SelectAll()
        {
            ServiceList.SelectAll();
        }
        public void UnSelectAll()
        {
            ServiceList.UnselectAll();
        }

        private void ServiceList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsReadOnly)
            {
                // A fresh collection is assigned each time, so bindings on SelectedItems receive a
                // new instance rather than change notifications.
                SelectedItems = new ObservableCollection<ConferenceService>();
                foreach (var row in ServiceList.SelectedItems)
                {
                    SelectedItems.Add(row as ConferenceService);
                }
            }
            else
            {
                // In editable mode, a selection change requests a save and leaves SelectedItems
                // untouched.
                OnTriggerSaveService();
            }
        }
    }
}
