/*
 * Shows a searchable list of documents sorted by Id and reports the selection and a total size to
 * bindings. Setting ItemsSource wraps the collection in a ListCollectionView sorted by
 * SortDocumentById and gives that view to DocumentsList. Changing SearchText re-arms a one-shot
 * timer. About 100 ms later the timer replaces the view's Filter on the UI thread with a
 * case-insensitive substring match on document Name. A new ItemsSource fires the timer at once. On
 * each selection change the control rebuilds SelectedItems when IsReadOnly is true, raises
 * TriggerSelectionChanged, then recomputes TotalSize over the whole ItemsSource.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Threading;
using SolnoRia.ClientFramework;

namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;
    /// <summary>
    /// Interaction logic for DocumentControl.xaml
    /// </summary>
    public partial class DocumentControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for TotalSize. The setter raises PropertyChanged only when the value
        /// actually differs.
        /// </summary>
        private long _TotalSize;
        /// <summary>
        /// A timer built with only a callback starts disarmed, so it fires only after a Change call
        /// with a due time. Its callback disarms it again before doing any work.
        /// </summary>
        private Timer _filterTimer = null;

        //Declare the event
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        private string _SearchText;

        /// <summary>
        /// Assigning the text it already holds does nothing. Any other value is stored, notified
        /// and re-arms the filter timer. While the field is still null, even a null value passes
        /// and is notified.
        /// </summary>
        public string SearchText
        {
            get { return this._SearchText; }
            set
            {
                if (this._SearchText != null && this._SearchText.Equals(value))
                    return;

                this._SearchText = value;
                RaisePropertyChanged("SearchText");

                if(_filterTimer != null)
                {                    
                    // Change(100, -1) means fire once after 100 ms with no repeat. Each keystroke
                    // pushes a pending firing back, so rapid typing within 100 ms applies a single
                    // filter at the end.
                    _filterTimer.Change(100,-1);
                }
            }
        }



        public ObservableCollection<Document> ItemsSource
        {
            get { return (ObservableCollection<Document>)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(ObservableCollection<Document>), typeof(DocumentControl),
                new PropertyMetadata(null, ItemsSourceChanged));

        /// <summary>
        /// Runs on every ItemsSource assignment and rebuilds the view from scratch instead of
        /// reusing the previous one.
        /// </summary>
        private static void ItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DocumentControl document = d as DocumentControl;
            if (document != null)
            {
                if (document.ItemsSource != null)
                {
                    // A fresh view drops any filter tied to the previous collection. The timer
                    // fired below applies the current search text to the new view.
                    document.DocumentCollectionView = new ListCollectionView(document.ItemsSource);
                    document.DocumentCollectionView.CustomSort = new SortDocumentById();
                    document.DocumentsList.ItemsSource = document.DocumentCollectionView;
                }
                else
                {
                    // A null ItemsSource empties the list directly, and no view is built.
                    document.DocumentsList.ItemsSource = document.ItemsSource;
                }
                
                // Clears any selection left over from the previous collection.
                document.DocumentsList.UnselectAll();


                // A null search text is set to empty through the field, which bypasses the
                // setter's 100 ms re-arm. The Change(0, -1) below fires the timer immediately
                // instead, and the filter still lands on the UI thread through BeginInvoke.
                if (document._SearchText == null)
                {
                    document._SearchText = "";
                    document.RaisePropertyChanged("SearchText");
                }

                if (document._filterTimer != null)
                {
                    document._filterTimer.Change(0, -1);
                }
            }
        }

        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(DocumentControl), new PropertyMetadata(true));

        private ListCollectionView _documentCollectionView;

        /// <summary>
        /// Lazily builds an unsorted view if none has been assigned yet. ItemsSourceChanged
        /// normally assigns a sorted one first. The filter callback reads this property on the UI
        /// thread.
        /// </summary>
        public ListCollectionView DocumentCollectionView
        {
            get
            {
                if(_documentCollectionView == null && ItemsSource != null)
                {
                    _documentCollectionView = new ListCollectionView(ItemsSource);
                }
                return _documentCollectionView;
            }
            set { _documentCollectionView = value; }
        }

        public long TotalSize
        {
            get { return _TotalSize; }
            set
            {
                if (_TotalSize.Equals(value))
                    return;

                _TotalSize = value;
                RaisePropertyChanged("TotalSize");
            }
        }


        /// <summary>
        /// When IsReadOnly is true, each selection change replaces this collection with a new
        /// instance rather than editing it in place.
        /// </summary>
        public ObservableCollection<Document> SelectedItems
        {
            get { return (ObservableCollection<Document>)GetValue(SelectedItemsProperty); }
            set { SetValue(SelectedItemsProperty, value); }
        }
        public static readonly DependencyProperty SelectedItemsProperty =
            DependencyProperty.Register("SelectedItems", typeof(ObservableCollection<Document>), typeof(DocumentControl),
                new PropertyMetadata(null));





        public Document SelectedItem
        {
            get { return (Document)GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.Register("SelectedItem", typeof(Document), typeof(DocumentControl),
                new PropertyMetadata(null));

        /// <summary>
        /// The event carries no arguments, so handlers must read the control's properties to learn
        /// about the new selection.
        /// </summary>
        public delegate void TriggerSelectionChangedHandler();
        public event TriggerSelectionChangedHandler TriggerSelectionChanged;

        public void OnSelectionChanged()
        {
            if (TriggerSelectionChanged != null)
            {
                TriggerSelectionChanged();
            }
        }


        /// <summary>
        /// The filter predicate reads SearchText each time it evaluates an item, not when it is
        /// built. Any later refresh of the view therefore uses the text current at that moment.
        /// </summary>
        public DocumentControl()
        {
            this.InitializeComponent();
            // Runs on a thread-pool thread: it stops itself, then sets the filter on the UI
            // thread. A null document Name or search text is treated as empty; other failures
            // while filtering are swallowed, so the filter is left as before.
            _filterTimer = new Timer(a => {_filterTimer.Change(-1,-1); this.Dispatcher.BeginInvoke(new Action(() => { try { DocumentCollectionView.Filter = new Predicate<object>(item => { Document doc = item as Document; return doc != null && (doc.Name ?? "").ToLower().Contains((SearchText ?? "").ToLower()); }) ; }catch (Exception ) { } }), null); return; });
        }

        public void SelectAll()
        {
            this.DocumentsList.SelectAll();
        }

        public void UnSelectAll()
        {
            this.DocumentsList.UnselectAll();
        }

        /// <summary>
        /// SelectedItems is rebuilt from the list's selection only while IsReadOnly is true;
        /// otherwise it keeps its last value. TriggerSelectionChanged is raised before TotalSize is
        /// recomputed, so its handlers still see the previous total.
        /// </summary>
        private void List_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsReadOnly)
            {
                SelectedItems = new ObservableCollection<Document>();
                foreach (var document in this.DocumentsList.SelectedItems)
                {
                    // The as cast yields null for any item that is not a Document, and that null
                    // is added as it is.
                    SelectedItems.Add(document as Document);
                }
            }
            OnSelectionChanged();
            // A null ItemsSource gives 0; each Size goes through Convert.ToInt64, so a null
            // Size counts as 0.
            TotalSize = ItemsSource == null ? 0 : ItemsSource.Sum(s => Convert.ToInt64(s.Size));
            // Notifies again even when the setter skipped notification because the total did not
            // change.
            RaisePropertyChanged("TotalSize");
        }
    }
}
