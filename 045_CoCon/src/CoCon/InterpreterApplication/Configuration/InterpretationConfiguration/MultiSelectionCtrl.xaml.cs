/*
 * A multi-selection user control that tracks two collections of ISelectable entries: the full
 * ItemsSource and the chosen SelectedItems. Assigning either collection first aligns them, so
 * entries in both are the same object instances. It then rebuilds ShortDescription, which is the
 * PrefixText followed by a comma-separated summary of the selected entries. The
 * routed-event-shaped handler at the end rebuilds SelectedItems from the entries whose IsSelected
 * is true. It then refreshes the summary.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace CoCon.InterpreterApplication.Configuration.InterpretationConfiguration
{
    public partial class MultiSelectionCtrl : UserControl
    {

        #region Dependency Properties

        public static readonly DependencyProperty PrefixTextProperty =
            DependencyProperty.Register("PrefixText", typeof(string), typeof(MultiSelectionCtrl), new PropertyMetadata(string.Empty, PrefixTextUpdated));

        /// <summary>
        /// Changing the prefix only rebuilds the summary text; the collections are left as they
        /// are.
        /// </summary>
        private static void PrefixTextUpdated(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as MultiSelectionCtrl)?.UpdateShortDescription();
        }

        public string PrefixText
        {
            get { return (string)GetValue(PrefixTextProperty); }
            set { SetValue(PrefixTextProperty, value); }
        }

        public static readonly DependencyProperty ItemsSourceProperty = 
            DependencyProperty.Register("ItemsSource", typeof(ObservableCollection<ISelectable>), typeof(MultiSelectionCtrl), new PropertyMetadata(null, ItemsSourceUpdated));

        /// <summary>
        /// A new ItemsSource may hold different instances than SelectedItems, so the two are
        /// aligned again before the summary is rebuilt.
        /// </summary>
        private static void ItemsSourceUpdated(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as MultiSelectionCtrl)?.InitItemsSource();
        }

        public ObservableCollection<ISelectable> ItemsSource
        {
            get { return (ObservableCollection<ISelectable>)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public static readonly DependencyProperty SelectedItemsProperty =
            DependencyProperty.Register("SelectedItems", typeof(ObservableCollection<ISelectable>), typeof(MultiSelectionCtrl), new PropertyMetadata(null, SelectedItemsUpdated));

        private static void SelectedItemsUpdated(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as MultiSelectionCtrl)?.InitSelectedItem();
        }

        public ObservableCollection<ISelectable> SelectedItems
        {
            get { return (ObservableCollection<ISelectable>)GetValue(SelectedItemsProperty); }
            set { SetValue(SelectedItemsProperty, value); }
        }

        public static readonly DependencyProperty ShortDescriptionProperty =
            DependencyProperty.Register("ShortDescription", typeof(string), typeof(MultiSelectionCtrl), new PropertyMetadata(string.Empty, ShortDescriptionUpdated));

        private static void ShortDescriptionUpdated(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        public string ShortDescription
        {
            get { return (string)GetValue(ShortDescriptionProperty); }
            set { SetValue(ShortDescriptionProperty, value); }
        }

        #endregion

        public MultiSelectionCtrl()
        {
            InitializeComponent();
        }

        private void InitItemsSource()
        {
            AlignObjects();
            UpdateShortDescription();
        }

        private void InitSelectedItem()
        {
            AlignObjects();
            UpdateShortDescription();
        }

        /// <summary>
        /// Does nothing until both collections are assigned, so it runs fully on whichever
        /// assignment comes second.
        /// </summary>
        private void AlignObjects()
        {
            if (SelectedItems == null || ItemsSource == null)
            {
                return;
            }

            // Each selected entry replaces its equal counterpart in ItemsSource at the same index.
            // This keeps the list order, and toggling IsSelected on a list entry then changes the
            // very object held in SelectedItems. For example, RoutingBooth equality compares
            // BoothNumber, so a separate booth 3 instance in ItemsSource is swapped for the
            // selected booth 3 object.
            foreach (ISelectable item in SelectedItems)
            {
                // Match by Equals, then swap only when the matching entry is a different instance.
                var correspondingItem = ItemsSource.FirstOrDefault(x => Equals(x, item));
                if (correspondingItem != null && !ReferenceEquals(correspondingItem, item))
                {
                    int index = ItemsSource.IndexOf(correspondingItem);
                    ItemsSource.Remove(correspondingItem);
                    ItemsSource.Insert(index, item);
                }
            }
        }

        /// <summary>
        /// With null SelectedItems the summary is cleared; with an empty collection the text stays
        /// empty and the prefix is dropped too.
        /// </summary>
        private void UpdateShortDescription()
        {
            if (SelectedItems == null)
            {
                ShortDescription = string.Empty;
                return;
            }

            var text = string.Empty;

            foreach (var item in SelectedItems)
            {
                if (!string.IsNullOrEmpty(text))
                {
                    text += ", ";
                }

                text += item.ToString();
            }

            // For example, with PrefixText "Booths: " and selected booths 1 and 3,
            // RoutingBooth.ToString gives "01" and "03", so the result is "Booths: 01, 03".
            ShortDescription = string.IsNullOrEmpty(text) ? string.Empty : PrefixText + text;
        }

        /// <summary>
        /// Expects both ItemsSource and SelectedItems to be assigned. SelectedItems is cleared and
        /// refilled in place rather than replaced, so anything holding that collection sees the new
        /// contents.
        /// </summary>
        private void UpdateSelectedItems()
        {
            // The query is deferred and only runs during the loop below.
            var selectedItems = ItemsSource.Where(x => x.IsSelected);
            SelectedItems.Clear();

            foreach (var item in selectedItems)
            {
                SelectedItems.Add(item);
            }

            UpdateShortDescription();
        }

        private void UpdateShortDescription(object sender, RoutedEventArgs e)
        {
            UpdateSelectedItems();
        }
    }

}
