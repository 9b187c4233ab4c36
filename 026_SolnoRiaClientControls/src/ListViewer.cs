/*
 * A read-only seat grid inside a user control. The control's own ItemsSource fills the inner grid
 * through a binding. The grid's selection is passed out as SelectedItem, SelectedItems and a
 * SelectionChanged event without arguments.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;

    /// <summary>A list of seats (ItemsSource) with their delegates; SelectionChanged tells that the chosen seats changed.</summary>
    public class ListViewer : UserControl
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(ListViewer));

        private readonly DataGrid _list = new DataGrid { AutoGenerateColumns = false, IsReadOnly = true };

        public ListViewer()
        {
            _list.Columns.Add(new DataGridTextColumn { Header = "Seat", Binding = new Binding("Number") });
            _list.Columns.Add(new DataGridTextColumn { Header = "Delegate", Binding = new Binding("SeatingDelegate.User.Name") });
            // Source = this binds to the control's ItemsSource, so setting it on the control fills
            // the grid.
            _list.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("ItemsSource") { Source = this });
            _list.SelectionChanged += (s, e) => SelectionChanged?.Invoke();
            Content = _list;
        }

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        /// Null when nothing is chosen or the chosen row is not a seat.
        /// </summary>
        public Seat SelectedItem => _list.SelectedItem as Seat;

        /// <summary>
        /// The grid's own selection list, not a copy.
        /// </summary>
        public IList SelectedItems => _list.SelectedItems;

        public event Action SelectionChanged;
    }
}
